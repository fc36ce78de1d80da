/*
 * Edits text comments for a PLC's registers in a dockable form that holds 15 grids, one per
 * register kind, with ActiveReg choosing which grid every handler works on. Typed edits, pastes,
 * cuts and deletes all end in DataGrid_CellEndEdit, which binary-searches the PLC's sorted comment
 * list and then removes, inserts and re-sorts, or replaces an entry. The toolbar buttons, the
 * search box, activation and load call the virtual ShowGrid, which derived forms fill in. Bulk
 * operations clear recordEachEdit so that the whole batch makes one undo step and one save flag
 * instead of one per cell.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ELSAREL.LorsaTix.PLCforms;

namespace ELSAREL.LorsaTix.WinForms
{
    public partial class RegCommentBaseForm : WeifenLuo.WinFormsUI.DockContent
    {
        /// <summary>
        /// Indexed by (int)ActiveReg everywhere, so each ShowRegEnum value used must fall within
        /// 0..14.
        /// </summary>
        protected DataGridView[] DGArr;
        protected PLC thisPLC;
        public ShowRegEnum ActiveReg = ShowRegEnum.X;

        /// <summary>
        /// Orders RegComment; the BinarySearch calls below only give correct indexes while the list
        /// stays sorted by this same comparer.
        /// </summary>
        IComparerComment comparer = new IComparerComment();
        /// <summary>
        /// Search history, oldest first, capped at 25 entries by AddRegToHistory.
        /// </summary>
        List<string> KeyList = new List<string>();
        /// <summary>
        /// One flag per grid; it can only be allocated after CreateCustomizeControl has created
        /// DGArr.
        /// </summary>
        protected bool[] NeedUpdateShow;

        public RegCommentBaseForm(PLC mPLC)
        {
            InitializeComponent();
            thisPLC = mPLC;
            // Must follow InitializeComponent, because it adds the grids to toolStripContainer1's
            // content panel, and must precede the NeedUpdateShow allocation, which reads
            // DGArr.Length.
            CreateCustomizeControl();
            NeedUpdateShow = new bool[DGArr.Length];
        }
        protected void ChangeToolBtnType(string str)
        {
            btnType.Text = str;
        }
        public virtual void ChangeFormText()
        {
        }
        private void RegCommentBaseForm_Load(object sender, EventArgs e)
        {
            // Marks every grid as needing a refresh before the first ShowGrid.
            SetNeedUpdateShow(-1, true);
            ShowGrid(ActiveReg);
            ChangeFormText();
        }
        /// <summary>
        /// An index of -1 sets every flag; any other value must be a valid grid index.
        /// </summary>
        public void SetNeedUpdateShow(int index, bool val)
        {
            if (index == -1)
            {
                for (int i = 0; i < NeedUpdateShow.Length; i++)
                    NeedUpdateShow[i] = val;
            }
            else
                NeedUpdateShow[index] = val;
        }
        private void CreateCustomizeControl()
        {
            DGArr = new DataGridView[15];
            for (int i = 0; i < DGArr.Length; i++)
            {
                App.Logging.AppHelper.CreateDataGridView(out DGArr[i]);
                DGArr[i].RowHeadersWidth = 80;
                // All 15 grids share these handlers, which act on DGArr[(int)ActiveReg] rather
                // than on the sender.
                DGArr[i].CellBeginEdit += new DataGridViewCellCancelEventHandler(DataGrid_CellBeginEdit);
                DGArr[i].CellEndEdit += new DataGridViewCellEventHandler(DataGrid_CellEndEdit);
                DGArr[i].KeyDown += new KeyEventHandler(DataGrid_KeyDown);
                toolStripContainer1.ContentPanel.Controls.Add(DGArr[i]);
            }
        }
        #region 响应DataGrid事件

        // 当单元格被编辑的时候触发
        private void DataGrid_CellBeginEdit(object Sender, DataGridViewCellCancelEventArgs e)
        {
        }
        // 编辑单元格完毕后触发
        private void DataGrid_CellEndEdit(object Sender, DataGridViewCellEventArgs e)
        {
            int ind;
            RegCommentStruct str;
            // Default key fields; ShowRegName, type and address are filled in below before the
            // list is searched.
            str.ShowDataType = -1;
            str.Comment = "";
            
            // If the row's header value or Tag is missing or unparsable, the edit is dropped and
            // the comment list stays unchanged.
            try //此处主要用于解决编辑状态右键复制（弹出菜单有编辑、删除、复制、剪切操作）时自动执行删除操作
            {
                str.ShowRegName = DGArr[(int)ActiveReg].Rows[e.RowIndex].HeaderCell.Value.ToString();

                //ver2.2之后：All选项显示的话 固定用内部型号，而且表头处加入了型号和起始地址
                if (ActiveReg == ShowRegEnum.All)
                {
                    // In the All grid, each row header's Tag holds a whole RegCommentStruct with
                    // its own type and address; other grids take the type from RegInfo by grid
                    // index and parse the address from the Tag.
                    str.InternalRegType = ((RegCommentStruct)DGArr[(int)ActiveReg].Rows[e.RowIndex].HeaderCell.Tag).InternalRegType;
                    str.StartAddr = ((RegCommentStruct)DGArr[(int)ActiveReg].Rows[e.RowIndex].HeaderCell.Tag).StartAddr;
                }
                else
                {
                    str.InternalRegType = RegInfo.ShowRegInfo[(int)ActiveReg].InternalRegType;
                    str.StartAddr = int.Parse(DGArr[(int)ActiveReg].Rows[e.RowIndex].HeaderCell.Tag.ToString());
                }
            }
            catch (Exception)
            {
                return;
            }
            // An empty or null cell deletes the stored comment if one matches the key.
            if (DGArr[(int)ActiveReg][0, e.RowIndex].Value == null || DGArr[(int)ActiveReg][0, e.RowIndex].Value.ToString() == "")
            {//删除里面的字符串
                ind = thisPLC.XCRegInfo.RegComment.BinarySearch(str, comparer);
                if (ind >= 0)
                    thisPLC.XCRegInfo.RegComment.RemoveAt(ind);
                // False during paste, cut and delete, which record a single change themselves
                // after the whole batch.
                if (recordEachEdit)
                {
                    thisPLC.RegCommentReUndo.NewChange();
                    PLCProject.SetNeedSave_Backup(PrjChangeEnum.RegComment, true);
                }
                if (thisPLC.thisLadFrm.Draw.IsShowComment)
                    thisPLC.XCLad.DG.Refresh();
            }
            else
            {//存储批注
                str.Comment = DGArr[(int)ActiveReg][0, e.RowIndex].Value.ToString();
                ind = thisPLC.XCRegInfo.RegComment.BinarySearch(str, comparer);
                if (ind < 0)
                {
                    thisPLC.XCRegInfo.RegComment.Add(str);
                    // Add appends at the end, so the list is re-sorted to keep later BinarySearch
                    // calls valid.
                    thisPLC.XCRegInfo.RegComment.Sort(comparer);//保证总是升序的
                    if (thisPLC.thisLadFrm.Draw.IsShowComment)
                        thisPLC.XCLad.DG.Refresh();
                }
                else
                {
                    // An existing key is overwritten with the new struct, which carries the new
                    // comment text.
                    thisPLC.XCRegInfo.RegComment[ind] = str;
                    if (thisPLC.thisLadFrm.Draw.IsShowComment)
                        thisPLC.XCLad.DG.Refresh();
                }
                if (recordEachEdit)
                {
                    thisPLC.RegCommentReUndo.NewChange();
                    PLCProject.SetNeedSave_Backup(PrjChangeEnum.RegComment, true);
                }
            }
        }

        #endregion 响应DataGrid事件

        //根据选项卡的不同切换datagridview
        public virtual void ShowGrid(ShowRegEnum Reg)
        {
        }
        private void SubBtnClick(object Sender, System.EventArgs e)
        {
            // Each register button's Tag is parsed as an int and cast to ShowRegEnum; a
            // non-numeric Tag would throw.
            ActiveReg = (ShowRegEnum)int.Parse(((ToolStripButton)Sender).Tag.ToString());
            ShowGrid(ActiveReg);
        }

        #region 软元件搜索框(添加检索记忆功能)

        void FindReg()
        {
            // Input is uppercased, then matched against the register names in RegInfo.ShowRegInfo
            // order.
            string strReg = toolStripComboBox1.Text.ToUpper();
            string CurRegName;
            int pos = -1;
            int CurRegLen;
            int RegAddr = 0;
            for (int j = 0; j < RegInfo.ShowRegInfo.Length; j++)//遍历字符串查找匹配的软元件
            {
                CurRegLen = RegInfo.ShowRegInfo[j].RegName.Length;
                // The name must be a strict prefix, so the input needs at least one digit after
                // it; the first match wins, so order matters when one name is a prefix of another.
                if (strReg.Length > CurRegLen && strReg.Substring(0, CurRegLen) == RegInfo.ShowRegInfo[j].RegName)
                {
                    pos = j;
                    try
                    {
                        // Entries 0 and 1 are addressed in octal and the rest in decimal; for
                        // example, if entry 0's name were X, typing x17 would give address 15.
                        if (pos == 0 || pos == 1)
                            RegAddr = Convert.ToInt32(strReg.Substring(CurRegLen), 8);
                        else
                            RegAddr = int.Parse(strReg.Substring(CurRegLen));
                    }
                    catch (Exception)
                    {
                        // An unparsable address ends the search without switching grids.
                        return;
                    }
                    break;
                }
            }
            if (pos == -1)
                return;
            ActiveReg = (ShowRegEnum)pos;
            ShowGrid(ActiveReg);


            if (DGArr[pos].RowCount > 0)
            {
                // The first row's header without the register name gives the grid's starting
                // address, parsed in the same base; the target row is RegAddr minus that start, so
                // a start of 100 and a search for 105 selects row 5.
                CurRegName = DGArr[pos].Rows[0].HeaderCell.Value.ToString().Replace(RegInfo.ShowRegInfo[pos].RegName, "");
                if (pos == 0 || pos == 1)
                    CurRegLen = Convert.ToInt32(CurRegName, 8);
                else
                    CurRegLen = int.Parse(CurRegName);
                // An address outside the grid's rows leaves the selection unchanged and is not
                // added to history.
                if ((RegAddr - CurRegLen) >= 0 && (RegAddr - CurRegLen) < DGArr[pos].RowCount)
                {
                    DGArr[pos].CurrentCell = DGArr[pos][0, RegAddr - CurRegLen];//跳转到指定的软元件位置
                    AddRegToHistory(strReg);    //成功找到后才添加到检索历史
                }
            }
        }
        void AddRegToHistory(string str)
        {
            // When the history is full, the oldest entry is dropped before duplicates are checked.
            if (KeyList.Count == 25)
            {
                KeyList.RemoveAt(0);
            }
            //依次秩序首尾相接
            for (int i = 0; i < KeyList.Count; i++)
            {
                // A repeated search is moved to the end instead of being stored twice.
                if (KeyList[i].ToString() == str)
                {
                    KeyList.RemoveAt(i);
                    break;
                }
            }
            KeyList.Add(str);
            toolStripComboBox1.Items.Clear();
            // The dropdown lists the newest search first.
            for (int i = KeyList.Count - 1; i >= 0; i--)
            {
                toolStripComboBox1.Items.Add(KeyList[i].ToString());
            }
        }
        private void toolStripComboBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                FindReg();
            }
        }
        #endregion


        #region 响应复制粘贴事件
        private void DataGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.V && e.Control) //V:粘贴
            {
                // Per-cell recording is turned off so that PasteValue records one undo step for
                // the whole paste.
                recordEachEdit = false;
                PasteValue();
                recordEachEdit = true;
            }
            else if (e.KeyCode == Keys.X && e.Control) //X剪切
            {
                recordEachEdit = false;
                CutValue();
                recordEachEdit = true;
            }
            else if (e.KeyCode == Keys.Delete) //delete
            {
                recordEachEdit = false;
                DeleteValue();
                recordEachEdit = true;
            }
        }
        private void PasteValue()
        {
            // Clipboard text is split on CRLF, and each piece goes into column 0 of successive
            // rows from the current row; lines past the last row are dropped. A trailing CRLF adds
            // no empty row: for "a\r\n", i becomes 3, which equals the length, so the loop ends.
            int rowindex = DGArr[(int)ActiveReg].CurrentCell.RowIndex;
            int SplitIdx;
            string strClip = Clipboard.GetText();
            for (int i = 0; i < strClip.Length; i = SplitIdx + "\r\n".Length)
            {
                SplitIdx = strClip.IndexOf("\r\n", i);
                if (SplitIdx == -1)
                {
                    if (rowindex >= DGArr[(int)ActiveReg].RowCount)
                        break;
                    DGArr[(int)ActiveReg][0, rowindex++].Value = strClip.Substring(i);
                    ManualCellEditEnd(rowindex - 1, 0);
                    break;
                }
                else
                {
                    if (rowindex >= DGArr[(int)ActiveReg].RowCount)
                        break;
                    DGArr[(int)ActiveReg][0, rowindex++].Value = strClip.Substring(i, SplitIdx - i);
                    ManualCellEditEnd(rowindex - 1, 0);
                }
            }
            // One undo step and save flag for the whole paste, recorded whenever the clipboard had
            // text.
            if (strClip.Length > 0)
            {
                thisPLC.RegCommentReUndo.NewChange();
                PLCProject.SetNeedSave_Backup(PrjChangeEnum.RegComment, true);
            }
        }
        private void CutValue()
        {
            string strClip = "";
            // Selected cells are copied out in reverse collection order, one CRLF-ended line per
            // cell, with empty cells giving empty lines, so any selection yields non-empty text.
            DataGridViewCell[] cell = new DataGridViewCell[DGArr[(int)ActiveReg].SelectedCells.Count];//选中单元格组
            DGArr[(int)ActiveReg].SelectedCells.CopyTo(cell, 0);//从此索引0开始，将整个集合复制到指定的一维数组中
            for (int i = cell.Length - 1; i >= 0; i--)
            {
                if (cell[i].Value != null && cell[i].Value.ToString() != "")
                    strClip = strClip + cell[i].Value.ToString() + "\r\n";
                else
                    strClip += "\r\n";
            }
            if (strClip != "")
            {
                Clipboard.SetText(strClip);
                // Clears the cut cells and records the change through DeleteValue.
                DeleteValue();
            }
        }
        private void DeleteValue()
        {
            int i;
            DataGridViewCell[] cell = new DataGridViewCell[DGArr[(int)ActiveReg].SelectedCells.Count];
            DGArr[(int)ActiveReg].SelectedCells.CopyTo(cell, 0);
            for (i = 0; i < cell.Length; i++)
            {
                // Setting the cell to empty makes the CellEndEdit path remove the stored comment.
                cell[i].Value = "";
                ManualCellEditEnd(cell[i].RowIndex, cell[i].ColumnIndex);
            }
            if (cell.Length > 0)
            {
                thisPLC.RegCommentReUndo.NewChange();
                PLCProject.SetNeedSave_Backup(PrjChangeEnum.RegComment, true);
            }
        }
        //手动触发编辑结束事件(主要适用于剪切\黏贴\删除)
        private void ManualCellEditEnd(int rowIdx, int colIdx)
        {
            // The constructor takes the column first and then the row, which is the reverse of
            // this method's parameters.
            DataGridViewCellEventArgs arg = new DataGridViewCellEventArgs(colIdx, rowIdx);
            DataGrid_CellEndEdit(DGArr[(int)ActiveReg], arg);
        }
        #endregion 响应复制粘贴事件
        /// <summary>
        /// Stops a second Undo or Redo from starting while one is still running.
        /// </summary>
        bool reUndoBusy = false;
        private void btnUndo_Click(object sender, EventArgs e)
        {
            if (reUndoBusy)
                return;
            reUndoBusy = true;
            thisPLC.RegCommentReUndo.Undo();
            reUndoBusy = false;
        }

        private void btnRedo_Click(object sender, EventArgs e)
        {
            if (reUndoBusy)
                return;
            reUndoBusy = true;
            thisPLC.RegCommentReUndo.Redo();
            reUndoBusy = false;
        }
        public void ToolBtnReUndoEnabled()
        {
            // As tested here, IsEnd returning 1 disables Redo and returning -1 disables Undo; any
            // other value enables both.
            if (thisPLC.RegCommentReUndo.IsEnd() == 1)
                btnRedo.Enabled = false;
            else
                btnRedo.Enabled = true;

            if (thisPLC.RegCommentReUndo.IsEnd() == -1)
                btnUndo.Enabled = false;
            else
                btnUndo.Enabled = true;
        }

        // 页面刷新打印
        public void FillDGRegComment()
        {
            ShowGrid(ActiveReg);
        }
        private void RegCommentBaseForm_Activated(object sender, EventArgs e)
        {
            // Makes this form's PLC the project's active one and redraws the current grid each
            // time the form is activated.
            PLCProject.ActivePLC = thisPLC;
            ShowGrid(ActiveReg);
        }

        private void RegCommentBaseForm_Enter(object sender, EventArgs e)
        {
            PLCProject.ActivePLC = thisPLC;
        }


        public System.Windows.Forms.DataGridView GetPrintControl()
        {
            // Printing uses whichever grid is currently active.
            return DGArr[(int)ActiveReg];
        }

        /// <summary>
        /// Stays true except during the key handlers' bulk paste, cut and delete.
        /// </summary>
        bool recordEachEdit = true;

    }

}
