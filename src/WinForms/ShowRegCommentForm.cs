/*
 * Shows the registers that one PLC's ladder program uses, together with their comments, and lets
 * the user edit, paste, cut and delete those comments, search an address range and list where a
 * register is used. UsedRegAndShowReg scans every ladder cell into regList, merging duplicates
 * into usage counts and adding registers that are commented but unused. ShowRegView then copies
 * regList into one of 17 stacked grids picked by showReg, rebuilding it only when its needUpdate
 * flag is set. Comment edits all end in Grid_CellEndEdit, which keeps plc.XCRegInfo.RegComment
 * sorted for binary search and records an undo step unless recordChange is off. SearchReg swaps
 * regList for a 40-address window and sets isSearchView, after which Grid_Scroll appends 20 rows
 * at a time from cachedRegs.
 */
namespace ELSAREL.LorsaTix.WinForms
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using WeifenLuo.WinFormsUI;

    using ELSAREL.LorsaTix.Common;
    using static ELSAREL.LorsaTix.Common.MultiLanguage;
    using ELSAREL.LorsaTix.PLCforms;
    using App.Logging;

    public partial class ShowRegCommentForm : DockContent
    {
        #region private class RegEntryComparer
        /// <summary>
        /// 寄存器窗口行排序比较.
        /// </summary>
        sealed private class RegEntryComparer : IComparer<RegEntry>
        {
            /// <summary>
            /// Orders by register type, then by number, then by display name. regList.Sort and
            /// every BinarySearch on regList and cachedRegs use this comparer, so the lists must be
            /// sorted with it before searching. D5 sorts before D10 because numbers are compared as
            /// integers.
            /// </summary>
            int IComparer<RegEntry>.Compare(RegEntry a, RegEntry b)
            {
                if (a.RegType < b.RegType) return -1;
                if (a.RegType > b.RegType) return +1;
                if (a.RegNo < b.RegNo) return -1;
                if (a.RegNo > b.RegNo) return +1;
                // Type and number are equal, so the display names decide, using culture-aware
                // string comparison.
                return a.DisplayName.CompareTo(b.DisplayName);
            }
        }

        /// <summary>
        /// RegEntry is a value type, so changing an entry taken from a list has no effect until it
        /// is written back, as in regList[cols] = clag.
        /// </summary>
        private struct RegEntry
        {
            public string DisplayName;
            public InternalRegTypeEnum RegType;
            public int RegNo;
            /// <summary>
            /// The index points into plc.XCRegInfo.RegComment as it stood during the last scan.
            /// Adding or removing comments in Grid_CellEndEdit shifts that list, so the indexes
            /// stay usable only until the next UsedRegAndShowReg.
            /// </summary>
            public int CommentIndex;   //寄存器注释对应的数组ID，如果没有为-1.
            public bool IsUsed;  //true表示使用了这个寄存器口，false表示此寄存器只是用于Reg口地址递增
            public int UsageCount;   //此 寄存器使用的次数
        }
        #endregion
        
        /// <summary>
        /// Rows for the current view. UsedRegAndShowReg rebuilds it, SearchReg replaces it with the
        /// search window, and FindRegUsage clears it.
        /// </summary>
        private List<RegEntry> regList = new List<RegEntry>();
        private RegEntryComparer regComparer = new RegEntryComparer();

        /// <summary>
        /// InitDataGridView points this at the same array as regCommentViews. Its 17 grids are
        /// indexed by (int)showReg.
        /// </summary>
        private DataGridView[] regViews;				//Reg各种显示视图. All\x\y\s\m\t\c\d\z\v
        private DataGridView[] usedViews;				//Reg使用视图.
        private DataGridView[] commentViews;				//显示当前的工程文件中的所有寄存器的注释.
														//0-当前工程的整个注释，1-当前工程的SM注释，2-当前工程的SD注释.
        private DataGridView[] regCommentViews;

        /// <summary>
        /// Selects the grid in regViews and the flag in needUpdate; SearchReg can switch it to the
        /// searched type.
        /// </summary>
        private ShowRegEnum showReg = ShowRegEnum.All;
        /// <summary>
        /// Which of the three comment grids was last brought to the front.
        /// </summary>
        private int commentViewIndex = 0;
        private IComparerComment commentComparer = new IComparerComment();
		/// <summary>
		/// The PLC whose ladder (XCLad) and comment list (XCRegInfo.RegComment) this window reads
		/// and changes.
		/// </summary>
		private PLC plc;
        /// <summary>
        /// Past searches, oldest first, capped at 25 by AddSearchHistory.
        /// </summary>
        private List<string> searchHistory = new List<string>();
        private bool[] needUpdate;										//判断是否需要更新显示表，0-All表,1-X表,2-Y表,3-S表,4-M表,5-M8000表,6-T表,7-C表,8-D表,9-D8000表,10-Z表,11-V表.
		/// <summary>
		/// While false, Grid_CellEndEdit saves edits without recording an undo step. The batch
		/// operations turn it off and record a single step themselves when they finish.
		/// </summary>
		private bool recordChange = true;
		/// <summary>
		/// Guards Undo_Click and Redo_Click against re-entering while an undo or redo is running.
		/// </summary>
		private bool inReUndo = false;

        /// <summary>
        /// Static, so it is shared by every instance. FindRegUsage fills it, and ShowFindList and
        /// lvFind_DoubleClick read it by position.
        /// </summary>
        static public List<ErrMsgStruct> FindRegMsgArr = new List<ErrMsgStruct>();
        /// <summary>
        /// Static list read by GetComment for SM/SD lookups and by InitCommentViews to fill the
        /// comment grids.
        /// </summary>
        static public List<RegCommentStruct> RegComment = new List<RegCommentStruct>();

        /// <summary>
        /// 搜索时暂存的不在当前显示范围内的寄存器.
        /// </summary>
		private List<RegEntry> cachedRegs = new List<RegEntry>();
        /// <summary>
        /// Set by SearchReg and cleared by ShowUsedReg. While true, Grid_Scroll can extend the grid
        /// and FillDGRegComment leaves the search result on screen.
        /// </summary>
        private bool isSearchView = false;


        /// <summary>
        /// 使用和已定义的寄存器管理窗口构造函数.
        /// </summary>
        /// <param name="mPLC">对应的PLC窗口.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ShowRegCommentForm(PLC mPLC)
        {
            // Must come first, because InitDGV adds the grids to splitReg.Panel2, which
            // InitializeComponent creates.
            InitializeComponent();

			// plc has to be set before InitDataGridView, because ShowUsedReg scans plc.XCLad.
			plc = mPLC;

            InitDataGridView();

        }
		
		/// <summary>
        /// 表格初始化.
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitDataGridView()
        {
            // The array starts all false; UsedRegAndShowReg sets every entry true before the first
            // ShowRegView.
            needUpdate = new bool[17];

            regCommentViews = InitDGV(false);
            commentViews = InitDV();

            // regViews and regCommentViews refer to the same array.
            regViews = regCommentViews;
            ShowUsedReg(showReg);
        }

        /// <summary>
        /// 取得部分PLC寄存器注释.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="RegNum"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public string GetComment(InternalRegTypeEnum type, int RegNum)
        {
            // Only SM and SD are looked up, in the static RegComment list, and the first entry
            // with matching type and start address wins. Any other type, or no match, returns "".
            if (type == InternalRegTypeEnum.SM || type == InternalRegTypeEnum.SD)
            {
                for (int i = 0; i < RegComment.Count; i++)
                {
                    if (RegComment[i].InternalRegType == type && RegComment[i].StartAddr == RegNum)
                    {
                        return RegComment[i].Comment;
                    }
                }
            }

            return "";
        }
        
        /// <summary>
        /// 初始化表格视图.
        /// </summary>
        /// <param name="a">false-寄存器注释界面,true-工程引用寄存器界面.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private DataGridView[] InitDGV(bool a)
        {
            // One grid per view index. All 17 share the same handlers, which locate the grid
            // through regViews[(int)showReg] rather than through the sender, except the
            // double-click handler.
            DataGridView[] dv = new DataGridView[17];
            for (int i = 0; i < dv.Length; i++)
            {
				AppHelper.CreateDataGridView(out dv[i]);
                dv[i].RowHeadersWidth = 80;
                dv[i].CellBeginEdit += new DataGridViewCellCancelEventHandler(Grid_CellBeginEdit);
                dv[i].CellEndEdit += new DataGridViewCellEventHandler(Grid_CellEndEdit);
                dv[i].Scroll += new ScrollEventHandler(Grid_Scroll);
                dv[i].KeyDown += new KeyEventHandler(Grid_KeyDown);
                dv[i].CellDoubleClick += new DataGridViewCellEventHandler(Grid_CellDoubleClick);
                // RowHeaderSelect lets a click on the row header select the whole row, which
                // CopySelection and DeleteSelection then act on.
                dv[i].SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
                // NullValue "" shows a cell with no comment as blank.
                dv[i].DefaultCellStyle.NullValue = "";
                dv[i].EnableHeadersVisualStyles = false;
                dv[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                dv[i].AlternatingRowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

                // Column 0 is the read-only usage count and column 1 is the editable comment.
                dv[i].ColumnCount = 2;
                dv[i].Columns[1].HeaderCell.Value = LangUsedRegForm.Comment;
                dv[i].Columns[0].HeaderCell.Value = LangUsedRegForm.UsageCount;
                dv[i].MultiSelect = true;
                dv[i].Columns[0].ReadOnly = true;
                dv[i].Columns[0].Width = 70;
                dv[i].Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                dv[i].Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

                // All grids are added to the same panel and stacked; BringToFront in ShowRegView
                // decides which one is visible.
                this.splitReg.Panel2.Controls.Add(dv[i]);
            }
            return dv;
        }

        /// <summary>
        /// 当前的工程文件中的所有寄存器的注释表.
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private DataGridView[] InitDV()
        {
            // Three read-only grids, indexed as described on the commentViews field and filled by
            // InitCommentViews.
            DataGridView[] dv = new DataGridView[3];
            for (int i = 0; i < dv.Length; i++)
            {
				AppHelper.CreateDataGridView(out dv[i]);
                dv[i].RowHeadersWidth = 80;
                dv[i].SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
                dv[i].DefaultCellStyle.NullValue = "";
                dv[i].EnableHeadersVisualStyles = false;
                dv[i].ReadOnly = true;

                this.splitComment.Panel2.Controls.Add(dv[i]);
            }
            return dv;
        }

        /// <summary>
        /// 设置画面中寄存器当前窗口是否需要强制刷新，不需要立即刷新.
        /// </summary>
        /// <param name="index">窗口寄存器枚举值.</param>
        /// <param name="val">需要强制刷新:true, 取消强制刷新:false.</param>
        /// <param name="All_Used_Both">指定强制刷新窗口:0-全部, 1-只是All_Used显示, 2-只是Reg显示.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetNeedUpdateShow(int index, bool val, int All_Used_Both)
        {
            // Modes 1 and 2 both act on the same flag array, and index -1 sets every entry. For
            // example, (-1, true, 1) marks all 17 views stale, while (4, false, 2) clears only
            // entry 4.
            if (All_Used_Both == 1 || All_Used_Both == 2)
            {
                if (index == -1) { for (int i = 0; i < needUpdate.Length; i++) needUpdate[i] = val; }
                else needUpdate[index] = val;
            }
        }
		
		/// <summary>
        /// 单元格即将开始编辑前,如果之前的本寄存器没有用到的注释文字设置为"".
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // A null or whitespace-only comment is turned into "" so the editor opens empty.
            if (regViews[(int)showReg][1, e.RowIndex].Value == null || regViews[(int)showReg][1, e.RowIndex].Value.ToString().Trim() == "") regViews[(int)showReg][1, e.RowIndex].Value = "";
        }

        /// <summary>
        /// 单元格编辑完成后，保存编辑的文字.
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int dd;
            RegCommentStruct rc;

            // rc carries no data type and starts with an empty comment. Its key fields come from
            // the row's RegEntry tag.
            rc.ShowDataType = -1;
            rc.Comment = "";

            DataGridView d = regViews[(int)showReg];
            
            try
            {
                // If the row has no RegEntry Tag or no header value, the cast or ToString throws.
                // The handler then returns without saving anything.
                RegEntry a = (RegEntry)d.Rows[e.RowIndex].Tag;

                rc.ShowRegName = d.Rows[e.RowIndex].HeaderCell.Value.ToString();
                rc.InternalRegType = a.RegType;
                rc.StartAddr = a.RegNo;
            }
            catch (Exception)
            {
                return ;
            }

            // An empty or whitespace comment means delete. The entry is located by binary search
            // on the sorted list and removed only if found.
            if (regViews[(int)showReg][1, e.RowIndex].Value == null || regViews[(int)showReg][1, e.RowIndex].Value.ToString().Trim() == "")
            {
                dd = plc.XCRegInfo.RegComment.BinarySearch(rc, commentComparer);
                if (dd >= 0) { plc.XCRegInfo.RegComment.RemoveAt(dd); }

                // An undo step and the save flag are recorded only when something was actually
                // removed and recording is on.
                if (recordChange && dd >= 0)
                {
                    plc.RegCommentReUndo.NewChange();
                    PLCProject.SetNeedSave_Backup(PrjChangeEnum.RegComment, true);
                }

                // Normalizes the cell to "" so whitespace does not stay on screen.
                regViews[(int)showReg][1, e.RowIndex].Value = "";
                // The ladder grid is repainted only when it is showing comments.
                if (plc.thisLadFrm.Draw.IsShowComment)
                    plc.XCLad.DG.Refresh();
            }
            else
            {
                rc.Comment = regViews[(int)showReg][1, e.RowIndex].Value.ToString();

                //搜索元件注释
                dd = plc.XCRegInfo.RegComment.BinarySearch(rc, commentComparer);
                if (dd >= 0 && plc.XCRegInfo.RegComment[dd].Comment == rc.Comment) return;   //未改（Mono按键即开始编辑，结束时不记成修改）
                if (dd < 0)
                {
                    // A new entry is appended and the list is resorted, so later BinarySearch
                    // calls stay valid. This shifts the positions that RegEntry.CommentIndex
                    // values refer to.
                    plc.XCRegInfo.RegComment.Add(rc);
                    plc.XCRegInfo.RegComment.Sort(commentComparer);

                    if (plc.thisLadFrm.Draw.IsShowComment)
                        plc.XCLad.DG.Refresh();
                }
                else
                {
                    // Overwrites the found entry with rc, new comment included.
                    plc.XCRegInfo.RegComment[dd] = rc;   //修改原来的

                    if (plc.thisLadFrm.Draw.IsShowComment)
                        plc.XCLad.DG.Refresh();
                }

                // Recorded for both add and change; the unchanged case already returned above.
                if (recordChange)
                {
                    plc.RegCommentReUndo.NewChange();
                    PLCProject.SetNeedSave_Backup(PrjChangeEnum.RegComment, true);
                }
            }

        }

        /// <summary>
        /// 双击直接跳转到寄存器使用的位置.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the usage column (0) or the row header (-1) triggers a usage search;
            // double-clicking column 1 is left to editing. RowIndex > -1 excludes the column
            // header.
            if ((e.ColumnIndex == 0 || e.ColumnIndex == -1) && e.RowIndex > -1)
            {
                DataGridView d = (DataGridView)sender;
                string RegNameCom = d.Rows[e.RowIndex].HeaderCell.Value.ToString();
                // Every row filled by ShowRegView or SetRegCommentAndRowHeaderAndData carries a
                // RegEntry Tag.
                RegEntry RegType = (RegEntry)d.Rows[e.RowIndex].Tag;

                // FindRegUsage fills FindRegMsgArr and also clears regList. The grid rows keep
                // their own Tag copies.
                FindRegUsage(RegType);

                // The text passed on is the row's comment, and it is shown in every found line.
                if (d[1, e.RowIndex].Value == null)
                {
                    RegNameCom = "";
                }
                else
                {
                    RegNameCom = d[1, e.RowIndex].Value.ToString();
                }
                // Fills the find list and switches to the find tab.
                ShowFindList(RegNameCom);
            }
        }

        /// <summary>
        /// AutoScroll已使用寄存器窗口
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Grid_Scroll(object a, ScrollEventArgs b)
        {
            // Only the search view is built in windows; normal views already hold all their rows.
            if (isSearchView == false) return;

            RegEntry last, Link;

            DataGridView d = regViews[(int)showReg];

            int hDispRows = d.Rows.GetLastRow(DataGridViewElementStates.Displayed);

            // Extends only when the grid's last row is on screen.
            if (hDispRows == d.RowCount - 1)
            {
                // The template is the row before the last. For a single-row type such as X, if the
                // last two rows are X6 and X7, Address becomes 7 and the first new row becomes
                // RegNo 8, shown as X10.
                last = (RegEntry)d.Rows[hDispRows - 1].Tag;
                // New rows start as unused and without a comment index. Link copies the template
                // for the CD/TD companion rows.
                last.IsUsed = false;
                last.CommentIndex = -1;
                Link = last;
                int Address = last.RegNo + 1;
                // Stops when 20 more addresses would pass the count that RegInfo gives for the
                // current view.
                if (Address + 20 > RegInfo.ShowRegInfo[(int)showReg].count)
                {   //地址不允许增加
                    return;
                }
                // Adds 20 rows, which the loop below fills.
                d.RowCount += 20;
                string RegName = last.RegType.ToString();
                int RegComment = Address;
                int j = 1;
                // SD and SM are named as D and M with 8000 added, so RegNo 12 is shown as D8012.
                if (last.RegType == InternalRegTypeEnum.SD)
                {
                    RegName = "D";
                    RegComment = Address + 8000;
                }
                else if (last.RegType == InternalRegTypeEnum.SM)
                {
                    RegName = "M";
                    RegComment = Address + 8000;
                }
                else if (last.RegType == InternalRegTypeEnum.C || last.RegType == InternalRegTypeEnum.T)
                    j = 2;

                // C and T advance two rows per address, one for the register and one for its CD/TD
                // companion.
                for (int i = hDispRows + 1; i < d.RowCount; i += j)
                {
                    Address++;
                    RegComment++;
                    last.RegNo = Address;
                    if (last.RegType == InternalRegTypeEnum.X || last.RegType == InternalRegTypeEnum.Y)
                        last.DisplayName = RegName + Convert.ToString(RegComment, 8);
                    else
                        last.DisplayName = RegName + RegComment;

                    // cachedRegs holds the used or commented entries that SearchReg moved out of
                    // the window, kept in sorted order. A hit also needs an equal display name,
                    // because the comparer checks it. Otherwise the blank template is shown.
                    int rrow = cachedRegs.BinarySearch(last, regComparer);
                    if (rrow > -1)
                    {
                        SetRegCommentAndRowHeaderAndData(d.Rows[i], cachedRegs[rrow]);
                    }
                    else
                        SetRegCommentAndRowHeaderAndData(d.Rows[i], last);

                    if (last.RegType == InternalRegTypeEnum.C || last.RegType == InternalRegTypeEnum.T)
                    {
                        // Adding 5 to the enum value maps C and T to their CD and TD types, the
                        // same offset SearchReg uses. The name becomes, for example, CD12.
                        Link.RegType = (InternalRegTypeEnum)(byte)((byte)last.RegType + 5);
                        Link.RegNo = Address;
                        Link.DisplayName = RegName + "D" + RegComment;
                        rrow = cachedRegs.BinarySearch(Link, regComparer);
                        if (rrow > -1) SetRegCommentAndRowHeaderAndData(d.Rows[i + 1]
                            , cachedRegs[rrow]);
                        else SetRegCommentAndRowHeaderAndData(d.Rows[i + 1], Link);
                    }
                }
            }
        }

        /// <summary>
        /// 显示表格单行，不包括表头的表格标题.
        /// </summary>
        /// <param name="a">单元格行.</param>
        /// <param name="b">包含寄存器类型，寄存器号，寄存器注释，是否使用寄存器的信息.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SetRegCommentAndRowHeaderAndData(DataGridViewRow a, RegEntry b)
        {
            // The Tag copy is what Grid_CellEndEdit and Grid_CellDoubleClick later read.
            a.Tag = b;
            a.HeaderCell.Value = b.DisplayName;
            // Used registers get a green header and their count; all others get a black header and
            // 0.
            if (b.IsUsed)
            {
                a.HeaderCell.Style.ForeColor = Color.Green;
                a.Cells[0].Value = b.UsageCount;
            }
            else
            {
                a.HeaderCell.Style.ForeColor = Color.Black;
                a.Cells[0].Value = 0;
            }

            // The comment is read fresh from plc.XCRegInfo rather than through CommentIndex.
            a.Cells[1].Value = plc.XCRegInfo.GetComment(b.RegType, b.RegNo);
        }

        /// <summary>
        /// 显示All_Used窗口数据.
        /// </summary>
        /// <param name="a"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ShowUsedReg(ShowRegEnum a)
        {
            // Leaves the search view; the next lines run a full rescan and redraw.
            isSearchView = false;

            UsedRegAndShowReg();
			ShowRegView(a);
        }

        
        /// <summary>
        /// 显示Reg某窗口数据.
        /// </summary>
        /// <param name="a"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ShowRegView(ShowRegEnum a)
        {
            DataGridView d = regViews[(int)a];

            // When the flag is false, the existing rows are kept and only brought to the front.
            if (needUpdate[(int)a])
            {
                int n = 0;
                // RowCount starts at the upper bound and is trimmed to the n rows that matched.
                d.RowCount = regList.Count;
                for (int i = 0; i < regList.Count; i++)
                {
                    InternalRegTypeEnum rt = InternalRegTypeEnum.None;

                    if (a != ShowRegEnum.All)
                    {
                        // For All, rt stays None and the filter below is bypassed.
                        rt = RegInfo.ShowRegInfo[(int)a].InternalRegType;
                    }

                    // The C view also takes CD entries and the T view takes TD entries. For
                    // example, regList [C0, CD0, D5] gives the C view two rows.
                    if (a == ShowRegEnum.All ||
                        (rt == regList[i].RegType || (rt == InternalRegTypeEnum.C && regList[i].RegType == InternalRegTypeEnum.CD) ||
                        (rt == InternalRegTypeEnum.T && regList[i].RegType == InternalRegTypeEnum.TD)) )
                    {
                        d.Rows[n].Tag = regList[i];
                        d.Rows[n].HeaderCell.Value = regList[i].DisplayName;

                        if (regList[i].IsUsed)
                        {
                            d.Rows[n].HeaderCell.Style.ForeColor = Color.Green;
                            d[0, n].Value = regList[i].UsageCount;
                        }
                        else
                        {
                            d.Rows[n].HeaderCell.Style.ForeColor = Color.Black;
                            d[0, n].Value = 0;
                        }

                        // A comment index comes from the scan. Otherwise GetComment supplies SM/SD
                        // comments from the static list, and every other type gets "".
                        if (regList[i].CommentIndex != -1)
                        {
                            d[1, n].Value = plc.XCRegInfo.RegComment[regList[i].CommentIndex].Comment;
                        }
                        else
                        {
                            d[1, n].Value = GetComment(regList[i].RegType, regList[i].RegNo);
                        }
                        n++;
                    }
                }
                d.RowCount = n;
                // Cleared so later switches back to this view reuse the rows until the data is
                // marked stale again.
                needUpdate[(int)a] = false;
                d.Invalidate();     // Mono repaints the changed cells but not the row headers set above
            }
            // Brought to front whether or not it was rebuilt, since all 17 grids overlap.
            d.BringToFront();
        }

        /// <summary>
        /// 显示已经使用的寄存器.
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void UsedRegAndShowReg()
        {
            int a;
            RegEntry clag = default(RegEntry);
            // Template for new entries. UsageCount starts at 1 so each occurrence counts once, and
            // the merge below adds them up.
            clag.CommentIndex = -1;
            clag.IsUsed = false;
            clag.UsageCount = 1;

            // regList is rebuilt from scratch on every call.
            regList.Clear();
            string RegKind = "";
            int rows = 0;
            int cols;
			{
                int regNum = 0;		// 寄存器结束地址
                for (int r = 0; r < plc.XCLad.RowCount; r++)
                {
                    for (cols = 0; cols < plc.XCLad.ColCount; cols++)
                    {
                        // ISP gives a start in operand 0 and an end in operand 1, and every
                        // address in between is added, both ends included. An end below the start
                        // adds nothing.
                        if (plc.XCLad.LadNodes[r, cols].Operator == PLCRegUsed.ISP)
                        {//区间寄存器使用
                            RegKind = plc.XCLad.LadNodes[r, cols].OperandCode[0].Code.RegType.ToString();
							rows = plc.XCLad.LadNodes[r, cols].OperandCode[0].Code.RegNo;
							regNum = plc.XCLad.LadNodes[r, cols].OperandCode[1].Code.RegNo; 

                            // X names are octal: RegNo 6 to 10 give X6, X7, X10, X11, X12.
                            if (RegKind == "X") {
                                if (regNum - rows >= 0) {
                                    for (a = 0; a < regNum - rows + 1; a++) {
										clag.DisplayName = RegKind + Convert.ToString(rows + a, 8);
										clag.RegType = plc.XCLad.LadNodes[r, cols].OperandCode[0].Code.RegType;
										clag.RegNo = rows + a;
                                        clag.IsUsed = true;
                                        regList.Add(clag);
                                    }
                                }
							}
							else {
                                if (regNum - rows >= 0) {
                                    for (a = 0; a < regNum - rows + 1; a++) {
										clag.DisplayName = RegKind + (rows + a).ToString();
										clag.RegType = plc.XCLad.LadNodes[r, cols].OperandCode[0].Code.RegType;
										clag.RegNo = rows + a;
                                        clag.IsUsed = true;
                                        regList.Add(clag);
                                    }
                                }
                            }
                        }
                        else if (plc.XCLad.LadNodes[r, cols].Operator == PLCRegUsed.IABR
							|| plc.XCLad.LadNodes[r, cols].Operator == PLCRegUsed.IMSR
							|| plc.XCLad.LadNodes[r, cols].Operator == PLCRegUsed.ISMR
							|| plc.XCLad.LadNodes[r, cols].Operator == PLCRegUsed.IMSMR)
                        {//区间(比较)寄存器使用.
                            LadNode PNTC = plc.XCLad.LadNodes[r, cols];
                            OperandCodeType regv = PNTC.OperandCode[0], regh = PNTC.OperandCode[1];
                            // For these four operators, operand 2 sets the size. ISMR and IMSMR
                            // swap the roles of operands 0 and 1.
                            if (PNTC.Operator == PLCRegUsed.ISMR || PNTC.Operator == PLCRegUsed.IMSMR)
                            {
                                regv = PNTC.OperandCode[1];
                                regh = PNTC.OperandCode[0];
                            }

                            int rega = PNTC.OperandCode[2].Code.RegNo;
                            // rega is clamped to the range 0 to 16.
                            if (rega < 0) rega = 0;
                            if (rega > 16) rega = 16;
                            int regr = rega;
                            if (regv.isWord == 1)
                            {//寄存器作为一个文字.
                                // A word operand holds 16 bits, so the count is rega divided by
                                // 16, rounded up: rega 10 gives 1 word and rega 16 gives 1 word.
                                regr = rega / 16 + (rega % 16 == 0 ? 0 : 1);
                            }
                            // At least one register is always recorded.
                            if (regr == 0) regr = 1;

                            for (a = 0; a < regr; a++)
                            {
                                if (regv.Code.RegType == InternalRegTypeEnum.Y || regv.Code.RegType == InternalRegTypeEnum.X)
                                    clag.DisplayName = regv.Code.RegType.ToString() + Convert.ToString(regv.Code.RegNo + a, 8);
                                else
                                    clag.DisplayName = regv.Code.RegType.ToString() + (regv.Code.RegNo + a);
                                clag.RegType = regv.Code.RegType;
                                clag.RegNo = regv.Code.RegNo + a;
                                clag.IsUsed = true;
                                regList.Add(clag);
                            }

							//寄存器比较使用.
                            regr = (int)Math.Pow(2, rega);
                            if (regh.isWord == 1)
                            {
                                regr = regr / 16 + (regr % 16 == 0 ? 0 : 1);
                            }
                            if (regr > 1000) regr = 1000;

                            for (a = 0; a < regr; a++)
                            {
                                if (regh.Code.RegType == InternalRegTypeEnum.Y || regh.Code.RegType == InternalRegTypeEnum.X)
                                    clag.DisplayName = regh.Code.RegType.ToString() + Convert.ToString(regh.Code.RegNo + a, 8);
                                else
                                    clag.DisplayName = regh.Code.RegType.ToString() + (regh.Code.RegNo + a);
                                clag.RegType = regh.Code.RegType;
                                clag.RegNo = regh.Code.RegNo + a;
                                clag.IsUsed = true;
                                regList.Add(clag);
                            }
                        }
                        else if (((byte)plc.XCLad.LadNodes[r, cols].NodeType) > 1 &&
								plc.XCLad.LadNodes[r, cols].NodeType != NodeTypeEnum.ND_LABEL)
                        {
                            LadNode PNTC = plc.XCLad.LadNodes[r, cols];
                            int count = PNTC.GetOperandCount();//获取操作数的个数.
                                                          //非区间寄存器使用.
                            for (a = 0; a < count; a++)
                            {
                                clag.DisplayName = PNTC.GetStrOperandBase(a);
                                // The first empty operand string ends this node's operands.
                                if (clag.DisplayName == "")
                                {
                                    break;
                                }
                                // A word operand whose name starts with C or T gets its display
                                // name rebuilt from the operand's type name and number.
                                if (PNTC.OperandCode[a].Code.OperandType == NodeOperandTypeEnum.WordReg &&
                                    (clag.DisplayName[0] == 'C' || clag.DisplayName[0] == 'T'))
                                {
                                    //操作数是字元件，例如D，并且是定时器或计数器，那么，指向中断触计数口.
                                    clag.DisplayName = PNTC.OperandCode[a].Code.RegType.ToString() + PNTC.OperandCode[a].Code.RegNo.ToString();
                                }
                                // Operand types numbered 3 or below, and labels, are not counted
                                // as registers.
                                if (((byte)PNTC.OperandCode[a].Code.OperandType) > 3 &&
                                    PNTC.OperandCode[a].Code.OperandType != NodeOperandTypeEnum.LabelKind)
                                {
                                    clag.RegType = PNTC.OperandCode[a].Code.RegType;
                                    clag.RegNo = PNTC.OperandCode[a].Code.RegNo;
                                    clag.IsUsed = true;
                                    regList.Add(clag);
                                }
                            }
                        }
                    }
                }
            }
			
            //现在共有寄存器显示排序：一列从小到大
            regList.Sort(regComparer);

            //得到所有寄存器使用次数
            for (rows = 0; rows < regList.Count; rows++)
            {
                // After sorting, repeats are adjacent. The current entry is removed, and its copy
                // with the count raised by one overwrites the next entry; rows-- then revisits
                // that same index. D5, D5, D5 collapse to one D5 with count 3, keeping the first
                // entry's display name.
                clag = regList[rows];
                if ((rows + 1) < regList.Count)
                {
                    if (regList[rows].RegType == regList[rows + 1].RegType
                        && regList[rows].RegNo == regList[rows + 1].RegNo)
                    {
                        regList.RemoveAt(rows);
                        clag.UsageCount = clag.UsageCount + 1;
                        regList[rows] = clag;
                        rows--;
                    }
                }
            }

            //加载寄存器注释 Used
            for (rows = 0; rows < plc.XCRegInfo.RegComment.Count; rows++)
            {
                // For each comment, the first regList entry with the same type and number gets
                // that comment's index.
                for (cols = 0; cols < regList.Count; cols++)
                {
                    clag = regList[cols];
                    clag.CommentIndex = -1;

                    if (clag.RegType == plc.XCRegInfo.RegComment[rows].InternalRegType &&
                        clag.RegNo == plc.XCRegInfo.RegComment[rows].StartAddr)
                    {
                        clag.CommentIndex = rows;
                        regList[cols] = clag;
                        break;
                    }
                }
                // When no entry matched, the comment's register is appended as unused under its
                // ShowRegName. These appended entries sit after the sorted part, which is why
                // SearchReg sorts again.
                if (cols == regList.Count)
                {
                    clag.DisplayName = plc.XCRegInfo.RegComment[rows].ShowRegName;
                    clag.RegType = plc.XCRegInfo.RegComment[rows].InternalRegType;
                    clag.RegNo = plc.XCRegInfo.RegComment[rows].StartAddr;
                    clag.CommentIndex = rows;
                    clag.IsUsed = false;
                    regList.Add(clag);
                }
            }

            // Every view's rows are now out of date.
            SetNeedUpdateShow(-1, true, 1);
        }		


        /// <summary>
        /// 搜索寄存器并显示其后的寄存器数据.
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SearchReg()
        {
            InternalRegTypeEnum RegKind = InternalRegTypeEnum.None;
            // The text is normalized to upper case and trimmed. Empty text makes fU[0] throw, and
            // the catch below returns.
            string fU = cbRegSearch.Text.ToUpper().Trim();
            string s;
            int n = -1;
            int sd = 0;

            try
            {
                // Handles the CD/TD form: "td3" becomes letter "T" with number 3.
                if (fU.Length > 1 && fU[1] == 'D' && (fU[0] == 'C' || fU[0] == 'T'))
                {
                    s = fU.Substring(2);
                    fU = fU.Substring(0, 1);
                    sd = int.Parse(s);
                }
                else if (fU[0] < '0' || fU[0] > '9')
                {
                    s = fU.Substring(1);
                    fU = fU.Substring(0, 1);
                    sd = (fU == "X" || fU == "Y") ? Convert.ToInt32(s, 8) : int.Parse(s);
                }
                else
                {
                    // Handles digits only; the type comes from the combo, and All has no single
                    // type, so the search stops.
                    s = fU;
                    showReg = (ShowRegEnum)AppHelper.GetComboValue(cbRegType);

                    if (showReg == ShowRegEnum.All)
                    {
                        return;
                    }
                    else if (showReg == ShowRegEnum.D8000)
                    {
                        fU = "D";
                        sd = int.Parse(s);
                        // In the D8000 view a short number is lifted into that range, so "12"
                        // becomes 8012. The M8000 branch below does the same.
                        if (sd < 8000) sd += 8000;
                    }
                    else if (showReg == ShowRegEnum.M8000)
                    {
                        fU = "M";
                        sd = int.Parse(s);
                        if (sd < 8000) sd += 8000;
                    }
                    else
                    {
                        fU = showReg.ToString();
                        sd = (fU == "X" || fU == "Y") ? Convert.ToInt32(s, 8) : int.Parse(s);
                    }
                }
            }
            catch (Exception)
            {
                // Any parse failure leaves the window unchanged.
                return;
            }

            // Looks for the RegInfo entry whose RegName is the letter plus the fixed suffix. An
            // address above its range moves on to a later entry with the same name.
            for (int i = 0; i < RegInfo.ShowRegInfo.Length; i++)
            {
                if (fU + "软元件" == RegInfo.ShowRegInfo[i].RegName)
                {
                    RegKind = RegInfo.ShowRegInfo[i].InternalRegType;
                    try
                    {
                        if (sd > RegInfo.ShowRegInfo[i].startRegNum + RegInfo.ShowRegInfo[i].count - 1)
                            continue;
                    }
                    catch (Exception)
                    {
                        return;
                    }

                    n = i;
                    break;
                }
            }
            // When no entry matches, nothing changes.
            if(n == -1) return ;
            
            // The RegInfo index is cast straight to ShowRegEnum, so RegInfo.ShowRegInfo order and
            // ShowRegEnum values must line up.
            showReg = (ShowRegEnum)n;
            AddSearchHistory(cbRegSearch.Text.ToUpper().Trim());
            // Full rescan, then a resort, because comment-only entries were appended unsorted.
            UsedRegAndShowReg();
            regList.Sort(regComparer);

            // cachedRegs is rebuilt for each search and read by Grid_Scroll.
            cachedRegs.Clear();

            if (showReg == ShowRegEnum.D8000 || showReg == ShowRegEnum.M8000)
            {
                // SD/SM addresses are stored without the 8000 offset, so D8012 becomes sd 12.
                sd -= 8000;
            }
			//累计实时资料,以需的寄存器中要搜寻资料
            for (int i = 0; i < regList.Count; i++)
            {
                // Entries of the searched type, plus CD/TD for C/T, are kept. Those outside sd to
                // sd+40 move to cachedRegs, still sorted, and every other type is dropped.
                if (!(regList[i].RegType != RegKind && (RegKind != InternalRegTypeEnum.C ||
                    regList[i].RegType != InternalRegTypeEnum.CD) &&
                    (RegKind != InternalRegTypeEnum.T || regList[i].RegType != InternalRegTypeEnum.TD)))
                {//把需要移走的数据存储以下再刷新当前数据.
                    if (regList[i].RegNo < sd || regList[i].RegNo > sd + 40)
                    {
                        cachedRegs.Add(regList[i]);
                        regList.RemoveAt(i);
                        i--;
                    }
                }
                else
                {
                    regList.RemoveAt(i);
                    i--;
                }
            }
			//补足40个元件,刷新当前的40个寄存器.
            List<RegEntry> c = new List<RegEntry>();
            RegEntry at = default(RegEntry);
            at.CommentIndex = -1;
            at.RegType = RegKind;

            // Builds 40 consecutive addresses from sd, reusing the regList entry when one matches
            // and a blank entry otherwise. C and T add a companion row per address, giving C10,
            // CD10, C11, CD11 and so on.
            for (int i = 0; i < 40; i++)
            {
                at.RegType = RegKind;
                at.RegNo = sd + i;
                if (RegKind == InternalRegTypeEnum.SD || RegKind == InternalRegTypeEnum.SM)
                {
                    // fU is already D or M here, so RegNo 12 is named D8012.
                    at.DisplayName = fU + (at.RegNo + 8000);
                }
                else if (RegKind == InternalRegTypeEnum.X || RegKind == InternalRegTypeEnum.Y)
                    at.DisplayName = fU + Convert.ToString(at.RegNo, 8);
                else
                    at.DisplayName = fU + at.RegNo;

                int aa = regList.BinarySearch(at, regComparer);
                if (aa < 0)
                {
                    c.Add(at);
                }
                else
                    c.Add(regList[aa]);
                //T,C这些寄存器的补充还要联系上CD,TD窗口刷新数据
                if (RegKind == InternalRegTypeEnum.C || RegKind == InternalRegTypeEnum.T)
                {
                    // The same +5 enum offset as Grid_Scroll, mapping C/T to CD/TD.
                    at.RegType = (InternalRegTypeEnum)(byte)((byte)RegKind + 5);
                    at.DisplayName = fU + "D" + at.RegNo;
                    aa = regList.BinarySearch(at, regComparer);
                    if (aa < 0)
                    {
                        c.Add(at);
                    }
                    else
                        c.Add(regList[aa]);
                }
            }
            // regList now holds only the window. UsedRegAndShowReg marked this view stale, so
            // ShowRegView rebuilds it.
            regList.Clear();
            regList.AddRange(c);  //现在是fU要显示的数据

            ShowRegView(showReg);
            // Set after showing, so scrolling to the end now extends the window.
            isSearchView = true;
        }

        /// <summary>
        /// 使用和设置的寄存器文本框历史记录.
        /// </summary>
        /// <param name="a"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void AddSearchHistory(string a)
        {
            // At 25 entries the oldest is dropped before the new one is added.
            if (searchHistory.Count == 25)
            {
                searchHistory.RemoveAt(0);
            }

            // A repeated search is moved to the end rather than stored twice.
            for (int i = 0; i < searchHistory.Count; i++)
            {
                if (searchHistory[i].ToString() == a)
                {
                    searchHistory.RemoveAt(i);
                    break;
                }
            }

            searchHistory.Add(a);

            // The combo lists the newest search first.
            cbRegSearch.Items.Clear();
            for (int i = searchHistory.Count - 1; i >=0 ; i--)
            {
                cbRegSearch.Items.Add(searchHistory[i].ToString());
            }
        }

        /// <summary>
        /// 使用和设置的寄存器文本框响应回车键.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void cbRegSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SearchReg();
            }
        }

        /// <summary>
        /// 单元格响应按键事件.
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            // Per-cell commits are not recorded here; paste, cut and delete each record one undo
            // step for the whole batch.
            if (e.KeyCode == Keys.V && e.Control)
            {
                recordChange = false;
                PasteComments();
                recordChange = true;
            }
            else if (e.KeyCode == Keys.X && e.Control)
            {
                recordChange = false;
                CutSelection();
                recordChange = true;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                recordChange = false;
                DeleteSelection();
                recordChange = true;
            }
            else if ((e.KeyCode == Keys.Z || e.KeyCode == Keys.Y) && e.Control)
            {
                ((DataGridView)sender).EndEdit();   //Mono按键即开始编辑单元格（.NET不会），先结束它
                // Ctrl+Z undoes and Ctrl+Y redoes.
                if (e.KeyCode == Keys.Z) Undo_Click(sender, e); else Redo_Click(sender, e);
            }
        }

        /// <summary>
        /// 剪切板拷贝粘贴.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PasteComments()
        {
            // Starts at the current row. Each CRLF-separated line puts its last tab-separated
            // field into column 1 of the next row, so "a\tb\r\nc" at row 3 sets row 3 to "b" and
            // row 4 to "c". Lines past the last row are dropped.
            int rr = regViews[(int)showReg].CurrentCell.RowIndex;
            int searchPoint;
            string aa;
            string data = Clipboard.GetText();
            string[] rs;

            for (int i = 0; i < data.Length; i = searchPoint + 2)
            {
                searchPoint = data.IndexOf("\r\n", i);

                //检索表格行
                if (searchPoint == -1)
                {
                    aa = data.Substring(i);
                    rs = aa.Split('\t');
                    aa = rs[rs.Length - 1];
                    if (rr >= regViews[(int)showReg].RowCount)
                    {
                        break;
                    }
                    regViews[(int)showReg][1, rr++].Value = aa;
                    // CommitCell saves the value through Grid_CellEndEdit, which only uses the
                    // row.
                    CommitCell(rr - 1, 0);
                    break;
                }//if (等于数据没有了分割符)
                else
                {
                    if (rr >= regViews[(int)showReg].RowCount)
                    {
                        break;
                    }
                    aa = data.Substring(i, searchPoint - i);
                    rs = aa.Split('\t');
                    aa = rs[rs.Length - 1];
                    // An empty middle line leaves its cell unchanged but still takes a row and
                    // commits it.
                    if (aa != "")
                        regViews[(int)showReg][1, rr].Value = aa;
                    rr++;
                    CommitCell(rr - 1, 0);
                }//if (表格行数据处理)
            }//for (剪切板数据遍历)
            // One undo step covers the whole paste whenever the clipboard held text.
            if (data.Length > 0)
            {
                plc.RegCommentReUndo.NewChange();
                PLCProject.SetNeedSave_Backup(PrjChangeEnum.RegComment, true);
            }
        }

        /// <summary>
        /// 剪切板拷贝粘贴.
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void PasteFirstColumn()
        {
            int rr = regViews[(int)showReg].CurrentCell.RowIndex;
            int searchPoint;
            string aa;
            // 带剪切板的数据 	
            string data = Clipboard.GetText();

            // Each whole CRLF-separated line goes into column 0 of successive rows, starting at
            // the current row.
            for (int i = 0; i < data.Length; i = searchPoint + 2)
            {
                searchPoint = data.IndexOf("\r\n", i);

                //检索表格行
                if (searchPoint == -1)
                {
                    regViews[(int)showReg][0, rr++].Value = data.Substring(i);
                    CommitCell(rr - 1, 0);
                    break;
                }//if (等于数据没有了分割符)
                else
                {
                    if (rr >= regViews[(int)showReg].RowCount)
                    {
                        break;
                    }
                    aa = data.Substring(i, searchPoint - i);
                    if (aa != "")
                        regViews[(int)showReg][0, rr].Value = aa;
                    rr++;
                    CommitCell(rr - 1, 0);
                }//if (表格行数据处理)
            }//for (剪切板数据遍历)
            if (data.Length > 0)
            {
                plc.RegCommentReUndo.NewChange();
                PLCProject.SetNeedSave_Backup(PrjChangeEnum.RegComment, true);
            }
        }

        /// <summary>
        /// 拷贝当前表格选定的数据到剪切板.
        /// </summary>
        /// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool CopySelection()
        {
            int r1 = 0;
            string aa = "";
			DataGridViewCell[] ca = new DataGridViewCell[regViews[(int)showReg].SelectedCells.Count];
            regViews[(int)showReg].SelectedCells.CopyTo(ca, 0);
            // SelectedCells order is not fixed, so the array is reversed when it runs from the
            // bottom up.
            if (ca[0].RowIndex > ca[ca.Length - 1].RowIndex) Array.Reverse(ca);
            // Each row from the first to the last selected row gives one line. The column-1 cell
            // is used if selected, otherwise the row's first selected cell. An empty value writes
            // a fixed placeholder text, and a row with nothing selected gives an empty line.
            for (int i = ca[0].RowIndex; i <= ca[ca.Length - 1].RowIndex; i++)
            {
                if (i == ca[r1].RowIndex)
                {
                    DataGridViewCell cc = ca[r1];
                    while (r1 < ca.Length && ca[r1].RowIndex == i)
                    {
                        if (ca[r1].ColumnIndex == 1) cc = ca[r1];
                        r1++;
                    }
                    if (cc.Value != null && cc.Value.ToString() != "") aa = aa + cc.Value.ToString() + "\r\n";
                    else aa += "空\r\n";
                }
                else
                    aa += "\r\n";
            }
            // Any row processed makes aa non-empty, so the clipboard is set and true returned.
            if (aa != "")
            {
                Clipboard.SetText(aa);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 剪切拷贝选定数据.
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CutSelection()
        {
            // Cells are cleared only after the copy succeeded.
            if (CopySelection()) DeleteSelection();
        }

        /// <summary>
        /// 删除选定数据.
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DeleteSelection()
        {
			DataGridViewCell[] ca = new DataGridViewCell[regViews[(int)showReg].SelectedCells.Count];
            regViews[(int)showReg].SelectedCells.CopyTo(ca, 0);
            for (int i = 0; i < ca.Length; i++)
            {
                // The usage column is left alone; clearing a comment cell and committing it
                // removes that comment from the list.
                if (ca[i].ColumnIndex == 0)
                    continue;
                else
                {
                    ca[i].Value = "";
                    CommitCell(ca[i].RowIndex, ca[i].ColumnIndex);
                }
            }
            // One undo step covers the whole deletion.
            if (ca.Length > 0)
            {
                plc.RegCommentReUndo.NewChange();
                PLCProject.SetNeedSave_Backup(PrjChangeEnum.RegComment, true);
            }
        }

        /// <summary>
        /// 模拟单元格编辑完成，保存该单元格的注释.
        /// </summary>
        /// <param name="a">行.</param>
        /// <param name="b">列.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CommitCell(int a, int b)
        {
			// The event args take the column first, then the row. Grid_CellEndEdit reads only the
			// row and always works on column 1 of the current view.
			DataGridViewCellEventArgs dataGridViewCellEventArgs = new DataGridViewCellEventArgs(b, a);
            Grid_CellEndEdit(regViews[(int)showReg], dataGridViewCellEventArgs);
        }
		
		/// <summary>
        /// 当撤销命令.
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Undo_Click(object sender, EventArgs e)
        {
            // Ignores a nested undo while one is already running.
            if (inReUndo) return;
            inReUndo = true;
            plc.RegCommentReUndo.Undo();
            inReUndo = false;
        }

        /// <summary>
        /// 重做命令.
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Redo_Click(object sender, EventArgs e)
        {
            if (inReUndo) return;
            inReUndo = true;
            plc.RegCommentReUndo.Redo();
            inReUndo = false;
        }

        /// <summary>
        /// 刷新主窗口撤销或重做的显示窗口.
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ToolBtnReUndoEnabled()
        {
        }

        /// <summary>
        /// 人工激活Reg型窗口，刷新寄存器类型的界面.
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void FillDGRegComment()
        {
            // A refresh request is ignored while a search window is shown, so the window stays.
            if(isSearchView == false) ShowUsedReg(showReg);
        }

        /// <summary>
        /// 窗口激活时设置当前PLC并刷新显示.
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ShowRegCommentForm_Activated(object sender, EventArgs e)
        {
            // Each activation makes this PLC active and runs a full rescan.
            PLCProject.ActivePLC = plc;
            ShowUsedReg(showReg);
        }

        /// <summary>
        /// 进入窗口时设置当前PLC.
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ShowRegCommentForm_Enter(object sender, EventArgs e)
        {
            PLCProject.ActivePLC = plc;
        }

        /// <summary>
        /// 镜像表格打印.
        /// </summary>
        /// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DataGridView GetPrintControl()
        {
            // Returns the register grid that is currently visible.
            return regViews[(int)showReg];
        }

        /// <summary>
        /// 选择历史记录后搜索寄存器.
        /// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void cbRegSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a history entry reruns the search on it.
            SearchReg();
        }
		
		/// <summary>
        /// 查找寄存器在梯形图中使用的位置.
        /// </summary>
        /// <param name="a">要查找的寄存器.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void FindRegUsage(RegEntry a)
        {
            int aa;
            // Clears regList as a side effect; the grid keeps its own row Tags.
            regList.Clear();
            ErrMsgStruct erm;

            // One ErrMsgStruct is reused, with its fields overwritten before each match is added.
            erm.ErrRank = ErrRankEnum.Warn;
            erm.Info = "";
            erm.PrjInfo = "";
            erm.Lad_InstList = 0;
            erm.RowIndex = 0;
            erm.ColIndex = 0;
            erm.errCls = 0;

            // The shared result list starts empty on each search.
            FindRegMsgArr.Clear();

            int rows = 0;
            int regNum = 0;		// 寄存器结束地址
            int reghStart = 0;
            int reghEnd = 0;

            for (int r = 0; r < plc.XCLad.RowCount; r++)
            {

                for (int cols = 0; cols < plc.XCLad.ColCount; cols++)
                {
                    if (plc.XCLad.LadNodes[r, cols].Operator == PLCRegUsed.ISP)
                    {//区间寄存器使用
                        rows = plc.XCLad.LadNodes[r, cols].OperandCode[0].Code.RegNo;
                        regNum = plc.XCLad.LadNodes[r, cols].OperandCode[1].Code.RegNo;
                        // PrjInfo is the instruction text with "ISP" removed.
                        erm.PrjInfo = plc.XCLad.LadNodes[r, cols].GetStrInstList().Replace("ISP", "");
                        erm.Info = plc.XCLad.LadNodes[r, cols].GetStrOperandBase(0);

                        // An ISP match needs the same type and an address from start to end, both
                        // ends included.
                        if (plc.XCLad.LadNodes[r, cols].OperandCode[0].Code.RegType == a.RegType && (a.RegNo >= rows 
                            && a.RegNo <= regNum))
                        {
                            erm.Info = a.DisplayName;
                            erm.RowIndex = r;
                            erm.ColIndex = cols;
                            FindRegMsgArr.Add(erm);
                        }
                    }
                    else if (plc.XCLad.LadNodes[r, cols].Operator == PLCRegUsed.IABR
                        || plc.XCLad.LadNodes[r, cols].Operator == PLCRegUsed.IMSR
                        || plc.XCLad.LadNodes[r, cols].Operator == PLCRegUsed.ISMR 
                        || plc.XCLad.LadNodes[r, cols].Operator == PLCRegUsed.IMSMR)
                    {//区间(比较)寄存器使用.
                        // Operand 0 spans rega registers, or rega divided by 16 rounded up for a
                        // word operand, with an exclusive end. Operand 1 spans 2^rega registers,
                        // divided the same way for a word operand. With rega 3 and bit operands,
                        // operand 0 covers 3 addresses and operand 1 covers 8.
                        int rega = plc.XCLad.LadNodes[r, cols].OperandCode[2].Code.RegNo;
                        int regr = rega;

                        if (plc.XCLad.LadNodes[r, cols].OperandCode[0].isWord == 1)
                        {
                            regr = rega / 16 + (rega % 16 == 0 ? 0 : 1);
                        }
                        rows = plc.XCLad.LadNodes[r, cols].OperandCode[0].Code.RegNo;
                        regNum = rows + regr;

                        regr = (int)Math.Pow(2, rega);
                        if (plc.XCLad.LadNodes[r, cols].OperandCode[1].isWord == 1)
                        {
                            regr = regr / 16 + (regr % 16 == 0 ? 0 : 1);
                        }
                        reghStart = plc.XCLad.LadNodes[r, cols].OperandCode[1].Code.RegNo;
                        reghEnd = reghStart + regr;

                        // For ISMR and IMSMR the spans swap: operand 0 gets the 2^rega span.
                        if(plc.XCLad.LadNodes[r, cols].Operator == PLCRegUsed.ISMR
                            || plc.XCLad.LadNodes[r, cols].Operator == PLCRegUsed.IMSMR)
                        {
                            regr = (int)Math.Pow(2, rega);
                            if (plc.XCLad.LadNodes[r, cols].OperandCode[0].isWord == 1)
                            {
                                regr = regr / 16 + (regr % 16 == 0 ? 0 : 1);
                            }
                            rows = plc.XCLad.LadNodes[r, cols].OperandCode[0].Code.RegNo;
                            regNum = rows + regr;

                            reghStart = plc.XCLad.LadNodes[r, cols].OperandCode[1].Code.RegNo;
							if (plc.XCLad.LadNodes[r, cols].OperandCode[1].isWord == 1)
							{
								regr = rega / 16 + (rega % 16 == 0 ? 0 : 1);
							}
							reghEnd = reghStart + regr;
                        }

                        erm.PrjInfo = plc.XCLad.LadNodes[r, cols].GetStrInstList().Replace("ISP", "");
                        // Both range checks below exclude the end address, and a node can add two
                        // results when both operands match.
                        if (plc.XCLad.LadNodes[r, cols].OperandCode[0].Code.RegType == a.RegType
                            && (a.RegNo >= rows && a.RegNo < regNum))
                        {
                            erm.Info = a.DisplayName;
                            erm.RowIndex = r;
                            erm.ColIndex = cols;
                            FindRegMsgArr.Add(erm);
                        }

                        if (plc.XCLad.LadNodes[r, cols].OperandCode[1].Code.RegType == a.RegType
                            && (a.RegNo >= reghStart && a.RegNo < reghEnd))
                        {
                            erm.Info = a.DisplayName;
                            erm.RowIndex = r;
                            erm.ColIndex = cols;
                            FindRegMsgArr.Add(erm);
                        }
                    }
                    else if (((byte)plc.XCLad.LadNodes[r, cols].NodeType) > 1 &&
                            plc.XCLad.LadNodes[r, cols].NodeType != NodeTypeEnum.ND_LABEL)
                    {
                        LadNode PNTC = plc.XCLad.LadNodes[r, cols];
                        erm.PrjInfo = PNTC.GetStrInstList().Replace("ISP", "");
                        int count = PNTC.GetOperandCount();
                        // Other nodes match operand by operand on exact type and number, with Info
                        // set to that operand's text.
                        for (aa = 0; aa < count; aa++)
                        {
                            erm.Info = PNTC.GetStrOperandBase(aa);

                            if (PNTC.OperandCode[aa].Code.RegType == a.RegType && PNTC.OperandCode[aa].Code.RegNo == a.RegNo)
                            {
                                erm.RowIndex = r;
                                erm.ColIndex = cols;
                                FindRegMsgArr.Add(erm);
                            }
                        }
                    }
                } //for()
            }//for()
        }

        /// <summary>
        /// 添加列表.
        /// </summary>
        /// <param name="Comment">注释.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ShowFindList(string Comment)
        {
            int j = 0;

            lvFind.Items.Clear();

            for (j = 0; j < FindRegMsgArr.Count; j++)
            {
                ErrMsgStruct ex = FindRegMsgArr[j];
                // Item text is the 1-based ordinal, followed by subitems for register,
                // instruction, row, column and comment, matching the six columns of lvFind.
                lvFind.Items.Add((j + 1).ToString());
                lvFind.Items[j].SubItems.Add(ex.Info);
                lvFind.Items[j].SubItems.Add(ex.PrjInfo);
                if (ex.RowIndex > -1)
                    lvFind.Items[j].SubItems.Add(ex.RowIndex.ToString());
                if (ex.ColIndex > -1)
                    lvFind.Items[j].SubItems.Add(ex.ColIndex.ToString());
                
                lvFind.Items[j].SubItems.Add(Comment);
            }

            // Switches to the third tab, which holds the find list.
            tabControl.SelectedTab = tabControl.TabPages[2];
        }
    }//class
}//namespace
