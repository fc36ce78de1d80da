/*
 * Keeps undo/redo history for the ladder diagram. NewChange snapshots the PLC's ladder nodes into
 * a LadNStruct and hands it to the base class, which writes it into the LadUndo folder. Undo and
 * Redo move through the stored snapshots, write the restored one back into the ladder, refresh the
 * grid and mark the project as needing save.
 */
using System.Runtime.CompilerServices;
using ELSAREL.LorsaTix.WinForms;

namespace ELSAREL.LorsaTix.PLCforms
{
    /// <summary>
    /// 梯图的撤消/恢复，状态为梯图保存结构 LadNStruct
    /// </summary>
    public class LadRedoUndo : RedoUndo
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LadRedoUndo(PLC mPLC, int MaxCount)
            : base(mPLC, MaxCount)
        {
            // The base class writes every state file into this folder, so the folder has to exist
            // before the first NewChange.
            PathBackup = mPLC.tmpPath + "\\LadUndo";
            System.IO.Directory.CreateDirectory(PathBackup);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NewChange()
        {
            LadNStruct lad = new LadNStruct();
            lad.InitSaveLadNodes(thisPLC);
            NewChange(lad);
            // The undo/redo toolbar buttons are refreshed each time the history changes.
            MainForm.GetInstance().ToolBtnReUndoEnabled();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Redo()
        {
            base.Redo();
            FillBackup();
            MainForm.GetInstance().ToolBtnReUndoEnabled();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Undo()
        {
            base.Undo();
            FillBackup();
            MainForm.GetInstance().ToolBtnReUndoEnabled();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillBackup()
        {
            // Base Undo/Redo leave restoredState null when the history is already at its oldest or
            // newest state, so nothing is rewritten or marked as changed.
            if (restoredState == null) return;
            new LadNStruct().FillLadNodes(thisPLC, restoredState);
            thisPLC.thisLadFrm.DG.Refresh();
            PLCProject.SetNeedSave_Backup(PrjChangeEnum.ProgramEdit, true);
        }
    }
}
