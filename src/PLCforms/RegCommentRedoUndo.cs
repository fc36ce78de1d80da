/*
 * Keeps undo/redo history for the PLC's register comment list, with snapshot storage in a temp
 * folder. Redo and Undo let the base restore a state, copy it into the live list, then refresh the
 * comment form's buttons and grid; NewChange records the current list.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ELSAREL.LorsaTix.PLCforms
{
    public class RegCommentRedoUndo : RedoUndo
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RegCommentRedoUndo(PLC mPLC, int MaxCount)
            : base(mPLC, MaxCount)
        {
            thisPLC = mPLC;
            PathBackup = mPLC.tmpPath + "\\RegCommentUndo";
            // CreateDirectory does nothing when the folder already exists, so reopening reuses it.
            System.IO.Directory.CreateDirectory(PathBackup);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Redo()
        {
            base.Redo();
            FillBackup();
            thisPLC.RegShowCommentFrm.ToolBtnReUndoEnabled();
            thisPLC.RegShowCommentFrm.FillDGRegComment();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Undo()
        {
            base.Undo();
            FillBackup();
            thisPLC.RegShowCommentFrm.ToolBtnReUndoEnabled();
            thisPLC.RegShowCommentFrm.FillDGRegComment();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NewChange()
        {
            NewChange(thisPLC.XCRegInfo.RegComment);
            thisPLC.RegShowCommentFrm.ToolBtnReUndoEnabled();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillBackup()
        {
            // A null restored state leaves the live list untouched.
            if (restoredState == null) return;
            List<RegCommentStruct> lxx = (List<RegCommentStruct>)restoredState;


            // Clearing and re-adding keeps the same list instance held by XCRegInfo instead of
            // replacing it.
            thisPLC.XCRegInfo.RegComment.Clear();
            for (int i = 0; i < lxx.Count; i++)
                thisPLC.XCRegInfo.RegComment.Add(lxx[i]);
        }

    }
}
