/*
 * Edits the settings of three PLC serial ports, each held as a seven-element short array
 * (tmpPLCSerial1 to 3) that matches one node of tvwConfig. GetInstance hands out a single shared
 * form and sets the static PLC that every read, write and copy uses. Data moves between three
 * places: PLC registers (ReadDataFromPLC and WriteDataToPLC), the cached arrays on _PLC.Data
 * (PLCDataToTempData and TempDataToPLCData), and the controls. GatherSerial packs the controls
 * into the selected node's array, and LoadParamToControl unpacks an array back into the controls.
 * InitSerialPanel fills the combo boxes that both directions read and select from.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ELSAREL.LorsaTix.Common;
using App.Logging;
using Resources2;

namespace ELSAREL.LorsaTix.WinForms
{
    public class ConfigSerialForm : Form
    {
        /// <summary>
        /// Localized text for the bit suffix, the parity names and the parse-error messages.
        /// </summary>
        private static MultiLanguage.LangConfigPLCSerialFormStruct lang = MultiLanguage.LangConfigPLCSerialForm;

        /// <summary>
        /// Returns the one live form and creates a new one only when none exists or the previous
        /// one was disposed. The PLC argument replaces the static _PLC on every call, so later data
        /// calls use the PLC from the most recent call.
        /// </summary>
        public static ConfigSerialForm GetInstance(PLCforms.PLC mPLC)
        {
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new ConfigSerialForm();
            }
            _PLC = mPLC;
            return _instance;
        }

        /// <summary>
        /// Private, so forms come only from GetInstance. InitializeComponent never assigns
        /// components, so setting it to null leaves Dispose nothing extra to release.
        /// </summary>
        private ConfigSerialForm() : base()
        {
            InitializeComponent();
            this.CurPage = ConfigPageEnum.Serial;
            components = null;
        }

        //serial
        public void InitSerialPanel()
        {
            // Fills every combo box with ItemStruct entries whose Value is the number stored in
            // the register fields, then shows node 0. The arrays may still be null here, in which
            // case LoadParamToControl shows defaults.
            cmbSerialPortUsed.Items.Clear();
            ItemStruct index = new ItemStruct();
            index.Name = ActivationGuard.GetProtectedString(16206) + lang.Bit;
            index.Value = 0;
            cmbSerialPortUsed.Items.Add(index);
            index.Name = ActivationGuard.GetProtectedString(66350) + lang.Bit;
            index.Value = 1;
            cmbSerialPortUsed.Items.Add(index);

            cmbBaudRate.Items.Clear();

            // ii doubles before each use, so the entries for values 0 to 7 read 300, 600, 1200,
            // 2400, 4800, 9600, 19200 and 38400, each followed by the protected suffix.
            int ii = 150;
            for (int i = 0; i <= 7; i++)
            {
                ii = ii * 2;
                index.Name = ii + ActivationGuard.GetProtectedString(66358);
                index.Value = i;
                cmbBaudRate.Items.Add(index);
            }

            index.Name = ActivationGuard.GetProtectedString(66370);
            index.Value = 8;
            cmbBaudRate.Items.Add(index);

            index.Name = ActivationGuard.GetProtectedString(66392);
            index.Value = 9;
            cmbBaudRate.Items.Add(index);

            // Stop and data bit entries are listed in a different order from their values (1 then
            // 0, 2 then 0), so each entry carries its Value, not its list position.
            cmbStopBit.Items.Clear();
            index.Name = ActivationGuard.GetProtectedString(16122) + lang.Bit;
            index.Value = 1;
            cmbStopBit.Items.Add(index);
            index.Name = ActivationGuard.GetProtectedString(16206) + lang.Bit;
            index.Value = 0;
            cmbStopBit.Items.Add(index);

            cmbDataBit.Items.Clear();
            index.Name = ActivationGuard.GetProtectedString(6828) + lang.Bit;
            index.Value = 2;
            cmbDataBit.Items.Add(index);
            index.Name = ActivationGuard.GetProtectedString(15756) + lang.Bit;
            index.Value = 0;
            cmbDataBit.Items.Add(index);

            cmbParity.Items.Clear();
            index.Name = lang.None;
            index.Value = 0;
            cmbParity.Items.Add(index);
            index.Name = lang.Odd;
            index.Value = 1;
            cmbParity.Items.Add(index);
            index.Name = lang.Even;
            index.Value = 2;
            cmbParity.Items.Add(index);

            // Selecting node 0 gives GatherSerial a SelectedNode to work with later, and the
            // following load shows node 0's array.
            tvwConfig.Focus();

            tvwConfig.SelectedNode = tvwConfig.Nodes[0];
            LoadParamToControl(tvwConfig.SelectedNode.Index, tmpPLCSerial1, tmpPLCSerial2, tmpPLCSerial3);

        }

        /// <summary>
        /// Unpacks the array chosen by Index (0, 1 or 2) into the controls. A null array or any
        /// other Index leaves every field at zero, which shows as slave address 1 with zero
        /// timeouts. Each array needs at least seven elements.
        /// </summary>
        private void LoadParamToControl(int Index, short[] PLCSerial1, short[] PLCSerial2, short[] PLCSerial3)
        {
            short SlaveID = 0;
            short BaudRate = 0;
            short ReplyOverTime = 0;
            short CharOverTime = 0;
            short EndChar = 0;
            short BeginChar = 0;
            short Mode = 0;
            switch (Index)
            {
                case 0:
                    grpMBSlave.Enabled = true;
                    grpReplyOverTime.Enabled = true;
                    grpBeginChar.Enabled = true;
                    grpModule.Enabled = true;
                    if (PLCSerial1 != null)
                    {
                        SlaveID = PLCSerial1[0];
                        BaudRate = PLCSerial1[1];
                        ReplyOverTime = PLCSerial1[2];
                        CharOverTime = PLCSerial1[3];
                        BeginChar = PLCSerial1[4];
                        EndChar = PLCSerial1[5];
                        Mode = PLCSerial1[6];
                    }
                    break;
                case 1:
                    grpMBSlave.Enabled = true;
                    grpReplyOverTime.Enabled = true;
                    grpBeginChar.Enabled = true;
                    grpModule.Enabled = true;
                    if (PLCSerial2 != null)
                    {
                        SlaveID = PLCSerial2[0];
                        BaudRate = PLCSerial2[1];
                        ReplyOverTime = PLCSerial2[2];
                        CharOverTime = PLCSerial2[3];
                        BeginChar = PLCSerial2[4];
                        EndChar = PLCSerial2[5];
                        Mode = PLCSerial2[6];
                    }
                    break;
                case 2:
                    grpMBSlave.Enabled = true;
                    grpReplyOverTime.Enabled = true;
                    grpBeginChar.Enabled = true;
                    grpModule.Enabled = true;
                    if (PLCSerial3 != null)
                    {
                        SlaveID = PLCSerial3[0];
                        BaudRate = PLCSerial3[1];
                        ReplyOverTime = PLCSerial3[2];
                        CharOverTime = PLCSerial3[3];
                        BeginChar = PLCSerial3[4];
                        EndChar = PLCSerial3[5];
                        Mode = PLCSerial3[6];
                    }
                    break;
            }
            // 255 marks master mode, as written by GatherSerial. Master shows grpModule (port,
            // begin and end character) and hides grpBeginChar, which holds the baud, stop, data
            // and parity combos. Any other ID is a slave address, and values below 1 are raised to
            // 1 to fit numMBAdr's range of 1 to 254.
            if ((ushort)SlaveID == 255)
            {
                rdoMaster.Checked = true;
                this.grpModule.Visible = true;
                this.grpBeginChar.Visible = false;
            }
            else
            {
                if (SlaveID < 1) { SlaveID = 1; }
                numMBAdr.Value = SlaveID;
                rdoSlave.Checked = true;
                this.grpModule.Visible = false;
                this.grpBeginChar.Visible = true;
            }
            // The timeouts are stored as short but shown unsigned, so a stored -25536 displays as
            // 40000, matching the ushort parse in GatherSerial.
            txtReplyOverTime.Text = ((ushort)ReplyOverTime).ToString();
            txtCharOverTime.Text = ((ushort)CharOverTime).ToString();
            // Mode bits 0-1 choose the port entry (zero gives entry 0, anything else entry 1), bit
            // 2 enables the begin character and bit 3 the end character. An unchecked box clears
            // and disables its text field.
            if (AppHelper.ExtractBits(Mode, 0, 2) == 0) AppHelper.SelectComboItem(this.cmbSerialPortUsed, 0);
            else AppHelper.SelectComboItem(this.cmbSerialPortUsed, 1);
            if (AppHelper.GetBit(Mode, 2) == 0)
            {
                cbBeginChar.Checked = false;
                txtBeginChar.Text = "";
                txtBeginChar.Enabled = false;
            }
            else
            {
                cbBeginChar.Checked = true;
                txtBeginChar.Text = ((byte)BeginChar).ToString();
                txtBeginChar.Enabled = true;
            }
            if (AppHelper.GetBit(Mode, 3) == 0)
            {
                cbEndChar.Checked = false;
                txtEndChar.Text = "";
                txtEndChar.Enabled = false;
            }
            else
            {
                cbEndChar.Checked = true;
                txtEndChar.Text = ((byte)EndChar).ToString();
                txtEndChar.Enabled = true;
            }
            // The second word holds four four-bit fields at offsets 0, 4, 8 and 12, in the same
            // order GatherSerial writes them. These combos are set here even in master mode, where
            // GatherSerial stores the word as 0.
            AppHelper.SelectComboItem(this.cmbBaudRate, AppHelper.ExtractBits(BaudRate, 0, 4));
            AppHelper.SelectComboItem(this.cmbStopBit, AppHelper.ExtractBits(BaudRate, 4, 4));
            AppHelper.SelectComboItem(this.cmbDataBit, AppHelper.ExtractBits(BaudRate, 8, 4));
            AppHelper.SelectComboItem(this.cmbParity, AppHelper.ExtractBits(BaudRate, 12, 4));
        }

        /// <summary>
        /// Both radio buttons share this handler, so it runs for the button being cleared and for
        /// the one being set. Deciding by rdoMaster alone gives the same result either way.
        /// </summary>
        private void rdo_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoMaster.Checked)
            {
                this.grpModule.BringToFront();
                this.grpModule.Visible = true;
                this.grpBeginChar.Visible = false;
            }
            else
            {
                this.grpBeginChar.BringToFront();
                this.grpModule.Visible = false;
                this.grpBeginChar.Visible = true;
            }
        }

        /// <summary>
        /// Shared by both check boxes, it refreshes both text fields each time, so the order in
        /// which the boxes change does not matter.
        /// </summary>
        private void chk_CheckedChanged(object sender, EventArgs e)
        {
            if (!cbEndChar.Checked)
                txtEndChar.Enabled = false;
            else
                txtEndChar.Enabled = true;

            if (!cbBeginChar.Checked)
                txtBeginChar.Enabled = false;
            else
                txtBeginChar.Enabled = true;
        }

        /// <summary>
        /// The panel is saved into the array of whichever node SelectedNode names when this runs,
        /// before the clicked node's array is shown. If a field fails to parse, the message from
        /// GatherSerial appears and the controls are not reloaded.
        /// </summary>
        private void onTreeViewNodeClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (GatherSerial())
                LoadParamToControl(e.Node.Index, tmpPLCSerial1, tmpPLCSerial2, tmpPLCSerial3);
        }

        /// <summary>
        /// Saves the panel first, then writes the three arrays in order, each with its own length.
        /// The first failure skips the remaining writes, and writes already made stay in the PLC.
        /// </summary>
        public bool WriteDataToPLC()
        {
            if (!GatherSerial())
                return false;

            ErrCodeEnum ret = _PLC.Comms.WritePLCReg(26834, (ushort)tmpPLCSerial1.Length, tmpPLCSerial1);
            if (ret == ErrCodeEnum.OK)
                ret = _PLC.Comms.WritePLCReg(26844, (ushort)tmpPLCSerial2.Length, tmpPLCSerial2);
            if (ret == ErrCodeEnum.OK)
                ret = _PLC.Comms.WritePLCReg(26854, (ushort)tmpPLCSerial3.Length, tmpPLCSerial3);

            if (ret == ErrCodeEnum.OK)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reads seven registers per port in order and stops at the first error. The controls are
        /// refreshed for the selected node only when all three reads succeed, and a null
        /// SelectedNode returns false before anything is read.
        /// </summary>
        public bool ReadDataFromPLC()
        {
            if (tvwConfig.SelectedNode == null)
                return false;
            int Index = tvwConfig.SelectedNode.Index;

            ErrCodeEnum ret;
            ret = _PLC.Comms.ReadPLCReg(26834, 7, out tmpPLCSerial1);
            if (ret == ErrCodeEnum.OK)
                ret = _PLC.Comms.ReadPLCReg(26844, 7, out tmpPLCSerial2);
            if (ret == ErrCodeEnum.OK)
                ret = _PLC.Comms.ReadPLCReg(26854, 7, out tmpPLCSerial3);

            if (ret == ErrCodeEnum.OK)
                LoadParamToControl(Index, tmpPLCSerial1, tmpPLCSerial2, tmpPLCSerial3);

            if (ret == ErrCodeEnum.OK)
                return true;
            else
                return false;
        }

        //由界面采集串口参数到时间变量tmpPLCSerialX
        public bool GatherSerial()
        {
            // Packs the controls into the selected node's array and returns false, after showing a
            // message, at the first text that fails to parse. That array must already exist with
            // seven elements.
            if (tvwConfig.SelectedNode == null) return false;
            int Index = tvwConfig.SelectedNode.Index;

            // A slave stores its address from numMBAdr (1 to 254), while master stores 255, which
            // LoadParamToControl tests for.
            short SlaveId = 0;
            if (rdoSlave.Checked) SlaveId = (short)numMBAdr.Value;
            else SlaveId = 255;

            short ReplyTimeOver = 0;
            short CharTimeOver = 0;
            try
            {
                // Parsing as ushort accepts 0 to 65535, and the cast keeps the bit pattern, so
                // 40000 is stored as -25536. Empty, non-numeric or larger text throws and ends the
                // gather.
                ReplyTimeOver = (short)ushort.Parse(txtReplyOverTime.Text);
            }
            catch (System.Exception)
            {
                AppHelper.ShowError(lang.ReplyOverTime);
                return false;
            }
            try
            {
                CharTimeOver = (short)ushort.Parse(txtCharOverTime.Text);
            }
            catch (System.Exception)
            {
                AppHelper.ShowError(lang.CharOverTime);
                return false;
            }

            short Mode = 0;
            short EndChar = 0;
            short BeginChar = 0;
            short BaudRate = 0;
            // Only the fields of the visible group are packed. Master fills Mode and both
            // characters and leaves the line-settings word 0, while a slave fills that word and
            // leaves Mode and both characters 0.
            if (SlaveId == 255)
            {
                // Port choice goes into bits 0-1, the begin flag into bit 2 and the end flag into
                // bit 3, mirroring the reads in LoadParamToControl.
                Mode = (short)(AppHelper.SetBitsFromInt(Mode, (int)AppHelper.GetComboValue(cmbSerialPortUsed), 0, 2));
                if (cbBeginChar.Checked)
                    Mode = (short)(AppHelper.SetBit(Mode, 1, 2));
                else
                    Mode = (short)(AppHelper.SetBit(Mode, 0, 2));
                if (cbEndChar.Checked)
                    Mode = (short)(AppHelper.SetBit(Mode, 1, 3));
                else
                    Mode = (short)(AppHelper.SetBit(Mode, 0, 3));
                try
                {
                    // byte.Parse limits each character to 0-255, and an unchecked box stores 0
                    // without reading its text.
                    if (cbBeginChar.Checked)
                        BeginChar = byte.Parse(txtBeginChar.Text);
                    else
                        BeginChar = 0;
                }
                catch (System.Exception)
                {
                    AppHelper.ShowError(lang.BeginCharErr);
                    return false;
                }
                try
                {
                    if (cbEndChar.Checked)
                        EndChar = byte.Parse(txtEndChar.Text);
                    else
                        EndChar = 0;
                }
                catch (System.Exception)
                {
                    AppHelper.ShowError(lang.EndCharErr);
                    return false;
                }
            }
            else
            {
                // Four four-bit fields: for example, baud value 5, stop value 1, data value 2 and
                // parity 0 give 0x0215.
                BaudRate = (short)(AppHelper.SetBitsFromInt(BaudRate, (int)AppHelper.GetComboValue(cmbBaudRate), 0, 4));
                BaudRate = (short)(AppHelper.SetBitsFromInt(BaudRate, (int)AppHelper.GetComboValue(cmbStopBit), 4, 4));
                BaudRate = (short)(AppHelper.SetBitsFromInt(BaudRate, (int)AppHelper.GetComboValue(cmbDataBit), 8, 4));
                BaudRate = (short)(AppHelper.SetBitsFromInt(BaudRate, (int)AppHelper.GetComboValue(cmbParity), 12, 4));
            }
            // An index outside 0-2 returns false and stores nothing, even though every field
            // parsed.
            switch (Index)
            {
                case 0:
                    tmpPLCSerial1[0] = SlaveId;
                    tmpPLCSerial1[1] = BaudRate;
                    tmpPLCSerial1[2] = ReplyTimeOver;
                    tmpPLCSerial1[3] = CharTimeOver;
                    tmpPLCSerial1[4] = BeginChar;
                    tmpPLCSerial1[5] = EndChar;
                    tmpPLCSerial1[6] = Mode;
                    break;
                case 1:
                    tmpPLCSerial2[0] = SlaveId;
                    tmpPLCSerial2[1] = BaudRate;
                    tmpPLCSerial2[2] = ReplyTimeOver;
                    tmpPLCSerial2[3] = CharTimeOver;
                    tmpPLCSerial2[4] = BeginChar;
                    tmpPLCSerial2[5] = EndChar;
                    tmpPLCSerial2[6] = Mode;
                    break;
                case 2:
                    tmpPLCSerial3[0] = SlaveId;
                    tmpPLCSerial3[1] = BaudRate;
                    tmpPLCSerial3[2] = ReplyTimeOver;
                    tmpPLCSerial3[3] = CharTimeOver;
                    tmpPLCSerial3[4] = BeginChar;
                    tmpPLCSerial3[5] = EndChar;
                    tmpPLCSerial3[6] = Mode;
                    break;
                default:
                    return false;
            }

            return true;
        }

        //由变量tmpPLCSerialX到PLC缓存
        public bool TempDataToPLCData()
        {
            // Copies into newly allocated arrays, so later edits of the tmp arrays do not change
            // _PLC.Data. Nothing is copied when GatherSerial fails.
            if (GatherSerial())
            {
                _PLC.Data.ConfSerialPort1 = new short[tmpPLCSerial1.Length];
                _PLC.Data.ConfSerialPort2 = new short[tmpPLCSerial2.Length];
                _PLC.Data.ConfSerialPort3 = new short[tmpPLCSerial3.Length];
                tmpPLCSerial1.CopyTo(_PLC.Data.ConfSerialPort1, 0);
                tmpPLCSerial2.CopyTo(_PLC.Data.ConfSerialPort2, 0);
                tmpPLCSerial3.CopyTo(_PLC.Data.ConfSerialPort3, 0);

                return true;
            }
            else
                return false;
        }

        private void FormConfigSerial_Load(object sender, EventArgs e)
        {

            // Places grpModule exactly over grpBeginChar, so the two share one spot and the radio
            // handler shows only one at a time.
            grpModule.Left = grpBeginChar.Left;
            grpModule.Top = grpBeginChar.Top;

        }

        //由_plc.Data到变量tmpPLCSerialX
        public void PLCDataToTempData()
        {
            // Copies the cached arrays rather than sharing them, so panel edits stay out of
            // _PLC.Data until TempDataToPLCData runs. Each cached array must be non-null.
            tmpPLCSerial1 = new short[_PLC.Data.ConfSerialPort1.Length];
            _PLC.Data.ConfSerialPort1.CopyTo(tmpPLCSerial1, 0);

            tmpPLCSerial2 = new short[_PLC.Data.ConfSerialPort2.Length];
            _PLC.Data.ConfSerialPort2.CopyTo(tmpPLCSerial2, 0);

            tmpPLCSerial3 = new short[_PLC.Data.ConfSerialPort3.Length];
            _PLC.Data.ConfSerialPort3.CopyTo(tmpPLCSerial3, 0);
        }

        /// <summary>
        /// The result is ignored: a parse failure only shows its message and leaves that node's
        /// array with its previous values.
        /// </summary>
        private void ConfigSerial_Leave(object sender, EventArgs e)
        {
            //离开时保存控件的值到变量tmpPLCSerialX
            GatherSerial();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls with text and layout from the form's resources. numMBAdr is limited
        /// to 1-254, which keeps slave addresses apart from the master marker 255, and rdoSlave
        /// starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigSerialForm));
            this.tvwConfig = new System.Windows.Forms.TreeView();
            this.grpModule = new System.Windows.Forms.GroupBox();
            this.txtEndChar = new System.Windows.Forms.TextBox();
            this.cbEndChar = new System.Windows.Forms.CheckBox();
            this.txtBeginChar = new System.Windows.Forms.TextBox();
            this.cbBeginChar = new System.Windows.Forms.CheckBox();
            this.cmbSerialPortUsed = new System.Windows.Forms.ComboBox();
            this.lblSerialPortUsed = new System.Windows.Forms.Label();
            this.grpReplyOverTime = new System.Windows.Forms.GroupBox();
            this.txtCharOverTime = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtReplyOverTime = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.grpBeginChar = new System.Windows.Forms.GroupBox();
            this.cmbParity = new System.Windows.Forms.ComboBox();
            this.lblParityBit = new System.Windows.Forms.Label();
            this.cmbDataBit = new System.Windows.Forms.ComboBox();
            this.lblDataBit = new System.Windows.Forms.Label();
            this.cmbStopBit = new System.Windows.Forms.ComboBox();
            this.lblStopBit = new System.Windows.Forms.Label();
            this.cmbBaudRate = new System.Windows.Forms.ComboBox();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.grpMBSlave = new System.Windows.Forms.GroupBox();
            this.numMBAdr = new System.Windows.Forms.NumericUpDown();
            this.rdoMaster = new System.Windows.Forms.RadioButton();
            this.rdoSlave = new System.Windows.Forms.RadioButton();
            this.grpModule.SuspendLayout();
            this.grpReplyOverTime.SuspendLayout();
            this.grpBeginChar.SuspendLayout();
            this.grpMBSlave.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMBAdr)).BeginInit();
            this.SuspendLayout();
            // 
            // tvwConfig
            // 
            resources.ApplyResources(this.tvwConfig, "tvwConfig");
            this.tvwConfig.HideSelection = false;
            this.tvwConfig.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("tvwConfig.Nodes"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("tvwConfig.Nodes1"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("tvwConfig.Nodes2")))});
            this.tvwConfig.Name = "tvwConfig";
            this.tvwConfig.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.onTreeViewNodeClick);
            // 
            // grpModule
            // 
            this.grpModule.Controls.Add(this.txtEndChar);
            this.grpModule.Controls.Add(this.cbEndChar);
            this.grpModule.Controls.Add(this.txtBeginChar);
            this.grpModule.Controls.Add(this.cbBeginChar);
            this.grpModule.Controls.Add(this.cmbSerialPortUsed);
            this.grpModule.Controls.Add(this.lblSerialPortUsed);
            resources.ApplyResources(this.grpModule, "grpModule");
            this.grpModule.Name = "grpModule";
            this.grpModule.TabStop = false;
            // 
            // txtEndChar
            // 
            resources.ApplyResources(this.txtEndChar, "txtEndChar");
            this.txtEndChar.Name = "txtEndChar";
            // 
            // cbEndChar
            // 
            resources.ApplyResources(this.cbEndChar, "cbEndChar");
            this.cbEndChar.Name = "cbEndChar";
            this.cbEndChar.UseVisualStyleBackColor = true;
            this.cbEndChar.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // txtBeginChar
            // 
            resources.ApplyResources(this.txtBeginChar, "txtBeginChar");
            this.txtBeginChar.Name = "txtBeginChar";
            // 
            // cbBeginChar
            // 
            resources.ApplyResources(this.cbBeginChar, "cbBeginChar");
            this.cbBeginChar.Name = "cbBeginChar";
            this.cbBeginChar.UseVisualStyleBackColor = true;
            this.cbBeginChar.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // cmbSerialPortUsed
            // 
            this.cmbSerialPortUsed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSerialPortUsed.FormattingEnabled = true;
            resources.ApplyResources(this.cmbSerialPortUsed, "cmbSerialPortUsed");
            this.cmbSerialPortUsed.Name = "cmbSerialPortUsed";
            // 
            // lblSerialPortUsed
            // 
            resources.ApplyResources(this.lblSerialPortUsed, "lblSerialPortUsed");
            this.lblSerialPortUsed.Name = "lblSerialPortUsed";
            // 
            // grpReplyOverTime
            // 
            this.grpReplyOverTime.Controls.Add(this.txtCharOverTime);
            this.grpReplyOverTime.Controls.Add(this.label4);
            this.grpReplyOverTime.Controls.Add(this.txtReplyOverTime);
            this.grpReplyOverTime.Controls.Add(this.label3);
            resources.ApplyResources(this.grpReplyOverTime, "grpReplyOverTime");
            this.grpReplyOverTime.Name = "grpReplyOverTime";
            this.grpReplyOverTime.TabStop = false;
            // 
            // txtCharOverTime
            // 
            resources.ApplyResources(this.txtCharOverTime, "txtCharOverTime");
            this.txtCharOverTime.Name = "txtCharOverTime";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtReplyOverTime
            // 
            resources.ApplyResources(this.txtReplyOverTime, "txtReplyOverTime");
            this.txtReplyOverTime.Name = "txtReplyOverTime";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // grpBeginChar
            // 
            this.grpBeginChar.Controls.Add(this.cmbParity);
            this.grpBeginChar.Controls.Add(this.lblParityBit);
            this.grpBeginChar.Controls.Add(this.cmbDataBit);
            this.grpBeginChar.Controls.Add(this.lblDataBit);
            this.grpBeginChar.Controls.Add(this.cmbStopBit);
            this.grpBeginChar.Controls.Add(this.lblStopBit);
            this.grpBeginChar.Controls.Add(this.cmbBaudRate);
            this.grpBeginChar.Controls.Add(this.lblBaudRate);
            resources.ApplyResources(this.grpBeginChar, "grpBeginChar");
            this.grpBeginChar.Name = "grpBeginChar";
            this.grpBeginChar.TabStop = false;
            // 
            // cmbParity
            // 
            this.cmbParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParity.FormattingEnabled = true;
            resources.ApplyResources(this.cmbParity, "cmbParity");
            this.cmbParity.Name = "cmbParity";
            // 
            // lblParityBit
            // 
            resources.ApplyResources(this.lblParityBit, "lblParityBit");
            this.lblParityBit.Name = "lblParityBit";
            // 
            // cmbDataBit
            // 
            this.cmbDataBit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataBit.FormattingEnabled = true;
            resources.ApplyResources(this.cmbDataBit, "cmbDataBit");
            this.cmbDataBit.Name = "cmbDataBit";
            // 
            // lblDataBit
            // 
            resources.ApplyResources(this.lblDataBit, "lblDataBit");
            this.lblDataBit.Name = "lblDataBit";
            // 
            // cmbStopBit
            // 
            this.cmbStopBit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStopBit.FormattingEnabled = true;
            resources.ApplyResources(this.cmbStopBit, "cmbStopBit");
            this.cmbStopBit.Name = "cmbStopBit";
            // 
            // lblStopBit
            // 
            resources.ApplyResources(this.lblStopBit, "lblStopBit");
            this.lblStopBit.Name = "lblStopBit";
            // 
            // cmbBaudRate
            // 
            this.cmbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaudRate.FormattingEnabled = true;
            resources.ApplyResources(this.cmbBaudRate, "cmbBaudRate");
            this.cmbBaudRate.Name = "cmbBaudRate";
            // 
            // lblBaudRate
            // 
            resources.ApplyResources(this.lblBaudRate, "lblBaudRate");
            this.lblBaudRate.Name = "lblBaudRate";
            // 
            // grpMBSlave
            // 
            this.grpMBSlave.Controls.Add(this.numMBAdr);
            this.grpMBSlave.Controls.Add(this.rdoMaster);
            this.grpMBSlave.Controls.Add(this.rdoSlave);
            resources.ApplyResources(this.grpMBSlave, "grpMBSlave");
            this.grpMBSlave.Name = "grpMBSlave";
            this.grpMBSlave.TabStop = false;
            // 
            // numMBAdr
            // 
            resources.ApplyResources(this.numMBAdr, "numMBAdr");
            this.numMBAdr.Maximum = new decimal(new int[] {
            254,
            0,
            0,
            0});
            this.numMBAdr.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMBAdr.Name = "numMBAdr";
            this.numMBAdr.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // rdoMaster
            // 
            resources.ApplyResources(this.rdoMaster, "rdoMaster");
            this.rdoMaster.Name = "rdoMaster";
            this.rdoMaster.UseVisualStyleBackColor = true;
            this.rdoMaster.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
            // 
            // rdoSlave
            // 
            resources.ApplyResources(this.rdoSlave, "rdoSlave");
            this.rdoSlave.Checked = true;
            this.rdoSlave.Name = "rdoSlave";
            this.rdoSlave.TabStop = true;
            this.rdoSlave.UseVisualStyleBackColor = true;
            this.rdoSlave.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
            // 
            // ConfigSerialForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvwConfig);
            this.Controls.Add(this.grpModule);
            this.Controls.Add(this.grpReplyOverTime);
            this.Controls.Add(this.grpBeginChar);
            this.Controls.Add(this.grpMBSlave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigSerialForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormConfigSerial_Load);
            this.Leave += new System.EventHandler(this.ConfigSerial_Leave);
            this.grpModule.ResumeLayout(false);
            this.grpModule.PerformLayout();
            this.grpReplyOverTime.ResumeLayout(false);
            this.grpReplyOverTime.PerformLayout();
            this.grpBeginChar.ResumeLayout(false);
            this.grpBeginChar.PerformLayout();
            this.grpMBSlave.ResumeLayout(false);
            this.grpMBSlave.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMBAdr)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Starts with no form and no PLC, and GetInstance sets both.
        /// </summary>
        static ConfigSerialForm()
        {
            _instance = null;
            _PLC = null;
        }
        
        /// <summary>
        /// Shared by every instance and replaced on each GetInstance call. It must be set before
        /// any read, write or copy method runs.
        /// </summary>
        private static PLCforms.PLC _PLC;
        //当前页面
        public ConfigPageEnum CurPage;
        /// <summary>
        /// One register image per tree node: [0] slave ID or 255, [1] packed line settings, [2]
        /// reply timeout, [3] character timeout, [4] begin character, [5] end character, [6] mode
        /// bits.
        /// </summary>
        public short[] tmpPLCSerial1;
        public short[] tmpPLCSerial2;
        public short[] tmpPLCSerial3;

        private System.ComponentModel.IContainer components = null;
        private TreeView tvwConfig;
        private GroupBox grpModule;
        private TextBox txtEndChar;
        private CheckBox cbEndChar;
        private TextBox txtBeginChar;
        private CheckBox cbBeginChar;
        private ComboBox cmbSerialPortUsed;
        private Label lblSerialPortUsed;
        private GroupBox grpReplyOverTime;
        private TextBox txtCharOverTime;
        private Label label4;
        private TextBox txtReplyOverTime;
        private Label label3;
        private GroupBox grpBeginChar;
        private ComboBox cmbParity;
        private Label lblParityBit;
        private ComboBox cmbDataBit;
        private Label lblDataBit;
        private ComboBox cmbStopBit;
        private Label lblStopBit;
        private ComboBox cmbBaudRate;
        private Label lblBaudRate;
        private GroupBox grpMBSlave;
        private RadioButton rdoMaster;
        private RadioButton rdoSlave;
        private NumericUpDown numMBAdr;

        /// <summary>
        /// The single form returned by GetInstance, replaced once it has been disposed.
        /// </summary>
        private static ConfigSerialForm _instance;
    }
}
