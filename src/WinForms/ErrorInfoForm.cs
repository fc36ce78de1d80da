/*
 * Shows a fixed list of PLC error conditions, one row each, checking a row when its status bit
 * reads set and filling its second cell with a decoded detail read from a paired register.
 * GetInstance keeps a single live window, building a new one only after the last was disposed.
 * When the form loads, InitErrInfoPanel rebuilds the rows and then calls ShowPLCRegInfo. Each row
 * stores its bit address in the item Tag and its register address in the second cell's Tag.
 * ShowPLCRegInfo reads both back through the PLC's Comms and hands the code to GetErrInfo for
 * text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;

namespace ELSAREL.LorsaTix.WinForms
{
    public class ErrInfoForm : Form
    {
        private IContainer components;

        /// <summary>
        /// Localized strings supply both the row labels and the detail texts built in GetErrInfo.
        /// </summary>
        private static Common.MultiLanguage.LangErrInfoFormStruct mLang = Common.MultiLanguage.LangErrInfoForm;

        /// <summary>
        /// Shared window returned by GetInstance; it stays null until the first call.
        /// </summary>
        private static ErrInfoForm errInfoForm = null;
        /// <summary>
        /// PLC whose Comms reads the status bits and code registers; it is set once, in the
        /// constructor.
        /// </summary>
        private PLC oPLC = null;
        private ListView ErrInfoListView;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ErrInfoForm GetInstance(PLC mPLC)
        {
            // A fresh window built with mPLC appears only when none exists or the old one is
            // disposed; otherwise the mPLC argument is ignored and the live window keeps its first
            // PLC.
            if (errInfoForm == null || errInfoForm.IsDisposed)
            {
                errInfoForm = new ErrInfoForm(mPLC);
            }
            return errInfoForm;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ErrInfoForm(PLC mPLC)
        {
            this.oPLC = null;
            // InitializeComponent never assigns components, so it stays null and Dispose only
            // disposes the base form.
            this.components = null;
            this.InitializeComponent();
            this.oPLC = mPLC;
        }

        /// <summary>
        /// Builds one row: the label goes in the first cell and the second cell starts empty. The
        /// status bit address goes in the item Tag and the code register address in the second
        /// cell's Tag. ShowPLCRegInfo casts both Tags back, so they must stay SpecRegAddrEnum
        /// values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddErrRegInfoRow(string ErrInfo, SpecRegAddrEnum regBitAddr, SpecRegAddrEnum regAddr)
        {
            ListViewItem item1 = new ListViewItem(ErrInfo);
            item1.Tag = regBitAddr;
            ListViewItem.ListViewSubItem item2 = new ListViewItem.ListViewSubItem(item1, "");
            item2.Tag = regAddr;
            item1.SubItems.Add(item2);
            this.ErrInfoListView.Items.Add(item1);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ErrInfoForm_Load(object sender, EventArgs e)
        {
            InitErrInfoPanel();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InitErrInfoPanel()
        {
            // Removes every existing row, last to first, so repeated calls rebuild the list rather
            // than append duplicates.
            for (int i = this.ErrInfoListView.Items.Count - 1; i >= 0; i--)
                this.ErrInfoListView.Items.RemoveAt(i);

            // Rows appear in this order, and the second address is the register read for that
            // row's detail. The scan row pairs with CurrScanTime, and the CAN self-check row pairs
            // CANCheckSMErr with CANCheckSDErr.
            AddErrRegInfoRow(mLang.ModuleCommsErr, SpecRegAddrEnum.ModuleCommsErr, SpecRegAddrEnum.ModuleCommsErrCode);

            AddErrRegInfoRow(mLang.CalcErr, SpecRegAddrEnum.CalcErr, SpecRegAddrEnum.CalcErrCode);

            AddErrRegInfoRow(mLang.ScanOverTime, SpecRegAddrEnum.ScanOverTime, SpecRegAddrEnum.CurrScanTime);

            AddErrRegInfoRow(mLang.NoUserCode, SpecRegAddrEnum.InterCodeCheckErr, SpecRegAddrEnum.InterCodeCheckErrCode);

            AddErrRegInfoRow(mLang.UserCodeErr, SpecRegAddrEnum.ExecCode_CfgTblCheckErr, SpecRegAddrEnum.ExecCode_CfgTblCheckErrCode);

            AddErrRegInfoRow(mLang.RamErr, SpecRegAddrEnum.Write_ReadFlashErr, SpecRegAddrEnum.Write_ReadFlashErrCode);

            AddErrRegInfoRow(mLang.OffsetOverflow, SpecRegAddrEnum.RegOffsetOverRange, SpecRegAddrEnum.RegOffsetOverRangeErrCode);

            AddErrRegInfoRow(mLang.OffsetOverflowBit, SpecRegAddrEnum.RegOffsetOverflow, SpecRegAddrEnum.RegOffsetOverflowErrCode);

            AddErrRegInfoRow(mLang.For_NextOverflow, SpecRegAddrEnum.ForNextLoop, SpecRegAddrEnum.ForNextLoopErrCode);

            AddErrRegInfoRow(mLang.HWDog, SpecRegAddrEnum.WatchDogErr, SpecRegAddrEnum.WatchDogErrCode);

            AddErrRegInfoRow(mLang.SSFDCheckErr, SpecRegAddrEnum.SSFDCheckErr, SpecRegAddrEnum.SSFDCheckErrCode);

            AddErrRegInfoRow(mLang.CANCheckSelfErr, SpecRegAddrEnum.CANCheckSMErr, SpecRegAddrEnum.CANCheckSDErr);

            AddErrRegInfoRow(mLang.CANCfgCheckErr, SpecRegAddrEnum.CheckCfgItemErr, SpecRegAddrEnum.CheckCfgItemErrCode);

            this.ErrInfoListView.View = View.Details;
            ShowPLCRegInfo();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowPLCRegInfo()
        {
            // For each row, reads the status bit at the item Tag and sets Checked from it. A clear
            // bit blanks the detail cell. A set bit reads the register at the second cell's Tag
            // and decodes it. When either read does not return OK, the label is blanked too, and
            // it stays empty until InitErrInfoPanel rebuilds the rows. For example, with CalcErr
            // set and its code register holding 1, the detail becomes the Div0Err text.
            bool bitReg;
            short intReg;

            for (int i = 0; i < this.ErrInfoListView.Items.Count; i++)
            {
                if (oPLC.Comms.ReadPLCCoil((int)this.ErrInfoListView.Items[i].Tag, out bitReg) == ErrCodeEnum.OK)
                {
                    this.ErrInfoListView.Items[i].Checked = bitReg;

                    if (bitReg)
                    {
                        if (oPLC.Comms.ReadPLCReg((int)this.ErrInfoListView.Items[i].SubItems[1].Tag, out intReg) == ErrCodeEnum.OK)
                        {
                            this.ErrInfoListView.Items[i].SubItems[1].Text = GetErrInfo((SpecRegAddrEnum)this.ErrInfoListView.Items[i].Tag, intReg);
                        }
                        else
                        {
                            this.ErrInfoListView.Items[i].Text = "";
                            this.ErrInfoListView.Items[i].SubItems[1].Text = "";
                        }
                    }
                    else
                        this.ErrInfoListView.Items[i].SubItems[1].Text = "";
                }
                else
                {
                    this.ErrInfoListView.Items[i].Text = "";
                    this.ErrInfoListView.Items[i].SubItems[1].Text = "";
                }
            }
        }

        /// <summary>
        /// Chooses the text by the row's status bit address, not by the register address. Bits or
        /// codes not listed here fall through to an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetErrInfo(SpecRegAddrEnum errBitAddr, short errCode)
        {
            switch (errBitAddr)
            {
                case SpecRegAddrEnum.ModuleCommsErr:
                    // Appending the short gives its decimal digits, so code 3 gives the ModuleNum
                    // text followed by "3".
                    return mLang.ModuleNum + errCode;

                case SpecRegAddrEnum.CalcErr:
                    // Only codes 1, 2, 3, 4 and 7 have text; any other calculation code, such as
                    // 5, breaks out and returns "".
                    switch (errCode)
                    {
                        case 1:
                            return mLang.Div0Err;

                        case 2:
                            return mLang.MRST_MSETErr;

                        case 3:
                            return mLang.EN_DENumOver;

                        case 4:
                            return mLang.BCDErr;

                        case 7:
                            return mLang.SqrtErr;
                    }
                    break;

                case SpecRegAddrEnum.ScanOverTime:
                    // Code 120 gives the ScanOverTime text, then "120 ms".
                    return (mLang.ScanOverTime + errCode.ToString() + " ms");

                case SpecRegAddrEnum.InterCodeCheckErr:
                    return mLang.InterCodeCheckErr;

                case SpecRegAddrEnum.ExecCode_CfgTblCheckErr:
                    return mLang.ExecCode_CfgTblCheckErr;

                case SpecRegAddrEnum.Write_ReadFlashErr:
                    return mLang.Write_ReadFlashErr;

                case SpecRegAddrEnum.RegOffsetOverRange:
                    return (mLang.RegOffsetOverRange + errCode.ToString());

                case SpecRegAddrEnum.RegOffsetOverflow:
                    return (mLang.RegOffsetOverflow + errCode.ToString());

                case SpecRegAddrEnum.ForNextLoop:
                    return (mLang.RegOffsetOverflow + errCode.ToString());

                case SpecRegAddrEnum.WatchDogErr:
                    return "";

                case SpecRegAddrEnum.SSFDCheckErr:
                    return "";

                case SpecRegAddrEnum.CANCheckSMErr:
                    // Codes 0, 2, 30, 0x1f (31) and 0x20 (32) have text; any other value breaks
                    // out to "".
                    switch (errCode)
                    {
                        case 0:
                            return mLang.NoErr;

                        case 2:
                            return mLang.InitErr;

                        case 30:
                            return mLang.BusErr;

                        case 0x1f:
                            return mLang.ErrAlarm;

                        case 0x20:
                            return mLang.DataOverflow;
                    }
                    break;

                case SpecRegAddrEnum.CheckCfgItemErr:
                    // Appends the code as a decimal number after the CfgItemNumErr text.
                    return (mLang.CfgItemNumErr + errCode.ToString());
            }
            return "";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ErrInfoListView_Click(object sender, EventArgs e)
        {

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ErrInfoForm));
            this.ErrInfoListView = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            base.SuspendLayout();
            this.ErrInfoListView.CheckBoxes = true;
            this.ErrInfoListView.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2 });
            resources.ApplyResources(this.ErrInfoListView, "ErrInfoListView");
            this.ErrInfoListView.GridLines = true;
            this.ErrInfoListView.MultiSelect = false;
            this.ErrInfoListView.Name = "ErrInfoListView";
            this.ErrInfoListView.UseCompatibleStateImageBehavior = false;
            this.ErrInfoListView.View = View.Details;
            this.ErrInfoListView.Click += new EventHandler(this.ErrInfoListView_Click);
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.ErrInfoListView);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "ErrInfoForm";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.Load += new EventHandler(this.ErrInfoForm_Load);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Since components is always null here, only the base form's disposal runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
