/*
 * Implements a dockable window that lists registers of one PLC, shows their live values and lets
 * the user edit, reorder, delete and write them. The form shares two parallel lists with its PLC
 * object: FreeMoniList holds one entry per grid row, and RegValueList holds the text typed into
 * the initial-value column at the same index. Grid edits, dialogs and toolbar buttons change these
 * lists and then redraw rows through DGDispStruct. While monitoring is on, a 50 ms timer repaints
 * only the visible rows from values read out of the PLC memory. Writes to the PLC go through
 * XCRegMoni, either one cell at a time or for every row through WriterReg.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ELSAREL.LorsaTix.Common;
using static ELSAREL.LorsaTix.Common.MultiLanguage;
using ELSAREL.LorsaTix.PLCforms;
using WeifenLuo.WinFormsUI;
using App.Logging;
using Firmware;
using Resources2;
#pragma warning disable 1591

namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// Grid columns are fixed: 0 register text, 1 live value, 2 data length, 3 number format, 4
    /// initial value to download, 5 comment. The grid usually keeps one spare empty row after the
    /// last list entry, and double-clicking that row adds a new entry.
    /// </summary>
    public class FreeMonitorForm : DockContent
    {
        /// <summary>
        /// Backing field for IsMonitor. Set it only through the property so the PLC poll timer, the
        /// refresh timer and the toolbar button stay in step.
        /// </summary>
        private bool isMonitor;
        /// <summary>
        /// Set when hiding the form stopped monitoring, so that showing the form again can restart
        /// it.
        /// </summary>
        private bool m_tempStop;
        /// <summary>
        /// PLC whose registers this form shows. The constructor assigns it after
        /// InitializeComponent and the grid setup, so neither of those may use it.
        /// </summary>
        private PLC theActivePLC;

        /// <summary>
        /// Same list instance as theActivePLC.FreeMoniList once Load or UpdateMoniList has run, so
        /// changes made here change the PLC's list. Index i matches grid row i.
        /// </summary>
        public List<RegMoniStruct> FreeMoniList;
        /// <summary>
        /// Initial-value text per entry, index-aligned with FreeMoniList. It may be shorter than
        /// FreeMoniList, so readers check Count before indexing, and an empty string means no value
        /// to write.
        /// </summary>
        public List<string> RegValueList;

        private IContainer components0;
        private ToolStripContainer m_toolStripContainer1;
        public DataGridView MoniGrid;
        private ToolStrip m_toolStrip;
        private ToolStripButton StartOrEndCommBtn;
        /// <summary>
        /// Repaint timer with a 50 ms interval. IsMonitor only turns it on; the Tick handler turns
        /// it off itself once monitoring has stopped.
        /// </summary>
        private Timer m_timer1;
        private ToolStripButton btn_AddReg;

        private ToolStripButton btn_EditReg;
        private ToolStripButton btn_DelReg;

        /// <summary>
        /// Localised captions for this form. The static constructor loads them once, and every
        /// instance reads them.
        /// </summary>
        private static LangFreeMonitorFormStruct s_lang;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton btn_Up;
        private ToolStripButton btn_Down;
        /// <summary>
        /// Drop-down laid over a column 2 cell to pick bit, word, double word or float.
        /// </summary>
        private ComboBox CB_RegType;
        /// <summary>
        /// Drop-down laid over a column 3 cell to pick the display format. It is filled in Load
        /// with ItemStruct entries that carry the ShowStyleEnum value.
        /// </summary>
        private ComboBox CB_ShowStyle;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton btn_OneKeyDown;
        private ToolStripButton btn_OneKeyCopy;

        static FreeMonitorForm()
        {
            s_lang = MultiLanguage.LangFreeMonitorForm;
        }

        /// <summary>
        /// Builds the controls and the six empty columns, then binds the PLC. The lists stay null
        /// until Load runs or UpdateMoniList is called.
        /// </summary>
        public FreeMonitorForm(PLC mPLC)
        {

            isMonitor = false;
            m_tempStop = false;
            theActivePLC = null;

            FreeMoniList = null;
            RegValueList = null;
            components0 = null;
            InitializeComponent();
            InitfreeMonitoringSFlowTable();
            theActivePLC = mPLC;
        }

        #region MoniFuncFormDataGridViewImp

        /// <summary>
        /// Takes the PLC's lists by reference, fills the format drop-down and the title, then sizes
        /// the grid to exactly one row per entry. This replaces the ten placeholder rows created in
        /// the constructor.
        /// </summary>
        private void FreeMonitorForm_Load(object sender, EventArgs e)
        {
            RegValueList = theActivePLC.RegValueList;
            InitCB_ShowStyle();
            ChangeFormText();
            FreeMoniList = theActivePLC.FreeMoniList;

            MoniGrid.RowCount = FreeMoniList.Count;
            for (int i = 0; i < FreeMoniList.Count; i++)
                DGDispStruct(i, FreeMoniList[i]);
        }

        /// <summary>
        /// Turning monitoring on starts the PLC register poll, the repaint timer and the status
        /// poll in MainForm, and checks the button. Turning it off stops only the PLC poll and
        /// unchecks the button. The repaint timer keeps running until its next tick sees the flag
        /// is false, paints the values red and disables itself.
        /// </summary>
        public bool IsMonitor
        {
            get { return isMonitor; }
            set
            {
                isMonitor = value;
                if (value)
                    theActivePLC.XCRegMoni.TimerStart();
                else
                    theActivePLC.XCRegMoni.TimerStop();

                if (value)
                    m_timer1.Enabled = value;
                StartOrEndCommBtn.Checked = value;
                if (value)
                    MainForm.GetInstance().SetGetPLCStatusTimerEnable(value);
            }
        }

        /// <summary>
        /// Sets captions, widths and no sorting on the six columns. Sorting stays off because row
        /// order must match list order. The comment column width is derived as 50 × 4 = 200.
        /// </summary>
        private void InitfreeMonitoringSFlowTable()
        {
            MoniGrid.ColumnCount = 6;
            MoniGrid.Columns[0].HeaderCell.Value = s_lang.Reg;
            MoniGrid.Columns[1].HeaderCell.Value = s_lang.MoniValue;
            MoniGrid.Columns[2].HeaderCell.Value = s_lang.WordLen;
            MoniGrid.Columns[3].HeaderCell.Value = s_lang.NumFormat;
            MoniGrid.Columns[4].HeaderCell.Value = s_lang.InitVal;
            MoniGrid.Columns[5].HeaderCell.Value = s_lang.Comment;

            MoniGrid.Columns[0].Width = 50;
            MoniGrid.Columns[1].Width = 80;
            MoniGrid.Columns[2].Width = 50;
            MoniGrid.Columns[3].Width = 50;
            MoniGrid.Columns[4].Width = 80;
            MoniGrid.Columns[5].Width = MoniGrid.Columns[0].Width * 4;
            for (int i = 0; i < 6; i++)
            {
                MoniGrid.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            MoniGrid.RowCount = 10;
        }

        /// <summary>
        /// Thin wrapper that turns an operand string into a monitor address. It returns false when
        /// the native parser rejects the text.
        /// </summary>
        public bool GetFreeMoniComm(string sOperand, out MonitorCommStruct MoniComm)
        {
            return PlcNativeMethods.TryGetMonitorAddress(sOperand, out MoniComm);
        }

        /// <summary>
        /// Row -1 is the header, so double-clicking it does nothing.
        /// </summary>
        private void FreeMonitoringDGCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
                return;

            // Double-clicking a live bit value writes the opposite state straight to the PLC. This
            // only works while monitoring, because otherwise the shown ON or OFF may be stale.
            // Numeric values fall through to normal editing instead.
            if (e.ColumnIndex == 1 && e.RowIndex < FreeMoniList.Count && MoniGrid[e.ColumnIndex, e.RowIndex].Value != null)
            {
                if (!IsMonitor)
                {
                    AppHelper.LogMessage(s_lang.FreeMoniStop);
                    return;
                }
                if (MoniGrid[e.ColumnIndex, e.RowIndex].Value.ToString() == "ON")
                {
                    theActivePLC.XCRegMoni.SetBitOfReg_Coil(FreeMoniList[e.RowIndex].RegMoniInfo, false);
                }
                else if (MoniGrid[e.ColumnIndex, e.RowIndex].Value.ToString() == "OFF")
                {
                    theActivePLC.XCRegMoni.SetBitOfReg_Coil(FreeMoniList[e.RowIndex].RegMoniInfo, true);
                }

            }
            else if (MoniGrid[0, e.RowIndex].Value == null || MoniGrid[0, e.RowIndex].Value.ToString() == "")
            {
                EditFreeMoniForm frm = EditFreeMoniForm.GetInstance(true);
                if (frm.ShowDialog() == DialogResult.OK)
                {

                    GetMoreAddress(e.RowIndex, true);
                    PLCProject.SetNeedSave_Backup(PrjChangeEnum.FreeMoni, true);
                }
            }
            else if (e.ColumnIndex == 2 && e.RowIndex < FreeMoniList.Count)
            {
                {
                    DataGridViewCell cadr = MoniGrid.CurrentCell;
                    int x = MoniGrid.Location.X + MoniGrid.Location.X;
                    int y = MoniGrid.Location.Y + MoniGrid.Location.Y;
                    int x1 = MoniGrid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).X;
                    int y1 = MoniGrid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Y;
                    int x2 = x + x1;
                    int Y2 = y + y1;
                    CB_RegType.Left = x2;
                    CB_RegType.Top = Y2;
                    CB_RegType.Width = MoniGrid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Width;
                    CB_RegType.Height = MoniGrid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Height;
                    CB_RegType.Visible = true;
                    CB_RegType.DroppedDown = true;
                }
            }
            else if (e.ColumnIndex == 3 && e.RowIndex < FreeMoniList.Count)
            {
                // A pure bit entry shows "-" in the format column and has no format to pick, so no
                // drop-down opens.
                RegMoniStruct Struct = FreeMoniList[MoniGrid.CurrentCell.RowIndex];
                if (Struct.RegMoniInfo.Bit_Word && Struct.RegMoniInfo.ShowBit_Word)
                    return;
                DataGridViewCell cadr = MoniGrid.CurrentCell;
                int x = MoniGrid.Location.X + MoniGrid.Location.X;
                int y = MoniGrid.Location.Y + MoniGrid.Location.Y;
                int x1 = MoniGrid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).X;
                int y1 = MoniGrid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Y;
                int x2 = x + x1;
                int Y2 = y + y1;
                CB_ShowStyle.Left = x2;
                CB_ShowStyle.Top = Y2;
                CB_ShowStyle.Width = MoniGrid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Width;
                CB_ShowStyle.Height = MoniGrid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Height;
                CB_ShowStyle.Visible = true;
                CB_ShowStyle.DroppedDown = true;

            }
            // Keeps one spare empty row after the list so a new entry can always be added by
            // double-click.
            if (MoniGrid.RowCount == FreeMoniList.Count)
                MoniGrid.RowCount += 1;
        }

        /// <summary>
        /// Applies the result of EditFreeMoniForm to the list. The static FreeMoni is the template
        /// and the static Count is how many consecutive addresses to create. With newLine true the
        /// entries are appended. Otherwise they overwrite rows starting at IndexDGRaw and append
        /// once they run past the end. begin is the first row to redraw. A Count of 0 changes
        /// nothing.
        /// </summary>
        private void GetMoreAddress(int IndexDGRaw, bool newLine)
        {
            if (EditFreeMoniForm.Count == 0) return;

            int begin;
            if (newLine)
            {
                if (FreeMoniList.Count == 0)
                    begin = 0;
                else
                    begin = FreeMoniList.Count;
            }
            else begin = IndexDGRaw;

            // Single address: add or replace one entry, then grow the grid so a spare row follows
            // the list.
            if (EditFreeMoniForm.Count == 1)
            {
                if (newLine)
                {
                    FreeMoniList.Add(EditFreeMoniForm.FreeMoni);
                    RegValueList.Add("");
                }
                else
                {
                    FreeMoniList[IndexDGRaw] = EditFreeMoniForm.FreeMoni;
                }

                if (MoniGrid.RowCount < FreeMoniList.Count)
                    MoniGrid.RowCount = FreeMoniList.Count + 1;

                DGDispStruct(begin, EditFreeMoniForm.FreeMoni);
            }
            else
            {
                bool tb;
                int j;
                string reg = EditFreeMoniForm.FreeMoni.RegStr;


                // Bit of a word, written as prefix.bit. The number after the dot is the first bit,
                // and each new entry steps one bit. For example, "D10.3" with Count 3 gives D10.3,
                // D10.4 and D10.5 with BitOffSet 3, 4 and 5. The template is modified in place on
                // each pass, so it ends up holding the last address.
                if (EditFreeMoniForm.FreeMoni.RegMoniInfo.ShowBit_Word && !EditFreeMoniForm.FreeMoni.RegMoniInfo.Bit_Word)
                {
                    int _begin = Int32.Parse(reg.Substring(reg.IndexOf('.') + 1));
                    string pri = reg.Substring(0, reg.IndexOf('.'));
                    for (int i = _begin; i < _begin + EditFreeMoniForm.Count; i++)
                    {
                        EditFreeMoniForm.FreeMoni.RegStr = pri + "." + i;
                        EditFreeMoniForm.FreeMoni.RegMoniInfo.BitOffSet = i;
                        if (newLine)
                        {
                            FreeMoniList.Add(EditFreeMoniForm.FreeMoni);
                            RegValueList.Add("");
                            IndexDGRaw++;
                        }
                        else
                        {
                            // Editing past the last entry first appends a placeholder so that the
                            // indexed assignment below stays in range.
                            if (FreeMoniList.Count == IndexDGRaw)
                            {
                                FreeMoniList.Add(EditFreeMoniForm.FreeMoni);
                                RegValueList.Add("");
                            }
                            FreeMoniList[IndexDGRaw] = EditFreeMoniForm.FreeMoni;
                            IndexDGRaw++;
                        }
                    }
                    if (MoniGrid.RowCount < FreeMoniList.Count)
                        MoniGrid.RowCount = FreeMoniList.Count + 1;

                    for (j = begin; j < FreeMoniList.Count; j++)
                        DGDispStruct(j, FreeMoniList[j]);
                }
                else
                {
                    // Splits the register text into prefix, first run of digits and suffix. _begin
                    // is the index of the first digit and _end is the first non-digit after it, or
                    // 0 when the digits run to the end. For example, "D100" gives pri "D", b 100
                    // and end "".
                    j = 0;
                    int _begin = 0;
                    int _end = 0;
                    while (j < reg.Length)
                    {
                        if (Char.IsDigit(reg[j]))
                        {
                            if (_begin == 0)
                                _begin = j;
                        }
                        else
                        {
                            if (_begin != 0)
                            {
                                _end = j;
                                break;
                            }
                        }
                        j++;
                    }
                    int b;
                    string pri;
                    string end;
                    if (_end == 0)
                    {
                        b = Int32.Parse(reg.Substring(_begin));
                        pri = reg.Substring(0, _begin);
                        end = "";
                    }
                    else
                    {
                        b = Int32.Parse(reg.Substring(_begin, _end - _begin));
                        pri = reg.Substring(0, _begin);
                        end = reg.Substring(_end);
                    }

                    // X and Y addresses are written in octal, so the decimal-looking digits are
                    // reread in base 8. "X17" gives b = 15, and later addresses are printed back
                    // in base 8.
                    if (EditFreeMoniForm.FreeMoni.RegMoniInfo.RegType == InternalRegTypeEnum.X || EditFreeMoniForm.FreeMoni.RegMoniInfo.RegType == InternalRegTypeEnum.Y)
                    {
                        b = (int)Convert.ToInt32(b.ToString(), 8);
                    }

                    // Each step advances the address by the element size. RegMoniInfo.Count is the
                    // number of words, or of bits for bit registers. For example, D100 with Count
                    // 3 and a double word size of 2 gives D100, D102 and D104, and X10 with size 1
                    // gives X10, X11 and X12 in octal.
                    for (j = b; j < b + EditFreeMoniForm.Count; j++)
                    {
                        tb = EditFreeMoniForm.FreeMoni.RegMoniInfo.IsFloat;
                        int _count = EditFreeMoniForm.FreeMoni.RegMoniInfo.Count;

                        if (EditFreeMoniForm.FreeMoni.RegMoniInfo.RegType == InternalRegTypeEnum.X || EditFreeMoniForm.FreeMoni.RegMoniInfo.RegType == InternalRegTypeEnum.Y)
                            EditFreeMoniForm.FreeMoni.RegStr = pri + Convert.ToString(b + (j - b) * _count, 8) + end;
                        else
                            EditFreeMoniForm.FreeMoni.RegStr = pri + (b + (j - b) * _count).ToString() + end;

                        // Re-parses each generated address to get its monitor info, and then
                        // restores the chosen size and float flag that the parse overwrites.
                        // Addresses the parser rejects are skipped, so fewer entries than Count
                        // can be added.
                        if (PlcNativeMethods.TryGetMonitorAddress(EditFreeMoniForm.FreeMoni.RegStr, out EditFreeMoniForm.FreeMoni.RegMoniInfo))
                        {
                            EditFreeMoniForm.FreeMoni.RegMoniInfo.Count = _count;
                            EditFreeMoniForm.FreeMoni.RegMoniInfo.IsFloat = tb;
                            if (newLine)
                            {
                                FreeMoniList.Add(EditFreeMoniForm.FreeMoni);
                                RegValueList.Add("");
                                IndexDGRaw++;
                            }
                            else
                            {
                                if (FreeMoniList.Count == IndexDGRaw)
                                {
                                    FreeMoniList.Add(EditFreeMoniForm.FreeMoni);
                                    RegValueList.Add("");
                                }
                                FreeMoniList[IndexDGRaw] = EditFreeMoniForm.FreeMoni;
                                IndexDGRaw++;
                            }
                        }
                    }
                    if (MoniGrid.RowCount < FreeMoniList.Count)
                        MoniGrid.RowCount = FreeMoniList.Count + 1;

                    for (j = begin; j < FreeMoniList.Count; j++)
                        DGDispStruct(j, FreeMoniList[j]);
                }
            }
        }

        /// <summary>
        /// Writes the static columns of row j: the register, the size caption and the format
        /// caption. It also writes the comment and, when one exists, the initial value. Column 1 is
        /// left to ChangeRegMoni. Sizes 1 and 16 show as a single word and 2 and 32 as a double
        /// word. Any other size, such as 4 or 64 for float, shows the NoDefine caption.
        /// </summary>
        private void DGDispStruct(int j, RegMoniStruct Struct)
        {

            MoniGrid[0, j].Value = Struct.RegStr;
            if (Struct.RegMoniInfo.ShowBit_Word)
            {
                MoniGrid[2, j].Value = s_lang.Bit;
                MoniGrid[3, j].Value = "-";
            }
            else
            {
                if (Struct.RegMoniInfo.Count == 1 || Struct.RegMoniInfo.Count == 16)
                {
                    MoniGrid[2, j].Value = s_lang.SWord;
                }
                else if (Struct.RegMoniInfo.Count == 2 || Struct.RegMoniInfo.Count == 32)
                {
                    MoniGrid[2, j].Value = s_lang.DWord;
                }
                else
                {
                    MoniGrid[2, j].Value = s_lang.NoDefine;
                }
                switch (Struct.RegShow)
                {
                    case ShowStyleEnum.Decimal:
                        MoniGrid[3, j].Value = s_lang.Dec;
                        break;
                    case ShowStyleEnum.Bin:
                        MoniGrid[3, j].Value = s_lang.Bin;
                        break;
                    case ShowStyleEnum.Hex:
                        MoniGrid[3, j].Value = s_lang.Hex;
                        break;
                    case ShowStyleEnum.NoSign:
                        MoniGrid[3, j].Value = s_lang.NoSign;
                        break;
                    case ShowStyleEnum.Char:
                        MoniGrid[3, j].Value = "字符";
                        break;
                    case ShowStyleEnum.FloatingPoint:
                        MoniGrid[3, j].Value = s_lang.Float;
                        break;
                }
            }

            MoniGrid[5, j].Value = Struct.Comment;

            if (RegValueList.Count > j)
                MoniGrid[4, j].Value = RegValueList[j];
        }

        /// <summary>
        /// When not monitoring, scrolling still repaints the newly visible rows in red from the
        /// values last read from the PLC memory.
        /// </summary>
        private void FreeMonitoringDGScroll(object sender, ScrollEventArgs e)
        {
            if (!IsMonitor)
            {
                ChangeRegMoni(Color.Red);
            }
        }

        /// <summary>
        /// Blue marks live values. On the first tick after monitoring stops, the rows are painted
        /// red and the timer switches itself off.
        /// </summary>
        private void btn_Timer1Tick(object sender, EventArgs e)
        {
            if (IsMonitor)
            {
                ChangeRegMoni(Color.Blue);
                Debug.Print("SetForeColor On RegMoniFrmDGForeColor!");
            }
            else
            {
                ChangeRegMoni(Color.Red);
                m_timer1.Enabled = false;
            }

        }

        /// <summary>
        /// Repaints only the visible rows, from FirstDisplayedScrollingRowIndex up to the displayed
        /// count plus one, capped at the list length. For example, first 5 with 10 displayed gives
        /// last 16, and with 12 entries it is cut to 12. The method does nothing before the list is
        /// loaded or when no row is displayed. Each value comes from the PLC memory as 64 bits and
        /// is shown as ON or OFF, or formatted to the entry's size and style.
        /// </summary>
        private void ChangeRegMoni(Color mColor)
        {
            if (FreeMoniList == null || theActivePLC.FreeMoniFrm.MoniGrid.FirstDisplayedScrollingRowIndex < 0)
                return;
            long val;
            int first = theActivePLC.FreeMoniFrm.MoniGrid.FirstDisplayedScrollingRowIndex;
            int last = first + theActivePLC.FreeMoniFrm.MoniGrid.DisplayedRowCount(false) + 1;
            if (last > theActivePLC.FreeMoniFrm.FreeMoniList.Count - 1)
                last = theActivePLC.FreeMoniFrm.FreeMoniList.Count;
            for (int i = first; i < last; i++)
            {
                MoniGrid[1, i].Style.ForeColor = mColor;

                MoniGrid[5, i].Value = FreeMoniList[i].Comment;

                val = theActivePLC.XCRegMoni.GetVal64FromPLCMem(FreeMoniList[i].RegMoniInfo);

                if (FreeMoniList[i].RegMoniInfo.ShowBit_Word)
                {
                    if (FreeMoniList[i].RegMoniInfo.Bit_Word)
                    {
                        if (val == 1)
                            MoniGrid[1, i].Value = "ON";
                        else
                            MoniGrid[1, i].Value = "OFF";
                    }
                    else
                    {
                        // A bit inside a word is shown as ON when bit BitOffSet of the read value
                        // is set.
                        if (AppHelper.GetBit((int)val, FreeMoniList[i].RegMoniInfo.BitOffSet) == 1)
                            MoniGrid[1, i].Value = "ON";
                        else
                            MoniGrid[1, i].Value = "OFF";
                    }
                }
                else
                {
                    if (FreeMoniList[i].RegMoniInfo.Count == 1 || FreeMoniList[i].RegMoniInfo.Count == 16)
                    {
                        MoniGrid[1, i].Value = AppHelper.FormatInt16(FreeMoniList[i].RegShow, (short)val);
                    }
                    else if (FreeMoniList[i].RegMoniInfo.Count == 2 || FreeMoniList[i].RegMoniInfo.Count == 32)
                    {
                        MoniGrid[1, i].Value = AppHelper.FormatInt32(FreeMoniList[i].RegShow, (int)val);
                    }
                    else
                    {
                        MoniGrid[1, i].Value = AppHelper.FormatInt64(FreeMoniList[i].RegShow, val);
                    }
                }
            }
        }

        /// <summary>
        /// Every cell is read-only by default. The initial-value column is always editable. The
        /// live-value column can be edited only for numeric entries while monitoring. ON and OFF
        /// cells are toggled by double-click instead.
        /// </summary>
        private void FreeMonitoringDGCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            e.Cancel = true;
            if (e.ColumnIndex == 1)
            {
                if (e.RowIndex < FreeMoniList.Count && MoniGrid[e.ColumnIndex, e.RowIndex].Value != null)
                {
                    if (MoniGrid[e.ColumnIndex, e.RowIndex].Value.ToString() == "ON")
                    {
                        e.Cancel = true;
                    }
                    else if (MoniGrid[e.ColumnIndex, e.RowIndex].Value.ToString() == "OFF")
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        if (!IsMonitor)
                        {
                            AppHelper.LogMessage(s_lang.FreeMoniStop);
                        }
                        else
                            e.Cancel = false;
                    }
                }

            }
            else if (e.ColumnIndex == 4)
            {
                {
                    e.Cancel = false;
                }
            }
        }

        /// <summary>
        /// Column 4 checks the typed initial value against the entry's type. Invalid text clears
        /// the cell and is not stored. Valid text is stored in RegValueList, and bit entries are
        /// stored in upper case. Column 1 writes the typed number straight to the PLC, sized by the
        /// entry: 16, 32 or 64 bits.
        /// </summary>
        private void DG_RegValue1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 4 && e.RowIndex < FreeMoniList.Count)
            {
                RegMoniStruct Struct = FreeMoniList[e.RowIndex];
                // An empty list is first padded with one empty string per entry so the row index
                // below can be stored.
                if (RegValueList.Count == 0)
                {
                    for (int i = 0; i < FreeMoniList.Count; i++)
                        RegValueList.Add("");
                }
                if (RegValueList.Count > e.RowIndex)
                {
                    if (MoniGrid[e.ColumnIndex, e.RowIndex].Value == null)
                    {
                        RegValueList[e.RowIndex] = "";
                    }
                    else
                    {
                        string str = MoniGrid[e.ColumnIndex, e.RowIndex].Value.ToString();
                        {
                            if (Struct.RegMoniInfo.Bit_Word && Struct.RegMoniInfo.ShowBit_Word)
                            {
                                str = str.ToUpper();
                                if (str != "ON" && str != "OFF")
                                {
                                    AppHelper.ShowError(s_lang.SetBErr);
                                    MoniGrid[e.ColumnIndex, e.RowIndex].Value = "";
                                    return;
                                }
                                MoniGrid[e.ColumnIndex, e.RowIndex].Value = str;
                            }
                            else
                            {
                                if (Struct.RegMoniInfo.Count == 1 || Struct.RegMoniInfo.Count == 16)
                                {
                                    short sVal;
                                    if (!AppHelper.TryParseInt16(Struct.RegShow, str, out sVal))
                                    {
                                        MoniGrid[e.ColumnIndex, e.RowIndex].Value = "";
                                        return;
                                    }
                                }
                                else
                                {
                                    // Float sizes are only checked to parse with float.Parse. The
                                    // text itself is what gets stored.
                                    if (Struct.RegMoniInfo.IsFloat)
                                    {
                                        float val;
                                        try
                                        {
                                            val = float.Parse(str);
                                        }
                                        catch (Exception)
                                        {
                                            AppHelper.ShowError(LangStaticClass.InputErr + str);
                                            MoniGrid[e.ColumnIndex, e.RowIndex].Value = "";
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        int iVal;
                                        if (!AppHelper.TryParseInt32(Struct.RegShow, str, out iVal))
                                        {
                                            MoniGrid[e.ColumnIndex, e.RowIndex].Value = "";
                                            return;
                                        }
                                    }
                                }
                                      
                            }
                        }
                        RegValueList[e.RowIndex] = str;
                    }
                }
            }
            else if (e.ColumnIndex == 1)
            {
                if (e.RowIndex < FreeMoniList.Count && MoniGrid[e.ColumnIndex, e.RowIndex].Value != null)
                {
                    if (FreeMoniList[e.RowIndex].RegMoniInfo.Count == 1 || FreeMoniList[e.RowIndex].RegMoniInfo.Count == 16)
                    {
                        short sVal;
                        if (AppHelper.TryParseInt16(FreeMoniList[e.RowIndex].RegShow, MoniGrid[e.ColumnIndex, e.RowIndex].Value.ToString(), out sVal))
                            PLCProject.ActivePLC.XCRegMoni.SetWordOfReg_Coil(FreeMoniList[e.RowIndex].RegMoniInfo, sVal);
                    }
                    else if (FreeMoniList[e.RowIndex].RegMoniInfo.Count == 2 || FreeMoniList[e.RowIndex].RegMoniInfo.Count == 32)
                    {
                        int iVal;
                        if (AppHelper.TryParseInt32(FreeMoniList[e.RowIndex].RegShow, MoniGrid[e.ColumnIndex, e.RowIndex].Value.ToString(), out iVal))
                            PLCProject.ActivePLC.XCRegMoni.SetWordOfReg_Coil(FreeMoniList[e.RowIndex].RegMoniInfo, iVal);
                    }
                    else
                    {
                        long val;
                        if (AppHelper.TryParseInt64(FreeMoniList[e.RowIndex].RegShow, MoniGrid[e.ColumnIndex, e.RowIndex].Value.ToString(), out val))
                            PLCProject.ActivePLC.XCRegMoni.SetWordOfReg_Coil(FreeMoniList[e.RowIndex].RegMoniInfo, val);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the entries confirmed in the dialog at the end of the list and marks the project's
        /// monitor list as changed.
        /// </summary>
        private void btn_AddReg_Click(object sender, EventArgs e)
        {
            EditFreeMoniForm frm = EditFreeMoniForm.GetInstance(true);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                GetMoreAddress(MoniGrid.RowCount - 1, true);
                PLCProject.SetNeedSave_Backup(PrjChangeEnum.FreeMoni, true);
            }
        }

        /// <summary>
        /// Loads the selected row into the dialog's static template before opening it, so the
        /// dialog starts from that entry. The result overwrites rows from the selected one on. This
        /// path does not call SetNeedSave_Backup.
        /// </summary>
        private void btn_EditReg_Click(object sender, EventArgs e)
        {
            if (MoniGrid.CurrentCell == null)
                return;
            if (MoniGrid.CurrentCell.RowIndex < FreeMoniList.Count)
            {
                EditFreeMoniForm.FreeMoni = FreeMoniList[MoniGrid.CurrentCell.RowIndex];
                EditFreeMoniForm frm = EditFreeMoniForm.GetInstance(false);

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    GetMoreAddress(MoniGrid.CurrentCell.RowIndex, false);
                }
            }
            else
            {
                AppHelper.LogMessage(s_lang.NoSelRow);
            }
        }

        private void btn_DelReg_Click(object sender, EventArgs e)
        {
            DelReg();
        }

        /// <summary>
        /// Deletes each row that has its register cell selected. Rows are removed from highest to
        /// lowest index so that the earlier indices stay valid. The rest is then redrawn, one spare
        /// row is kept and its first five cells are cleared. Rows past the end of RegValueList are
        /// removed from FreeMoniList only.
        /// </summary>
        private void DelReg()
        {
            if (MoniGrid.CurrentCell == null)
                return;
            List<int> rowIndexList = new List<int>();
            int pos = 0;
            for (; pos < MoniGrid.SelectedCells.Count; pos++)
            {
                int colIndex = MoniGrid.SelectedCells[pos].ColumnIndex;
                if (colIndex == 0)
                {
                    colIndex = MoniGrid.SelectedCells[pos].RowIndex;
                    if (colIndex < FreeMoniList.Count)
                        rowIndexList.Add(colIndex);
                }
            }
            rowIndexList.Sort();
            if (rowIndexList.Count > 0)
            {
                for (pos = rowIndexList.Count - 1; pos >= 0; pos--)
                {
                    FreeMoniList.RemoveAt(rowIndexList[pos]);
                    if (rowIndexList[pos] < RegValueList.Count) RegValueList.RemoveAt(rowIndexList[pos]);
                }

                for (pos = 0; pos < FreeMoniList.Count; pos++)
                    DGDispStruct(pos, FreeMoniList[pos]);

                MoniGrid.RowCount = FreeMoniList.Count + 1;

                for (pos = 0; pos < 5; pos++)
                {
                    MoniGrid[pos, FreeMoniList.Count].Value = null;
                }

                PLCProject.SetNeedSave_Backup(PrjChangeEnum.FreeMoni, true);
            }
            else
                MessageBox.Show("没有选中任何行");
        }

        private void DG_FreeMonitoring_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                DelReg();
        }

        private void OneKeyCopy(object sender, EventArgs e)
        {
            OneKeyMove(true);
        }
        /// <summary>
        /// Swaps the current row with its neighbour. With isLastLine true it swaps with the row
        /// above, and otherwise with the row below. The selection follows the moved entry. Nothing
        /// happens at the list edges. RegValueList is padded with empty strings so both indices
        /// exist before the swap.
        /// </summary>
        private void OneKeyMove(bool isLastLine)
        {
            if (MoniGrid.CurrentCell == null)
                return;
            int curRow = MoniGrid.CurrentCell.RowIndex;
            if (isLastLine)
                curRow--;
            if (curRow < 0)
                return;
            if (curRow + 1 >= FreeMoniList.Count)
                return;

            {
                RegMoniStruct tStruct = FreeMoniList[curRow];
                FreeMoniList[curRow] = FreeMoniList[curRow + 1];
                FreeMoniList[curRow + 1] = tStruct;

                while (RegValueList.Count <= curRow + 1)
                    RegValueList.Add("");
                string sVal = RegValueList[curRow];
                RegValueList[curRow] = RegValueList[curRow + 1];
                RegValueList[curRow + 1] = sVal;

                DGDispStruct(curRow, FreeMoniList[curRow]);
                DGDispStruct(curRow + 1, FreeMoniList[curRow + 1]);
                if (isLastLine)
                    MoniGrid.CurrentCell = MoniGrid[MoniGrid.CurrentCell.ColumnIndex, MoniGrid.CurrentCell.RowIndex - 1];
                else
                    MoniGrid.CurrentCell = MoniGrid[MoniGrid.CurrentCell.ColumnIndex, MoniGrid.CurrentCell.RowIndex + 1];

            }
        }

        private void OneKeyDown(object sender, EventArgs e)
        {
            OneKeyMove(false);
        }

        /// <summary>
        /// The button's Checked state has not changed yet when Click fires, so monitoring is set to
        /// its inverse. When the online check fails, monitoring is forced off and an error is
        /// shown.
        /// </summary>
        private void freeMonitoringTSEnableCheckedChanged(object sender, EventArgs e)
        {
            bool isOnLine;
            if (theActivePLC.CheckIsOnLine(out isOnLine) == ErrCodeEnum.OK)
                IsMonitor = !((ToolStripButton)sender).Checked;
            else
            {
                IsMonitor = false;
                AppHelper.ShowError(s_lang.OfflineCantFreeMonitor);
            }
        }

        private void FreeMonitorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Hiding the form stops monitoring and remembers it in m_tempStop. Showing the form again
        /// restarts monitoring only if hiding had stopped it.
        /// </summary>
        private void FreeMonitorForm_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible && IsMonitor)
            {
                IsMonitor = false;
                m_tempStop = true;
            }
            else if (Visible && m_tempStop)
            {
                IsMonitor = true;
                m_tempStop = false;
            }
        }

        /// <summary>
        /// The title and the dock tab both show the PLC name followed by the localised window
        /// caption.
        /// </summary>
        public void ChangeFormText()
        {
            this.Text = theActivePLC.Info.Name + s_lang.FreeMonitor;
            TabText = Text;
        }

        /// <summary>
        /// Activating or entering this window makes its PLC the project's active PLC, which later
        /// writes through PLCProject.ActivePLC rely on.
        /// </summary>
        private void MoniFunc_DGTabForm_Activated_RRB(object sender, EventArgs e)
        {
            PLCProject.ActivePLC = theActivePLC;
        }

        private void FreeMonitorForm_Enter(object sender, EventArgs e)
        {
            PLCProject.ActivePLC = theActivePLC;
        }
        #endregion

        public DataGridView GetPrintControl()
        {
            return MoniGrid;
        }

        /// <summary>
        /// Drop-down index 0 means bit, 1 word, 2 double word and 3 float. For a bit register the
        /// size is counted in bits, so 16, 32 or 64, and index 0 switches it back to single-bit
        /// display. For a word register the size is counted in words, so 1, 2 or 4, and index 0
        /// changes nothing. The float flag is cleared first and is set only by index 3. The entry
        /// is then stored back at the same index and the row redrawn.
        /// </summary>
        private void CB_RegType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (MoniGrid.CurrentCell.ColumnIndex == 2)
            {
                MoniGrid.CurrentCell.Value = CB_RegType.SelectedIndex;
                RegMoniStruct Struct = FreeMoniList[MoniGrid.CurrentCell.RowIndex];
                Struct.RegMoniInfo.IsFloat = false;
                switch (CB_RegType.SelectedIndex)
                {
                    case 0:
                        if (Struct.RegMoniInfo.Bit_Word)
                        {
                            Struct.RegMoniInfo.ShowBit_Word = true;
                            Struct.RegMoniInfo.Count = 1;
                        }
                        break;
                    case 1:
                        if (Struct.RegMoniInfo.Bit_Word)
                        {
                            Struct.RegMoniInfo.ShowBit_Word = false;
                            Struct.RegMoniInfo.Count = 16;
                        }
                        else
                        {
                            Struct.RegMoniInfo.Count = 1;
                        }
                        break;
                    case 2:
                        if (Struct.RegMoniInfo.Bit_Word)
                        {
                            Struct.RegMoniInfo.ShowBit_Word = false;
                            Struct.RegMoniInfo.Count = 32;
                        }
                        else
                        {
                            Struct.RegMoniInfo.Count = 2;
                        }
                        break;
                    case 3:
                        Struct.RegMoniInfo.IsFloat = true;
                        if (Struct.RegMoniInfo.Bit_Word)
                        {
                            Struct.RegMoniInfo.ShowBit_Word = false;
                            Struct.RegMoniInfo.Count = 64;
                        }
                        else
                        {
                            Struct.RegMoniInfo.Count = 4;
                        }
                        break;
                }
                FreeMoniList[MoniGrid.CurrentCell.RowIndex] = Struct;
                DGDispStruct(MoniGrid.CurrentCell.RowIndex, Struct);
            }
            CB_RegType.Visible = false;
        }

        private void CB_RegType_DropDownClosed(object sender, EventArgs e)
        {
            CB_RegType.Visible = false;
        }

        /// <summary>
        /// Fills the format drop-down in a fixed order. Each item pairs a caption with a
        /// ShowStyleEnum value, which CB_ShowStyle_SelectedIndexChanged reads back through
        /// GetComboValue.
        /// </summary>
        private void InitCB_ShowStyle()
        {
            CB_ShowStyle.Items.Clear();
            ItemStruct ShowStyle;
            ShowStyle.Name = s_lang.Dec;
            ShowStyle.Value = ShowStyleEnum.Decimal;
            CB_ShowStyle.Items.Add(ShowStyle);
            ShowStyle.Name = s_lang.NoSign;
            ShowStyle.Value = ShowStyleEnum.NoSign;
            CB_ShowStyle.Items.Add(ShowStyle);
            ShowStyle.Name = s_lang.Bin;
            ShowStyle.Value = ShowStyleEnum.Bin;
            CB_ShowStyle.Items.Add(ShowStyle);
            ShowStyle.Name = s_lang.Hex;
            ShowStyle.Value = ShowStyleEnum.Hex;
            CB_ShowStyle.Items.Add(ShowStyle);
            ShowStyle.Name = "字符";
            ShowStyle.Value = ShowStyleEnum.Char;
            CB_ShowStyle.Items.Add(ShowStyle);
            ShowStyle.Name = s_lang.Float;
            ShowStyle.Value = ShowStyleEnum.FloatingPoint;
            CB_ShowStyle.Items.Add(ShowStyle);
        }

        private void CB_ShowStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (MoniGrid.CurrentCell.ColumnIndex == 3)
            {
                MoniGrid.CurrentCell.Value = CB_ShowStyle.SelectedIndex;
                RegMoniStruct Struct = FreeMoniList[MoniGrid.CurrentCell.RowIndex];
                Struct.RegShow = (ShowStyleEnum)AppHelper.GetComboValue(CB_ShowStyle);
                FreeMoniList[MoniGrid.CurrentCell.RowIndex] = Struct;
                DGDispStruct(MoniGrid.CurrentCell.RowIndex, Struct);
            }
            CB_ShowStyle.Visible = false;
        }

        private void CB_ShowStyle_DropDownClosed(object sender, EventArgs e)
        {
            CB_ShowStyle.Visible = false;
        }

        /// <summary>
        /// Appends one entry from outside the form. It first takes the PLC's lists if Load has not
        /// run yet, then adds an empty initial value so both lists keep the same length.
        /// </summary>
        public void UpdateMoniList(RegMoniStruct val)
        {
            int index = 0;
            if (FreeMoniList == null)
                FreeMoniList = theActivePLC.FreeMoniList;
            if (RegValueList == null)
                RegValueList = theActivePLC.RegValueList;
            index = FreeMoniList.Count;
            FreeMoniList.Add(val);
            RegValueList.Add("");
            if (MoniGrid.RowCount < FreeMoniList.Count)
                MoniGrid.RowCount = FreeMoniList.Count + 1;
            DGDispStruct(index, val);
        }
        
        /// <summary>
        /// Rebuilds RegValueList from the text in column 4 for every entry, then writes all of them
        /// to the PLC and reports success or failure in a message box.
        /// </summary>
        private void btn_reg_download_Click(object sender, EventArgs e)
        {
            RegValueList.Clear();
            string sVal = "";
            for (int i = 0; i < FreeMoniList.Count; i++)
            {
                if (MoniGrid[4, i].Value != null)
                    sVal = MoniGrid[4, i].Value.ToString();
                else
                    sVal = "";
                RegValueList.Add(sVal);
            }
            bool ret = WriterReg(FreeMoniList, RegValueList); 

            if (ret)
            {
                MessageBox.Show(s_lang.DownloadSucc);
            }
            else
            {
                MessageBox.Show(s_lang.DownloadFail);
            }
        }

        /// <summary>
        /// Writes each non-empty value to the register at the same index. ON and OFF must match
        /// exactly for bit entries. Other entries are parsed by size and display style, and values
        /// that do not parse are skipped without error. The first write that returns anything other
        /// than OK ends the loop with false, and earlier writes stay done. Writes go to
        /// PLCProject.ActivePLC.
        /// </summary>
        public static bool WriterReg(List<RegMoniStruct> mFreeMoniList, List<string> mRegValueList)
        {
            int val;
            short sVal;
            ErrCodeEnum retVal;
            RegMoniStruct Struct;
            for (int i = 0; i < mRegValueList.Count; i++)
            {
                if (mRegValueList[i] == "")
                {
                }
                else
                {
                    Struct = mFreeMoniList[i];
                    if (Struct.RegMoniInfo.Bit_Word && Struct.RegMoniInfo.ShowBit_Word)
                    {
                        if (mRegValueList[i] == "ON")
                        {
                            retVal = PLCProject.ActivePLC.XCRegMoni.SetBitOfReg_Coil(Struct.RegMoniInfo, true);
                            if (retVal != ErrCodeEnum.OK)
                                return false;
                        }
                        else if (mRegValueList[i] == "OFF")
                        {
                            retVal = PLCProject.ActivePLC.XCRegMoni.SetBitOfReg_Coil(Struct.RegMoniInfo, false);
                            if (retVal != ErrCodeEnum.OK)
                                return false;
                        }
                    }
                    else
                    {
                        if (Struct.RegMoniInfo.Count == 1 || Struct.RegMoniInfo.Count == 16)
                        {
                            if (AppHelper.TryParseInt16(Struct.RegShow, mRegValueList[i], out sVal))
                            {
                                retVal = PLCProject.ActivePLC.XCRegMoni.SetWordOfReg_Coil(Struct.RegMoniInfo, sVal);
                                if (retVal != ErrCodeEnum.OK)
                                    return false;
                            }
                        }
                        else if (Struct.RegMoniInfo.Count == 2 || Struct.RegMoniInfo.Count == 32)
                        {

                            if (AppHelper.TryParseInt32(Struct.RegShow, mRegValueList[i], out val))
                            {
                                retVal = PLCProject.ActivePLC.XCRegMoni.SetWordOfReg_Coil(Struct.RegMoniInfo, val);
                                if (retVal != ErrCodeEnum.OK)
                                    return false;
                            }
                        }
                        else
                        {
                            long lVal;
                            if (AppHelper.TryParseInt64(Struct.RegShow, mRegValueList[i], out lVal))
                            {
                                retVal = PLCProject.ActivePLC.XCRegMoni.SetWordOfReg_Coil(Struct.RegMoniInfo, lVal);
                                if (retVal != ErrCodeEnum.OK)
                                    return false;
                            }
                        }
                    }

                }
            }
            return true;
        }

        /// <summary>
        /// Copies each current live value from column 1 into column 4 and into RegValueList. A
        /// blank value gives an empty string.
        /// </summary>
        private void btn_reg_upload_Click(object sender, EventArgs e)
        {
            RegValueList.Clear();
            string sVal = "";
            for (int i = 0; i < FreeMoniList.Count; i++)
            {
                sVal = "";
                if (MoniGrid[1, i].Value != null)
                {
                    sVal = MoniGrid[1, i].Value.ToString();
                    MoniGrid[4, i].Value = MoniGrid[1, i].Value;
                }
                RegValueList.Add(sVal);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components0 != null)
            {
                components0.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and wires the controls. The toolbar buttons are wired as follows: btn_Up moves
        /// the row up and btn_Down moves it down. btn_OneKeyCopy copies live values into the
        /// initial-value column, and btn_OneKeyDown downloads that column to the PLC. HideOnClose
        /// makes closing only hide the window, which raises VisibleChanged and pauses monitoring.
        /// </summary>
        private void InitializeComponent()
        {
            components0 = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FreeMonitorForm));
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            m_toolStripContainer1 = new ToolStripContainer();
            CB_ShowStyle = new ComboBox();
            CB_RegType = new ComboBox();
            MoniGrid = new DataGridView();
            m_toolStrip = new ToolStrip();
            StartOrEndCommBtn = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            btn_AddReg = new ToolStripButton();
            btn_EditReg = new ToolStripButton();
            btn_DelReg = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            btn_Up = new ToolStripButton();
            btn_Down = new ToolStripButton();
            toolStripSeparator3 = new ToolStripSeparator();
            btn_OneKeyCopy = new ToolStripButton();
            btn_OneKeyDown = new ToolStripButton();
            m_timer1 = new Timer(components0);
            m_toolStripContainer1.ContentPanel.SuspendLayout();
            m_toolStripContainer1.TopToolStripPanel.SuspendLayout();
            m_toolStripContainer1.SuspendLayout();
            ((ISupportInitialize)MoniGrid).BeginInit();
            m_toolStrip.SuspendLayout();
            SuspendLayout();

            m_toolStripContainer1.ContentPanel.Controls.Add(CB_ShowStyle);
            m_toolStripContainer1.ContentPanel.Controls.Add(CB_RegType);
            m_toolStripContainer1.ContentPanel.Controls.Add(MoniGrid);
            resources.ApplyResources(m_toolStripContainer1.ContentPanel, ActivationGuard.GetProtectedString(13212));
            resources.ApplyResources(m_toolStripContainer1, ActivationGuard.GetProtectedString(13280));
            m_toolStripContainer1.Name = ActivationGuard.GetProtectedString(13280);
            m_toolStripContainer1.TopToolStripPanel.Controls.Add(m_toolStrip);

            CB_ShowStyle.FormattingEnabled = true;
            resources.ApplyResources(CB_ShowStyle, ActivationGuard.GetProtectedString(20412));
            CB_ShowStyle.Name = ActivationGuard.GetProtectedString(20412);
            CB_ShowStyle.SelectedIndexChanged += new EventHandler(CB_ShowStyle_SelectedIndexChanged);
            CB_ShowStyle.DropDownClosed += new EventHandler(CB_ShowStyle_DropDownClosed);

            CB_RegType.FormattingEnabled = true;
            CB_RegType.Items.AddRange(new object[] {
                resources.GetString(ActivationGuard.GetProtectedString(13774)),
                resources.GetString(ActivationGuard.GetProtectedString(13808)),
                resources.GetString(ActivationGuard.GetProtectedString(13844)),
                resources.GetString(ActivationGuard.GetProtectedString(13880))});
            resources.ApplyResources(CB_RegType, ActivationGuard.GetProtectedString(8016));
            CB_RegType.Name = ActivationGuard.GetProtectedString(8016);
            CB_RegType.SelectedIndexChanged += new EventHandler(CB_RegType_SelectedIndexChanged);
            CB_RegType.DropDownClosed += new EventHandler(CB_RegType_DropDownClosed);

            MoniGrid.AllowUserToAddRows = false;
            MoniGrid.AllowUserToDeleteRows = false;
            MoniGrid.AllowUserToResizeRows = false;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font(ActivationGuard.GetProtectedString(6552), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            MoniGrid.ColumnHeadersDefaultCellStyle = headerStyle;
            MoniGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font(ActivationGuard.GetProtectedString(6552), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.SelectionBackColor = SystemColors.InactiveCaption;
            cellStyle.SelectionForeColor = SystemColors.ControlText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            MoniGrid.DefaultCellStyle = cellStyle;
            resources.ApplyResources(MoniGrid, ActivationGuard.GetProtectedString(13408));
            MoniGrid.Name = ActivationGuard.GetProtectedString(13408);
            MoniGrid.RowHeadersVisible = false;
            MoniGrid.RowTemplate.Height = 23;
            MoniGrid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            MoniGrid.CellBeginEdit += new DataGridViewCellCancelEventHandler(FreeMonitoringDGCellBeginEdit);
            MoniGrid.CellDoubleClick += new DataGridViewCellEventHandler(FreeMonitoringDGCellDoubleClick);
            MoniGrid.CellEndEdit += new DataGridViewCellEventHandler(DG_RegValue1_CellEndEdit);
            MoniGrid.Scroll += new ScrollEventHandler(FreeMonitoringDGScroll);
            MoniGrid.KeyDown += new KeyEventHandler(DG_FreeMonitoring_KeyDown);

            resources.ApplyResources(m_toolStrip, ActivationGuard.GetProtectedString(6560));
            m_toolStrip.Items.AddRange(new ToolStripItem[] {
                StartOrEndCommBtn,
                toolStripSeparator1,
                btn_AddReg,
                btn_EditReg,
                btn_DelReg,
                toolStripSeparator2,
                btn_Up,
                btn_Down,
                toolStripSeparator3,
                btn_OneKeyCopy,
                btn_OneKeyDown});
            m_toolStrip.Name = ActivationGuard.GetProtectedString(6560);

            StartOrEndCommBtn.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(StartOrEndCommBtn, ActivationGuard.GetProtectedString(21278));
            StartOrEndCommBtn.Name = ActivationGuard.GetProtectedString(21278);
            StartOrEndCommBtn.Click += new EventHandler(freeMonitoringTSEnableCheckedChanged);

            toolStripSeparator1.Name = ActivationGuard.GetProtectedString(7066);
            resources.ApplyResources(toolStripSeparator1, ActivationGuard.GetProtectedString(7066));

            btn_AddReg.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(btn_AddReg, ActivationGuard.GetProtectedString(6620));
            btn_AddReg.Name = ActivationGuard.GetProtectedString(6620);
            btn_AddReg.Click += new EventHandler(btn_AddReg_Click);

            btn_EditReg.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(btn_EditReg, ActivationGuard.GetProtectedString(6656));
            btn_EditReg.Name = ActivationGuard.GetProtectedString(6656);
            btn_EditReg.Click += new EventHandler(btn_EditReg_Click);

            btn_DelReg.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(btn_DelReg, ActivationGuard.GetProtectedString(6966));
            btn_DelReg.Name = ActivationGuard.GetProtectedString(6966);
            btn_DelReg.Click += new EventHandler(btn_DelReg_Click);

            toolStripSeparator2.Name = ActivationGuard.GetProtectedString(15714);
            resources.ApplyResources(toolStripSeparator2, ActivationGuard.GetProtectedString(15714));

            btn_Up.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(btn_Up, ActivationGuard.GetProtectedString(15846));
            btn_Up.Name = ActivationGuard.GetProtectedString(15846);
            btn_Up.Click += new EventHandler(OneKeyCopy);

            btn_Down.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(btn_Down, ActivationGuard.GetProtectedString(15924));
            btn_Down.Name = ActivationGuard.GetProtectedString(15924);
            btn_Down.Click += new EventHandler(OneKeyDown);

            toolStripSeparator3.Name = ActivationGuard.GetProtectedString(15762);
            resources.ApplyResources(toolStripSeparator3, ActivationGuard.GetProtectedString(15762));

            btn_OneKeyCopy.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(btn_OneKeyCopy, ActivationGuard.GetProtectedString(6584));
            btn_OneKeyCopy.Name = ActivationGuard.GetProtectedString(6584);
            btn_OneKeyCopy.Click += new EventHandler(btn_reg_upload_Click);

            btn_OneKeyDown.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(btn_OneKeyDown, ActivationGuard.GetProtectedString(16002));
            btn_OneKeyDown.Name = ActivationGuard.GetProtectedString(16002);
            btn_OneKeyDown.Click += new EventHandler(btn_reg_download_Click);

            m_timer1.Interval = 50;
            m_timer1.Tick += new EventHandler(btn_Timer1Tick);

            resources.ApplyResources(this, ActivationGuard.GetProtectedString(140));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_toolStripContainer1);
            HideOnClose = true;
            Name = ActivationGuard.GetProtectedString(21310);
            Activated += new EventHandler(MoniFunc_DGTabForm_Activated_RRB);
            FormClosing += new FormClosingEventHandler(FreeMonitorForm_FormClosing);
            Load += new EventHandler(FreeMonitorForm_Load);
            VisibleChanged += new EventHandler(FreeMonitorForm_VisibleChanged);
            Enter += new EventHandler(FreeMonitorForm_Enter);
            m_toolStripContainer1.ContentPanel.ResumeLayout(false);
            m_toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            m_toolStripContainer1.TopToolStripPanel.PerformLayout();
            m_toolStripContainer1.ResumeLayout(false);
            m_toolStripContainer1.PerformLayout();
            ((ISupportInitialize)MoniGrid).EndInit();
            m_toolStrip.ResumeLayout(false);
            m_toolStrip.PerformLayout();
            ResumeLayout(false);
        }

    }
}
#pragma warning restore 1591
