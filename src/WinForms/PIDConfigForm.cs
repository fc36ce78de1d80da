/*
 * Edits a PID ladder instruction: five operand text boxes plus a set of tuning controls whose
 * values map onto fixed word positions of a parameter block held in an InstConfigData. A single
 * form instance is handed out by GetInstance, which checks the instruction text and passes it to
 * the base class's InitForm. The protected overrides move data in both directions:
 * InstDataZoneToControlVal fills the controls from the block, ControlValToInstDataZone writes them
 * back, and SetInstruction and GetInstStr do the same for the operand text. Both directions go
 * through PIDInstDataZone, which reads and writes the words of OperandExpandList[0].CnfRegVal.
 * Each edit of operand 2 starts a background PLC register read, and the result is shown in a red
 * status label.
 */
namespace ELSAREL.LorsaTix.WinForms {
    using App.Logging;
    using ELSAREL.LorsaTix.Common;
    using static ELSAREL.LorsaTix.Common.MultiLanguage;
    using ELSAREL.LorsaTix.PLCforms;
    using Resources2;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The radio-button handlers enable or disable panels so that only the fields relevant to the
    /// chosen mode can be edited. The word layout lives in PIDInstDataZone, so a change to the
    /// layout belongs there and not in the form methods.
    /// </summary>
    public class PIDConfigForm : InstCfgBaseForm
    {
        /// <summary>
        /// The shared form that GetInstance returns. It is recreated only when it is null or
        /// disposed, so control values persist between uses until InitForm and
        /// InstDataZoneToControlVal overwrite them.
        /// </summary>
        private static PIDConfigForm instance;
        /// <summary>
        /// Container that owns the tooltip created in InitializeComponent; Dispose releases it
        /// together with everything else it holds.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label lblOperand3;
        private TextBox txtOperand3;
        private TextBox txtOperand1;
        private Label lblOperand1;
        private TextBox txtOperand2;
        private Label lblOperand2;
        private TextBox txtOperand0;
        private Label lblOperand0;
        private GroupBox grpBasic;
        private Label lblManual5;
        private Label lblSampleTime;
        private NumericUpDown nudSampleTime;
        private Label lblManual6;
        private Label lblManual1;
        private NumericUpDown nudTD;
        private NumericUpDown nudKP;
        private Label lblManual4;
        private Label lblManual3;
        private Label lblManual2;
        private Label lblBasicNote;
        private NumericUpDown nudTI;
        private GroupBox grpDirection;
        private Label lblDirection1;
        private Label lblDirection2;
        private RadioButton rdoReverse;
        private RadioButton rdoForward;
        private GroupBox grpAdvanced;
        private Panel pnlAdvanced;
        private NumericUpDown nudAdvLowerLimit;
        private Label lblAdvLowerLimit;
        private NumericUpDown nudAdvUpperLimit;
        private Label lblAdvUpperLimit;
        private NumericUpDown nudDeadSection;
        private Label lblDeadSection;
        private NumericUpDown nudPIDLimit;
        private Label lblPIDLimit;
        private Label lblAdvanced1;
        private NumericUpDown nudAdvTD;
        private Label lblAdvanced2;
        private Label lblAdvanced3;
        private NumericUpDown nudAdvFilterNum;
        private Label lblAdvanced4;
        private RadioButton rdoAdvancedOn;
        private RadioButton rdoAdvancedOff;
        private GroupBox grpOperand0;
        private GroupBox grpOperand1;
        private GroupBox grpOperand2;
        private GroupBox grpOperand3;
        private RadioButton rdoAutoTune;
        private RadioButton rdoManual;
        private Panel pnlManual;
        private GroupBox grpOvershoot;
        private Panel pnlOvershoot;
        private NumericUpDown nudNoOvershootCount;
        private Label lblOvershoot2;
        private NumericUpDown nudNoOvershootAdd;
        private Label lblOvershoot3;
        private RadioButton rdoOvershootOn;
        private RadioButton rdoOvershootOff;
        private NumericUpDown nudAD;
        private Label lblAD;
        private Panel pnlAutoTune;
        private Label lblOvershoot1;
        private ToolTip toolTip;
        /// <summary>
        /// Red label that receives the register summary built by ReadRegisterInfo. It is written
        /// only through SetStatusText, and only on the UI thread.
        /// </summary>
        private Label lblStatus;
        private GroupBox grpOperand4;
        private Label lblOperand4;
        private TextBox txtOperand4;

        /// <summary>
        /// Returns the shared form after preparing it for one instruction, and creates a new form
        /// if the old one was closed and disposed. InstStr must not be null, because ToUpper is
        /// called on it. The last argument of InitForm is always true here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PIDConfigForm GetInstance(string InstStr, Ladder mLad, int mRowIndex, int mColIndex) {
            if ((instance == null) || instance.IsDisposed) {
                instance = new PIDConfigForm();
            }
            string str = InstStr.ToUpper();
            // The prefix test uses the upper-cased copy, so the first three characters match
            // regardless of case, but the original InstStr with its own casing is what gets passed
            // on. Text shorter than three characters or with any other prefix is replaced
            // completely by a fixed string from ActivationGuard.
            if (str.Length < 3 || str.Substring(0, 3) != ActivationGuard.GetProtectedString(1198)) {
                InstStr = ActivationGuard.GetProtectedString(580);
            }
            instance.InitForm(InstStr, ActivationGuard.GetProtectedString(1208), mLad, mRowIndex, mColIndex, true);
            return instance;
        }

        /// <summary>
        /// Private so that callers go through GetInstance and share one form instead of opening
        /// several.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private PIDConfigForm() {
            this.components = null;
            this.InitializeComponent();
        }

        /// <summary>
        /// The advanced panel can be edited only while Advanced is on. Setting
        /// rdoAdvancedOn.Checked also clears this button, because both sit in grpAdvanced, and that
        /// fires this handler too.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void rdoAdvancedOff_CheckedChanged(object a, EventArgs b) {
            this.pnlAdvanced.Enabled = !this.rdoAdvancedOff.Checked;
        }

        /// <summary>
        /// Copies the control values into the parameter block of Data through a data-bound
        /// PIDInstDataZone. Fields that belong to an option that is switched off are not written
        /// and keep their earlier values in Data. For example, in auto-tune mode KP, TI and TD stay
        /// as they were.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void ControlValToInstDataZone(ref InstConfigData Data) {
            PIDConfigForm.PIDInstDataZone zone = new PIDConfigForm.PIDInstDataZone(Data);
            // ModeSet is cleared first, so after this method only bits 0, 7 and 15 can be set; any
            // other bit already in the stored word is lost.
            zone.ModeSet = 0;
            zone.SampleTimer = (uint)this.nudSampleTime.Value;
            // Bit 7 is written as 0 for manual and 1 for auto-tune, which matches the test
            // GetBit(ModeSet, 7) == 0 in InstDataZoneToControlVal.
            if (this.rdoManual.Checked) {
                zone.ModeSet = (short)AppHelper.SetBit(zone.ModeSet, 0, 7);
                zone.KP = (short)this.nudKP.Value;
                zone.TI = (short)this.nudTI.Value;
                zone.TD = (short)this.nudTD.Value;
            }
            else {
                zone.ModeSet = (short)AppHelper.SetBit(zone.ModeSet, 1, 7);
            }
            zone.PIDLimit = (short)this.nudPIDLimit.Value;
            zone.DeadSection = (short)this.nudDeadSection.Value;
            // nudAD allows values up to 65535, so it goes through ushort. The AD property then
            // stores the same 16 bits in a signed word.
            zone.AD = (ushort)this.nudAD.Value;
            // Bit 0 holds the direction: 1 for reverse, 0 for forward. It is written even in
            // auto-tune mode, where grpDirection is disabled, so the last selection is kept.
            if (this.rdoReverse.Checked) {
                zone.ModeSet = (short)AppHelper.SetBit(zone.ModeSet, 1, 0);
            }
            else {
                zone.ModeSet = (short)AppHelper.SetBit(zone.ModeSet, 0, 0);
            }
            if (this.rdoAdvancedOn.Checked) {
                zone.ModeSet = (short)AppHelper.SetBit(zone.ModeSet, 1, 15);
                zone.AdvFilterNum = (short)this.nudAdvFilterNum.Value;
                zone.AdvTD = (short)this.nudAdvTD.Value;
                zone.AdvUpperLimit = (short)this.nudAdvUpperLimit.Value;
                zone.AdvLowerLimit = (short)this.nudAdvLowerLimit.Value;
            }
            else {
                zone.ModeSet = (short)AppHelper.SetBit(zone.ModeSet, 0, 15);
            }
            // The test is on rdoOvershootOff, so EnOvershoot becomes 1 whenever the Off button is
            // not checked.
            if (!this.rdoOvershootOff.Checked) {
                zone.EnOvershoot = 1;
                zone.NoOvershootAdd = (short)this.nudNoOvershootAdd.Value;
                zone.NoOvershootCount = (short)this.nudNoOvershootCount.Value;
            }
            else {
                zone.EnOvershoot = 0;
            }
        }

        /// <summary>
        /// Fills the controls from Data. The radio buttons are set first, and their CheckedChanged
        /// handlers enable or disable the matching panels. The numeric boxes are then loaded
        /// whether or not their panel is enabled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void InstDataZoneToControlVal(InstConfigData Data) {
            PIDConfigForm.PIDInstDataZone zone = new PIDConfigForm.PIDInstDataZone(Data);
            if (AppHelper.GetBit(zone.ModeSet, 7) == 0) {
                this.rdoManual.Checked = true;
            }
            else {
                this.rdoAutoTune.Checked = true;
            }
            // A stored value outside a box's Minimum..Maximum falls back to Minimum, because
            // NumericUpDown.Value throws when given an out-of-range value. For example, a stored
            // KP of -5 shows as 0, and a stored AdvFilterNum of 150 shows as 0 because that box's
            // maximum is 99.
            this.nudSampleTime.Value = ((zone.SampleTimer >= this.nudSampleTime.Minimum) && (zone.SampleTimer <= this.nudSampleTime.Maximum)) ? ((decimal)zone.SampleTimer) : this.nudSampleTime.Minimum;
            this.nudKP.Value = ((zone.KP >= this.nudKP.Minimum) && (zone.KP <= this.nudKP.Maximum)) ? ((decimal)zone.KP) : this.nudKP.Minimum;
            this.nudTI.Value = ((zone.TI >= this.nudTI.Minimum) && (zone.TI <= this.nudTI.Maximum)) ? ((decimal)zone.TI) : this.nudTI.Minimum;
            this.nudTD.Value = ((zone.TD >= this.nudTD.Minimum) && (zone.TD <= this.nudTD.Maximum)) ? ((decimal)zone.TD) : this.nudTD.Minimum;
            this.nudPIDLimit.Value = ((zone.PIDLimit >= this.nudPIDLimit.Minimum) && (zone.PIDLimit <= this.nudPIDLimit.Maximum)) ? ((decimal)zone.PIDLimit) : this.nudPIDLimit.Minimum;
            this.nudDeadSection.Value = ((zone.DeadSection >= this.nudDeadSection.Minimum) && (zone.DeadSection <= this.nudDeadSection.Maximum)) ? ((decimal)zone.DeadSection) : this.nudDeadSection.Minimum;
            this.nudAD.Value = ((zone.AD >= this.nudAD.Minimum) && (zone.AD <= this.nudAD.Maximum)) ? ((decimal)zone.AD) : this.nudAD.Minimum;
            if (AppHelper.GetBit(zone.ModeSet, 0) == 1) {
                this.rdoReverse.Checked = true;
            }
            else {
                this.rdoForward.Checked = true;
            }
            if (AppHelper.GetBit(zone.ModeSet, 15) == 1) {
                this.rdoAdvancedOn.Checked = true;
            }
            else {
                this.rdoAdvancedOff.Checked = true;
            }
            this.nudAdvFilterNum.Value = ((zone.AdvFilterNum >= this.nudAdvFilterNum.Minimum) && (zone.AdvFilterNum <= this.nudAdvFilterNum.Maximum)) ? ((decimal)zone.AdvFilterNum) : this.nudAdvFilterNum.Minimum;
            this.nudAdvTD.Value = ((zone.AdvTD >= this.nudAdvTD.Minimum) && (zone.AdvTD <= this.nudAdvTD.Maximum)) ? ((decimal)zone.AdvTD) : this.nudAdvTD.Minimum;
            this.nudAdvUpperLimit.Value = ((zone.AdvUpperLimit >= this.nudAdvUpperLimit.Minimum) && (zone.AdvUpperLimit <= this.nudAdvUpperLimit.Maximum)) ? ((decimal)zone.AdvUpperLimit) : this.nudAdvUpperLimit.Minimum;
            this.nudAdvLowerLimit.Value = ((zone.AdvLowerLimit >= this.nudAdvLowerLimit.Minimum) && (zone.AdvLowerLimit <= this.nudAdvLowerLimit.Maximum)) ? ((decimal)zone.AdvLowerLimit) : this.nudAdvLowerLimit.Minimum;
            // Only the exact value 1 selects On; any other stored value, for example 2, selects
            // Off.
            if (zone.EnOvershoot == 1) {
                this.rdoOvershootOn.Checked = true;
            }
            else {
                this.rdoOvershootOff.Checked = true;
            }
            this.nudNoOvershootAdd.Value = ((zone.NoOvershootAdd >= this.nudNoOvershootAdd.Minimum) && (zone.NoOvershootAdd <= this.nudNoOvershootAdd.Maximum)) ? ((decimal)zone.NoOvershootAdd) : this.nudNoOvershootAdd.Minimum;
            this.nudNoOvershootCount.Value = ((zone.NoOvershootCount >= this.nudNoOvershootCount.Minimum) && (zone.NoOvershootCount <= this.nudNoOvershootCount.Maximum)) ? ((decimal)zone.NoOvershootCount) : this.nudNoOvershootCount.Minimum;
        }

        /// <summary>
        /// Loads the five operand boxes from the base class's LadNode. The boxes are cleared first,
        /// so if GetStrOperand throws partway, the boxes already filled keep their text and the
        /// rest stay empty; the exception is swallowed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void SetInstruction() {
            LadNode instNode = base.InstExData.GetLadNode();
            try {
                // Clearing and then filling txtOperand2 can raise its TextChanged event twice, and
                // each time starts a background ReadRegisterInfo.
                this.SetTxtErr_None();
                this.txtOperand0.Text = instNode.GetStrOperand(0);
                this.txtOperand1.Text = instNode.GetStrOperand(1);
                this.txtOperand2.Text = instNode.GetStrOperand(2);
                this.txtOperand3.Text = instNode.GetStrOperand(3);
                this.txtOperand4.Text = instNode.GetStrOperand(4);
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// Sets all five operand boxes to an empty string. This fires TextChanged on any box that
        /// had text, including txtOperand2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void SetTxtErr_None() {
            this.txtOperand0.Text = "";
            this.txtOperand1.Text = "";
            this.txtOperand2.Text = "";
            this.txtOperand3.Text = "";
            this.txtOperand4.Text = "";
        }

        /// <summary>
        /// Builds the instruction text from a fixed prefix followed by operands 0 to 4, joined by
        /// one separator string. ReadRegisterInfo parses this same text to find where operand 2's
        /// register block starts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override string GetInstStr() {
            return (ActivationGuard.GetProtectedString(1256) + this.txtOperand0.Text + ActivationGuard.GetProtectedString(706) + this.txtOperand1.Text + ActivationGuard.GetProtectedString(706) + this.txtOperand2.Text + ActivationGuard.GetProtectedString(706) + this.txtOperand3.Text + ActivationGuard.GetProtectedString(706) + this.txtOperand4.Text);
        }

        /// <summary>
        /// The overshoot panel can be edited only while the Off button is not checked; the same
        /// check decides EnOvershoot in ControlValToInstDataZone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void rdoOvershootOff_CheckedChanged(object a, EventArgs b) {
            this.pnlOvershoot.Enabled = !this.rdoOvershootOff.Checked;
        }

        /// <summary>
        /// Manual mode enables the KP/TI/TD panel and the direction group and disables the AD panel
        /// and the overshoot group; auto-tune does the reverse. Any value change of rdoManual,
        /// including one caused by checking rdoAutoTune in the same group, runs this handler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void rdoManual_CheckedChanged(object a, EventArgs b) {
            this.pnlManual.Enabled = this.rdoManual.Checked;
            this.grpDirection.Enabled = this.rdoManual.Checked;
            this.pnlAutoTune.Enabled = !this.rdoManual.Checked;
            this.grpOvershoot.Enabled = !this.rdoManual.Checked;
        }

        /// <summary>
        /// Each text change, so each typed character, starts a new MyThread that runs
        /// ReadRegisterInfo. Several reads can overlap, and the last one to finish sets the status
        /// text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void txtOperand2_TextChanged(object a, EventArgs b) {
            MyThread thread = new MyThread(new MyThread.ThreadEventHandler(this.ReadRegisterInfo), 0, 1L);
        }

        /// <summary>
        /// Builds the status line. It contains the register value read from the active PLC, or a
        /// cannot-read message, then a range note, then the register span of the parameter block
        /// when operand 2 parses. It can run on a worker thread, so the label is written only
        /// through SetStatusText on the UI thread.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReadRegisterInfo() {
            ErrCodeEnum ncode;
            short num2;
            // One register is read through the active PLC's Comms; the value in num2 is used only
            // when the result is ErrCodeEnum.OK.
            ncode = PLCProject.ActivePLC.Comms.ReadPLCReg(0x68ca, out num2);
            string holdMemRegAddr = LangPIDConfigForm.HoldMemRegAddr;
            if (ncode == ErrCodeEnum.OK) {
                holdMemRegAddr = holdMemRegAddr + ActivationGuard.GetProtectedString(1268) + num2.ToString() + ActivationGuard.GetProtectedString(1276);
            }
            else {
                holdMemRegAddr = holdMemRegAddr + ActivationGuard.GetProtectedString(712) + LangPIDConfigForm.CantRead + ActivationGuard.GetProtectedString(1276);
            }
            holdMemRegAddr = holdMemRegAddr + LangPIDConfigForm.RegRange + ActivationGuard.GetProtectedString(712);
            // A new LadNode is parsed from the current box text, so the span reflects what is
            // typed now and not the saved instruction. If parsing fails, the span is left off.
            LadNode node = new LadNode(ActivationGuard.GetProtectedString(327));
            node.EditLadNode(this.GetInstStr());
            if (node.NodeInfo == ErrCodeEnum.OK) {
                string str = holdMemRegAddr;
                // The span covers 0x2e (46) registers, the same size as PIDParamBufSize. For
                // example, RegNo 100 shows the range 100 to 145.
                holdMemRegAddr = str + ActivationGuard.GetProtectedString(686) + node.OperandCode[2].Code.RegNo.ToString() + ActivationGuard.GetProtectedString(1284) + ((int)(node.OperandCode[2].Code.RegNo + 0x2e - 1)).ToString();
            }
            // Invoke blocks the worker until the UI thread has set the text; when this already
            // runs on the UI thread, the label is set directly.
            if (!base.InvokeRequired) {
                this.SetStatusText(holdMemRegAddr);
            }
            else {
                StatusTextSetter method = new StatusTextSetter(this.SetStatusText);
                base.Invoke(method, new object[] { holdMemRegAddr });
            }
        }

        /// <summary>
        /// Writes the label text. It is called directly or through the StatusTextSetter delegate
        /// with Invoke, so it always runs on the UI thread.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetStatusText(string a) {
            this.lblStatus.Text = a;
        }

        /// <summary>
        /// Releases the components container, and with it the tooltip, before the base form
        /// releases its controls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree and applies the localized layout and tooltip text from the
        /// form's resources, with resource keys taken from ActivationGuard. The ranges set here
        /// limit what the form can write. SampleTime goes up to 4294967295, the uint maximum used
        /// by SampleTimer. KP, TI, TD, PIDLimit, DeadSection and NoOvershootCount go up to 0x7fff,
        /// so their short casts cannot overflow. The advanced limits allow -32767 to 32767.
        /// BeginInit/EndInit wrap the value setup. The SetChildIndex(…, 0) calls leave the last
        /// control moved, grpOperand4, at the front of the z-order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PIDConfigForm));
            this.txtOperand1 = new TextBox();
            this.lblOperand1 = new Label();
            this.txtOperand2 = new TextBox();
            this.lblOperand2 = new Label();
            this.txtOperand0 = new TextBox();
            this.lblOperand0 = new Label();
            this.lblOperand3 = new Label();
            this.txtOperand3 = new TextBox();
            this.grpBasic = new GroupBox();
            this.pnlAutoTune = new Panel();
            this.lblAD = new Label();
            this.nudAD = new NumericUpDown();
            this.pnlManual = new Panel();
            this.lblManual1 = new Label();
            this.nudTI = new NumericUpDown();
            this.lblManual2 = new Label();
            this.lblManual3 = new Label();
            this.lblManual4 = new Label();
            this.lblManual5 = new Label();
            this.nudKP = new NumericUpDown();
            this.nudTD = new NumericUpDown();
            this.lblManual6 = new Label();
            this.rdoAutoTune = new RadioButton();
            this.rdoManual = new RadioButton();
            this.lblSampleTime = new Label();
            this.nudSampleTime = new NumericUpDown();
            this.nudDeadSection = new NumericUpDown();
            this.lblDeadSection = new Label();
            this.nudPIDLimit = new NumericUpDown();
            this.lblPIDLimit = new Label();
            this.lblBasicNote = new Label();
            this.grpDirection = new GroupBox();
            this.lblDirection1 = new Label();
            this.lblDirection2 = new Label();
            this.rdoReverse = new RadioButton();
            this.rdoForward = new RadioButton();
            this.grpAdvanced = new GroupBox();
            this.pnlAdvanced = new Panel();
            this.nudAdvLowerLimit = new NumericUpDown();
            this.lblAdvLowerLimit = new Label();
            this.nudAdvUpperLimit = new NumericUpDown();
            this.lblAdvUpperLimit = new Label();
            this.lblAdvanced1 = new Label();
            this.nudAdvTD = new NumericUpDown();
            this.lblAdvanced2 = new Label();
            this.lblAdvanced3 = new Label();
            this.nudAdvFilterNum = new NumericUpDown();
            this.lblAdvanced4 = new Label();
            this.rdoAdvancedOn = new RadioButton();
            this.rdoAdvancedOff = new RadioButton();
            this.grpOperand0 = new GroupBox();
            this.grpOperand1 = new GroupBox();
            this.grpOperand2 = new GroupBox();
            this.grpOperand3 = new GroupBox();
            this.grpOvershoot = new GroupBox();
            this.pnlOvershoot = new Panel();
            this.lblOvershoot1 = new Label();
            this.nudNoOvershootCount = new NumericUpDown();
            this.lblOvershoot2 = new Label();
            this.nudNoOvershootAdd = new NumericUpDown();
            this.lblOvershoot3 = new Label();
            this.rdoOvershootOn = new RadioButton();
            this.rdoOvershootOff = new RadioButton();
            this.toolTip = new ToolTip(this.components);
            this.lblStatus = new Label();
            this.grpOperand4 = new GroupBox();
            this.txtOperand4 = new TextBox();
            this.lblOperand4 = new Label();
            this.grpBasic.SuspendLayout();
            this.pnlAutoTune.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.nudAD).BeginInit();
            this.pnlManual.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.nudTI).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.nudKP).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.nudTD).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.nudSampleTime).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.nudDeadSection).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.nudPIDLimit).BeginInit();
            this.grpDirection.SuspendLayout();
            this.grpAdvanced.SuspendLayout();
            this.pnlAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.nudAdvLowerLimit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.nudAdvUpperLimit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.nudAdvTD).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.nudAdvFilterNum).BeginInit();
            this.grpOperand0.SuspendLayout();
            this.grpOperand1.SuspendLayout();
            this.grpOperand2.SuspendLayout();
            this.grpOperand3.SuspendLayout();
            this.grpOvershoot.SuspendLayout();
            this.pnlOvershoot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.nudNoOvershootCount).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.nudNoOvershootAdd).BeginInit();
            this.grpOperand4.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.btnCancel, ActivationGuard.GetProtectedString(104));
            this.toolTip.SetToolTip(this.btnCancel, resources.GetString(ActivationGuard.GetProtectedString(1296)));
            resources.ApplyResources(this.btnWrite, ActivationGuard.GetProtectedString(66));
            this.toolTip.SetToolTip(this.btnWrite, resources.GetString(ActivationGuard.GetProtectedString(1334)));
            resources.ApplyResources(this.btnRead, ActivationGuard.GetProtectedString(86));
            this.toolTip.SetToolTip(this.btnRead, resources.GetString(ActivationGuard.GetProtectedString(1370)));
            resources.ApplyResources(this.btnOK, ActivationGuard.GetProtectedString(126));
            this.toolTip.SetToolTip(this.btnOK, resources.GetString(ActivationGuard.GetProtectedString(1404)));
            resources.ApplyResources(this.txtOperand1, ActivationGuard.GetProtectedString(1434));
            this.txtOperand1.Name = ActivationGuard.GetProtectedString(1434);
            this.toolTip.SetToolTip(this.txtOperand1, resources.GetString(ActivationGuard.GetProtectedString(1448)));
            resources.ApplyResources(this.lblOperand1, ActivationGuard.GetProtectedString(752));
            this.lblOperand1.Name = ActivationGuard.GetProtectedString(752);
            this.toolTip.SetToolTip(this.lblOperand1, resources.GetString(ActivationGuard.GetProtectedString(1478)));
            resources.ApplyResources(this.txtOperand2, ActivationGuard.GetProtectedString(1512));
            this.txtOperand2.Name = ActivationGuard.GetProtectedString(1512);
            this.toolTip.SetToolTip(this.txtOperand2, resources.GetString(ActivationGuard.GetProtectedString(1532)));
            this.txtOperand2.TextChanged += new EventHandler(this.txtOperand2_TextChanged);
            resources.ApplyResources(this.lblOperand2, ActivationGuard.GetProtectedString(236));
            this.lblOperand2.Name = ActivationGuard.GetProtectedString(236);
            this.toolTip.SetToolTip(this.lblOperand2, resources.GetString(ActivationGuard.GetProtectedString(1568)));
            resources.ApplyResources(this.txtOperand0, ActivationGuard.GetProtectedString(1602));
            this.txtOperand0.Name = ActivationGuard.GetProtectedString(1602);
            this.toolTip.SetToolTip(this.txtOperand0, resources.GetString(ActivationGuard.GetProtectedString(1616)));
            resources.ApplyResources(this.lblOperand0, ActivationGuard.GetProtectedString(272));
            this.lblOperand0.Name = ActivationGuard.GetProtectedString(272);
            this.toolTip.SetToolTip(this.lblOperand0, resources.GetString(ActivationGuard.GetProtectedString(1646)));
            resources.ApplyResources(this.lblOperand3, ActivationGuard.GetProtectedString(1680));
            this.lblOperand3.Name = ActivationGuard.GetProtectedString(1680);
            this.toolTip.SetToolTip(this.lblOperand3, resources.GetString(ActivationGuard.GetProtectedString(1698)));
            resources.ApplyResources(this.txtOperand3, ActivationGuard.GetProtectedString(1732));
            this.txtOperand3.Name = ActivationGuard.GetProtectedString(1732);
            this.toolTip.SetToolTip(this.txtOperand3, resources.GetString(ActivationGuard.GetProtectedString(1754)));
            resources.ApplyResources(this.grpBasic, ActivationGuard.GetProtectedString(858));
            this.grpBasic.Controls.Add(this.pnlAutoTune);
            this.grpBasic.Controls.Add(this.pnlManual);
            this.grpBasic.Controls.Add(this.rdoAutoTune);
            this.grpBasic.Controls.Add(this.rdoManual);
            this.grpBasic.Controls.Add(this.lblSampleTime);
            this.grpBasic.Controls.Add(this.nudSampleTime);
            this.grpBasic.Controls.Add(this.nudDeadSection);
            this.grpBasic.Controls.Add(this.lblDeadSection);
            this.grpBasic.Controls.Add(this.nudPIDLimit);
            this.grpBasic.Controls.Add(this.lblPIDLimit);
            this.grpBasic.Controls.Add(this.lblBasicNote);
            this.grpBasic.Name = ActivationGuard.GetProtectedString(858);
            this.grpBasic.TabStop = false;
            this.toolTip.SetToolTip(this.grpBasic, resources.GetString(ActivationGuard.GetProtectedString(1792)));
            resources.ApplyResources(this.pnlAutoTune, ActivationGuard.GetProtectedString(1830));
            this.pnlAutoTune.Controls.Add(this.lblAD);
            this.pnlAutoTune.Controls.Add(this.nudAD);
            this.pnlAutoTune.Name = ActivationGuard.GetProtectedString(1830);
            this.toolTip.SetToolTip(this.pnlAutoTune, resources.GetString(ActivationGuard.GetProtectedString(1848)));
            resources.ApplyResources(this.lblAD, ActivationGuard.GetProtectedString(1882));
            this.lblAD.Name = ActivationGuard.GetProtectedString(1882);
            this.toolTip.SetToolTip(this.lblAD, resources.GetString(ActivationGuard.GetProtectedString(1900)));
            resources.ApplyResources(this.nudAD, ActivationGuard.GetProtectedString(1934));
            this.nudAD.Maximum = 0xffff;
            this.nudAD.Name = ActivationGuard.GetProtectedString(1934);
            this.toolTip.SetToolTip(this.nudAD, resources.GetString(ActivationGuard.GetProtectedString(1948)));
            resources.ApplyResources(this.pnlManual, ActivationGuard.GetProtectedString(1978));
            this.pnlManual.Controls.Add(this.lblManual1);
            this.pnlManual.Controls.Add(this.nudTI);
            this.pnlManual.Controls.Add(this.lblManual2);
            this.pnlManual.Controls.Add(this.lblManual3);
            this.pnlManual.Controls.Add(this.lblManual4);
            this.pnlManual.Controls.Add(this.lblManual5);
            this.pnlManual.Controls.Add(this.nudKP);
            this.pnlManual.Controls.Add(this.nudTD);
            this.pnlManual.Controls.Add(this.lblManual6);
            this.pnlManual.Name = ActivationGuard.GetProtectedString(1978);
            this.toolTip.SetToolTip(this.pnlManual, resources.GetString(ActivationGuard.GetProtectedString(2004)));
            resources.ApplyResources(this.lblManual1, ActivationGuard.GetProtectedString(432));
            this.lblManual1.Name = ActivationGuard.GetProtectedString(432);
            this.toolTip.SetToolTip(this.lblManual1, resources.GetString(ActivationGuard.GetProtectedString(2046)));
            resources.ApplyResources(this.nudTI, ActivationGuard.GetProtectedString(2078));
            this.nudTI.Maximum = 0x7fff;
            this.nudTI.Name = ActivationGuard.GetProtectedString(2078);
            this.toolTip.SetToolTip(this.nudTI, resources.GetString(ActivationGuard.GetProtectedString(2104)));
            this.nudTI.Value = 1000M;
            resources.ApplyResources(this.lblManual2, ActivationGuard.GetProtectedString(2146));
            this.lblManual2.Name = ActivationGuard.GetProtectedString(2146);
            this.toolTip.SetToolTip(this.lblManual2, resources.GetString(ActivationGuard.GetProtectedString(2162)));
            resources.ApplyResources(this.lblManual3, ActivationGuard.GetProtectedString(2194));
            this.lblManual3.Name = ActivationGuard.GetProtectedString(2194);
            this.toolTip.SetToolTip(this.lblManual3, resources.GetString(ActivationGuard.GetProtectedString(2210)));
            resources.ApplyResources(this.lblManual4, ActivationGuard.GetProtectedString(2242));
            this.lblManual4.Name = ActivationGuard.GetProtectedString(2242);
            this.toolTip.SetToolTip(this.lblManual4, resources.GetString(ActivationGuard.GetProtectedString(2258)));
            resources.ApplyResources(this.lblManual5, ActivationGuard.GetProtectedString(2290));
            this.lblManual5.Name = ActivationGuard.GetProtectedString(2290);
            this.toolTip.SetToolTip(this.lblManual5, resources.GetString(ActivationGuard.GetProtectedString(2306)));
            resources.ApplyResources(this.nudKP, ActivationGuard.GetProtectedString(2338));
            this.nudKP.Maximum = 0x7fff;
            this.nudKP.Name = ActivationGuard.GetProtectedString(2338);
            this.toolTip.SetToolTip(this.nudKP, resources.GetString(ActivationGuard.GetProtectedString(2368)));
            this.nudKP.Value = 10000M;
            resources.ApplyResources(this.nudTD, ActivationGuard.GetProtectedString(2414));
            this.nudTD.Maximum = 0x7fff;
            this.nudTD.Name = ActivationGuard.GetProtectedString(2414);
            this.toolTip.SetToolTip(this.nudTD, resources.GetString(ActivationGuard.GetProtectedString(2432)));
            this.nudTD.Value = 10000M;
            resources.ApplyResources(this.lblManual6, ActivationGuard.GetProtectedString(2466));
            this.lblManual6.Name = ActivationGuard.GetProtectedString(2466);
            this.toolTip.SetToolTip(this.lblManual6, resources.GetString(ActivationGuard.GetProtectedString(2482)));
            resources.ApplyResources(this.rdoAutoTune, ActivationGuard.GetProtectedString(2514));
            this.rdoAutoTune.Name = ActivationGuard.GetProtectedString(2514);
            this.toolTip.SetToolTip(this.rdoAutoTune, resources.GetString(ActivationGuard.GetProtectedString(2538)));
            this.rdoAutoTune.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.rdoManual, ActivationGuard.GetProtectedString(2578));
            this.rdoManual.Checked = true;
            this.rdoManual.Name = ActivationGuard.GetProtectedString(2578);
            this.rdoManual.TabStop = true;
            this.toolTip.SetToolTip(this.rdoManual, resources.GetString(ActivationGuard.GetProtectedString(2602)));
            this.rdoManual.UseVisualStyleBackColor = true;
            this.rdoManual.CheckedChanged += new EventHandler(this.rdoManual_CheckedChanged);
            resources.ApplyResources(this.lblSampleTime, ActivationGuard.GetProtectedString(480));
            this.lblSampleTime.Name = ActivationGuard.GetProtectedString(480);
            this.toolTip.SetToolTip(this.lblSampleTime, resources.GetString(ActivationGuard.GetProtectedString(2642)));
            resources.ApplyResources(this.nudSampleTime, ActivationGuard.GetProtectedString(2674));
            this.nudSampleTime.Maximum = 4294967295M;
            this.nudSampleTime.Name = ActivationGuard.GetProtectedString(2674);
            this.toolTip.SetToolTip(this.nudSampleTime, resources.GetString(ActivationGuard.GetProtectedString(2706)));
            this.nudSampleTime.Value = 2000M;
            resources.ApplyResources(this.nudDeadSection, ActivationGuard.GetProtectedString(2754));
            this.nudDeadSection.Maximum = 0x7fff;
            this.nudDeadSection.Name = ActivationGuard.GetProtectedString(2754);
            this.toolTip.SetToolTip(this.nudDeadSection, resources.GetString(ActivationGuard.GetProtectedString(2786)));
            resources.ApplyResources(this.lblDeadSection, ActivationGuard.GetProtectedString(200));
            this.lblDeadSection.Name = ActivationGuard.GetProtectedString(200);
            this.toolTip.SetToolTip(this.lblDeadSection, resources.GetString(ActivationGuard.GetProtectedString(2834)));
            resources.ApplyResources(this.nudPIDLimit, ActivationGuard.GetProtectedString(2868));
            this.nudPIDLimit.Maximum = 0x7fff;
            this.nudPIDLimit.Name = ActivationGuard.GetProtectedString(2868);
            this.toolTip.SetToolTip(this.nudPIDLimit, resources.GetString(ActivationGuard.GetProtectedString(2894)));
            resources.ApplyResources(this.lblPIDLimit, ActivationGuard.GetProtectedString(2936));
            this.lblPIDLimit.Name = ActivationGuard.GetProtectedString(2936);
            this.toolTip.SetToolTip(this.lblPIDLimit, resources.GetString(ActivationGuard.GetProtectedString(2954)));
            resources.ApplyResources(this.lblBasicNote, ActivationGuard.GetProtectedString(2988));
            this.lblBasicNote.Name = ActivationGuard.GetProtectedString(2988);
            this.toolTip.SetToolTip(this.lblBasicNote, resources.GetString(ActivationGuard.GetProtectedString(3004)));
            resources.ApplyResources(this.grpDirection, ActivationGuard.GetProtectedString(1022));
            this.grpDirection.Controls.Add(this.lblDirection1);
            this.grpDirection.Controls.Add(this.lblDirection2);
            this.grpDirection.Controls.Add(this.rdoReverse);
            this.grpDirection.Controls.Add(this.rdoForward);
            this.grpDirection.Name = ActivationGuard.GetProtectedString(1022);
            this.grpDirection.TabStop = false;
            this.toolTip.SetToolTip(this.grpDirection, resources.GetString(ActivationGuard.GetProtectedString(3036)));
            resources.ApplyResources(this.lblDirection1, ActivationGuard.GetProtectedString(3076));
            this.lblDirection1.Name = ActivationGuard.GetProtectedString(3076);
            this.toolTip.SetToolTip(this.lblDirection1, resources.GetString(ActivationGuard.GetProtectedString(3094)));
            resources.ApplyResources(this.lblDirection2, ActivationGuard.GetProtectedString(3128));
            this.lblDirection2.Name = ActivationGuard.GetProtectedString(3128);
            this.toolTip.SetToolTip(this.lblDirection2, resources.GetString(ActivationGuard.GetProtectedString(3146)));
            resources.ApplyResources(this.rdoReverse, ActivationGuard.GetProtectedString(3180));
            this.rdoReverse.Name = ActivationGuard.GetProtectedString(3180);
            this.toolTip.SetToolTip(this.rdoReverse, resources.GetString(ActivationGuard.GetProtectedString(3206)));
            this.rdoReverse.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.rdoForward, ActivationGuard.GetProtectedString(3248));
            this.rdoForward.Checked = true;
            this.rdoForward.Name = ActivationGuard.GetProtectedString(3248);
            this.rdoForward.TabStop = true;
            this.toolTip.SetToolTip(this.rdoForward, resources.GetString(ActivationGuard.GetProtectedString(3274)));
            this.rdoForward.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.grpAdvanced, ActivationGuard.GetProtectedString(3316));
            this.grpAdvanced.Controls.Add(this.pnlAdvanced);
            this.grpAdvanced.Controls.Add(this.rdoAdvancedOn);
            this.grpAdvanced.Controls.Add(this.rdoAdvancedOff);
            this.grpAdvanced.Name = ActivationGuard.GetProtectedString(3316);
            this.grpAdvanced.TabStop = false;
            this.toolTip.SetToolTip(this.grpAdvanced, resources.GetString(ActivationGuard.GetProtectedString(3338)));
            resources.ApplyResources(this.pnlAdvanced, ActivationGuard.GetProtectedString(3376));
            this.pnlAdvanced.Controls.Add(this.nudAdvLowerLimit);
            this.pnlAdvanced.Controls.Add(this.lblAdvLowerLimit);
            this.pnlAdvanced.Controls.Add(this.nudAdvUpperLimit);
            this.pnlAdvanced.Controls.Add(this.lblAdvUpperLimit);
            this.pnlAdvanced.Controls.Add(this.lblAdvanced1);
            this.pnlAdvanced.Controls.Add(this.nudAdvTD);
            this.pnlAdvanced.Controls.Add(this.lblAdvanced2);
            this.pnlAdvanced.Controls.Add(this.lblAdvanced3);
            this.pnlAdvanced.Controls.Add(this.nudAdvFilterNum);
            this.pnlAdvanced.Controls.Add(this.lblAdvanced4);
            this.pnlAdvanced.Name = ActivationGuard.GetProtectedString(3376);
            this.toolTip.SetToolTip(this.pnlAdvanced, resources.GetString(ActivationGuard.GetProtectedString(3408)));
            resources.ApplyResources(this.nudAdvLowerLimit, ActivationGuard.GetProtectedString(3456));
            this.nudAdvLowerLimit.Maximum = 0x7fff;
            this.nudAdvLowerLimit.Minimum = -32767;
            this.nudAdvLowerLimit.Name = ActivationGuard.GetProtectedString(3456);
            this.toolTip.SetToolTip(this.nudAdvLowerLimit, resources.GetString(ActivationGuard.GetProtectedString(3492)));
            resources.ApplyResources(this.lblAdvLowerLimit, ActivationGuard.GetProtectedString(3544));
            this.lblAdvLowerLimit.Name = ActivationGuard.GetProtectedString(3544);
            this.toolTip.SetToolTip(this.lblAdvLowerLimit, resources.GetString(ActivationGuard.GetProtectedString(3562)));
            resources.ApplyResources(this.nudAdvUpperLimit, ActivationGuard.GetProtectedString(3596));
            this.nudAdvUpperLimit.Maximum = 0x7fff;
            this.nudAdvUpperLimit.Minimum = -32767;
            this.nudAdvUpperLimit.Name = ActivationGuard.GetProtectedString(3596);
            this.toolTip.SetToolTip(this.nudAdvUpperLimit, resources.GetString(ActivationGuard.GetProtectedString(3632)));
            this.nudAdvUpperLimit.Value = 0xfff;
            resources.ApplyResources(this.lblAdvUpperLimit, ActivationGuard.GetProtectedString(312));
            this.lblAdvUpperLimit.Name = ActivationGuard.GetProtectedString(312);
            this.toolTip.SetToolTip(this.lblAdvUpperLimit, resources.GetString(ActivationGuard.GetProtectedString(3684)));
            resources.ApplyResources(this.lblAdvanced1, ActivationGuard.GetProtectedString(3718));
            this.lblAdvanced1.Name = ActivationGuard.GetProtectedString(3718);
            this.toolTip.SetToolTip(this.lblAdvanced1, resources.GetString(ActivationGuard.GetProtectedString(3736)));
            resources.ApplyResources(this.nudAdvTD, ActivationGuard.GetProtectedString(3770));
            this.nudAdvTD.Name = ActivationGuard.GetProtectedString(3770);
            this.toolTip.SetToolTip(this.nudAdvTD, resources.GetString(ActivationGuard.GetProtectedString(3794)));
            this.nudAdvTD.Value = 50M;
            resources.ApplyResources(this.lblAdvanced2, ActivationGuard.GetProtectedString(3834));
            this.lblAdvanced2.Name = ActivationGuard.GetProtectedString(3834);
            this.toolTip.SetToolTip(this.lblAdvanced2, resources.GetString(ActivationGuard.GetProtectedString(3852)));
            resources.ApplyResources(this.lblAdvanced3, ActivationGuard.GetProtectedString(3886));
            this.lblAdvanced3.Name = ActivationGuard.GetProtectedString(3886);
            this.toolTip.SetToolTip(this.lblAdvanced3, resources.GetString(ActivationGuard.GetProtectedString(3902)));
            resources.ApplyResources(this.nudAdvFilterNum, ActivationGuard.GetProtectedString(3934));
            this.nudAdvFilterNum.Maximum = 99M;
            this.nudAdvFilterNum.Name = ActivationGuard.GetProtectedString(3934);
            this.toolTip.SetToolTip(this.nudAdvFilterNum, resources.GetString(ActivationGuard.GetProtectedString(3968)));
            resources.ApplyResources(this.lblAdvanced4, ActivationGuard.GetProtectedString(4018));
            this.lblAdvanced4.Name = ActivationGuard.GetProtectedString(4018);
            this.toolTip.SetToolTip(this.lblAdvanced4, resources.GetString(ActivationGuard.GetProtectedString(4036)));
            resources.ApplyResources(this.rdoAdvancedOn, ActivationGuard.GetProtectedString(4070));
            this.rdoAdvancedOn.Name = ActivationGuard.GetProtectedString(4070);
            this.toolTip.SetToolTip(this.rdoAdvancedOn, resources.GetString(ActivationGuard.GetProtectedString(4094)));
            this.rdoAdvancedOn.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.rdoAdvancedOff, ActivationGuard.GetProtectedString(4134));
            this.rdoAdvancedOff.Checked = true;
            this.rdoAdvancedOff.Name = ActivationGuard.GetProtectedString(4134);
            this.rdoAdvancedOff.TabStop = true;
            this.toolTip.SetToolTip(this.rdoAdvancedOff, resources.GetString(ActivationGuard.GetProtectedString(4156)));
            this.rdoAdvancedOff.UseVisualStyleBackColor = true;
            this.rdoAdvancedOff.CheckedChanged += new EventHandler(this.rdoAdvancedOff_CheckedChanged);
            resources.ApplyResources(this.grpOperand0, ActivationGuard.GetProtectedString(1156));
            this.grpOperand0.Controls.Add(this.txtOperand0);
            this.grpOperand0.Controls.Add(this.lblOperand0);
            this.grpOperand0.Name = ActivationGuard.GetProtectedString(1156);
            this.grpOperand0.TabStop = false;
            this.toolTip.SetToolTip(this.grpOperand0, resources.GetString(ActivationGuard.GetProtectedString(4194)));
            resources.ApplyResources(this.grpOperand1, ActivationGuard.GetProtectedString(1112));
            this.grpOperand1.Controls.Add(this.txtOperand1);
            this.grpOperand1.Controls.Add(this.lblOperand1);
            this.grpOperand1.Name = ActivationGuard.GetProtectedString(1112);
            this.grpOperand1.TabStop = false;
            this.toolTip.SetToolTip(this.grpOperand1, resources.GetString(ActivationGuard.GetProtectedString(4232)));
            resources.ApplyResources(this.grpOperand2, ActivationGuard.GetProtectedString(1134));
            this.grpOperand2.Controls.Add(this.txtOperand2);
            this.grpOperand2.Controls.Add(this.lblOperand2);
            this.grpOperand2.Name = ActivationGuard.GetProtectedString(1134);
            this.grpOperand2.TabStop = false;
            this.toolTip.SetToolTip(this.grpOperand2, resources.GetString(ActivationGuard.GetProtectedString(4270)));
            resources.ApplyResources(this.grpOperand3, ActivationGuard.GetProtectedString(1090));
            this.grpOperand3.Controls.Add(this.lblOperand3);
            this.grpOperand3.Controls.Add(this.txtOperand3);
            this.grpOperand3.Name = ActivationGuard.GetProtectedString(1090);
            this.grpOperand3.TabStop = false;
            this.toolTip.SetToolTip(this.grpOperand3, resources.GetString(ActivationGuard.GetProtectedString(4308)));
            resources.ApplyResources(this.grpOvershoot, ActivationGuard.GetProtectedString(4346));
            this.grpOvershoot.Controls.Add(this.pnlOvershoot);
            this.grpOvershoot.Controls.Add(this.rdoOvershootOn);
            this.grpOvershoot.Controls.Add(this.rdoOvershootOff);
            this.grpOvershoot.Name = ActivationGuard.GetProtectedString(4346);
            this.grpOvershoot.TabStop = false;
            this.toolTip.SetToolTip(this.grpOvershoot, resources.GetString(ActivationGuard.GetProtectedString(4376)));
            resources.ApplyResources(this.pnlOvershoot, ActivationGuard.GetProtectedString(4422));
            this.pnlOvershoot.Controls.Add(this.lblOvershoot1);
            this.pnlOvershoot.Controls.Add(this.nudNoOvershootCount);
            this.pnlOvershoot.Controls.Add(this.lblOvershoot2);
            this.pnlOvershoot.Controls.Add(this.nudNoOvershootAdd);
            this.pnlOvershoot.Controls.Add(this.lblOvershoot3);
            this.pnlOvershoot.Name = ActivationGuard.GetProtectedString(4422);
            this.toolTip.SetToolTip(this.pnlOvershoot, resources.GetString(ActivationGuard.GetProtectedString(4454)));
            resources.ApplyResources(this.lblOvershoot1, ActivationGuard.GetProtectedString(4502));
            this.lblOvershoot1.Name = ActivationGuard.GetProtectedString(4502);
            this.toolTip.SetToolTip(this.lblOvershoot1, resources.GetString(ActivationGuard.GetProtectedString(4520)));
            resources.ApplyResources(this.nudNoOvershootCount, ActivationGuard.GetProtectedString(4554));
            this.nudNoOvershootCount.Maximum = 0x7fff;
            this.nudNoOvershootCount.Name = ActivationGuard.GetProtectedString(4554);
            this.toolTip.SetToolTip(this.nudNoOvershootCount, resources.GetString(ActivationGuard.GetProtectedString(4596)));
            this.nudNoOvershootCount.Value = 15M;
            resources.ApplyResources(this.lblOvershoot2, ActivationGuard.GetProtectedString(4654));
            this.lblOvershoot2.Name = ActivationGuard.GetProtectedString(4654);
            this.toolTip.SetToolTip(this.lblOvershoot2, resources.GetString(ActivationGuard.GetProtectedString(4672)));
            resources.ApplyResources(this.nudNoOvershootAdd, ActivationGuard.GetProtectedString(4706));
            this.nudNoOvershootAdd.Minimum = 1M;
            this.nudNoOvershootAdd.Name = ActivationGuard.GetProtectedString(4706);
            this.toolTip.SetToolTip(this.nudNoOvershootAdd, resources.GetString(ActivationGuard.GetProtectedString(4744)));
            this.nudNoOvershootAdd.Value = 100M;
            resources.ApplyResources(this.lblOvershoot3, ActivationGuard.GetProtectedString(4798));
            this.lblOvershoot3.Name = ActivationGuard.GetProtectedString(4798);
            this.toolTip.SetToolTip(this.lblOvershoot3, resources.GetString(ActivationGuard.GetProtectedString(4816)));
            resources.ApplyResources(this.rdoOvershootOn, ActivationGuard.GetProtectedString(4850));
            this.rdoOvershootOn.Name = ActivationGuard.GetProtectedString(4850);
            this.toolTip.SetToolTip(this.rdoOvershootOn, resources.GetString(ActivationGuard.GetProtectedString(4882)));
            this.rdoOvershootOn.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.rdoOvershootOff, ActivationGuard.GetProtectedString(4930));
            this.rdoOvershootOff.Checked = true;
            this.rdoOvershootOff.Name = ActivationGuard.GetProtectedString(4930);
            this.rdoOvershootOff.TabStop = true;
            this.toolTip.SetToolTip(this.rdoOvershootOff, resources.GetString(ActivationGuard.GetProtectedString(4962)));
            this.rdoOvershootOff.UseVisualStyleBackColor = true;
            this.rdoOvershootOff.CheckedChanged += new EventHandler(this.rdoOvershootOff_CheckedChanged);
            this.toolTip.ToolTipIcon = ToolTipIcon.Info;
            this.toolTip.ToolTipTitle = ActivationGuard.GetProtectedString(5010);
            resources.ApplyResources(this.lblStatus, ActivationGuard.GetProtectedString(5020));
            this.lblStatus.ForeColor = Color.Red;
            this.lblStatus.Name = ActivationGuard.GetProtectedString(5020);
            this.toolTip.SetToolTip(this.lblStatus, resources.GetString(ActivationGuard.GetProtectedString(5048)));
            resources.ApplyResources(this.grpOperand4, ActivationGuard.GetProtectedString(330));
            this.grpOperand4.Controls.Add(this.txtOperand4);
            this.grpOperand4.Controls.Add(this.lblOperand4);
            this.grpOperand4.Name = ActivationGuard.GetProtectedString(330);
            this.grpOperand4.TabStop = false;
            this.toolTip.SetToolTip(this.grpOperand4, resources.GetString(ActivationGuard.GetProtectedString(5092)));
            resources.ApplyResources(this.txtOperand4, ActivationGuard.GetProtectedString(5130));
            this.txtOperand4.Name = ActivationGuard.GetProtectedString(5130);
            this.toolTip.SetToolTip(this.txtOperand4, resources.GetString(ActivationGuard.GetProtectedString(5150)));
            resources.ApplyResources(this.lblOperand4, ActivationGuard.GetProtectedString(5186));
            this.lblOperand4.Name = ActivationGuard.GetProtectedString(5186);
            this.toolTip.SetToolTip(this.lblOperand4, resources.GetString(ActivationGuard.GetProtectedString(5204)));
            resources.ApplyResources(this, ActivationGuard.GetProtectedString(140));
            base.Controls.Add(this.grpOperand4);
            base.Controls.Add(this.lblStatus);
            base.Controls.Add(this.grpOvershoot);
            base.Controls.Add(this.grpOperand3);
            base.Controls.Add(this.grpOperand2);
            base.Controls.Add(this.grpDirection);
            base.Controls.Add(this.grpOperand1);
            base.Controls.Add(this.grpOperand0);
            base.Controls.Add(this.grpBasic);
            base.Controls.Add(this.grpAdvanced);
            base.Name = ActivationGuard.GetProtectedString(5238);
            this.toolTip.SetToolTip(this, resources.GetString(ActivationGuard.GetProtectedString(5268)));
            base.Controls.SetChildIndex(this.btnOK, 0);
            base.Controls.SetChildIndex(this.btnCancel, 0);
            base.Controls.SetChildIndex(this.btnRead, 0);
            base.Controls.SetChildIndex(this.btnWrite, 0);
            base.Controls.SetChildIndex(this.grpAdvanced, 0);
            base.Controls.SetChildIndex(this.grpBasic, 0);
            base.Controls.SetChildIndex(this.grpOperand0, 0);
            base.Controls.SetChildIndex(this.grpOperand1, 0);
            base.Controls.SetChildIndex(this.grpDirection, 0);
            base.Controls.SetChildIndex(this.grpOperand2, 0);
            base.Controls.SetChildIndex(this.grpOperand3, 0);
            base.Controls.SetChildIndex(this.grpOvershoot, 0);
            base.Controls.SetChildIndex(this.lblStatus, 0);
            base.Controls.SetChildIndex(this.grpOperand4, 0);
            this.grpBasic.ResumeLayout(false);
            this.grpBasic.PerformLayout();
            this.pnlAutoTune.ResumeLayout(false);
            this.pnlAutoTune.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.nudAD).EndInit();
            this.pnlManual.ResumeLayout(false);
            this.pnlManual.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.nudTI).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.nudKP).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.nudTD).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.nudSampleTime).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.nudDeadSection).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.nudPIDLimit).EndInit();
            this.grpDirection.ResumeLayout(false);
            this.grpDirection.PerformLayout();
            this.grpAdvanced.ResumeLayout(false);
            this.grpAdvanced.PerformLayout();
            this.pnlAdvanced.ResumeLayout(false);
            this.pnlAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.nudAdvLowerLimit).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.nudAdvUpperLimit).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.nudAdvTD).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.nudAdvFilterNum).EndInit();
            this.grpOperand0.ResumeLayout(false);
            this.grpOperand0.PerformLayout();
            this.grpOperand1.ResumeLayout(false);
            this.grpOperand1.PerformLayout();
            this.grpOperand2.ResumeLayout(false);
            this.grpOperand2.PerformLayout();
            this.grpOperand3.ResumeLayout(false);
            this.grpOperand3.PerformLayout();
            this.grpOvershoot.ResumeLayout(false);
            this.grpOvershoot.PerformLayout();
            this.pnlOvershoot.ResumeLayout(false);
            this.pnlOvershoot.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.nudNoOvershootCount).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.nudNoOvershootAdd).EndInit();
            this.grpOperand4.ResumeLayout(false);
            this.grpOperand4.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// A typed view over the PID parameter words in OperandExpandList[0].CnfRegVal. Each
        /// property reads or writes the array directly each time; nothing is cached. Word map: 0–1
        /// sample time, 2 mode bits, 3 KP, 4 TI, 5 TD, 6 PIDLimit, 7 DeadSection, 8 AD, 9
        /// EnOvershoot, 10 NoOvershootAdd, 11 NoOvershootCount, 42–45 advanced settings.
        /// </summary>
        public class PIDInstDataZone
        {
            /// <summary>
            /// Number of 16-bit words in the block: 46, at indices 0 to 45. The highest index used,
            /// AdvLowerLimit, is 0x2d (45).
            /// </summary>
            public const int PIDParamBufSize = 0x2e;
            private PIDConfigForm form;
            private InstConfigData data;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public PIDInstDataZone(PIDConfigForm f) {
                this.form = f;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public PIDInstDataZone(InstConfigData Data) {
                this.data = Data;
            }

            /// <summary>
            /// The Data-constructed view uses its own InstConfigData. The form-constructed view
            /// leaves data null, so it reads form.InstExData again on every access and follows any
            /// later change to that property.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private InstConfigData GetData() {
                if (this.data == null) {
                    return this.form.InstExData;
                }
                return this.data;
            }

            /// <summary>
            /// A 32-bit value split low word first: word 0 holds the lower 16 bits and word 1 the
            /// upper 16. For example, 70000 (0x11170) is stored as word0 = 0x1170 and word1 = 1.
            /// </summary>
            public uint SampleTimer {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    // The low word is cast to ushort before the OR. Without the cast, a low word
                    // of 0x8000 or more would be sign-extended and would set all of the upper 16
                    // bits.
                    return (uint)((this.GetData().OperandExpandList[0].CnfRegVal[1] << 0x10) | (ushort)this.GetData().OperandExpandList[0].CnfRegVal[0]);
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this.GetData().OperandExpandList[0].CnfRegVal[0] = (short)(((uint)value) & 0xffffL);
                    this.GetData().OperandExpandList[0].CnfRegVal[1] = (short)((((uint)value) >> 0x10) & 0xffffL);
                }
            }

            /// <summary>
            /// Bit field used by the form: bit 0 is 1 for reverse direction, bit 7 is 1 for
            /// auto-tune and 0 for manual, and bit 15 is 1 when the advanced settings are on.
            /// </summary>
            public short ModeSet {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.GetData().OperandExpandList[0].CnfRegVal[2];
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this.GetData().OperandExpandList[0].CnfRegVal[2] = value;
                }
            }

            public short KP {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.GetData().OperandExpandList[0].CnfRegVal[3];
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this.GetData().OperandExpandList[0].CnfRegVal[3] = value;
                }
            }

            public short TI {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.GetData().OperandExpandList[0].CnfRegVal[4];
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this.GetData().OperandExpandList[0].CnfRegVal[4] = value;
                }
            }

            public short TD {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.GetData().OperandExpandList[0].CnfRegVal[5];
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this.GetData().OperandExpandList[0].CnfRegVal[5] = value;
                }
            }

            public short PIDLimit {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.GetData().OperandExpandList[0].CnfRegVal[6];
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this.GetData().OperandExpandList[0].CnfRegVal[6] = value;
                }
            }

            public short DeadSection {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.GetData().OperandExpandList[0].CnfRegVal[7];
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this.GetData().OperandExpandList[0].CnfRegVal[7] = value;
                }
            }

            /// <summary>
            /// The form writes only 0 or 1 here and treats only 1 as enabled.
            /// </summary>
            public short EnOvershoot {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.GetData().OperandExpandList[0].CnfRegVal[9];
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this.GetData().OperandExpandList[0].CnfRegVal[9] = value;
                }
            }

            /// <summary>
            /// Word 10 is read as a single value clamped to 1..100, with a zero low byte treated as
            /// 1. For example, a raw 0x0100 (256) has low byte 0 and returns 1, while 0x0101 (257)
            /// returns 100 after clamping.
            /// </summary>
            public short NoOvershootAdd {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    int num = this.GetData().OperandExpandList[0].CnfRegVal[10] & 0xff;
                    short num2 = (num != 0) ? this.GetData().OperandExpandList[0].CnfRegVal[10] : ((short)1);
                    if (num2 > 100) {
                        num2 = 100;
                    }
                    else if (num2 < 1) {
                        num2 = 1;
                    }
                    return num2;
                }
                // The value is clamped to 1..100 before storing, and the whole word is written,
                // which replaces any high byte set by SetOvershootHighByte.
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    if (value > 100) {
                        value = 100;
                    }
                    else if (value < 1) {
                        value = 1;
                    }
                    this.GetData().OperandExpandList[0].CnfRegVal[10] = value;
                }
            }

            /// <summary>
            /// Keeps the low byte and ORs in value shifted left by 8. Bits of value above bit 7
            /// would shift out of the 16-bit word.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void SetOvershootHighByte(short value) {
                this.GetData().OperandExpandList[0].CnfRegVal[10] = (short)(this.GetData().OperandExpandList[0].CnfRegVal[10] & 0xff);
                this.GetData().OperandExpandList[0].CnfRegVal[10] = (short)(this.GetData().OperandExpandList[0].CnfRegVal[10] | ((short)(value << 8)));
            }

            /// <summary>
            /// Masks value to 8 bits and keeps the high byte, so setting 1 on a word of 0x0100
            /// gives 0x0101.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void SetOvershootLowByte(short value) {
                value = (short)(value & 0xff);
                this.GetData().OperandExpandList[0].CnfRegVal[10] = (short)(this.GetData().OperandExpandList[0].CnfRegVal[10] & 0xff00);
                this.GetData().OperandExpandList[0].CnfRegVal[10] = (short)(this.GetData().OperandExpandList[0].CnfRegVal[10] | value);
            }

            public short NoOvershootCount {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.GetData().OperandExpandList[0].CnfRegVal[11];
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this.GetData().OperandExpandList[0].CnfRegVal[11] = value;
                }
            }

            /// <summary>
            /// Stored as a signed word but exposed as unsigned, so the full 0–65535 range
            /// round-trips. For example, 50000 is stored as -15536 and read back as 50000.
            /// </summary>
            public ushort AD {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return (ushort)this.GetData().OperandExpandList[0].CnfRegVal[8];
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this.GetData().OperandExpandList[0].CnfRegVal[8] = (short)value;
                }
            }

            /// <summary>
            /// The advanced settings live at the end of the block, words 42 to 45. The words
            /// between 12 and 41 are not touched by this view.
            /// </summary>
            public short AdvFilterNum {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.GetData().OperandExpandList[0].CnfRegVal[0x2a];
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this.GetData().OperandExpandList[0].CnfRegVal[0x2a] = value;
                }
            }

            public short AdvTD {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.GetData().OperandExpandList[0].CnfRegVal[0x2b];
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this.GetData().OperandExpandList[0].CnfRegVal[0x2b] = value;
                }
            }

            public short AdvUpperLimit {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.GetData().OperandExpandList[0].CnfRegVal[0x2c];
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this.GetData().OperandExpandList[0].CnfRegVal[0x2c] = value;
                }
            }

            public short AdvLowerLimit {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get {
                    return this.GetData().OperandExpandList[0].CnfRegVal[0x2d];
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set {
                    this.GetData().OperandExpandList[0].CnfRegVal[0x2d] = value;
                }
            }

            /// <summary>
            /// Writes the starting block for a new instruction: manual mode, forward direction,
            /// advanced off, overshoot off, all tuning values 0, NoOvershootCount 15, AdvTD 50 and
            /// AdvUpperLimit 0xfff. The ModeSet bits are cleared one at a time, so any other bits
            /// already in word 2 survive.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public static void InitDefaultValue(InstConfigData Data) {
                PIDConfigForm.PIDInstDataZone zone = new PIDConfigForm.PIDInstDataZone(Data);
                zone.ModeSet = (short)AppHelper.SetBit(zone.ModeSet, 0, 0);
                zone.ModeSet = (short)AppHelper.SetBit(zone.ModeSet, 0, 7);
                zone.ModeSet = (short)AppHelper.SetBit(zone.ModeSet, 0, 15);
                zone.SampleTimer = 0;
                zone.KP = 0;
                zone.TI = 0;
                zone.TD = 0;
                zone.PIDLimit = 0;
                zone.DeadSection = 0;
                zone.EnOvershoot = 0;
                // Together with the next line this leaves word 10 as 0x0101 (257), which the
                // NoOvershootAdd getter reports as 100 after clamping.
                zone.SetOvershootHighByte(1);
                zone.SetOvershootLowByte(1);
                zone.NoOvershootCount = 15;
                zone.AdvFilterNum = 0;
                zone.AdvTD = 50;
                zone.AdvUpperLimit = 0xfff;
                zone.AdvLowerLimit = 0;
                zone.AD = 0;
            }
        }

        /// <summary>
        /// Lets ReadRegisterInfo pass SetStatusText to Control.Invoke, so the status label is
        /// written on the UI thread.
        /// </summary>
        private delegate void StatusTextSetter(string str);
    }
}
