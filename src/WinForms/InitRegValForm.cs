/*
 * A dockable window that edits, for one PLC, a list of register ranges and the initial value of
 * each register in them. The upper grid DGRec shows one row per InitRegValStruct from
 * mPlc.Data.DowRegVal, plus one blank trailing row. The lower grid DGRecDetail shows the selected
 * range's values ten to a row, so a value's index is row*10 + column. Cell edits, paste, cut,
 * delete, batch fill and PLC reads all go through TryParseInt16 or ValArr, formatted in the base
 * held by mShowStyle, and then call PLCProject.SetNeedSave_Backup. RecRefs stays null until
 * FormOnLoad runs, so every handler depends on Load having happened first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI;
using ELSAREL.LorsaTix.Common;
using App.Logging;
using Resources2;
using RegisterRangeEditor;


namespace ELSAREL.LorsaTix.WinForms
{
    public partial class InitRegValForm : DockContent
    {
        /// <summary>
        /// Localized strings for the column headers and the window title.
        /// </summary>
        static MultiLanguage.LangInitRegValFormStruct LI = MultiLanguage.LangInitRegValForm;
        /// <summary>
        /// Base used both to format values shown in DGRecDetail and to parse values typed into it;
        /// starts as Decimal and is changed by TSRSTClick.
        /// </summary>
        ShowStyleEnum mShowStyle;

        LorsaTix.PLCforms.PLC mPlc;
        List<InitRegValStruct> RecRefs;
        
        /// <summary>
        /// The PLC is stored only after InitializeComponent; the record list is not fetched until
        /// Load.
        /// </summary>
        public InitRegValForm(LorsaTix.PLCforms.PLC mPLC)
        {
            mShowStyle = ShowStyleEnum.Decimal;
            this.mPlc = null;
            this.RecRefs = null;
            InitializeComponent();
            this.mPlc = mPLC;
        }
        /// <summary>
        /// Title is the PLC name followed by a localized suffix; TabText mirrors it for the dock
        /// tab.
        /// </summary>
        public void ChangeFormText()
        {
            this.Text = mPlc.Info.Name + LI.InivRegValue;
            this.TabText = this.Text;
        }
        /// <summary>
        /// Order matters: columns must exist before rows are filled, and RecDetListUpdate(0) just
        /// clears the detail grid when there are no records. CurrentCellChanged is attached last,
        /// so it does not fire during this initial fill.
        /// </summary>
        void FormOnLoad(object sender, System.EventArgs e)
        {
            ChangeFormText();
            RecRefs = mPlc.Data.DowRegVal;
            RecListInit();
            RecDetListInit();
            RecListUpdate();
            RecDetListUpdate(0);
            DGRec.CurrentCellChanged += delegate { RefreshCurDetailRec(); };
        }
        /// <summary>
        /// TopLevel must be false before Parent is set, because WinForms refuses to add a top-level
        /// form to another control. The form then fills the panel's current client area.
        /// </summary>
        public static void FormDockToPanel(Form F, Panel P)
        {
            F.Location = new Point(0, 0);
            F.TopLevel = false;
            F.TopMost = false;
            F.ControlBox = false;
            F.FormBorderStyle = FormBorderStyle.None;
            F.StartPosition = FormStartPosition.Manual;
            F.Size = P.ClientSize;
            F.Parent = P;
            F.Visible = true;
        }
        /// <summary>
        /// Sorting is disabled so that grid row i always matches RecRefs[i], which every handler
        /// assumes. The single starting row is the blank add row; RecListUpdateSigleItem grows the
        /// row count later.
        /// </summary>
        void RecListInit()
        {
            DGRec.ColumnCount = 4;
            DGRec.Columns[0].HeaderText = LI.Begin;
            DGRec.Columns[1].HeaderText = LI.End;
            DGRec.Columns[2].HeaderText = LI.Point;
            DGRec.Columns[3].HeaderText = LI.Comment;
            DGRec.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            DGRec.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            DGRec.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            DGRec.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;

            DGRec.RowCount = 1;
        }
        
        /// <summary>
        /// Ten columns, each headed by a fixed prefix plus its digit 0 to 9.
        /// </summary>
        void RecDetListInit()
        {
            DGRecDetail.ColumnCount = 10;
            for (int i = 0; i < 10; i++)
            {
                DGRecDetail.Columns[i].HeaderText = ActivationGuard.GetProtectedString(6390) + i.ToString();
                DGRecDetail.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            DGRecDetail.RowCount = 0;
        }
        
        // only the comment column of table 1 is editable
        void DGRecCellBeginedit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Only the comment column (index 3) is editable, and only on rows that hold a record,
            // not on the blank trailing row.
            if (DGRec.CurrentCell.ColumnIndex != 3)//Comment
                e.Cancel = true;
            if (DGRec.CurrentCell.RowIndex >= RecRefs.Count)
                e.Cancel = true;
        }

        /// <summary>
        /// A cleared cell (null value) leaves the stored comment unchanged; otherwise the element
        /// is read, updated and stored back.
        /// </summary>
        void DGRecCellEndedit(object sender, DataGridViewCellEventArgs e)
        {
            if (DGRec[3, DGRec.CurrentCell.RowIndex].Value != null)
            {
                InitRegValStruct t = RecRefs[DGRec.CurrentCell.RowIndex];
                t.Comment = DGRec[3, DGRec.CurrentCell.RowIndex].Value.ToString();
                RecRefs[DGRec.CurrentCell.RowIndex] = t;
            }
        }
        
        /// <summary>
        /// Edits are refused when no range is selected, when the blank row is selected, or when the
        /// cell lies past the range's count. Example: with Num 23, row 2 column 3 gives index 23
        /// and is refused, while row 2 column 2 (index 22) is allowed.
        /// </summary>
        void DGRecDetCellBeginedit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if(DGRec.CurrentCell == null
               || DGRec.CurrentCell.RowIndex >= RecRefs.Count
                || e.RowIndex * 10 + e.ColumnIndex >= RecRefs[DGRec.CurrentCell.RowIndex].Num)
                e.Cancel = true;
        }
        /// <summary>
        /// Text is parsed in the current base. An in-range result goes into ValArr and flags the
        /// project. An unparsable entry, or one beyond Num, only blanks the cell and leaves ValArr
        /// as it was. A null value returns at once, so a blanked cell never changes stored data.
        /// </summary>
        void DGRecDetCellEndedit(object sender, DataGridViewCellEventArgs e)
        {
            if (DGRecDetail[e.ColumnIndex, e.RowIndex].Value == null) return;
            short val;
            InitRegValStruct temp = RecRefs[DGRec.CurrentCell.RowIndex];
            if (AppHelper.TryParseInt16(mShowStyle, DGRecDetail[e.ColumnIndex, e.RowIndex].Value.ToString(), out val))
            {
                if(e.RowIndex * 10 + e.ColumnIndex< temp.Num)
                {
                    temp.ValArr[e.RowIndex * 10 + e.ColumnIndex] = val;
                    PLCProject.SetNeedSave_Backup(PrjChangeEnum.SetRegInitVal, true); // modify
                }
                else DGRecDetail[e.ColumnIndex, e.RowIndex].Value = null;
            }
            else
            {
                DGRecDetail[e.ColumnIndex, e.RowIndex].Value = null;
            }
        }

        /// <summary>
        /// Double-clicking a record edits it; double-clicking the blank trailing row adds a new
        /// range.
        /// </summary>
        void DGRecMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (DGRec.CurrentCell.RowIndex < RecRefs.Count)
            {
                EditInitRegValRec(false);
            }
            else
            {
                EditInitRegValRec(true);
            }
        }
        /// <summary>
        /// Data passes to and from InitRegRangeForm through its static editedRange: it is set to
        /// the current record before the dialog opens and read back after OK. Choosing the blank
        /// row always becomes an add. When adding from the blank row at index n, the new record
        /// lands at index n, so RecDetListUpdate then shows the new range.
        /// </summary>
        void EditInitRegValRec(bool isAdd)
        {
            if (DGRec.CurrentCell.RowIndex >= RecRefs.Count) isAdd = true;
            if (!isAdd)
            {
                if(DGRec.CurrentCell.RowIndex < RecRefs.Count)
                InitRegRangeForm.editedRange = RecRefs[DGRec.CurrentCell.RowIndex];
                using (InitRegRangeForm f = new InitRegRangeForm(mPlc, false))
                {
                    InitRegRangeForm.editedRange = RecRefs[DGRec.CurrentCell.RowIndex];
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        RecRefs[DGRec.CurrentCell.RowIndex] = InitRegRangeForm.editedRange;
                        RecListUpdateSigleItem(DGRec.CurrentCell.RowIndex);
                        RecDetListUpdate(DGRec.CurrentCell.RowIndex);
                        PLCProject.SetNeedSave_Backup(PrjChangeEnum.SetRegInitVal, true); // modify
                    }
                }
            }
            else
            {
                using (InitRegRangeForm f = new InitRegRangeForm(mPlc, true))
                {
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        RecRefs.Add(InitRegRangeForm.editedRange);
                        RecListUpdateSigleItem(RecRefs.Count - 1);
                        RecDetListUpdate(DGRec.CurrentCell.RowIndex);
                        PLCProject.SetNeedSave_Backup(PrjChangeEnum.SetRegInitVal, true); // modify
                    }
                }
            }
        }
        /// <summary>
        /// Row count is Num divided by 10, rounded up. Example: Num 23 gives 2 + 1 = 3 rows, and
        /// cells 3 to 9 of the last row stay null. Each row header is the register type text
        /// followed by BeginNum + 10*i, so BeginNum 100 labels the rows 100, 110 and 120. An index
        /// past the list clears the grid.
        /// </summary>
        void RecDetListUpdate(int RecNum)
        {
            if (RecNum >= RecRefs.Count)
            {
                DGRecDetail.RowCount = 0;
                return;
            }

            InitRegValStruct rec = RecRefs[RecNum];
            string strT = rec.InternalRegType.ToString();

            int num = rec.Num / 10;
            if (rec.Num % 10 != 0) num++;

            DGRecDetail.RowCount = num;

            for (int i = 0; i < num; i++ )
            {
                for (int j = 0; j < 10; j++ )
                {
                    DGRecDetail.Rows[i].HeaderCell.Value =  strT + (rec.BeginNum + i*10).ToString();
                    if(i * 10 + j < rec.Num)
                    DGRecDetail[j, i].Value = AppHelper.FormatInt16(mShowStyle, rec.ValArr[i * 10 + j]);
                    else DGRecDetail[j, i].Value = null;
                }
            }
        }

        /// <summary>
        /// Resizing to Count+1 on every call keeps exactly one blank row after the records.
        /// </summary>
        void RecListUpdateSigleItem(int a)
        {
            InitRegValStruct rec = RecRefs[a];
            DGRec.RowCount = RecRefs.Count + 1;
            DGRec[0, a].Value = rec.BeginReg;
            DGRec[1, a].Value = rec.EndReg;
            DGRec[2, a].Value = rec.Num;
            DGRec[3, a].Value = rec.Comment;
        }

        /// <summary>
        /// Rows from Count up to the current row count are blanked. Example: deleting the only
        /// record leaves RowCount at 2, because the first loop never runs, and rows 0 and 1 are
        /// cleared.
        /// </summary>
        void RecListUpdate()
        {
            for (int i = 0; i < RecRefs.Count; i++ )
            {
                RecListUpdateSigleItem(i);
            }
            for (int i = RecRefs.Count; i < DGRec.RowCount; i++ )
            {
                DGRec[0, i].Value = null;
                DGRec[1, i].Value = null;
                DGRec[2, i].Value = null;
                DGRec[3, i].Value = null;
            }
        }

        /// <summary>
        /// The blank row is ignored. After removal, the current row may point at the next record or
        /// at the blank row, and the detail grid follows it.
        /// </summary>
        void DeleteInitReg(int i)
        {
            if (i < RecRefs.Count)
            {
                RecRefs.RemoveAt(i);
                RecListUpdate();
                RecDetListUpdate(DGRec.CurrentCell.RowIndex);
            PLCProject.SetNeedSave_Backup(PrjChangeEnum.SetRegInitVal, true); // modify
            }
        }

        void DGRecKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete) DeleteInitReg(DGRec.CurrentCell.RowIndex);
        }
        
        void DgRecDeleteClick(object sender, EventArgs e)
        {
            DeleteInitReg(DGRec.CurrentCell.RowIndex);
        }

        /// <summary>
        /// On the blank row this still becomes an add, because EditInitRegValRec forces it.
        /// </summary>
        void DgRecEdtClick(object sender, EventArgs e)
        {
            EditInitRegValRec(false);
        }

        void DgRecAddClick(object sender, EventArgs e)
        {
            EditInitRegValRec(true);
        }


        /// <summary>
        /// Fills all Num values of the selected range with one value and redraws. The caller sets
        /// the save flag.
        /// </summary>
        void BatchSetVal(short a)
        {
            if (DGRec.CurrentCell == null || DGRec.CurrentCell.RowIndex >= RecRefs.Count) return;
            InitRegValStruct temp = RecRefs[DGRec.CurrentCell.RowIndex];

            for (int i = 0; i < temp.Num; i++ ) temp.ValArr[i] = a;

            RecRefs[DGRec.CurrentCell.RowIndex] = temp;
            RecDetListUpdate(DGRec.CurrentCell.RowIndex);
        }
        /// <summary>
        /// Needs a selected record and the active PLC to be online. Num registers starting at
        /// StartAddr are read straight into ValArr.
        /// </summary>
        void ReadRecFromPLC()
        {
            if (DGRec.CurrentCell == null || DGRec.CurrentCell.RowIndex >= RecRefs.Count) return;
            if (MainForm.GetInstance().IsActivePLCOnline("") == false) return;

            InitRegValStruct temp = RecRefs[DGRec.CurrentCell.RowIndex];

            mPlc.Comms.ReadPLCReg(temp.StartAddr, temp.Num, out temp.ValArr);

            RecRefs[DGRec.CurrentCell.RowIndex] = temp;
            RecDetListUpdate(DGRec.CurrentCell.RowIndex);
            PLCProject.SetNeedSave_Backup(PrjChangeEnum.SetRegInitVal, true); // modify
        }

        /// <summary>
        /// Sends all Num values of the record to the PLC from StartAddr and returns the resulting
        /// code.
        /// </summary>
        ErrCodeEnum RecStruct_WritePLC(InitRegValStruct rec)
        {
            return mPlc.Comms.WritePLCReg(rec.StartAddr, rec.Num, rec.ValArr);
        }
        
        void TSIWriteClick(object sender, EventArgs e)
        {
            if (DGRec.CurrentCell == null || DGRec.CurrentCell.RowIndex >= RecRefs.Count) return;
            if (MainForm.GetInstance().IsActivePLCOnline("") == false) return;

            // The result code is handed to ShowErrorCode.
            AppHelper.ShowErrorCode(RecStruct_WritePLC(RecRefs[DGRec.CurrentCell.RowIndex]));
        }
        

        /// <summary>
        /// Enter applies the typed value in the current base. A parse failure selects the text so
        /// it can be retyped.
        /// </summary>
        void TSIBatchSetKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                short val ;
                if (AppHelper.TryParseInt16(mShowStyle, TSIBatchSet.Text, out val))
                {
                    BatchSetVal(val);
                    PLCProject.SetNeedSave_Backup(PrjChangeEnum.SetRegInitVal, true); // modify
                }
                else
                {
                    TSIBatchSet.SelectAll();
                } 
            }
        }

        void TSIReadClick(object sender, EventArgs e)
        {
            ReadRecFromPLC();
        }

        void DGRecMouseClick(object sender, MouseEventArgs e)
        {
            RefreshCurDetailRec();
        }
        
        /// <summary>
        /// Does nothing while no upper-grid cell is current.
        /// </summary>
        public void RefreshCurDetailRec()
        {
            if (DGRec.CurrentCell == null) return;
            RecDetListUpdate(DGRec.CurrentCell.RowIndex);
        }
        
        /// <summary>
        /// Assumes the first five TSRST items are the base buttons, each with an integer Tag
        /// matching a ShowStyleEnum value. Only the matching button is checked.
        /// </summary>
        void RsRefreshShowTypeTSBCheck(ShowStyleEnum a)
        {
            for (int i = 0; i < 5; i++)
            {
                if (((int)a) == (int.Parse(TSRST.Items[i].Tag.ToString())))
                {
                    ((ToolStripButton)TSRST.Items[i]).Checked = true;
                }
                else  ((ToolStripButton)TSRST.Items[i]).Checked = false;
            }
        }

        /// <summary>
        /// Stored values are unchanged; only their display is re-formatted in the new base.
        /// </summary>
        void TSRSTClick(object sender, EventArgs e)
        {
            ToolStripButton a = (ToolStripButton)sender;
            this.mShowStyle = (ShowStyleEnum)(int.Parse(a.Tag.ToString()));
            RsRefreshShowTypeTSBCheck(mShowStyle);
            RecDetListUpdate(DGRec.CurrentCell.RowIndex);
        }

        /// <summary>
        /// Clipboard text is split into lines by one fixed separator string and into fields by tab,
        /// and placed starting at the current cell. The paste stops at the first empty line or past
        /// the last row. Empty fields leave their cell untouched, and fields past column 9 are
        /// dropped. Example: anchoring at column 8 and pasting "5\t6\t7" fills columns 8 and 9
        /// only. Each cell then goes through the end-edit check.
        /// </summary>
        void DGRecDetPasteData()
        {
            int a = DGRecDetail.CurrentCell.RowIndex;
            int b = DGRecDetail.CurrentCell.ColumnIndex;
            
            string[] lineArr = new string[1];
            lineArr[0] = ActivationGuard.GetProtectedString(1276);
            
            string[] tAdpCR = Clipboard.GetText().Split(lineArr, StringSplitOptions.None);
            string[] TVal;
            
            for (int i = 0; i < tAdpCR.Length; i++)
            {
                if (tAdpCR[i] == "") return;
                if (i + a >= DGRecDetail.RowCount) return;
                
                TVal = tAdpCR[i].Split('\t');
                
                for (int j = 0; j < TVal.Length; j++)
                {
                    if (TVal[j] == "") continue;
                    if (j + b >= DGRecDetail.ColumnCount) break;
                    DGRecDetail[j + b, i + a].Value = TVal[j];
                    DGRecDetCellEndedit_SpecialPoint(i + a, j + b);
                }
            }
        }
        
        /// <summary>
        /// Selected cells are laid into their bounding rectangle, and unselected cells inside it
        /// become empty fields. Example: selecting (row 0, column 2) and (row 1, column 4) yields 2
        /// rows by 3 fields. After the text is placed on the clipboard, the selection is cleared,
        /// which makes this a cut.
        /// </summary>
        void DGRecDetCopyRange()
        {
            int minr, minc, maxr, maxc;
            System.Text.StringBuilder strBuff = new System.Text.StringBuilder();

            DataGridViewCell[] t = new DataGridViewCell[DGRecDetail.SelectedCells.Count];
            DGRecDetail.SelectedCells.CopyTo(t, 0);
            if (t.Length == 0) return;
            minr = maxr = t[0].RowIndex;
            minc = maxc = t[0].ColumnIndex;

            for (int i = 1; i < t.Length; i++)
            {
                if (minr > t[i].RowIndex) minr = t[i].RowIndex;
                if (minc > t[i].ColumnIndex) minc = t[i].ColumnIndex;
                if (maxr < t[i].RowIndex) maxr = t[i].RowIndex;
                if (maxc < t[i].ColumnIndex) maxc = t[i].ColumnIndex;
            }

            string[,] rr = new string[maxr - minr + 1, maxc - minc + 1];

            for (int i = t.Length - 1; i >= 0; i--)
            {
                if (t[i].Value != null && t[i].Value.ToString() != "")
                    rr[t[i].RowIndex - minr, t[i].ColumnIndex - minc] = t[i].Value.ToString();
            }
            for (int i = 0; i < maxr - minr + 1; i++)
            {
                for (int j = 0; j < maxc - minc + 1; j++)
                {
                    strBuff.Append(rr[i, j] + ActivationGuard.GetProtectedString(6396));
                }
                strBuff.Append(ActivationGuard.GetProtectedString(1276));
            }
            if (strBuff.Length > 0)
            {
                Clipboard.SetText(strBuff.ToString());
                DGRecDeleteSelected();
            }
        }

        /// <summary>
        /// Writes one fixed string into each selected cell and sends it through the end-edit path.
        /// That path stores it if it parses, or otherwise blanks the cell.
        /// </summary>
        void DGRecDeleteSelected()
        {
                DataGridViewCell[] t = new DataGridViewCell[DGRecDetail.SelectedCells.Count];
                DGRecDetail.SelectedCells.CopyTo(t, 0);
                for (int i = 0; i < t.Length; i++)
                {
                    t[i].Value = ActivationGuard.GetProtectedString(6402);
                    DGRecDetCellEndedit_SpecialPoint(t[i].RowIndex, t[i].ColumnIndex);
                }
        }
        /// <summary>
        /// DataGridViewCellEventArgs takes the column first, so i (row) and j (column) are passed
        /// in reverse order.
        /// </summary>
        void DGRecDetCellEndedit_SpecialPoint(int i, int j)
        {
            DataGridViewCellEventArgs e = new DataGridViewCellEventArgs(j, i);
            DGRecDetCellEndedit(DGRecDetail, e);
        }

        /// <summary>
        /// Delete clears, Ctrl+X cuts and Ctrl+V pastes; other keys fall through to the grid.
        /// </summary>
        void DGRecDetKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete) 
            {
                DGRecDeleteSelected();
            }
            else if(e.KeyCode == Keys.X && e.Control)
            {
                DGRecDetCopyRange();
            }
            else if (e.KeyCode == Keys.V && e.Control)
            {
                DGRecDetPasteData();
            }
        }

        /// <summary>
        /// Marks this form's PLC as the project's active one and redraws the detail grid from the
        /// current data.
        /// </summary>
        void ThisActivated(object sender, EventArgs e)
        {
            PLCProject.ActivePLC = mPlc;
            RefreshCurDetailRec();
        }

        /// <summary>
        /// Focus entering the form also makes its PLC active, without a redraw.
        /// </summary>
        void ThisEnter(object sender, EventArgs e)
        {
            PLCProject.ActivePLC = mPlc;
        }
    }
}
