/*
 * Edits and monitors per-axis parameter blocks held in PLC data registers, where each axis (or
 * axis group) takes a fixed block of 300 registers starting at a configurable base address. Init
 * builds one grid tab per configuration item and gives each parameter a word offset inside the
 * block. Settings the user edits live in mConfigData.Data, and values read back from the PLC live
 * in DataCach, one 300-word array per axis in both. Menu handlers read from the PLC into the
 * cache, write settings to the PLC, or copy cached PLC values into the settings. A background
 * MyThread polls the current page while monitoring, and ShowValue marshals the results onto the UI
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using ELSAREL.LorsaTix.PLCforms;
using ELSAREL.LorsaTix.WinForms;
using ELSAREL.LorsaTix.Common;
using static ELSAREL.LorsaTix.Common.MultiLanguage;
using WeifenLuo.WinFormsUI;
using LabelListUI;
using GridHelpers;
using App.Logging;
using Ports;

namespace ELSAREL.LorsaTix.CNC
{
    /// <summary>
    /// <para>多路例如NC伺服，有固定的通信公式为 起始地址+轴序号*固定长度，故此调用方式可以在一个下拉控件上实现，根据选择轴调用相应数据</para>
    /// </summary>
    public partial class AxisConfigForm : DockContent
    {
        #region 成员定义
        /// <summary>
        /// Language strings for menu texts, captions and message boxes, shared by all instances.
        /// </summary>
        static LangAxisConfigFormStruct LF;
        /// <summary>
        /// Parameter layout: configuration items (one per tab), their parameter lists, data types
        /// and word offsets, with offsets and lengths filled in by Init.
        /// </summary>
        AxisConfigClass ws;
        PLCforms.PLC mPLC =null;
        /// <summary>
        /// Chooses between the axis and the axis-group configuration, both in the constructor and
        /// when reading the layout in Init.
        /// </summary>
        bool IsAxis;
        /// <summary>
        /// Per-axis setting values, the base register address and the axis count; each Data entry
        /// is indexed by word offset within an axis block.
        /// </summary>
        AxisConfigDataClass mConfigData;
        /// <summary>
        /// Clickable axis list in panel1; its SelectedIndex is the axis that every read, write,
        /// copy and display works on.
        /// </summary>
        SelectableLabelList PaController;
#region UI控件定义
        /// <summary>
        /// Column indexes in every parameter grid; these must match the column order that
        /// DataGridBuilder.CreateDataGrid builds from ws.DescriptionItemName.
        /// </summary>
        const int xPara = 0;
        const int xAddr = 1;
        const int xValue = 2;
        const int xMonitor = 3;
        const int xType = 4;
        const int xComment = 5;
        /// <summary>
        /// One grid per configuration item, in the same order as ws.ConfigItemList and the tab
        /// pages.
        /// </summary>
        DataGridView[] Page1;
        /// <summary>
        /// Copy of tabControl2.SelectedIndex, kept by tabControl2_SelectedIndexChanged so the
        /// polling thread can read it without touching the control.
        /// </summary>
        int PageNum;
        /// <summary>
        /// One shared drop-down, moved over whichever enum cell is clicked; it is a child of
        /// splitContainer2.Panel2, not of any grid.
        /// </summary>
        ComboBox combox;
        ELSAREL.LorsaTix.Common.MyThread TimDownload = null;
#endregion
        /// <summary>
        /// True while the polling thread is running; only then is the Monitor column editable and
        /// are edits written straight to the PLC.
        /// </summary>
        public bool IsMonitor=false;
        DataGridView CurrentDatagridView;
        
        /// <summary>
        /// Cell text saved in CellBeginEdit and put back by CellEndEdit when the new text does not
        /// parse.
        /// </summary>
        string CurrentEditText="";
        /// <summary>
        /// Last values read from the PLC, one 300-word array per axis, shown in the Monitor column;
        /// it is sized to match mConfigData.Data by UpdateData.
        /// </summary>
        System.Collections.Generic.List<short[]> DataCach;
        /// <summary>
        /// Count of consecutive failed polls; ShowValue stops monitoring once it goes above 2.
        /// </summary>
        int ComErr=0;
        
        #endregion
        #region 构造与初始化
        /// <summary>
        /// 构造函数 ，生成一个空轴窗口
        /// </summary>
        public AxisConfigForm()
        {
            // With this constructor, mPLC and mConfigData stay unset.
            InitializeComponent();
            Init();
        }
        public AxisConfigForm(PLCforms.PLC mPLC, bool isAxis)
        {
            // IsAxis has to be set before Init runs, because Init reads the layout for that kind.
            IsAxis = isAxis;
            this.mPLC = mPLC;
            if (isAxis)
                mConfigData = this.mPLC.Data.AxisConfigData;
            else mConfigData = this.mPLC.Data.AxisGroupConfigData;
            this.InitializeComponent();
            Init();
        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void Init()
        {
            // The worker calls OnTimDownload, created with 20 as its second argument; it is only
            // started by the monitor button.
            TimDownload = new ELSAREL.LorsaTix.Common.MyThread(new ELSAREL.LorsaTix.Common.MyThread.ThreadEventHandler(OnTimDownload), 20);

            combox = new ComboBox();
            combox.DropDownStyle = ComboBoxStyle.DropDownList;

            combox.SelectionChangeCommitted += new EventHandler(CmdValueChanged);
            combox.DropDownClosed += new EventHandler(combox_DropDownClosed); ;
            // Added to Panel2 and brought to front so the combo can float above the tab control
            // when a cell is clicked.
            splitContainer2.Panel2.Controls.Add(combox);
            combox.Visible = false;
            combox.BringToFront();
            if (ws == null)
            {
                AxisConfigClass.Read(out ws, IsAxis);
            }
            // One tab and one grid per configuration item.
            Page1 = new DataGridView[ws.ConfigItemList.Length];
            for (int i = 0; i < ws.ConfigItemList.Length; i++)
            {
                TabPage Page = new TabPage(ws.ConfigItemList[i].Name);
                tabControl2.Controls.Add(Page);
                DataGridBuilder.CreateDataGrid(out Page1[i], ws.DescriptionItemName);
                Page1[i].CellMouseClick+=new DataGridViewCellMouseEventHandler(Page1_CellMouseClick);
                Page1[i].CellBeginEdit+=new DataGridViewCellCancelEventHandler(Page1_CellBeginEdit);                
                Page1[i].CellEndEdit += new DataGridViewCellEventHandler(Page1_CellEndEdit);
                Page.Controls.Add(Page1[i]);
                // Running word offset inside the axis block, starting at the item's own Addr.
                int addr = ws.ConfigItemList[i].Addr;
                for (int j = 0; j < ws.ConfigItemList[i].ParameterList.Length; j++)
                {
                    int TmpLen;
                    ParameterStruct TmpPara = ws.ConfigItemList[i].ParameterList[j];
                    // Setting RowCount on each pass is harmless since the value never changes
                    // within the loop.
                    Page1[i].RowCount = ws.ConfigItemList[i].ParameterList.Length;
                    Page1[i].Rows[j].Cells[xPara].Value = TmpPara.Name;
                    Page1[i].Rows[j].Cells[xAddr].Value = "D" + addr.ToString();
                    // Enum values can only be changed through the combo, so the cell is made
                    // read-only for typing.
                    if (TmpPara.DataType == DataTypeEnum.Enum)
                        Page1[i].Rows[j].Cells[xValue].ReadOnly = true;
                    // GetDataTypeName also gives the type's length in words (TmpLen), which moves
                    // the offset on to the next parameter.
                    Page1[i].Rows[j].Cells[xType].Value = DataGridBuilder.GetDataTypeName(TmpPara.DataType, out TmpLen); ;
                    // Offsets are written back into ws and used later for every register address;
                    // e.g. an item at 10 with a 16-bit then a 32-bit parameter gives offsets 10
                    // and 11, and the next parameter starts at 13.
                    ws.ConfigItemList[i].ParameterList[j].Addr = addr;
                    addr += TmpLen;
                    Page1[i].Rows[j].Cells[xComment].Value = TmpPara.Description;

                }
                // Item length in words, used by page-level read, write and copy; for the example
                // above it becomes 13 - 10 = 3.
                ws.ConfigItemList[i].Len = addr - ws.ConfigItemList[i].Addr;
            }
        }
        #endregion
        #region 基础机能
        private void AxisForm_Load(object sender, EventArgs e)
        {
            // Stays disabled until numAxisNum gets a nonzero value, since its ValueChanged handler
            // is what enables them.
            tabControl2.Enabled = false;
            toolStrip1.Enabled = false;
            string SecondLine;
            string Ax = LF.Axis;
            if (!IsAxis)
            {
                Ax = LF.AxisGroup;
            }

            SecondLine = LF.Current + Ax;
            string AllLine = LF.All + Ax;
            readCurrentAxisToolStripMenuItem.Text = SecondLine;
            quanbuduquToolStripMenuItem.Text = AllLine;
            writeCurrentAxisToolStripMenuItem.Text = SecondLine;
            quanbuxiezuToolStripMenuItem.Text = AllLine;
            copyCurrentAxisToolStripMenuItem.Text = SecondLine;
            copyAllAxisToolStripMenuItem.Text = AllLine;

            this.TabText = Ax + LF.Config;
            lbAxisNum.Text = Ax+LF.Num;

            // The list has to exist before the numeric controls are set below, because their
            // ValueChanged handlers use PaController.
            PaController = new SelectableLabelList(panel1, Ax);
            PaController.SelectionChanged = new SelectableLabelList.IndexChangedHandler(GoNewAxis);
            PaController.SetItemCount(mConfigData.AxisNum);
            // This raises GoNewAxis before DataCach exists; ShowMonitorValue returns early on a
            // null cache for that reason.
            PaController.SelectIndex(0);
            // Setting the value fires numAxisNum_ValueChanged only if it differs from the
            // control's current value; that enables the UI, then returns because the count is
            // unchanged.
            numAxisNum.Value = mConfigData.AxisNum;
            numStart.Value = mConfigData.Addr;
            // Builds DataCach with one zeroed 300-word buffer per axis.
            UpdateData();
        }


        #region 通信线程
        private void OnTimDownload()
        {
            // Runs on the worker thread; the return value is ignored, and failures are tracked
            // through ComErr.
            ReadPlcExe();
        }
        #endregion
        #endregion
        #region 界面返回
        /// <summary>
        /// 运动控制类轴数量被更改后触发此函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numAxisNum_ValueChanged(object sender, EventArgs e)
        {
            int Axiss = (int)numAxisNum.Value;

            // Zero axes leaves nothing to select, so editing and the toolbar are disabled.
            if (Axiss == 0)
            {
                tabControl2.Enabled = false;
                toolStrip1.Enabled = false;
            }
            else
            {
                tabControl2.Enabled = true;
                toolStrip1.Enabled = true;
            }
            if (Axiss == mConfigData.AxisNum)
                return;
            // All axis blocks must end at or below register 8000; e.g. Addr 7000 allows at most 3
            // axes (7000 + 4*300 = 8200 > 8000). Putting the old value back fires this handler
            // again, which then returns at the equality check.
            if (mConfigData.Addr+Axiss*300 > 8000)
            {
                numAxisNum.Value = mConfigData.AxisNum;
                return;
            }

            // The settings are resized first, then the label list, then the cache, so that
            // SelectIndex(0) finds matching sizes.
            mConfigData.SetAxisNum((int)numAxisNum.Value);
            PaController.SetItemCount(Axiss);
            UpdateData();
            PaController.SelectIndex(0);

        }
        /// <summary>
        /// 运动控制类轴存储首地址发生更改后出发此函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numStart_ValueChanged(object sender, EventArgs e)
        {
            int num = (int)this.numStart.Value;
            if (num == mConfigData.Addr)
                return;
            // Same 8000-register limit as for the axis count; e.g. with 5 axes the base can be at
            // most 6500.
            if (num + mConfigData.AxisNum * 300 > 8000)
            {

                // Restoring the value fires this handler again, which returns early, so the base
                // stays unchanged.
                numStart.Value = mConfigData.Addr;
            }
            else
                mConfigData.Addr = num;

            // Redraws the address column, since every shown address depends on the base.
            if (PaController.SelectedIndex > -1)
                GoNewAxis(PaController.SelectedIndex);
        }
        /// <summary>
        /// 伺服轴切换
        /// </summary>
        /// <param name="NewIndex"></param>
        private void GoNewAxis(int NewIndex)
        {

            // Ignores indexes beyond the settings list, such as while the list and the data are
            // being resized.
            if (NewIndex < mConfigData.Data.Count)
            {
                for (int i = 0; i < Page1.Length; i++)
                {
                    for (int j = 0; j < Page1[i].RowCount; j++)
                    {
                        // Absolute register = base + axis*300 + parameter offset; e.g. base 1000,
                        // axis 2, offset 5 gives D1605.
                        Page1[i].Rows[j].Cells[xAddr].Value = "D" + (mConfigData.Addr + NewIndex * 300 + ws.ConfigItemList[i].ParameterList[j].Addr).ToString();
                        Page1[i].Rows[j].Cells[xValue].Value = ws.ConfigItemList[i].GetParameter(j, mConfigData.Data[NewIndex]);
                    }
                }
                ShowMonitorValue();
            }
        }
        /// <summary>
        /// 通信线程用，从缓存显示参数到界面上
        /// </summary>
        private void ShowValue()
        {
            // Called from the polling thread; it re-invokes itself on the UI thread and does
            // nothing once the form is disposed.
            if (this.InvokeRequired)
            {
                Action act = ShowValue;
                if (!this.IsDisposed)
                    this.Invoke(act);
                return;
            }
            int iPage = PageNum;
            int index = PaController.SelectedIndex;
            short[] DataTemp;
            DataTemp = DataCach[index];
            System.Drawing.Color Col = Color.Black;
            // Monitor values are green after a good poll, black after one or two failures; on the
            // third failure in a row monitoring stops and the button colour is reset.
            if (IsMonitor)
            {
                if (ComErr == 0)
                {
                    Col = System.Drawing.Color.Green;
                }

                else if (ComErr > 2)
                {
                    ComErr = 0;
                    Col = Color.Black;
                    IsMonitor = false;
                    toolStripButton1.BackColor = Color.White;

                    TimDownload.Stop();
                }
            }

            // Only the current page is refreshed, because the poll only read that page's
            // registers.
            for (int j = 0; j < Page1[iPage].RowCount; j++)
            {
                Page1[iPage].Rows[j].Cells[xMonitor].Value = ws.ConfigItemList[iPage].GetParameter(j, DataTemp);
                Page1[iPage].Rows[j].Cells[xMonitor].Style.ForeColor = Col;
            }

        }

        /// <summary>
        /// 通信线程并非用的，显示所有页的参数到界面上
        /// </summary>
        void ShowMonitorValue()
        {
            // Called from GoNewAxis during Load before UpdateData has created the cache.
            if (DataCach == null)
                return;
            int index = PaController.SelectedIndex;
            short[] DataTemp;
            DataTemp = DataCach[index];
            // Unlike ShowValue, refreshes every page from the cache, used after whole-axis reads
            // and axis changes.
            for (int i = 0; i < Page1.Length; i++)
            {
                for (int j = 0; j < Page1[i].RowCount; j++)
                {
                    Page1[i].Rows[j].Cells[xMonitor].Value = ws.ConfigItemList[i].GetParameter(j, DataTemp);
                }
            }
        }
        /// <summary>
        /// 展开combox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Page1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header-row clicks have a negative row index.
            if (e.RowIndex < 0)
                return;
            CurrentDatagridView = (DataGridView)sender;
            int ix = tabControl2.SelectedIndex;
            // The combo appears only for enum parameters, in the Value column, or in the Monitor
            // column while monitoring.
            if (ws.ConfigItemList[ix].ParameterList[e.RowIndex].DataType == DataTypeEnum.Enum && (e.ColumnIndex == xValue || (e.ColumnIndex == xMonitor && this.IsMonitor)))
            {
                combox.Items.Clear();
                ValueShowStruct[] TmpV = ws.ConfigItemList[ix].ParameterList[e.RowIndex].ValueShow;
                ItemStruct Item;
                for (int i = 0; i < TmpV.Length; i++)
                {
                    Item.Name = TmpV[i].Str;
                    Item.Value = TmpV[i].Val;
                    // Each entry holds a display string and its raw register value; GetComboValue
                    // later reads the value back.
                    combox.Items.Add(Item);
                }
                int x = CurrentDatagridView.Location.X;
                int y = CurrentDatagridView.Location.Y;
                int x1 = CurrentDatagridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).X;
                int x2 = CurrentDatagridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Y;
                // Turns the cell rectangle from grid coordinates into Panel2 coordinates by adding
                // the grid's location, then shifts it by fixed offsets of 4 and 22.
                int x_temp = x + x1;
                int y_temp = y + x2;
                combox.Left = x_temp + 4;
                combox.Top = y_temp + 22;
                combox.Width = CurrentDatagridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Width - 1;
                combox.Height = CurrentDatagridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Height;
                combox.Visible = true;
                combox.DroppedDown = true;
                // Preselects the entry whose text matches the cell's current text.
                if (CurrentDatagridView.CurrentCell.Value != null)
                    combox.Text = CurrentDatagridView.CurrentCell.Value.ToString();
            }

        }
        /// <summary>
        /// 选中下拉框某一项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CmdValueChanged(object sender, EventArgs e)
        {
            DataGridViewCell Cell = CurrentDatagridView.CurrentCell;
            if (Cell.ColumnIndex == xValue || Cell.ColumnIndex == xMonitor)
            {
                // The cell gets the entry text, while the register gets the entry's numeric value.
                Cell.Value = combox.Text;
                int tmpaddr = ws.ConfigItemList[tabControl2.SelectedIndex].ParameterList[Cell.RowIndex].Addr;
                int NewValue = (int)AppHelper.GetComboValue(combox);
                if (Cell.ColumnIndex == xValue)
                    mConfigData.Data[PaController.SelectedIndex][tmpaddr] = (short)NewValue;
                combox.Visible = false;

                if (IsMonitor && Cell.ColumnIndex == xMonitor)
                {
                    ErrCodeEnum ret;
                    // In the Monitor column the single-word value goes straight to the PLC at the
                    // axis's absolute address; the result code is not checked.
                    ret = mPLC.Comms.WritePLCReg(mConfigData.Addr + PaController.SelectedIndex * 300 + tmpaddr, (short)NewValue);
                }

            }

        }
        /// <summary>
        /// 下拉框关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void combox_DropDownClosed(object sender, EventArgs e)
        {
            this.combox.Visible = false;
        }
        /// <summary>
        /// 准备编辑数据项时，记录原始数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Page1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Typing is only allowed in the Value column, or the Monitor column while monitoring;
            // the text is still recorded for any cell.
            if (e.ColumnIndex != xValue && (e.ColumnIndex != xMonitor || !this.IsMonitor))
            {
                e.Cancel = true;
            }
            CurrentDatagridView = (DataGridView)sender;
            CurrentEditText = CurrentDatagridView[e.ColumnIndex, e.RowIndex].Value == null ? "" : CurrentDatagridView[e.ColumnIndex, e.RowIndex].Value.ToString();
        }
        /// <summary>
        /// 编辑结束后保存数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void Page1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Fires for every column, so anything other than Value and Monitor is ignored.
            if (CurrentDatagridView.CurrentCell.Value == null || (e.ColumnIndex != xValue && e.ColumnIndex != xMonitor))
                return;//除了点击数值不需要操作
            short Value;
            int tmpData;
            long Long;
            string TextStr = CurrentDatagridView.CurrentCell.Value.ToString();
            DataTypeEnum enumType = ws.ConfigItemList[tabControl2.SelectedIndex].ParameterList[e.RowIndex].DataType;
            // A scratch buffer used for Monitor edits; only the words of this parameter are filled
            // and sent, while Value edits write straight into the axis settings.
            short[] DataTemp = new short[300];
            if (e.ColumnIndex == xValue)
                DataTemp = mConfigData.Data[PaController.SelectedIndex];

            int iTmpAddr = ws.ConfigItemList[tabControl2.SelectedIndex].ParameterList[e.RowIndex].Addr;
            bool success = true;
            int TmpLen = 1;
            // Multi-word values are stored low word first; e.g. a 32-bit 70000 (0x00011170) is
            // stored as 4464 at the offset and 1 at offset+1.
            switch (enumType)
            {
                case DataTypeEnum.Enum:
                    // Enum values are set only through the combo, so any text typed here is
                    // undone.
                    success = false;
                    break;
                case DataTypeEnum.Bit16Signed:
                    if (AppHelper.TryParseInt16(ShowStyleEnum.Decimal, TextStr, out Value))
                        DataTemp[iTmpAddr] = Value;
                    else
                        success = false;
                    break;
                case DataTypeEnum.Bit16Unsigned:
                    if (AppHelper.TryParseInt16(ShowStyleEnum.NoSign, TextStr, out Value))
                        DataTemp[iTmpAddr] = Value;

                    else
                        success = false;
                    break;
                case DataTypeEnum.Bit32Signed:
                    TmpLen = 2;
                    if (AppHelper.TryParseInt32(ShowStyleEnum.Decimal, TextStr, out tmpData))
                    {
                        DataTemp[iTmpAddr] = (short)tmpData;
                        DataTemp[iTmpAddr + 1] = (short)(tmpData >> 16);
                    }
                    else
                        success = false;
                    break;
                case DataTypeEnum.Bit32Unsigned:
                    TmpLen = 2;
                    if (AppHelper.TryParseInt32(ShowStyleEnum.NoSign, TextStr, out tmpData))
                    {
                        DataTemp[iTmpAddr] = (short)tmpData;
                        DataTemp[iTmpAddr + 1] = (short)(tmpData >> 16);
                    }
                    else
                        success = false;
                    break;
                case DataTypeEnum.Float32:
                    TmpLen = 2;
                    // A float is parsed to its 32-bit pattern and split into words like an
                    // integer.
                    if (AppHelper.TryParseInt32(ShowStyleEnum.FloatingPoint, TextStr, out tmpData))
                    {
                        DataTemp[iTmpAddr] = (short)tmpData;
                        DataTemp[iTmpAddr + 1] = (short)(tmpData >> 16);
                    }
                    else
                        success = false;
                    break;
                case DataTypeEnum.Bit64Signed:
                    TmpLen = 4;
                    if (AppHelper.TryParseInt64(ShowStyleEnum.Decimal, TextStr, out Long))
                    {
                        DataTemp[iTmpAddr] = (short)Long;
                        DataTemp[iTmpAddr + 1] = (short)(Long >> 16);
                        DataTemp[iTmpAddr + 2] = (short)(Long >> 32);
                        DataTemp[iTmpAddr + 3] = (short)(Long >> 48);
                    }
                    else
                        success = false;
                    break;
                case DataTypeEnum.Bit64Unsigned:
                    TmpLen = 4;
                    if (AppHelper.TryParseInt64(ShowStyleEnum.NoSign, TextStr, out Long))
                    {
                        DataTemp[iTmpAddr] = (short)Long;
                        DataTemp[iTmpAddr + 1] = (short)(Long >> 16);
                        DataTemp[iTmpAddr + 2] = (short)(Long >> 32);
                        DataTemp[iTmpAddr + 3] = (short)(Long >> 48);
                    }

                    else
                        success = false;
                    break;
                case DataTypeEnum.Float64:
                    TmpLen = 4;
                    if (AppHelper.TryParseInt64(ShowStyleEnum.FloatingPoint, TextStr, out Long))
                    {
                        DataTemp[iTmpAddr] = (short)Long;
                        DataTemp[iTmpAddr + 1] = (short)(Long >> 16);
                        DataTemp[iTmpAddr + 2] = (short)(Long >> 32);
                        DataTemp[iTmpAddr + 3] = (short)(Long >> 48);
                    }

                    else
                        success = false;
                    break;

                default:
                    break;
            }
            // On a failed parse the old text is shown again and no data is changed.
            if (!success)
            {
                CurrentDatagridView.CurrentCell.Value = CurrentEditText;
                return;
            }
            else
            {
                // Monitor edits send TmpLen words (1, 2 or 4) from the scratch buffer to the PLC;
                // the result code is not checked.
                if (IsMonitor && e.ColumnIndex == xMonitor)
                {
                    int index = PaController.SelectedIndex;
                    short[] Data = new short[TmpLen];
                    Array.Copy(DataTemp, iTmpAddr, Data, 0, TmpLen);
                    ErrCodeEnum ret = mPLC.Comms.WritePLCReg(mConfigData.Addr + index * 300 + iTmpAddr, TmpLen, Data);
                }
            }
        }
        #endregion
        #region 写数据
        /// <summary>
        /// 调整Data序列，使轴数量和上传地址保持一致
        /// </summary>
        private void UpdateData()
        {
            // Does nothing until settings exist; otherwise it grows or shrinks DataCach to match
            // the settings count.
            if (mConfigData.Data == null)
                return;
            if (DataCach == null)
                DataCach = new System.Collections.Generic.List<short[]>();
            int a = mConfigData.Data.Count - DataCach.Count;
            int i;
            if (DataCach.Count < mConfigData.Data.Count)
            {
                for (i = 0; i < a; i++)
                {
                    DataCach.Add(new short[300]);
                }
            }
            else if (DataCach.Count > mConfigData.Data.Count)
            {
                // a is negative here; e.g. 5 cached and 3 settings gives a = -2, so the loop runs
                // for i = 0 and -1 and removes the last two buffers.
                for (i = 0; i > a; i--)
                {
                    DataCach.RemoveAt(DataCach.Count - 1);
                }
            }
        }
        /// <summary>
        /// 控制菜单写入操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void PopMenu_Write(object sender, EventArgs e)
        {
            // Tag 1 writes the current page of the current axis, 2 the whole current axis, 3 all
            // axes in one block.
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            int X = int.Parse(item.Tag.ToString());
            // Serial-port activity is turned off for the duration of the write and turned back on
            // at the end.
            SerialPortHelper.IsEnabled = false;

            ErrCodeEnum ret = ELSAREL.LorsaTix.Common.ErrCodeEnum.Common;
            int iPage = PageNum;
            int index = PaController.SelectedIndex;
            short[] ParaData = mConfigData.Data[index];
            int start = mConfigData.Addr + index * 300 + ws.ConfigItemList[iPage].Addr;
            int len = ws.ConfigItemList[iPage].Len;
            if (X == 1)
            {

                start = mConfigData.Addr + index * 300 + ws.ConfigItemList[iPage].Addr;
                len = ws.ConfigItemList[iPage].Len;
                ParaData = new short[len];
                // Takes only the page's slice, from its offset for its length, out of the axis
                // settings.
                Array.Copy(mConfigData.Data[index], ws.ConfigItemList[iPage].Addr, ParaData, 0, len);
            }

            else if (X == 2)
            {
                ParaData = mConfigData.Data[index];
                start = mConfigData.Addr + index * 300;
                len = 300;
            }
            else if (X == 3)
            {
                start = mConfigData.Addr;
                // All axis blocks are concatenated, each at i*300, and sent as one write starting
                // at the base; e.g. 3 axes write 900 words.
                len = mConfigData.AxisNum * 300;
                ParaData = new short[len];
                for (int i = 0; i < mConfigData.AxisNum; i++)
                {
                    mConfigData.Data[i].CopyTo(ParaData, i * 300);
                }
            }
            ret = mPLC.Comms.WritePLCReg(start, len, ParaData);
            if (ret == ErrCodeEnum.OK)
            {
                MessageBox.Show(LF.WriteSucess);
            }
            else
            {
                MessageBox.Show(LF.WriteFailed);
            }

            SerialPortHelper.IsEnabled = true;
        }
        #endregion
        #region 读数据
        /// <summary>
        /// 控制菜单读取操作
        /// <para>1当前组读取 2当前轴读取 3全部轴读取</para>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void PopMenu_Read(object sender, EventArgs e)
        {
            // Tag 1 reads the current page, 2 the current axis, 3 all axes; results go into
            // DataCach and the Monitor column, not into the settings.
            SerialPortHelper.IsEnabled = false;
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            int X = int.Parse(item.Tag.ToString());
            bool ret = false;
            if (X == 1)
                ret = ReadPlcExe();
            else if (X == 2)
                ret = ReadCurrentAxis();
            else if (X == 3)
                ret = ReadAllAxis();
            if (ret)
            {
                MessageBox.Show(LF.ReadSucess);
            }
            else
            {
                MessageBox.Show(LF.ReadFail);
            }

            SerialPortHelper.IsEnabled = true;
        }
        #endregion
        #region 拷贝数据
        /// <summary>
        /// Copies PLC values that have already been read into DataCach over the settings: tag 1 the
        /// current page, 2 the whole current axis, 3 every axis up to AxisNum.
        /// </summary>
        void PopMenu_CopyData(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            int X = int.Parse(item.Tag.ToString());
            int iPage = PageNum;
            int index = PaController.SelectedIndex;
            int start;
            int len;
            if (X == 1)
            {
                start = ws.ConfigItemList[iPage].Addr;
                len = ws.ConfigItemList[iPage].Len;
                // The same offset is used on both sides, so the page lands where it belongs in the
                // axis block.
                Array.Copy(DataCach[index], start, mConfigData.Data[index], start, len);
            }

            else if (X == 2)
            {
                start = 0;
                len = 300;
                Array.Copy(DataCach[index], start, mConfigData.Data[index], 0, len);
            }
            else if (X == 3)
            {

                start = 0;
                len = 300;
                for (int i = 0; i < mConfigData.AxisNum; i++)
                {
                    Array.Copy(DataCach[i], start, mConfigData.Data[i], 0, len);
                }
            }
            // Redraws the Value column from the changed settings.
            GoNewAxis(index);
            MessageBox.Show(LF.Finish);
        }
        #endregion
        #region 监控界面
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Turning off only stops the worker; colour and flag are flipped at the end.
            if (IsMonitor)
            {
                toolStripButton1.BackColor = System.Drawing.Color.White;
                TimDownload.Stop();

            }
            else
            {
                bool online;
                // Only the return code of the online check is used; the online value is not read.
                if (mPLC.CheckIsOnLine(out online) != ErrCodeEnum.OK)
                {
                    MessageBox.Show(LangMainForm.Offline);
                    return;
                }
                toolStripButton1.BackColor = System.Drawing.Color.Green;
                TimDownload.Start();
            }

            // Flipped only after a start or stop, and not when the offline check returns early.
            IsMonitor = !IsMonitor;
        }
        #endregion
        #region PLCIO
        /// <summary>
        /// 从PLC读取参数
        /// </summary>
        /// <returns></returns>
        private bool ReadPlcExe()
        {
            // Reads the registers of the current page for the current axis into the same words of
            // that axis's cache buffer, then shows them; ComErr counts failures in a row.
            int iPage = PageNum;
            int index = PaController.SelectedIndex;
            short[] DataTemp;
            ErrCodeEnum err;
            int addr = mConfigData.Addr + index * 300 + ws.ConfigItemList[iPage].Addr;
            int len = ws.ConfigItemList[iPage].Len;
            err = mPLC.Comms.ReadPLCReg(addr, len, out DataTemp);
            if (err == ELSAREL.LorsaTix.Common.ErrCodeEnum.OK)
            {
                DataTemp.CopyTo(DataCach[index], ws.ConfigItemList[iPage].Addr);
                ComErr = 0;
            }
            else
            {
                ComErr++;

                // Shown even after a failure so ShowValue can update the colour and stop
                // monitoring when needed.
                ShowValue();
                return false;//读取失败
            }
            ShowValue();
            return true;
        }
        /// <summary>
        /// 读取当前轴参数
        /// </summary>
        /// <returns></returns>
        private bool ReadCurrentAxis()
        {
            int index = PaController.SelectedIndex;
            short[] DataTemp;
            ErrCodeEnum err;
            // One read of the full 300-word block of the selected axis.
            int addr = mConfigData.Addr + index * 300;
            int len = 300;
            err = mPLC.Comms.ReadPLCReg(addr, len, out DataTemp);
            if (err == ELSAREL.LorsaTix.Common.ErrCodeEnum.OK)
            {
                DataTemp.CopyTo(DataCach[index], 0);
                ShowMonitorValue();
            }
            else
                return false;//读取失败
            return true;
        }
        /// <summary>
        /// 读取整个轴数据
        /// </summary>
        /// <returns></returns>
        private bool ReadAllAxis()
        {
            int iPage = PageNum;
            int index = PaController.SelectedIndex;
            short[] DataTemp;
            ErrCodeEnum err;
            int addr = mConfigData.Addr + index * 300;
            int len = 300;
            // Reads axis by axis for as many axes as the cache holds; the first failure returns
            // false and leaves earlier axes updated.
            for (int i = 0; i < DataCach.Count; i++)
            {
                addr = mConfigData.Addr + i * 300;

                err = mPLC.Comms.ReadPLCReg(addr, len, out DataTemp);
                if (err == ELSAREL.LorsaTix.Common.ErrCodeEnum.OK)
                {
                    DataTemp.CopyTo(DataCach[i], 0);

                }
                else
                    return false;//读取失败
            }
            ShowMonitorValue();
            return true;
        }
        #endregion
        #region WindowsXP显示
        private void tabControl2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Kept in a field so code on the polling thread does not read the control.
            PageNum = tabControl2.SelectedIndex;
        }
        #endregion
        private void AxisForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Ends the polling thread when the form closes.
            TimDownload.WorkerThread.Abort();
        }
    }
}
