/*
 * Holds one ladder program as a grid of LadNode cells, twelve columns wide, and mirrors its row
 * count into an attached DataGridView. The editing operations work on this grid: editing cells,
 * pairing the two halves of compare nodes, drawing horizontal and vertical links, inserting and
 * deleting nodes and rows, and cut, copy and paste through the clipboard. After an edit they
 * refresh the per-row accumulated step counts in LadNodesStep, and most of them record an undo
 * point and mark the project as needing a save. LadNodes, _RowCount and _Capacity are shared by
 * every method. The grid, the PLC and its ladder form must be attached through InitDataGridView
 * before any method that touches DG or thisPLC runs. Native methods then turn the grid into an
 * instruction list or into internal code.
 */
#pragma warning disable 1591
using App.Logging;
using ELSAREL.LorsaTix.Common;
using static ELSAREL.LorsaTix.Common.MultiLanguage;
using ELSAREL.LorsaTix.WinForms;
using Firmware;
using Resources2;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;

namespace ELSAREL.LorsaTix.PLCforms
{
    /// <summary>
    /// LadNodes can hold more rows than are in use. Every bounds check here compares against
    /// _RowCount, not _Capacity, so the indexer and the Is*Valid helpers never reach the spare
    /// capacity rows.
    /// </summary>
    public class Ladder
    {
        //--------------常量--------------
        public const int DefaultDGRowHeight = 50;
        /// <summary>
        /// Used as the first allocation for a non-zero row count and as the step size for
        /// SetRowCount. Growing past capacity allocates a plus 500 rows. A block is reallocated
        /// smaller only when more than 1000 rows would sit unused.
        /// </summary>
        public const int DefaultArrRowCount = 1000;
        /// <summary>
        /// Column indices run from 0 to 11. MoveOutNodeToEnd places nodes in column 11, while
        /// InsertOneNode only shifts cells within columns 0 to 10.
        /// </summary>
        public const int DefaultColCount = 12;
        /// <summary>
        /// Sets the size of the temporary array built in Update25VerToCurLadNodes.
        /// </summary>
        public const int MaxRowsInDll = 5000;               // DLL模式下行最大限制
        /// <summary>
        /// Clipboard format name, read once when the type is initialized. CutOrCopyMultiNodes
        /// writes its data under this name and PasteMultiNodes reads it back, so a paste only picks
        /// up data stored under the same name.
        /// </summary>
        private static readonly string CLADNODE_FORMAT = ActivationGuard.GetProtectedString(8376);
        //--------------变量--------------
        public PLC thisPLC;
        public DataGridView DG;                                //显示梯形图的控件
        /// <summary>
        /// Pixel height given to grid rows. ResizeDGHeight divides it by DefaultDGRowHeight to get
        /// the font zoom factor.
        /// </summary>
        public int DGRowHeight;
        /// <summary>
        /// Number of rows actually allocated in LadNodes. It is always at least _RowCount once an
        /// allocation has happened.
        /// </summary>
        private int _Capacity;
        private bool _IsMonitor;
        /// <summary>
        /// Set when SetFormHideMoniVal stops monitoring because the form was hidden, so that
        /// showing the form again restarts it.
        /// </summary>
        private bool _IsMonitorManualStop;
        public LadNode[,] LadNodes;
        public LadDataExtend DataExtend;
        /// <summary>
        /// Per-row entries in which entry i holds the steps accumulated before row i and entry i+1
        /// holds that plus row i's own steps. UpdateLadNodesAccSteps keeps it at _RowCount+1
        /// entries.
        /// </summary>
        public List<RowSteps> LadNodesStep;
        /// <summary>
        /// Number of rows in use. Only SetRowCount assigns it, either directly or through the
        /// RowCount setter.
        /// </summary>
        private int _RowCount;

#region 初始化与公共属性
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitDataGridView(DataGridView mDG, PLC mPLC)
        {
            // A null grid is ignored entirely, and the PLC is not stored either. Every later
            // method that dereferences thisPLC or DG relies on a non-null grid having been passed
            // here.
            if (mDG != null)
            {
                this.thisPLC = mPLC;
                this.DG = mDG;
                DG.ColumnCount = DefaultColCount;
                // The grid gets the current logical row count, not the allocated capacity.
                DG.RowCount = _RowCount;
                ResizeDGHeight(_RowCount);
            }
        }
        
        /// <summary>
        /// 只读，显示是否注释
        /// </summary>
        public bool IsShowComment
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // There is no null check. The PLC and its ladder form must already be attached, or
                // this throws.
                return this.thisPLC.thisLadFrm.Draw.IsShowComment;
            }
        }
        public bool IsMonitor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _IsMonitor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Switching monitoring starts or stops the register-monitor timer, switches the
                // form's grid thread, and syncs the main window's toggle button.
                _IsMonitor = value;
                if (value)
                    thisPLC.XCRegMoni.TimerStart();
                else
                    thisPLC.XCRegMoni.TimerStop();
                if(thisPLC.thisLadFrm != null)
                    thisPLC.thisLadFrm.SetThreadDG(value);
                MainForm.GetInstance().SetLadMonitorBtnCheckState(value);
                // Only enabling touches the PLC-status timer. Turning monitoring off leaves that
                // timer as it was.
                if(value)
                    MainForm.GetInstance().SetGetPLCStatusTimerEnable(value);
            }
        }
        public int Capacity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Capacity;
            }
        }
        public int ColCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return DefaultColCount;
            }
        }
        public int RowCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _RowCount;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A negative count throws, which AddRow and DelRow catch to report failure.
                // Setting the current value does nothing at all.
                if (value < 0)
                {
                    throw new IndexOutOfRangeException(PlcLang.LadIndexOfRangeErr + value.ToString());
                }
                if (value == _RowCount)
                    return;
                // The node array is resized first. The grid is only touched when one is attached
                // and its row count actually differs.
                SetRowCount(value);
                if (DG != null && DG.RowCount != value)
                {
                    // The row template height is set before the count changes, so newly created
                    // grid rows get DGRowHeight.
                    DG.RowTemplate.Height = DGRowHeight;
                    DG.RowCount = value;
                }
            }
        }

        /// <summary>
        /// 给dll里编辑梯形图增加行
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AddRow()
        {
            // Any exception from the RowCount setter, including a failure while resizing the grid,
            // is turned into a false result.
            try
            {
                RowCount += 1;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SetRowCount(int a)
        {
            int MinRows, MaxRows;
            // Picks the new allocation size in MinRows. For example, with capacity 0 and a=1 the
            // array becomes 1000 rows. With capacity 1000 and a=1200 it becomes 1700. With
            // capacity 1700 and a=100 it shrinks to 600, because 1600 spare rows exceed 1000.
            if (a < 0)
                return false;
            if (a > _Capacity)
            {
                if (_Capacity == 0)
                    MinRows = Math.Max(a, DefaultArrRowCount);
                else
                    MinRows = a + DefaultArrRowCount / 2;
            }
            else if (_Capacity  - a > DefaultArrRowCount && a > 0)
                MinRows = a + DefaultArrRowCount / 2;
            else
            {
                // No reallocation is needed here, for example capacity 1000 and a moving from 10
                // to 50. Rows between the old and new counts are blanked, so the rows that appear
                // or disappear (10 to 49 in that example) never keep stale nodes.
                if (a != _RowCount)
                {

                    if (a < _RowCount)
                    {
                        MinRows = a;
                        MaxRows = _RowCount;
                    }
                    else
                    {
                        MinRows = _RowCount;
                        MaxRows = a;
                    }
                    for (int i = MinRows; i < MaxRows; ++i)
                    {
                        for (int j = 0; j < ColCount; ++j)
                            this.LadNodes[i, j].SetNodeNull(true);
                    }
                }
                // When a is 0 and nothing was ever allocated, this path leaves LadNodes null with
                // _RowCount 0.
                _RowCount = a;
                return true;
            }
            LadNode[,] TmpLadNodes = new LadNode[MinRows, DefaultColCount];
            // Number of rows copied from the old array. It is the old allocation's row count,
            // limited to a when shrinking, so rows past a are dropped.
            int TmpLastIndex = 0;           //记录临时梯形图节点数据中已经更新的行数
            if (LadNodes != null)
            {
                // A two-dimensional array's Length counts every cell, so dividing by the column
                // count gives the allocated row count.
                TmpLastIndex = LadNodes.Length / ColCount;
                if (a < TmpLastIndex)
                {
                    TmpLastIndex = a;
                }
            }
            for (int i = 0; i < MinRows; ++i)
            {                   //遍历行
                for (int j = 0; j < DefaultColCount; ++j)
                {               //遍历列
                    // Every cell is initialized first. Cells inside the copied range are then
                    // overwritten with the old node.
                    TmpLadNodes[i, j].InitLadNode();        //初始化临时梯形图节点，然后为其填充
                    if (i < TmpLastIndex)
                    {           //如果在原始数据范围内
                        TmpLadNodes[i, j] = this.LadNodes[i, j];        //简单赋值给当前元素
                    }
                }
            }
            this.LadNodes = TmpLadNodes;            //赋值给真正的梯形图数据
            // A full collection is forced right after the old array is released.
            System.GC.Collect();

            this._Capacity = MinRows;
            _RowCount = a;
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReNewForDll(int mArrRows)
        {
            // If the requested size differs from the current allocation, a fresh blank array of
            // exactly mArrRows rows replaces it. _RowCount is not changed on this path.
            if (mArrRows != this._Capacity)
            {
                LadNode[,] TmpLadNodes = new LadNode[mArrRows, DefaultColCount];
                for (int i = 0; i < mArrRows; ++i)
                    for (int j = 0; j < DefaultColCount; ++j)
                        TmpLadNodes[i, j].InitLadNode();
                this.LadNodes = TmpLadNodes;
                _Capacity = mArrRows;
            }
            else
            {
                // If the size is the same, every row in use is cleared through DelLadNode. That
                // way the compare-pair partner and the vertical links are cleared too.
                for (int j = 0; j < _RowCount; ++j)
                    for (int k = 0; k < DefaultColCount; ++k)
                        this.DelLadNode(j, k, true);  // 将该行节点全部清除，必须这样，不能简单将节点置空
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update25VerToCurLadNodes()
        {
            int TmpLastIndex = 0;          //记录25版梯形图节点数据中已经更新的行数

            if (TmpLastIndex == 0)
            {
                this.RowCount = 1;
                return;
            }

            OldLadNode25[,] TmpLadNodes = new OldLadNode25[MaxRowsInDll, DefaultColCount] ;
            for (int i = 0; i < MaxRowsInDll; i++)
            {
                for (int j = 0; j < DefaultColCount; j++)
                {
                    TmpLadNodes[i, j].InitLadNode();
                }
            }
            this.SetRowCount(TmpLastIndex);
            for (int i = 0; i < TmpLastIndex; ++i)
            {           //遍历行
                for (int j = 0; j < DefaultColCount; ++j)
                {           //遍历列
                    LadNodes[i, j] = TmpLadNodes[i, j].UpdateLadNode();     //正式更新梯形图节点
                }
            }
            this.RowCount = TmpLastIndex;
        }
        #endregion

#region 
        /// <summary>
        /// 编辑比较起始梯形图节点发生改变，将注释移动到第一个节点上来
        /// </summary>
        /// <param name="mRowIndex">当前梯形图节点的行号</param>
        /// <param name="mColIndex">当前梯形图节点的列号</param>
        /// <returns>成功或失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool MoveLabel_CommentNodeToFirst(int mRowIndex, int mColIndex)
        {
            // Only acts on a label or comment node that is out of column 0. It moves that node to
            // column 0 of its row when column 0's NodeType is at or below ND_LIN.
            if (!IsLadNodesValid(mRowIndex, mColIndex))
                return false;
            bool Moved = false;
            if (mColIndex > 0)
            {
                if (this.LadNodes[mRowIndex, mColIndex].IsLabel_Comment())
                {        //编辑梯形图节点被复制到不是第一列的位置时,第0列的数据
                    if (!(LadNodes[mRowIndex, 0].NodeType > NodeTypeEnum.ND_LIN))
                    {
                        // After the move, the node in column 0 drops its vertical link, and the
                        // old cell is cleared together with its links and any compare partner.
                        this.LadNodes[mRowIndex, 0] = this.LadNodes[mRowIndex, mColIndex];
                        this.LadNodes[mRowIndex, 0].ConnectLineType = ConnectLineTypeEnum.NONE;
                        this.DelLadNode(mRowIndex, mColIndex, true);
                        Moved = true;
                    }
                    else
                    {
                        // When column 0 already holds a real node there is nowhere to put the
                        // label, so the node is flagged as an error in place.
                        LadNodes[mRowIndex, mColIndex].SetLadNodeErr();
                    }
                }
            }
            return Moved;
        }

        /// <summary>
        /// 更新这一行节点的梯度执行等参数
        /// </summary>
        /// <param name="Single_Multi">True仅更新指定的行， False更新之后的行</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateLadNodesStep(int mRowIndex, bool Single_Multi)
        {
            // Asks each node to refresh its step value through SetStepFromDllFunc. This covers
            // either one row, or the given row and every row after it. The first failing node
            // stops the walk and returns false.
            if (Single_Multi)
            {
                for (int j = 0; j < DefaultColCount; ++j)
                {
                    if (!LadNodes[mRowIndex, j].SetStepFromDllFunc())
                        return false;
                }
            }
            else
            {
                for (int i = mRowIndex; i < _RowCount; ++i)
                {
                    for (int j = 0; j < DefaultColCount; ++j)
                    {
                        if (!LadNodes[i, j].SetStepFromDllFunc())
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Keeps LadNodesStep in step with the grid. Each row's step sum counts nodes whose
        /// NodeType is above ND_LIN, and right compare halves are skipped so a compare pair counts
        /// once. A row is marked not Visible if any of its cells has a DOWN or BOTH link.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateLadNodesAccSteps(int mRowIndex, bool Single_Multi)
        {
            int i, j;
            int Sum = 0;
            int AddSum = 0;
            RowSteps tmpRowSteps = new RowSteps();
            tmpRowSteps.Visible = true;
            // Pads the list with default entries and then trims it, so it always ends up with
            // exactly _RowCount+1 entries. For example, with Count 0 and _RowCount 3, five entries
            // are added and one is removed.
            for (i = LadNodesStep.Count; i <= _RowCount + 1; ++i)
            {
                LadNodesStep.Add(tmpRowSteps);
            }
            while (LadNodesStep.Count > _RowCount + 1) LadNodesStep.RemoveAt(LadNodesStep.Count - 1);
            if (Single_Multi)       //更新某行
            {
                bool ShowChge = false;
                // In single-row mode the row's old accumulated value is kept for now. Only the
                // difference from the recomputed sum is pushed into the later rows.
                tmpRowSteps.AccSteps = LadNodesStep[mRowIndex + 1].AccSteps;
                for (j = 0; j < DefaultColCount; ++j)
                {
                    if (LadNodes[mRowIndex, j].ConnectLineType != ConnectLineTypeEnum.UP && LadNodes[mRowIndex, j].ConnectLineType != ConnectLineTypeEnum.NONE)
                        tmpRowSteps.Visible = false;
                    if (LadNodesStep[mRowIndex + 1].Visible != tmpRowSteps.Visible)
                        ShowChge = true;
                    if (LadNodes[mRowIndex, j].NodeType > NodeTypeEnum.ND_LIN)
                    {
                        if(!this.LadNodes[mRowIndex, j].IsRightCompareLadNode()) 
                            Sum += LadNodes[mRowIndex, j].Step;
                    }
                }
                LadNodesStep[mRowIndex + 1] = tmpRowSteps;
                // A stored end value of 0 is treated as a row that was never counted, so the whole
                // new sum becomes the delta. Otherwise the delta is the new sum minus the old row
                // size. For example, if entry r is 10, entry r+1 is 14 and the new sum is 6, the
                // delta is 6 minus 4, which is 2.
                if (LadNodesStep[mRowIndex + 1].AccSteps != 0)
                {
                    AddSum = LadNodesStep[mRowIndex + 1].AccSteps - LadNodesStep[mRowIndex].AccSteps;
                    AddSum = Sum - AddSum; 
                }
                else
                    AddSum = Sum;
                if (AddSum != 0)
                {
                    // The delta is added to entry r+1 and every later entry, for example 14
                    // becomes 16. The walk stops at the first entry that would go below zero.
                    for (i = mRowIndex + 1; i <= _RowCount; i++)
                    {
                        if (LadNodesStep[i].AccSteps + AddSum < 0)
                            break;  //强制修改步号，避免DLL有部分修改后程序不退出，目前只能内外加锁处理
                        tmpRowSteps = LadNodesStep[i];
                        tmpRowSteps.AccSteps = LadNodesStep[i].AccSteps + AddSum;
                        LadNodesStep[i] = tmpRowSteps;
                    }
                    return true;
                }
                else
                {
                    // A false result means neither the step counts nor the row's visibility
                    // changed.
                    if (ShowChge)
                        return true;
                    else
                        return false;
                }
            }
            else //更新之后所有行的  
            {
                // Recomputes each row from the entry before it, so entry mRowIndex must already be
                // correct. The Visible flag is reset for each row, so one row's links do not carry
                // over to the next.
                for (i = mRowIndex; i < RowCount; ++i)
                {
                    Sum = 0;
                    tmpRowSteps.Visible = true;
                    for (j = 0; j < DefaultColCount; ++j)
                    {
                        if (LadNodes[i, j].ConnectLineType != ConnectLineTypeEnum.UP && LadNodes[i, j].ConnectLineType != ConnectLineTypeEnum.NONE)
                            tmpRowSteps.Visible = false;

                        if (LadNodes[i, j].NodeType > NodeTypeEnum.ND_LIN)
                        {
                            if (!LadNodes[i, j].IsRightCompareLadNode()) //不统计比较结果
                                Sum += LadNodes[i, j].Step;
                        }
                    }
                    tmpRowSteps.AccSteps = LadNodesStep[i].AccSteps + Sum;
                    LadNodesStep[i + 1] = tmpRowSteps;
                }
                return true;
            }
        }

        /// <summary>
        /// 向右方向，检测这一行后面是否有节点，用HLine补齐
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MakeLineToLast(int mRowIndex, int mColIndex)
        {
           
            // Scans from the right end back to mColIndex. Every hit overwrites LastNodeColIndex,
            // so it ends on the leftmost occupied or linked cell at or after mColIndex.
            int LastNodeColIndex = 0;
            bool IsExistNode = false;
            if (!IsLadNodesValid(mRowIndex, mColIndex)) return ;
            for (int j = ColCount - 1; j >= mColIndex; j--) //遍历该行全部元素（ColCount列）
            {
                if (this.LadNodes[mRowIndex, j].IsExistLadNode() ||
                    this.LadNodes[mRowIndex, j].ConnectLineType != ConnectLineTypeEnum.NONE)
                {
                    LastNodeColIndex = j;
                    IsExistNode = true;
                }
            }
            if (IsExistNode)
            {
                // Horizontal lines fill the gap up to that cell. For example, with mColIndex 2 and
                // nodes in columns 5 and 9, columns 2 to 4 get an HLine. If mColIndex itself is
                // occupied, nothing is filled.
                for (int j = mColIndex; j < LastNodeColIndex; j++)
                {
                    this.LadNodes[mRowIndex, j].AddHLine();
                }
            }
        }


        /// <summary>
        /// 删除单元格内容，可能是删除编辑梯形图节点的编辑图形，也可能删除空白
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DelLadNode(int mRowIndex, int mColIndex, bool IsDelVLine)
        {
            if (!IsLadNodesValid(mRowIndex, mColIndex))
                return;
            // A compare node fills two adjacent cells. Deleting either half also clears the other
            // half, so a half pair is never left behind.
            if (this.LadNodes[mRowIndex, mColIndex].IsLeftCompareLadNode())
            {   //如果是编辑比较起始节点，一起清空右边的比较结束节点
                if (IsLadNodesValid(mRowIndex, mColIndex + 1))
                    this.LadNodes[mRowIndex, mColIndex + 1].SetNodeNull(IsDelVLine);
            }
            else if (this.LadNodes[mRowIndex, mColIndex].IsRightCompareLadNode())
            {   //如果是编辑比较结束节点，一起清空左边的比较起始节点
                if (IsLadNodesValid(mRowIndex, mColIndex + 1))
                {
                    // Before the left half is cleared, the vertical link on this right-half cell
                    // is removed through EditConnectLine.
                    EditConnectLine(mRowIndex, mColIndex, false, false);   // 更新右边的连线状态
                    this.LadNodes[mRowIndex, mColIndex - 1].SetNodeNull(IsDelVLine);
                }
            }
            // The flag decides whether SetNodeNull also drops the cell's vertical link.
            this.LadNodes[mRowIndex, mColIndex].SetNodeNull(IsDelVLine);
        }

        /// <summary>
        /// 编辑/编辑梯形图节点内容，并设置对应的节点
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrCodeEnum EditLadNode(int mRowIndex, int mColIndex, string List)
        {
            ErrCodeEnum Err = ErrCodeEnum.OK;
            // A cell right after a left compare half is that node's right half. Editing it is
            // ignored and reported as OK.
            if (mColIndex != 0 && LadNodes[mRowIndex, mColIndex - 1].IsLeftCompareLadNode())
            {   // 当前节点已经属于 编辑比较节点的右节点，则忽略
                return Err;
            }
            // The node parses the text itself and returns the error code.
            Err = this.LadNodes[mRowIndex, mColIndex].EditLadNode(List);       //本行，本列的点编辑
            // A left compare half in the last column has no room for its right half, so it is
            // flagged as an error.
            if (this.LadNodes[mRowIndex, mColIndex].IsLeftCompareLadNode() && !IsColValid(mColIndex + 1))
                this.LadNodes[mRowIndex, mColIndex].SetLadNodeErr();
            if (this.LadNodes[mRowIndex, mColIndex].IsLeftCompareLadNode())
            {
                this.LadNodes[mRowIndex, mColIndex + 1] = this.LadNodes[mRowIndex, mColIndex];                  //比较编辑比较编辑0节点也是编辑比较节点
                // The right half is stored as a copy of the left node with NodeType moved to the
                // next enum value and no vertical link. The Is*CompareLadNode checks rely on this
                // pairing.
                this.LadNodes[mRowIndex, mColIndex + 1].NodeType += 1;
                this.LadNodes[mRowIndex, mColIndex + 1].ConnectLineType = ConnectLineTypeEnum.NONE;
            }
            return Err;
        }

        /// <summary>
        /// 编辑比较起始梯形图节点发生改变，将结束节点调整到跟在起始节点后面
        /// </summary>
        /// <param name="mRowIndex">当前梯形图节点的行号</param>
        /// <param name="mColIndex">当前梯形图节点的列号</param>
        /// <returns>成功或失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsLad_CompareStartNodeEndPermitChange(int mRowIndex, int mColIndex)
        {
            bool Changed = false;
            // Builds the right half of a compare node when column mColIndex+1 is free. The start
            // must be at column 9 or lower. It returns true only when the right half was written,
            // and otherwise flags the start node as an error.
            if (IsLadNodesValid(mRowIndex, mColIndex) && this.LadNodes[mRowIndex, mColIndex].IsCompareLadNode())
            {
                if (mColIndex < ColCount - 2)      //终点位置正确
                {
                    if (this.LadNodes[mRowIndex, mColIndex + 1].IsExistLadNode())
                    {               //如果终点被填充了，就报错
                        LadNodes[mRowIndex, mColIndex].SetLadNodeErr();
                    }
                    else
                    {                                                                   //终点没有被填充，就把本来的内容复制到终点
                        this.LadNodes[mRowIndex, mColIndex + 1] = this.LadNodes[mRowIndex, mColIndex];
                        this.LadNodes[mRowIndex, mColIndex + 1].NodeType += 1;      //编辑比较系列节点都+1
                        this.LadNodes[mRowIndex, mColIndex + 1].ConnectLineType = ConnectLineTypeEnum.NONE;
                        Changed = true;
                    }
                }
                else
                {                                                                       //终点位置不正确，标记错误
                    LadNodes[mRowIndex, mColIndex].SetLadNodeErr();
                }
            }
            return Changed;
        }

        /// <summary>
        /// 编辑梯形图节点的连接线
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool EditConnectLine(int mRowIndex, int mColIndex, bool IsHorizon, bool IsAdd)
        {
            bool Succeed = false;
            // The row belongs to an expandable region whose head node carries the lock setting. A
            // locked region rejects the edit and returns false before the project is marked for
            // saving.
            LadExpand.ExpandNode TmpLadHead = thisPLC.thisLadFrm.LadExp.GetHeadNode(mRowIndex);
            if (TmpLadHead.Config.IsLock)       //区域锁定
                return Succeed;
            // Link edits on a right compare half are refused. Callers must target the left half.
            if (LadNodes[mRowIndex, mColIndex].IsRightCompareLadNode())      //不能对右比较节点修改连接线
                return Succeed;
            if (IsHorizon)              //水平方向的连接线的编辑
            {
                int RightCompareIndex = -1;
                // For a left compare half, the same horizontal change is mirrored onto its right
                // half so the pair stays consistent.
                if (this.LadNodes[mRowIndex, mColIndex].IsLeftCompareLadNode())
                {
                    RightCompareIndex = mColIndex + 1;
                }
                else if (this.LadNodes[mRowIndex, mColIndex].IsRightCompareLadNode())
                {
                    RightCompareIndex = mColIndex - 1;
                }
                // The last column takes no horizontal change, but the method still reports
                // success.
                if (mColIndex < ColCount - 1)
                    if (IsAdd)
                    {
                        this.LadNodes[mRowIndex, mColIndex].AddHLine();
                        if (RightCompareIndex != -1)
                            this.LadNodes[mRowIndex, RightCompareIndex].AddHLine();
                    }
                    else
                    {
                        // Removing a horizontal line clears the whole cell, including any node and
                        // its vertical link.
                        this.LadNodes[mRowIndex, mColIndex].SetNodeNull(true);
                        if (RightCompareIndex != -1)
                            this.LadNodes[mRowIndex, RightCompareIndex].SetNodeNull(true);
                    }
                Succeed = true;
            }
            else
            {                  //垂直方向的连接线的编辑
                // A vertical link is stored on both cells. The upper cell holds DOWN and the lower
                // cell holds UP, and BOTH means a cell links in both directions.
                if (IsAdd)
                {
                    if (!this.LadNodes[mRowIndex, mColIndex].IsRightCompareLadNode())
                    {
                        // Column 0 never gets a vertical link. Adding one to a cell that is
                        // already DOWN or BOTH changes nothing on that cell.
                        if (mColIndex > 0)
                        {
                            if (this.LadNodes[mRowIndex, mColIndex].ConnectLineType == ConnectLineTypeEnum.NONE)
                                this.LadNodes[mRowIndex, mColIndex].ConnectLineType = ConnectLineTypeEnum.DOWN;
                            else if (this.LadNodes[mRowIndex, mColIndex].ConnectLineType == ConnectLineTypeEnum.UP)
                                this.LadNodes[mRowIndex, mColIndex].ConnectLineType = ConnectLineTypeEnum.BOTH;
                            if (IsLadNodesValid(mRowIndex + 1, mColIndex))
                            {
                                if (this.LadNodes[mRowIndex + 1, mColIndex].ConnectLineType == ConnectLineTypeEnum.NONE)
                                    this.LadNodes[mRowIndex + 1, mColIndex].ConnectLineType = ConnectLineTypeEnum.UP;
                                else if (this.LadNodes[mRowIndex + 1, mColIndex].ConnectLineType == ConnectLineTypeEnum.DOWN)
                                    this.LadNodes[mRowIndex + 1, mColIndex].ConnectLineType = ConnectLineTypeEnum.BOTH;
                            }

                        }
                    }
                }
                else
                {
                    // Removing reverses the encoding. The upper cell loses its DOWN part and the
                    // lower cell loses its UP part, and cells with no matching part stay as they
                    // are.
                    if (this.LadNodes[mRowIndex, mColIndex].ConnectLineType == ConnectLineTypeEnum.DOWN)
                        this.LadNodes[mRowIndex, mColIndex].ConnectLineType = ConnectLineTypeEnum.NONE;
                    else if (this.LadNodes[mRowIndex, mColIndex].ConnectLineType == ConnectLineTypeEnum.BOTH)
                        this.LadNodes[mRowIndex, mColIndex].ConnectLineType = ConnectLineTypeEnum.UP;
                    if (IsLadNodesValid(mRowIndex + 1, mColIndex))
                    {
                        if (this.LadNodes[mRowIndex + 1, mColIndex].ConnectLineType == ConnectLineTypeEnum.BOTH)
                            this.LadNodes[mRowIndex + 1, mColIndex].ConnectLineType = ConnectLineTypeEnum.DOWN;
                        else if (this.LadNodes[mRowIndex + 1, mColIndex].ConnectLineType == ConnectLineTypeEnum.UP)
                            this.LadNodes[mRowIndex + 1, mColIndex].ConnectLineType = ConnectLineTypeEnum.NONE;
                    }
                }
                Succeed = true;
            }
            // Every accepted horizontal or vertical edit marks the program as changed, even when
            // no cell actually changed.
            PLCProject.SetNeedSave_Backup(PrjChangeEnum.ProgramEdit, true);
            return Succeed;
        }

        /// <summary>
        /// 编辑梯形图节点内容发生改变，将移出区的梯形图节点移动到末尾
        /// </summary>
        /// <param name="mRowIndex">当前梯形图节点的行号</param>
        /// <param name="mColIndex">当前梯形图节点的列号</param>
        /// <returns>成功或失败</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool MoveOutNodeToEnd(int mRowIndex, int mColIndex)
        {
            if (!IsLadNodesValid(mRowIndex, mColIndex))
                return false;
            bool Moved = false;
            NodeTypeEnum TmpNodeType = LadNodes[mRowIndex, mColIndex].NodeType;
            // Only nodes without an error, or with the ModelNoSupportFunc warning, are moved.
            // ND_OUT_Inst, ND_OUTD_Inst and the range from ND_EQU to ND_GRE_D are excluded.
            if ((LadNodes[mRowIndex, mColIndex].NodeInfo == ErrCodeEnum.OK
                || LadNodes[mRowIndex, mColIndex].NodeInfo == ErrCodeEnum.ModelNoSupportFunc)
                && TmpNodeType != NodeTypeEnum.ND_OUT_Inst && TmpNodeType != NodeTypeEnum.ND_OUTD_Inst
                && (TmpNodeType < NodeTypeEnum.ND_EQU || TmpNodeType > NodeTypeEnum.ND_GRE_D))
            {
                // If any node sits to the right, the node cannot be moved to the end, so it is
                // flagged and left where it is.
                for (int i = mColIndex + 1; i < DefaultColCount; ++i)
                {
                    if (LadNodes[mRowIndex, i].IsExistLadNode())
                    {
                        LadNodes[mRowIndex, mColIndex].SetLadNodeErr();
                        break;          //设置错误标志后直接退出，剩下的不再处理
                    }
                }
                if ((LadNodes[mRowIndex, mColIndex].NodeInfo == ErrCodeEnum.OK
                     || LadNodes[mRowIndex, mColIndex].NodeInfo == ErrCodeEnum.ModelNoSupportFunc))
                {
                    LadNode TmpNode = LadNodes[mRowIndex, mColIndex];          //完整拷贝节点
                    // The moved node takes over the vertical link that column 11 already had, so
                    // existing links in the last column survive the move.
                    TmpNode.ConnectLineType = LadNodes[mRowIndex, 11].ConnectLineType;
                    // false keeps the vertical link of the old cell while its content is cleared.
                    LadNodes[mRowIndex, mColIndex].SetNodeNull(false);          //将原始队列设置为空（可不删除连接线）
                    // With no vertical link in column 11, the row must be wired through. Walking
                    // left from column 10, cells below ND_LIN become ND_LIN until a cell at or
                    // above ND_LIN is reached. A cell with a vertical link also ends the walk,
                    // after it has been converted.
                    if (TmpNode.ConnectLineType == ConnectLineTypeEnum.NONE)
                    {
                        for (int i = 10; i >= 0; i--)                           //将左移后的线设置为HLine，直到遇到含有连接线的方块
                        {
                            if (this.LadNodes[mRowIndex, i].NodeType >= NodeTypeEnum.ND_LIN)     //遇到非空节点，退出
                            {
                                break;
                            }
                            else                            //遇到空节点-【设置为HLine】
                                this.LadNodes[mRowIndex, i].NodeType = NodeTypeEnum.ND_LIN;
                            if (!(LadNodes[mRowIndex, i].ConnectLineType == ConnectLineTypeEnum.NONE))          //遇到有连线的节点-【退出】
                            {
                                break;
                            }
                        }
                    }
                    // For example, a node pasted at column 3 in an otherwise empty row ends up in
                    // column 11, with lines from column 10 back through column 3.
                    LadNodes[mRowIndex, 11] = TmpNode;                          //最后一列直接赋值或延时赋值
                    Moved = true;
                }
            }
            return Moved;
        }

        /// <summary>
        /// 删除梯形图节点最后一行
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DelRow()
        {
            // Removing the last row can fail, for example at zero rows the setter throws on -1,
            // and the failure is reported as false.
            try
            {
                RowCount -= 1;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 构造函数，构造函数中要求指定行数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Ladder(int mRowCount)
        {
            // Starts with no grid, no PLC and no allocation. SetRowCount then allocates. For
            // example, Ladder(1) gets 1000 allocated rows with one in use, while Ladder(0) leaves
            // LadNodes null.
            this.thisPLC = null;
            DG = null;
            DGRowHeight = DefaultDGRowHeight;
            _Capacity = 0;
            _IsMonitor = false;
            _IsMonitorManualStop = false;
            LadNodes = null;
            LadNodesStep = new List<RowSteps>();
            _RowCount = 0;
            SetRowCount(mRowCount);
            // DataExtend is built last, so it receives a Ladder whose node array already exists.
            DataExtend = new LadDataExtend(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Ladder(int mArrRows, int mLadRows)
        {
            this.thisPLC = null;
            DG = null;
            DGRowHeight = DefaultDGRowHeight;
            _Capacity = 0;
            _IsMonitor = false;
            _IsMonitorManualStop = false;
            LadNodes = null;
            LadNodesStep = new List<RowSteps>();
            _RowCount = 0;
            // The first call sizes the array for mArrRows. The setter then applies mLadRows and
            // may shrink it again. For example, Ladder(5000, 10) first allocates 5000 rows and
            // then reallocates to 510, because 4990 rows would be spare.
            SetRowCount(mArrRows);
            RowCount = mLadRows;
            DataExtend = new LadDataExtend(this);
        }

        public LadNode this[int RowIndex, int ColIndex]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Bounds are checked against the rows in use, not the allocation. A bad index
                // throws IndexOutOfRangeException with a localized message naming the row and
                // column.
                if (!IsLadNodesValid(RowIndex, ColIndex))
                    throw new IndexOutOfRangeException(PlcLang.LadIndexOfRangeErr + RowIndex.ToString() + PlcLang.LadRowOrCol + ColIndex.ToString());
                return this.LadNodes[RowIndex, ColIndex];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (!IsLadNodesValid(RowIndex, ColIndex))
                    throw new IndexOutOfRangeException(PlcLang.LadIndexOfRangeErr + RowIndex.ToString() + PlcLang.LadRowOrCol + ColIndex.ToString());
                this.LadNodes[RowIndex, ColIndex] = value;
            }
        }
        #endregion

#region 
        //-----------------------内部方法----------------------
        //判断是否为合法的梯形图行列,不抛错误异常
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsLadNodesValid(int a, int b)
        {
            // Returns false instead of throwing. Editing code uses it to skip neighbours that are
            // off the grid.
            return (a >= 0) &&
                    (a < _RowCount) &&
                    (b >= 0) &&
                    (b < DefaultColCount);
        }
        //判断是否为合法的梯形图列
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsColValid(int a)
        {
            return (a >= 0) &&
                    (a < DefaultColCount);
        }
        //判断是否为合法的梯形图行号
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsRowValid(int a)
        {
            return (a >= 0) &&
                    (a < _RowCount);
        }


        /// <summary>
        /// 调整梯形图行高
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResizeDGHeight(int c)
        {
            // When comments are hidden, the form's font is scaled by the row height ratio. For
            // example, a DGRowHeight of 75 gives a factor of 1.5.
            if (thisPLC.thisLadFrm != null && !thisPLC.thisLadFrm.Draw.IsShowComment)
                thisPLC.thisLadFrm.Draw.ZoomIn_OutFontSize(DGRowHeight / (double)DefaultDGRowHeight);
            DG.RowTemplate.Height = DGRowHeight;
            DG.Refresh();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteMultiNodes()
        {
            // The minimum row starts at RowCount. With an empty selection the step refresh below
            // then touches no rows.
            int TmpMinRowIndex = RowCount;
            DataGridViewCell[] TmpDGVSelCell = new DataGridViewCell[DG.SelectedCells.Count];
            DG.SelectedCells.CopyTo(TmpDGVSelCell, 0);
            // When the lock check rejects any part of the selection, nothing is deleted.
            if (!thisPLC.thisLadFrm.LadExp.CheckEditLockValid(TmpDGVSelCell, true))
                return;
            for (int i = 0; i < TmpDGVSelCell.Length; i++)
            {
                DelLadNode(TmpDGVSelCell[i].RowIndex, TmpDGVSelCell[i].ColumnIndex, true);
                if (TmpMinRowIndex > TmpDGVSelCell[i].RowIndex)
                    TmpMinRowIndex = TmpDGVSelCell[i].RowIndex;
            }
            // Steps are recounted from the highest affected row downward, since every later
            // accumulated value may shift.
            UpdateLadNodesAccSteps(TmpMinRowIndex, false);
            // An undo point and the save flag are only recorded when something was selected.
            if (TmpDGVSelCell.Length > 0)
            {
                thisPLC.thisLadFrm.ReUndo.NewChange();
                PLCProject.SetNeedSave_Backup(PrjChangeEnum.ProgramEdit, true);
            }
        }

        /// <summary>
        /// 复制多个节点
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrCodeEnum CopyMultiNodes()
        {
            return CutOrCopyMultiNodes(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrCodeEnum CutMultiNodes()
        {
            return CutOrCopyMultiNodes(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ErrCodeEnum CutOrCopyMultiNodes(bool CopyOrCut) // CopyOrCut：true-复制 false-剪切
        {
            CopyLadNodeReg RegList = new CopyLadNodeReg();
            List<RegCommentStruct> TmpCopyRegComment = new List<RegCommentStruct>();        //收集选中节点中的信号对应的注释
            OperandCodeDetailType TmpRegCode;
            RegCommentStruct TmpRegComment = new RegCommentStruct();          //收集选中节点中的信号对应的注释
            List<CopyLadNode> TmpCopyLadNodes = new List<CopyLadNode>();
            ErrCodeEnum ErrCode = ErrCodeEnum.OK;
            DataGridViewCell[] DGVSelCellColl;
            // These start at the grid size and shrink to the top-left corner of the selection's
            // bounding box. Stored positions are relative to that corner, so the smallest stored
            // row and column are 0.
            int TmpRowIndex = this.RowCount;
            int TmpColIndex = this.ColCount;
            CopyLadNode TmpNode = new CopyLadNode();
            TmpNode.Node.InitLadNode();
            DGVSelCellColl = new DataGridViewCell[DG.SelectedCells.Count];
            DG.SelectedCells.CopyTo(DGVSelCellColl, 0);
            // A rejected lock check returns App_Copy, and nothing reaches the clipboard.
            if (!thisPLC.thisLadFrm.LadExp.CheckEditLockValid(DGVSelCellColl, true))
                return ErrCodeEnum.App_Copy;

            for (int i = 0; i < DGVSelCellColl.Length; ++i)
            {
                if (TmpRowIndex > DGVSelCellColl[i].RowIndex)
                    TmpRowIndex = DGVSelCellColl[i].RowIndex;
                if (TmpColIndex > DGVSelCellColl[i].ColumnIndex)
                    TmpColIndex = DGVSelCellColl[i].ColumnIndex;
            }
            for (int i = 0; i < DGVSelCellColl.Length; ++i)
            {
                TmpNode.Node = LadNodes[DGVSelCellColl[i].RowIndex, DGVSelCellColl[i].ColumnIndex];
                // A compare half copied without its partner is marked as an error in the copied
                // node, and the whole operation reports App_Copy.
                if ((this.LadNodes[DGVSelCellColl[i].RowIndex, DGVSelCellColl[i].ColumnIndex].IsLeftCompareLadNode()
                    && !DG[DGVSelCellColl[i].ColumnIndex + 1, DGVSelCellColl[i].RowIndex].Selected)
                    || (this.LadNodes[DGVSelCellColl[i].RowIndex, DGVSelCellColl[i].ColumnIndex].IsRightCompareLadNode()
                    && !DG[DGVSelCellColl[i].ColumnIndex - 1, DGVSelCellColl[i].RowIndex].Selected))
                {
                    TmpNode.Node.SetLadNodeErr();             // 左右比较节点MakeErr
                    ErrCode = ErrCodeEnum.App_Copy;
                }
                TmpNode.RowIndex = DGVSelCellColl[i].RowIndex - TmpRowIndex;        //在列表中以第一个选中节点的行列为基础行列
                TmpNode.ColIndex = DGVSelCellColl[i].ColumnIndex - TmpColIndex;
                TmpCopyLadNodes.Add(TmpNode);

                int OpCount = TmpNode.Node.GetOperandCount();
                // 收集被梯形图使用的信号的注释，地址不连续的注释，将被逐个保存下来，以节省空间;
                for (int CurOpIndex = 0; CurOpIndex < OpCount; ++CurOpIndex)
                {
                    TmpRegCode = TmpNode.Node.OperandCode[CurOpIndex].Code;
                    // Comments are gathered for each operand's register. Duplicates are skipped,
                    // so PasteMultiNodes can bring the comments along with the nodes.
                    if (thisPLC.XCRegInfo.GetComment(TmpRegCode.RegType, (int)TmpRegCode.RegNo, ref TmpRegComment))
                    {
                        if (!TmpCopyRegComment.Contains(TmpRegComment))
                        {
                            TmpCopyRegComment.Add(TmpRegComment);
                        }
                    }
                }

            }
            // A cut only clears the grid when every selected node copied without error. Each cell
            // is cleared and its vertical link is also removed through EditConnectLine.
            if (!CopyOrCut && ErrCode == ErrCodeEnum.OK)
            {
                for (int i = 0; i < DGVSelCellColl.Length; ++i)
                {
                    LadNodes[DGVSelCellColl[i].RowIndex, DGVSelCellColl[i].ColumnIndex].SetNodeNull(true);
                    EditConnectLine(DGVSelCellColl[i].RowIndex, DGVSelCellColl[i].ColumnIndex, false, false);
                }
            }
            // This runs for both copy and cut, starting at the top selected row.
            UpdateLadNodesAccSteps(TmpRowIndex, false);
            // A plain copy changes nothing in the program, so only a cut records an undo point and
            // a save flag.
            if (DGVSelCellColl.Length > 0 && !CopyOrCut)
            {
                thisPLC.thisLadFrm.ReUndo.NewChange();
                PLCProject.SetNeedSave_Backup(PrjChangeEnum.ProgramEdit, true);
            }
            // The node list and the comments go to the clipboard together under the shared format,
            // and only when no error occurred.
            if (ErrCode == ErrCodeEnum.OK)
            {
                RegList.CopyLadNodes = TmpCopyLadNodes;
                RegList.copyRegComment = TmpCopyRegComment;
                Clipboard.SetData(CLADNODE_FORMAT, RegList);
                GC.Collect();  // 强制垃圾收集
            }
            return ErrCode;
        }


        /// <summary>
        /// 粘贴多个节点
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrCodeEnum PasteMultiNodes(int mRowIndex, int mColIndex)
        {
            CopyLadNodeReg RegList = new CopyLadNodeReg();
            List<CopyLadNode> TmpCopyLadNodes = new List<CopyLadNode>();
            ErrCodeEnum ErrCode = ErrCodeEnum.OK;
            CopyLadNode TmpNode;
            int NewIndexRow, NewIndexCol;
            // A missing clipboard entry, a null object or a null node list all end the paste as OK
            // without changing the grid. Only the two null cases are logged.
            if (Clipboard.ContainsData(CLADNODE_FORMAT))
            {
                object obj = Clipboard.GetData(CLADNODE_FORMAT);
                if (obj == null)
                {
                    AppHelper.LogMessage(LangLad.PasteErr);
                    return ErrCodeEnum.OK;
                }
                RegList = (CopyLadNodeReg)obj;
                TmpCopyLadNodes = RegList.CopyLadNodes;
                if (TmpCopyLadNodes == null)
                {
                    AppHelper.LogMessage(LangLad.PasteErr);
                    return ErrCodeEnum.OK;
                }
            }
            else
                return ErrCodeEnum.OK;
            // Each copied comment is added only if no existing comment has the same internal
            // register type and start address. Existing comments are never overwritten.
            for (int i = 0; i < RegList.copyRegComment.Count; ++i)
            {
                int j;
                for (j = 0; j < thisPLC.XCRegInfo.RegComment.Count; ++j)
                {
                    if (RegList.copyRegComment[i].InternalRegType == thisPLC.XCRegInfo.RegComment[j].InternalRegType &&
                        RegList.copyRegComment[i].StartAddr == thisPLC.XCRegInfo.RegComment[j].StartAddr)
                    {
                        break;
                    }
                }
                if (j == thisPLC.XCRegInfo.RegComment.Count)
                {       // 没有发现内部代码和地址相同的
                    thisPLC.XCRegInfo.RegComment.Add(RegList.copyRegComment[i]);
                }
            }
            // Nodes are sorted by relative row, so the first and last entries give the vertical
            // span of the pasted block.
            TmpCopyLadNodes.Sort(new RowIndexComparer());
            if (MainForm.IsInsertMode())
            {       // 执行插入行可能会扰乱相对位置 故在插入前考虑
                // In insert mode, as many blank rows as the block spans are inserted at the target
                // first. For example, relative rows 0 to 2 insert 3 rows.
                this.InsertRows(mRowIndex, TmpCopyLadNodes[TmpCopyLadNodes.Count - 1].RowIndex - TmpCopyLadNodes[0].RowIndex + 1);
            }
            Point[] pTmp = new Point[TmpCopyLadNodes.Count];
            for (int i = 0; i < TmpCopyLadNodes.Count; ++i)
            {
                TmpNode = TmpCopyLadNodes[i];
                pTmp[i].Y = mRowIndex + TmpNode.RowIndex;       //新的行
                pTmp[i].X = mColIndex + TmpNode.ColIndex;
            }
            // The lock check covers every target cell before any node is written.
            if (!thisPLC.thisLadFrm.LadExp.CheckEditLockValid(pTmp, true))
                return ErrCodeEnum.App_Paste;
            for (int i = 0; i < TmpCopyLadNodes.Count; ++i)
            {
                TmpNode = TmpCopyLadNodes[i];
                NewIndexRow = mRowIndex + TmpNode.RowIndex;       //新的行
                NewIndexCol = mColIndex + TmpNode.ColIndex;
                // The grid is grown so each pasted row always has at least one row below it. For
                // example, with 5 rows a node landing on row 4 raises RowCount to 6.
                if (!IsRowValid(NewIndexRow + 1))
                    RowCount = NewIndexRow + 2;
                // Nodes that would land past column 11 are skipped and the result becomes
                // App_Paste. The other nodes are still written.
                if (IsColValid(NewIndexCol))
                {
                    this.LadNodes[NewIndexRow, NewIndexCol] = TmpNode.Node;           //整体赋值
                    // After each write the node may be pushed to column 11, and a label or comment
                    // may be pulled to column 0.
                    MoveOutNodeToEnd(NewIndexRow, NewIndexCol);                        // 将右移出区域的节点移动到
                    MoveLabel_CommentNodeToFirst(NewIndexRow, NewIndexCol);            // 比较编辑起始节点变为不是第1列 则将注释移动到第1个节点上来
                }
                else
                    ErrCode = ErrCodeEnum.App_Paste;
            }
            if (ErrCode != ErrCodeEnum.App_Paste)
            {
                for (int i = 0; i < TmpCopyLadNodes.Count; ++i)
                {
                    TmpNode = TmpCopyLadNodes[i];
                    NewIndexRow = mRowIndex + TmpNode.RowIndex;       //新的行
                    NewIndexCol = mColIndex + TmpNode.ColIndex;
                    bool IsUp = false;
                    bool IsDown = false;
                    // Pasted cells keep no vertical links of their own. Each cell is rebuilt from
                    // its neighbours: UP when the cell above links down, and DOWN when the cell
                    // below links up.
                    if (NewIndexRow > 0)       // 判断该处节点对上连线的影响
                    {
                        if (LadNodes[NewIndexRow - 1, NewIndexCol].ConnectLineType == ConnectLineTypeEnum.BOTH
                            || LadNodes[NewIndexRow - 1, NewIndexCol].ConnectLineType == ConnectLineTypeEnum.DOWN)
                            IsUp = true;
                    }
                    if (NewIndexRow < RowCount - 1)       // 判断该处节点对下连线的影响
                    {
                        if (LadNodes[NewIndexRow + 1, NewIndexCol].ConnectLineType == ConnectLineTypeEnum.BOTH
                            || LadNodes[NewIndexRow + 1, NewIndexCol].ConnectLineType == ConnectLineTypeEnum.UP)
                            IsDown = true;
                    }
                    if (IsUp && IsDown)
                        LadNodes[NewIndexRow, NewIndexCol].ConnectLineType = ConnectLineTypeEnum.BOTH;
                    else if (IsUp)
                        LadNodes[NewIndexRow, NewIndexCol].ConnectLineType = ConnectLineTypeEnum.UP;
                    else if (IsDown)
                        LadNodes[NewIndexRow, NewIndexCol].ConnectLineType = ConnectLineTypeEnum.DOWN;
                    else
                        LadNodes[NewIndexRow, NewIndexCol].ConnectLineType = ConnectLineTypeEnum.NONE;
                }
            }
            // Steps are recounted from the paste row, followed by an undo point and a save flag,
            // when at least one node was on the clipboard.
            if (TmpCopyLadNodes.Count > 0)
            {
                this.UpdateLadNodesAccSteps(mRowIndex, false);
                thisPLC.thisLadFrm.ReUndo.NewChange();
                PLCProject.SetNeedSave_Backup(PrjChangeEnum.ProgramEdit, true);
                GC.Collect();  // 强制垃圾收集
            }
            return ErrCode;
        }

        /// <summary>
        /// 检查梯形图节点的语法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrCodeEnum CheckAllNodesErr(List<ErrLadNodeInfo> ErrArr)
        {
            ErrCodeEnum ErrCode = ErrCodeEnum.OK;
            ErrLadNodeInfo TmpErrInfo;
            for (int i = 0; i < _RowCount; i++)
            {
                for (int j = 0; j < DefaultColCount; j++)
                {
                    // Re-editing every real node with its own instruction text runs parsing again
                    // and rebuilds compare pairs. This refreshes NodeInfo before the errors are
                    // read.
                    if (LadNodes[i, j].NodeType > NodeTypeEnum.ND_LIN)
                        EditLadNode(i, j, LadNodes[i, j].GetStrInstList());
                    if (LadNodes[i, j].NodeInfo != ErrCodeEnum.OK)
                    {
                        TmpErrInfo.RowIndex = i;
                        TmpErrInfo.ColIndex = j;
                        TmpErrInfo.Err = LadNodes[i, j].NodeInfo;
                        // Errors are appended to the caller's list, which is not cleared here, and
                        // each entry records the cell's row, column and error code.
                        ErrArr.Add(TmpErrInfo);
                        ErrCode = ErrCodeEnum.AllLadNodesCheck;
                    }
                }
            }
            return ErrCode;
        }
        /// <summary>
        /// 转化为指令表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool LadToInstList(InstList mInstList, List<ErrLadNodeInfo> ErrArr)
        {
            int TmpCode;
            ErrLadNodeInfo TmpErrInfo = default(ErrLadNodeInfo);
            // Any node error stops the conversion. The errors found are already in ErrArr.
            if (CheckAllNodesErr(ErrArr) != ErrCodeEnum.OK)
                return false;
            try
            {
                // The native converter reports failure with -1. It also returns an error code and
                // the row and column of the failing cell, and a code of 0 is mapped to
                // App_File_Folder.
                if (PlcNativeMethods.LadToList(AppHelper.ProjectFolder, LadNodes, _RowCount, out TmpCode, out TmpErrInfo.RowIndex, out TmpErrInfo.ColIndex) == -1)
                {
                    if(0 == TmpCode)
                        TmpErrInfo.Err = ErrCodeEnum.App_File_Folder;
                    else
                        TmpErrInfo.Err = (ErrCodeEnum)TmpCode;
                    ErrArr.Add(TmpErrInfo);
                    return false;
                }
                // On success the generated text is read from AppHelper.ProjectFolder with the
                // system default encoding and shown in the instruction list's text box.
                mInstList.txtInstList.Text = File.ReadAllText(AppHelper.ProjectFolder, Encoding.Default);
                return true;
            }
            catch (Exception err)
            {
                // Any exception during conversion or reading is shown to the user and reported as
                // false.
                AppHelper.ShowError(err.Message);
                return false;
            }
        }

        /// <summary>
        /// 插入单个节点
        /// </summary>
        /// <param name="mRowIndex">被插入的行索引</param>
        /// <param name="mColIndex">被插入的列索引</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool InsertOneNode(int mRowIndex, int mColIndex)
        {
            int tmpValidIndex = 10; //右列开始往前搜索第一个有效节点  10是第11列(实际索引)
            // Selecting a right compare half inserts before its left half, so the pair moves as a
            // unit.
            if (this.LadNodes[mRowIndex, mColIndex].IsRightCompareLadNode())  //如果选中为比较右节点则插到左节点
                mColIndex--;
            // Scans left from column 10 for the rightmost cell that is empty or only a line. The
            // insert fails when every column from mColIndex+1 to 10 holds a real node. Column 11
            // is never used.
            while (this.LadNodes[mRowIndex, tmpValidIndex].IsExistLadNode() && this.LadNodes[mRowIndex, tmpValidIndex].NodeType != NodeTypeEnum.ND_LIN)   //索引为为11则为右侧无空余
            {
                if (tmpValidIndex == mColIndex + 1) //发现无空余 当前选定位置即是最右侧则退出插入
                    return false;
                tmpValidIndex--;
            }
            // Cells from mColIndex up to that free slot move one column right, overwriting it. For
            // example, with nodes in columns 2 to 5 and column 10 free, each cell from 2 to 9
            // shifts right and column 2 is cleared.
            for (int i = tmpValidIndex; i > mColIndex; i--) //前列前移一列
            {
                this.LadNodes[mRowIndex, i] = this.LadNodes[mRowIndex, i - 1];
            }
            this.LadNodes[mRowIndex, mColIndex].SetNodeNull(true);
            EditConnectLine(mRowIndex, mColIndex, false, false);
            // The new gap keeps no vertical link and becomes a horizontal line, so the rung stays
            // connected.
            EditConnectLine(mRowIndex, mColIndex, true, true);     //新插入的节点左侧补一个HLine
            // Only this row's step count changes, so the single-row update moves the later totals
            // by the difference.
            UpdateLadNodesAccSteps(mRowIndex, true);
            thisPLC.thisLadFrm.ReUndo.NewChange();
            PLCProject.SetNeedSave_Backup(PrjChangeEnum.ProgramEdit, true);
            return true;
        }


        /// <summary>
        /// 在指定行插入空行
        /// </summary>
        /// <param name="mRowIndex">插入行的索引，在该行索引位置插入新行</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InsertRows(int mRowIndex, int Num)
        {
            // The grid is grown first. The row loop below then walks from the bottom upward, so no
            // row is overwritten before it has been copied down.
            this.RowCount += Num; ConnectLineTypeEnum TmpConLineType;
            for (int i = RowCount - 1; i >= mRowIndex + Num; i--)
            {
                // Grid row visibility moves along with the nodes, and each source row is made
                // visible again.
                DG.Rows[i].Visible = DG.Rows[i - Num].Visible; DG.Rows[i - Num].Visible = true;
                for (int j = 0; j < DefaultColCount; j++)
                {
                    LadNodes[i, j] = LadNodes[i - Num, j];
                }
            }
            // The inserted rows still hold copies of the shifted rows and are cleared. A vertical
            // link that reached a cleared cell from above becomes BOTH, so a link that spanned the
            // insert point still reaches the shifted row below.
            for (int i = mRowIndex; i < mRowIndex + Num; ++i)            //清掉多出来的行
            {
                for (int j = 0; j < DefaultColCount; j++)
                {
                    TmpConLineType = LadNodes[i, j].ConnectLineType;
                    DelLadNode(i, j, TmpConLineType == ConnectLineTypeEnum.DOWN);
                    if (TmpConLineType == ConnectLineTypeEnum.BOTH || TmpConLineType == ConnectLineTypeEnum.UP)
                        this.LadNodes[i, j].ConnectLineType = ConnectLineTypeEnum.BOTH;
                }
            }
            this.UpdateLadNodesAccSteps(mRowIndex, false);
            thisPLC.thisLadFrm.ReUndo.NewChange();
            PLCProject.SetNeedSave_Backup(PrjChangeEnum.ProgramEdit, true);
        }

        /// <summary>
        /// 删除指定指定行及其后面num-1行，尾部补相应的行数
        /// </summary>
        /// <param name="mRowIndex">删除行的索引，梯形图梯形图索引从0开始</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteRows(int mRowIndex, int Num)
        {
            // Temporarily adds Num blank rows at the end. These blank rows then move up to fill
            // the space left by the deleted rows.
            this.RowCount += Num;		//用添加函数使删除行事先清空所有节点
            // Rows after the deleted block move up by Num, together with their grid visibility.
            for (int i = mRowIndex; i < _RowCount - Num; i++)
            {
                DG.Rows[i].Visible = DG.Rows[i + Num].Visible; DG.Rows[i + Num].Visible = true;
                for (int j = 0; j < DefaultColCount; j++)
                {
                    this.LadNodes[i, j] = this.LadNodes[i + Num, j];
                }
            }
            // The last Num rows are cleared through DelLadNode, so their links and compare
            // partners go too.
            for (int i = _RowCount - Num; i < _RowCount; ++i)
            {
                for (int j = 0; j < DefaultColCount; j++)
                {
                    this.DelLadNode(i, j, true);
                }
            }
            // The count goes back to its original value. For example, deleting 2 rows at row 3 of
            // 10 moves rows 5 to 11 up to rows 3 to 9, leaving rows 8 and 9 blank.
            RowCount -= Num;	//删除行，最后一行被删除
            UpdateLadNodesAccSteps(mRowIndex, false);
            thisPLC.thisLadFrm.ReUndo.NewChange();
            PLCProject.SetNeedSave_Backup(PrjChangeEnum.ProgramEdit, true);
        }

        /// <summary>
        /// 通用生成内部代码的方法，可以完成用户封装外部指令的使用操作
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrCodeEnum CreateInternalCode(List<ErrLadNodeInfo> ErrArr)        //创建梯形图内部代码
        {
            int TmpCode;
            ErrLadNodeInfo TmpErrInfo = default(ErrLadNodeInfo);
            // The native call returns 0 on success, and the internal code is then saved with the
            // save result as the return value. On failure, LadToInternal is recorded at the cell
            // position the call reports.
            if (PlcNativeMethods.LadToInte("", LadNodes, _RowCount, out TmpCode, out TmpErrInfo.RowIndex, out TmpErrInfo.ColIndex) == 0)
            {
                return PlcNativeMethods.SaveInteWithResult();
            }
            else
            {
                TmpErrInfo.Err = ErrCodeEnum.LadToInternal;
                ErrArr.Add(TmpErrInfo);
                return ErrCodeEnum.LadToInternal;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetFormHideMoniVal(bool FormVisible)
        {
            // Hiding the form stops active monitoring and remembers that this was the reason.
            if (!FormVisible)
            {
                if (IsMonitor)
                {
                    IsMonitor = false;
                    _IsMonitorManualStop = true;
                }
            }
            else
            {
                // Monitoring restarts only if it was stopped by hiding the form. A user who
                // switched it off keeps it off.
                if (_IsMonitorManualStop)
                {
                    IsMonitor = true;
                    _IsMonitorManualStop = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// Orders clipboard entries by ascending relative row, which PasteMultiNodes needs to
        /// measure the block height. Relative rows are small non-negative values, so the
        /// subtraction gives the sign the comparer needs.
        /// </summary>
        private class RowIndexComparer : IComparer<CopyLadNode>
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            int IComparer<CopyLadNode>.Compare(CopyLadNode x, CopyLadNode y)
            {
                return x.RowIndex - y.RowIndex;
            }
        }
    }
}
