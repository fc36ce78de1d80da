/*
 * Stores a numbered sequence of serialized states on disk. NewChange writes state cur+1 to a file
 * named after its number under PathBackup, which a subclass must set first. Undo and Redo move cur
 * within first..last and deserialize that file into restoredState for the caller to apply.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace ELSAREL.LorsaTix.PLCforms
{
    /// <summary>
    /// 撤消/恢复：每次改变把状态存为 PathBackup 下的一个文件，最多 MaxCount 个
    /// </summary>
    public class RedoUndo
    {
        protected PLC thisPLC;
        protected string PathBackup;
        protected object restoredState;   //Undo/Redo之后要恢复的状态，没有时为null
        private int maxCount;
        private int first;                //最早的状态编号
        /// <summary>
        /// Starting at -1 makes the first NewChange write file 0.
        /// </summary>
        private int cur = -1;             //当前状态编号
        private int last = -1;            //最新的状态编号

        public RedoUndo(PLC mPLC, int MaxCount)
        {
            thisPLC = mPLC;
            maxCount = MaxCount;
        }

        private string StateFile(int n)
        {
            return PathBackup + "\\" + n.ToString();
        }

        public void NewChange(object state)
        {
            cur++;
            // A change made after an undo makes the newer files unreachable.
            last = cur;
            // Keeps at most maxCount reachable states. With maxCount 3, the fourth change gives
            // cur=last=3 and moves first to 1.
            if (last - first >= maxCount) first++;
            using (FileStream fs = new FileStream(StateFile(cur), FileMode.Create))
                new BinaryFormatter().Serialize(fs, state);
        }

        private void Restore()
        {
            using (FileStream fs = new FileStream(StateFile(cur), FileMode.Open))
                restoredState = new BinaryFormatter().Deserialize(fs);
        }

        public void Undo()
        {
            restoredState = null;
            if (cur <= first) return;
            cur--;
            Restore();
        }

        public void Redo()
        {
            restoredState = null;
            if (cur >= last) return;
            cur++;
            Restore();
        }

        /// <summary>
        /// -1：不能再撤消；1：不能再恢复；0：两者都可以
        /// </summary>
        public int IsEnd()
        {
            // This check runs first, so when only one state is stored the result is -1.
            if (cur <= first) return -1;
            if (cur >= last) return 1;
            return 0;
        }
    }
}
