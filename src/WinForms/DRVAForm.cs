/*
 * Edits one ladder instruction that has four operand boxes plus a block of pulse and speed
 * parameters, in a 16-bit or a 32-bit form. GetInstance hands out one reused form, normalises the
 * instruction text and passes it to the base class's InitForm. SetInstruction picks the width and
 * fills the operand boxes from the ladder node, and UpdateRanges then fits each NumericUpDown to
 * that width. InstDataZoneToControlVal and ControlValToInstDataZone move values between the
 * controls and the operand registers through the nested DRVAInstDataZone, and GetInstStr rebuilds
 * the instruction text from the width and the operands.
 */
namespace ELSAREL.LorsaTix.WinForms
{
    using ELSAREL.LorsaTix.PLCforms;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class DRVAForm : InstCfgBaseForm
    {
        /// <summary>
        /// Single shared form. It is replaced only when it is null or has been disposed, so any
        /// other caller of GetInstance gets this same window and its current control state.
        /// </summary>
        private static DRVAForm instance;
        private IContainer components;
        private TextBox txtOperand4;
        private Label lblOperand4;
        private TextBox txtOperand3;
        private Label lblOperand3;
        private TextBox txtOperand2;
        private Label lblOperand2;
        private TextBox txtOperand1;
        private Label lblOperand1;
        private GroupBox grpInstruction;
        private RadioButton rdo16Bit;
        private RadioButton rdo32Bit;
        private GroupBox grpPulse;
        private NumericUpDown numFrequency;
        private Label lblFrequency;
        private NumericUpDown numPulseCount;
        private Label lblPulseCount;
        private GroupBox grpSpeed;
        private NumericUpDown numHighestSpeed;
        private Label lblHighestSpeed;
        private NumericUpDown numAccelerationTime;
        private Label lblAccelerationTime;
        private NumericUpDown numDecelerationTime;
        private NumericUpDown numBaseSpeed;
        private Label lblBaseSpeed;
        private NumericUpDown numClearSignalReg;
        private Label lblClearSignalReg;
        private Label lblDecelerationTime;

        /// <summary>
        /// The form is reused, and the text is checked against two accepted prefixes after
        /// upper-casing. Any other text is replaced by a fixed default before InitForm runs, so the
        /// form never starts from an instruction it cannot show.
        /// </summary>
        public static DRVAForm GetInstance(string InstStr, Ladder mLad, int mRowIndex, int mColIndex)
        {
            if ((instance == null) || instance.IsDisposed)
            {
                instance = new DRVAForm();
            }
            string str = InstStr.ToUpper();
            // The length tests keep Substring from throwing on short input. For example, a
            // three-character string fails both tests and takes the default branch.
            if (((str.Length < 4) || (str.Substring(0, 4) != Resources2.ActivationGuard.GetProtectedString(0x1546))) && ((str.Length < 5) || (str.Substring(0, 5) != Resources2.ActivationGuard.GetProtectedString(0x1552))))
            {
                InstStr = Resources2.ActivationGuard.GetProtectedString(0x244);
            }
            instance.InitForm(InstStr, Resources2.ActivationGuard.GetProtectedString(0x15ca), mLad, mRowIndex, mColIndex, true);
            return instance;
        }

        public DRVAForm()
        {
            this.components = null;
            this.InitializeComponent();
        }

        /// <summary>
        /// Both radio buttons share this handler. Switching the width re-fits the pulse count and
        /// frequency ranges at once.
        /// </summary>
        private void rdoBitWidth_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateRanges();
        }

        /// <summary>
        /// Pulse count and frequency get the 16-bit or the 32-bit signed range to match the radio
        /// button. HighestSpeed always gets the 32-bit range, because it is stored in two
        /// registers. The other fields always get the 16-bit range. NumericUpDown clamps its
        /// current value when the range shrinks, so switching to 16-bit pulls a value such as
        /// 100000 down to 32767.
        /// </summary>
        private void UpdateRanges()
        {
            if (this.rdo16Bit.Checked)
            {
                this.numPulseCount.Minimum = -32768M;
                this.numPulseCount.Maximum = 32767M;
                this.numFrequency.Minimum = -32768M;
                this.numFrequency.Maximum = 32767M;
            }
            else
            {
                this.numPulseCount.Minimum = -2147483648M;
                this.numPulseCount.Maximum = 2147483647M;
                this.numFrequency.Minimum = -2147483648M;
                this.numFrequency.Maximum = 2147483647M;
            }
            this.numBaseSpeed.Minimum = -32768M;
            this.numBaseSpeed.Maximum = 32767M;
            this.numHighestSpeed.Minimum = -2147483648M;
            this.numHighestSpeed.Maximum = 2147483647M;
            this.numAccelerationTime.Minimum = -32768M;
            this.numAccelerationTime.Maximum = 32767M;
            this.numDecelerationTime.Minimum = -32768M;
            this.numDecelerationTime.Maximum = 32767M;
            this.numClearSignalReg.Minimum = -32768M;
            this.numClearSignalReg.Maximum = 32767M;
        }

        /// <summary>
        /// Only the registers for the chosen width are written. In 16-bit mode the high word of
        /// pulse count and frequency is left as it was. The decimal-to-int casts cannot overflow,
        /// because UpdateRanges keeps every value inside the int range.
        /// </summary>
        protected override void ControlValToInstDataZone(ref InstConfigData Data)
        {
            DRVAInstDataZone zone = new DRVAInstDataZone(Data);
            if (this.rdo16Bit.Checked)
            {
                zone.PlsNum16 = (int) this.numPulseCount.Value;
                zone.Freq16 = (int) this.numFrequency.Value;
            }
            else
            {
                zone.PlsNum32 = (int) this.numPulseCount.Value;
                zone.Freq32 = (int) this.numFrequency.Value;
            }
            zone.BaseSpeed = (int) this.numBaseSpeed.Value;
            zone.HighestSpeed = (int) this.numHighestSpeed.Value;
            zone.AccelerationTime = (int) this.numAccelerationTime.Value;
            zone.DecelerationTime = (int) this.numDecelerationTime.Value;
            zone.ClearSignalReg = (int) this.numClearSignalReg.Value;
        }

        /// <summary>
        /// The 16-bit or 32-bit accessors are chosen from the radio button, so the width must
        /// already match the data before this runs. A value outside a control's range is shown as
        /// that control's Minimum instead of letting the Value setter throw. For example, while the
        /// designer range of 0 to 0xffff is still in force, a stored -5 shows as 0.
        /// </summary>
        protected override void InstDataZoneToControlVal(InstConfigData Data)
        {
            DRVAInstDataZone zone = new DRVAInstDataZone(Data);
            if (this.rdo16Bit.Checked)
            {
                this.numFrequency.Value = (zone.Freq16 >= this.numFrequency.Minimum) && (zone.Freq16 <= this.numFrequency.Maximum) ? ((decimal) zone.Freq16) : this.numFrequency.Minimum;
                this.numPulseCount.Value = (zone.PlsNum16 >= this.numPulseCount.Minimum) && (zone.PlsNum16 <= this.numPulseCount.Maximum) ? ((decimal) zone.PlsNum16) : this.numPulseCount.Minimum;
            }
            else
            {
                this.numFrequency.Value = (zone.Freq32 >= this.numFrequency.Minimum) && (zone.Freq32 <= this.numFrequency.Maximum) ? ((decimal) zone.Freq32) : this.numFrequency.Minimum;
                this.numPulseCount.Value = (zone.PlsNum32 >= this.numPulseCount.Minimum) && (zone.PlsNum32 <= this.numPulseCount.Maximum) ? ((decimal) zone.PlsNum32) : this.numPulseCount.Minimum;
            }
            this.numBaseSpeed.Value = (zone.BaseSpeed >= this.numBaseSpeed.Minimum) && (zone.BaseSpeed <= this.numBaseSpeed.Maximum) ? ((decimal) zone.BaseSpeed) : this.numBaseSpeed.Minimum;
            this.numHighestSpeed.Value = (zone.HighestSpeed >= this.numHighestSpeed.Minimum) && (zone.HighestSpeed <= this.numHighestSpeed.Maximum) ? ((decimal) zone.HighestSpeed) : this.numHighestSpeed.Minimum;
            this.numAccelerationTime.Value = (zone.AccelerationTime >= this.numAccelerationTime.Minimum) && (zone.AccelerationTime <= this.numAccelerationTime.Maximum) ? ((decimal) zone.AccelerationTime) : this.numAccelerationTime.Minimum;
            this.numDecelerationTime.Value = (zone.DecelerationTime >= this.numDecelerationTime.Minimum) && (zone.DecelerationTime <= this.numDecelerationTime.Maximum) ? ((decimal) zone.DecelerationTime) : this.numDecelerationTime.Minimum;
            this.numClearSignalReg.Value = (zone.ClearSignalReg >= this.numClearSignalReg.Minimum) && (zone.ClearSignalReg <= this.numClearSignalReg.Maximum) ? ((decimal) zone.ClearSignalReg) : this.numClearSignalReg.Minimum;
        }

        /// <summary>
        /// The radio button is set first, and its CheckedChanged handler re-fits the ranges. The
        /// boxes are then cleared and refilled from the node's operands 0 to 3.
        /// </summary>
        protected override void SetInstruction()
        {
            LadNode ladNode = base.InstExData.GetLadNode();
            // Any operator other than this one is treated as the 32-bit form.
            if (ladNode.Operator == Resources2.ActivationGuard.GetProtectedString(0x1546))
            {
                this.rdo16Bit.Checked = true;
            }
            else
            {
                this.rdo32Bit.Checked = true;
            }
            this.SetTxtErr_None();
            this.txtOperand1.Text = ladNode.GetStrOperand(0);
            this.txtOperand2.Text = ladNode.GetStrOperand(1);
            this.txtOperand3.Text = ladNode.GetStrOperand(2);
            this.txtOperand4.Text = ladNode.GetStrOperand(3);
        }

        /// <summary>
        /// Ranges are applied on load because the designer leaves every NumericUpDown at 0 to
        /// 0xffff.
        /// </summary>
        private void DRVAForm_Load(object sender, EventArgs e)
        {
            this.UpdateRanges();
        }

        /// <summary>
        /// Blanks all four operand boxes. SetInstruction relies on this before it writes the node's
        /// operands.
        /// </summary>
        protected override void SetTxtErr_None()
        {
            this.txtOperand2.Text = "";
            this.txtOperand1.Text = "";
            this.txtOperand3.Text = "";
            this.txtOperand4.Text = "";
        }

        /// <summary>
        /// The 32-bit form adds a prefix string that the 16-bit form leaves out. A fixed string
        /// follows, and then the four operand texts joined by one separator string, in operand
        /// order.
        /// </summary>
        protected override string GetInstStr()
        {
            string str = this.rdo16Bit.Checked ? "" : Resources2.ActivationGuard.GetProtectedString(0x2ae);
            return (str + Resources2.ActivationGuard.GetProtectedString(0x15ee) + this.txtOperand1.Text + Resources2.ActivationGuard.GetProtectedString(706) + this.txtOperand2.Text + Resources2.ActivationGuard.GetProtectedString(706) + this.txtOperand3.Text + Resources2.ActivationGuard.GetProtectedString(706) + this.txtOperand4.Text);
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each control's resources and Name come from strings looked up by key. Layout is
        /// suspended, and each NumericUpDown is put in BeginInit, until every control is set.
        /// Moving the groups to child index 0 last places them in front of the base form's buttons.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DRVAForm));
            this.txtOperand4 = new TextBox();
            this.lblOperand4 = new Label();
            this.txtOperand3 = new TextBox();
            this.lblOperand3 = new Label();
            this.txtOperand2 = new TextBox();
            this.lblOperand2 = new Label();
            this.txtOperand1 = new TextBox();
            this.lblOperand1 = new Label();
            this.grpInstruction = new GroupBox();
            this.rdo16Bit = new RadioButton();
            this.rdo32Bit = new RadioButton();
            this.grpPulse = new GroupBox();
            this.numFrequency = new NumericUpDown();
            this.lblFrequency = new Label();
            this.numPulseCount = new NumericUpDown();
            this.lblPulseCount = new Label();
            this.grpSpeed = new GroupBox();
            this.numHighestSpeed = new NumericUpDown();
            this.lblHighestSpeed = new Label();
            this.numAccelerationTime = new NumericUpDown();
            this.lblAccelerationTime = new Label();
            this.numDecelerationTime = new NumericUpDown();
            this.numBaseSpeed = new NumericUpDown();
            this.lblBaseSpeed = new Label();
            this.numClearSignalReg = new NumericUpDown();
            this.lblClearSignalReg = new Label();
            this.lblDecelerationTime = new Label();
            this.grpInstruction.SuspendLayout();
            this.grpPulse.SuspendLayout();
            this.numFrequency.BeginInit();
            this.numPulseCount.BeginInit();
            this.grpSpeed.SuspendLayout();
            this.numHighestSpeed.BeginInit();
            this.numAccelerationTime.BeginInit();
            this.numDecelerationTime.BeginInit();
            this.numBaseSpeed.BeginInit();
            this.numClearSignalReg.BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(base.btnCancel, Resources2.ActivationGuard.GetProtectedString(0x68));
            resources.ApplyResources(base.btnWrite, Resources2.ActivationGuard.GetProtectedString(0x42));
            resources.ApplyResources(base.btnRead, Resources2.ActivationGuard.GetProtectedString(0x56));
            resources.ApplyResources(base.btnOK, Resources2.ActivationGuard.GetProtectedString(0x7e));
            resources.ApplyResources(this.txtOperand4, Resources2.ActivationGuard.GetProtectedString(0xbc));
            this.txtOperand4.Name = Resources2.ActivationGuard.GetProtectedString(0xbc);
            resources.ApplyResources(this.lblOperand4, Resources2.ActivationGuard.GetProtectedString(200));
            this.lblOperand4.Name = Resources2.ActivationGuard.GetProtectedString(200);
            resources.ApplyResources(this.txtOperand3, Resources2.ActivationGuard.GetProtectedString(0xda));
            this.txtOperand3.Name = Resources2.ActivationGuard.GetProtectedString(0xda);
            resources.ApplyResources(this.lblOperand3, Resources2.ActivationGuard.GetProtectedString(0xec));
            this.lblOperand3.Name = Resources2.ActivationGuard.GetProtectedString(0xec);
            resources.ApplyResources(this.txtOperand2, Resources2.ActivationGuard.GetProtectedString(0xfe));
            this.txtOperand2.Name = Resources2.ActivationGuard.GetProtectedString(0xfe);
            resources.ApplyResources(this.lblOperand2, Resources2.ActivationGuard.GetProtectedString(0x110));
            this.lblOperand2.Name = Resources2.ActivationGuard.GetProtectedString(0x110);
            resources.ApplyResources(this.txtOperand1, Resources2.ActivationGuard.GetProtectedString(0x122));
            this.txtOperand1.Name = Resources2.ActivationGuard.GetProtectedString(0x122);
            resources.ApplyResources(this.lblOperand1, Resources2.ActivationGuard.GetProtectedString(0x138));
            this.lblOperand1.Name = Resources2.ActivationGuard.GetProtectedString(0x138);
            resources.ApplyResources(this.grpInstruction, Resources2.ActivationGuard.GetProtectedString(330));
            this.grpInstruction.Controls.Add(this.txtOperand4);
            this.grpInstruction.Controls.Add(this.txtOperand3);
            this.grpInstruction.Controls.Add(this.lblOperand4);
            this.grpInstruction.Controls.Add(this.txtOperand2);
            this.grpInstruction.Controls.Add(this.lblOperand3);
            this.grpInstruction.Controls.Add(this.rdo16Bit);
            this.grpInstruction.Controls.Add(this.rdo32Bit);
            this.grpInstruction.Controls.Add(this.lblOperand2);
            this.grpInstruction.Controls.Add(this.txtOperand1);
            this.grpInstruction.Controls.Add(this.lblOperand1);
            this.grpInstruction.Name = Resources2.ActivationGuard.GetProtectedString(330);
            this.grpInstruction.TabStop = false;
            resources.ApplyResources(this.rdo16Bit, Resources2.ActivationGuard.GetProtectedString(0x160));
            this.rdo16Bit.Checked = true;
            this.rdo16Bit.Name = Resources2.ActivationGuard.GetProtectedString(0x160);
            this.rdo16Bit.TabStop = true;
            this.rdo16Bit.UseVisualStyleBackColor = true;
            this.rdo16Bit.CheckedChanged += new EventHandler(this.rdoBitWidth_CheckedChanged);
            resources.ApplyResources(this.rdo32Bit, Resources2.ActivationGuard.GetProtectedString(0x16e));
            this.rdo32Bit.Name = Resources2.ActivationGuard.GetProtectedString(0x16e);
            this.rdo32Bit.UseVisualStyleBackColor = true;
            this.rdo32Bit.CheckedChanged += new EventHandler(this.rdoBitWidth_CheckedChanged);
            resources.ApplyResources(this.grpPulse, Resources2.ActivationGuard.GetProtectedString(0x17c));
            this.grpPulse.Controls.Add(this.numFrequency);
            this.grpPulse.Controls.Add(this.lblFrequency);
            this.grpPulse.Controls.Add(this.numPulseCount);
            this.grpPulse.Controls.Add(this.lblPulseCount);
            this.grpPulse.Name = Resources2.ActivationGuard.GetProtectedString(0x17c);
            this.grpPulse.TabStop = false;
            resources.ApplyResources(this.numFrequency, Resources2.ActivationGuard.GetProtectedString(400));
            this.numFrequency.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.numFrequency.Maximum = new decimal(new int[] { 0xffff, 0, 0, 0 });
            this.numFrequency.Name = Resources2.ActivationGuard.GetProtectedString(400);
            resources.ApplyResources(this.lblFrequency, Resources2.ActivationGuard.GetProtectedString(0x1b0));
            this.lblFrequency.Name = Resources2.ActivationGuard.GetProtectedString(0x1b0);
            resources.ApplyResources(this.numPulseCount, Resources2.ActivationGuard.GetProtectedString(0x1c0));
            this.numPulseCount.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.numPulseCount.Maximum = new decimal(new int[] { 0xffff, 0, 0, 0 });
            this.numPulseCount.Name = Resources2.ActivationGuard.GetProtectedString(0x1c0);
            resources.ApplyResources(this.lblPulseCount, Resources2.ActivationGuard.GetProtectedString(0x1e0));
            this.lblPulseCount.Name = Resources2.ActivationGuard.GetProtectedString(0x1e0);
            resources.ApplyResources(this.grpSpeed, Resources2.ActivationGuard.GetProtectedString(0xcf4));
            this.grpSpeed.Controls.Add(this.numHighestSpeed);
            this.grpSpeed.Controls.Add(this.lblHighestSpeed);
            this.grpSpeed.Controls.Add(this.numAccelerationTime);
            this.grpSpeed.Controls.Add(this.lblAccelerationTime);
            this.grpSpeed.Controls.Add(this.numDecelerationTime);
            this.grpSpeed.Controls.Add(this.numBaseSpeed);
            this.grpSpeed.Controls.Add(this.lblBaseSpeed);
            this.grpSpeed.Controls.Add(this.numClearSignalReg);
            this.grpSpeed.Controls.Add(this.lblClearSignalReg);
            this.grpSpeed.Controls.Add(this.lblDecelerationTime);
            this.grpSpeed.Name = Resources2.ActivationGuard.GetProtectedString(0xcf4);
            this.grpSpeed.TabStop = false;
            resources.ApplyResources(this.numHighestSpeed, Resources2.ActivationGuard.GetProtectedString(0x15fc));
            this.numHighestSpeed.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.numHighestSpeed.Maximum = new decimal(new int[] { 0xffff, 0, 0, 0 });
            this.numHighestSpeed.Name = Resources2.ActivationGuard.GetProtectedString(0x15fc);
            resources.ApplyResources(this.lblHighestSpeed, Resources2.ActivationGuard.GetProtectedString(0x8f2));
            this.lblHighestSpeed.Name = Resources2.ActivationGuard.GetProtectedString(0x8f2);
            resources.ApplyResources(this.numAccelerationTime, Resources2.ActivationGuard.GetProtectedString(0x161c));
            this.numAccelerationTime.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.numAccelerationTime.Maximum = new decimal(new int[] { 0xffff, 0, 0, 0 });
            this.numAccelerationTime.Name = Resources2.ActivationGuard.GetProtectedString(0x161c);
            resources.ApplyResources(this.lblAccelerationTime, Resources2.ActivationGuard.GetProtectedString(0x9a2));
            this.lblAccelerationTime.Name = Resources2.ActivationGuard.GetProtectedString(0x9a2);
            resources.ApplyResources(this.numDecelerationTime, Resources2.ActivationGuard.GetProtectedString(0x163c));
            this.numDecelerationTime.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.numDecelerationTime.Maximum = new decimal(new int[] { 0xffff, 0, 0, 0 });
            this.numDecelerationTime.Name = Resources2.ActivationGuard.GetProtectedString(0x163c);
            resources.ApplyResources(this.numBaseSpeed, Resources2.ActivationGuard.GetProtectedString(0x165c));
            this.numBaseSpeed.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.numBaseSpeed.Maximum = new decimal(new int[] { 0xffff, 0, 0, 0 });
            this.numBaseSpeed.Name = Resources2.ActivationGuard.GetProtectedString(0x165c);
            resources.ApplyResources(this.lblBaseSpeed, Resources2.ActivationGuard.GetProtectedString(0x862));
            this.lblBaseSpeed.Name = Resources2.ActivationGuard.GetProtectedString(0x862);
            resources.ApplyResources(this.numClearSignalReg, Resources2.ActivationGuard.GetProtectedString(0x167c));
            this.numClearSignalReg.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.numClearSignalReg.Maximum = new decimal(new int[] { 0xffff, 0, 0, 0 });
            this.numClearSignalReg.Name = Resources2.ActivationGuard.GetProtectedString(0x167c);
            resources.ApplyResources(this.lblClearSignalReg, Resources2.ActivationGuard.GetProtectedString(0xbac));
            this.lblClearSignalReg.Name = Resources2.ActivationGuard.GetProtectedString(0xbac);
            resources.ApplyResources(this.lblDecelerationTime, Resources2.ActivationGuard.GetProtectedString(0x892));
            this.lblDecelerationTime.Name = Resources2.ActivationGuard.GetProtectedString(0x892);
            resources.ApplyResources(this, Resources2.ActivationGuard.GetProtectedString(140));
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.grpSpeed);
            base.Controls.Add(this.grpInstruction);
            base.Controls.Add(this.grpPulse);
            base.Name = Resources2.ActivationGuard.GetProtectedString(0x169c);
            base.Load += new EventHandler(this.DRVAForm_Load);
            base.Controls.SetChildIndex(base.btnOK, 0);
            base.Controls.SetChildIndex(base.btnCancel, 0);
            base.Controls.SetChildIndex(base.btnRead, 0);
            base.Controls.SetChildIndex(base.btnWrite, 0);
            base.Controls.SetChildIndex(this.grpPulse, 0);
            base.Controls.SetChildIndex(this.grpInstruction, 0);
            base.Controls.SetChildIndex(this.grpSpeed, 0);
            this.grpInstruction.ResumeLayout(false);
            this.grpInstruction.PerformLayout();
            this.grpPulse.ResumeLayout(false);
            this.grpPulse.PerformLayout();
            this.numFrequency.EndInit();
            this.numPulseCount.EndInit();
            this.grpSpeed.ResumeLayout(false);
            this.grpSpeed.PerformLayout();
            this.numHighestSpeed.EndInit();
            this.numAccelerationTime.EndInit();
            this.numDecelerationTime.EndInit();
            this.numBaseSpeed.EndInit();
            this.numClearSignalReg.EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Reads and writes one field at a time directly in the operand registers, with no cached
        /// copy. Each 32-bit value spans two adjacent 16-bit registers, with the low word in the
        /// lower index.
        /// </summary>
        public class DRVAInstDataZone
        {
            /// <summary>
            /// Used only when data is null, that is, when the zone was built from a form.
            /// </summary>
            private DRVAForm form;
            /// <summary>
            /// Set only by the InstConfigData constructor. It takes precedence over the form's
            /// InstExData.
            /// </summary>
            private InstConfigData data;

            public DRVAInstDataZone(DRVAForm f)
            {
                this.form = f;
            }

            public DRVAInstDataZone(InstConfigData Data)
            {
                this.data = Data;
            }

            private InstConfigData GetData()
            {
                if (this.data == null)
                {
                    return this.form.InstExData;
                }
                return this.data;
            }

            /// <summary>
            /// The register is sign-extended into an int on read. On write the value is truncated
            /// to 16 bits, so 40000 would be stored as -25536.
            /// </summary>
            public int Freq16
            {
                get
                {
                    return this.GetData().OperandExpandList[1].CnfRegVal[0];
                }
                set
                {
                    this.GetData().OperandExpandList[1].CnfRegVal[0] = (short)value;
                }
            }

            public int Freq32
            {
                get
                {
                    // Masking both words with 0xffff stops the low word's sign from leaking into
                    // the result. For example, high = 1 and low = -32768 (0x8000) give 0x10000 +
                    // 0x8000 = 98304. Without the mask the result would be 65536 - 32768 = 32768.
                    return (((this.GetData().OperandExpandList[1].CnfRegVal[1] & 0xffff) << 0x10) + (this.GetData().OperandExpandList[1].CnfRegVal[0] & 0xffff));
                }
                set
                {
                    // Reverses the getter. Storing 98304 gives a low word of (short)0x8000 =
                    // -32768 and a high word of 98304 >> 16 = 1.
                    this.GetData().OperandExpandList[1].CnfRegVal[0] = (short)(value & 0xffff);
                    this.GetData().OperandExpandList[1].CnfRegVal[1] = (short)(value >> 0x10);
                }
            }

            public int PlsNum16
            {
                get
                {
                    return this.GetData().OperandExpandList[0].CnfRegVal[0];
                }
                set
                {
                    this.GetData().OperandExpandList[0].CnfRegVal[0] = (short)value;
                }
            }

            /// <summary>
            /// Uses the same two-register packing as Freq32, but on operand 0.
            /// </summary>
            public int PlsNum32
            {
                get
                {
                    return (((this.GetData().OperandExpandList[0].CnfRegVal[1] & 0xffff) << 0x10) + (this.GetData().OperandExpandList[0].CnfRegVal[0] & 0xffff));
                }
                set
                {
                    this.GetData().OperandExpandList[0].CnfRegVal[0] = (short)(value & 0xffff);
                    this.GetData().OperandExpandList[0].CnfRegVal[1] = (short)(value >> 0x10);
                }
            }

            public int BaseSpeed
            {
                get
                {
                    return this.GetData().OperandExpandList[2].CnfRegVal[0];
                }
                set
                {
                    this.GetData().OperandExpandList[2].CnfRegVal[0] = (short)value;
                }
            }

            /// <summary>
            /// Shares operand 2 with BaseSpeed in register 0. Here register 1 is the low word and
            /// register 2 is the high word. For example, high = -1 and low = -1 give 0xFFFF0000 +
            /// 0xFFFF, which wraps to -1.
            /// </summary>
            public int HighestSpeed
            {
                get
                {
                    return (((this.GetData().OperandExpandList[2].CnfRegVal[2] & 0xffff) << 0x10) + (this.GetData().OperandExpandList[2].CnfRegVal[1] & 0xffff));
                }
                set
                {
                    this.GetData().OperandExpandList[2].CnfRegVal[1] = (short)(value & 0xffff);
                    this.GetData().OperandExpandList[2].CnfRegVal[2] = (short)(value >> 0x10);
                }
            }

            /// <summary>
            /// Register 6 of operand 2. DecelerationTime sits next to it in register 7.
            /// </summary>
            public int AccelerationTime
            {
                get
                {
                    return this.GetData().OperandExpandList[2].CnfRegVal[6];
                }
                set
                {
                    this.GetData().OperandExpandList[2].CnfRegVal[6] = (short)value;
                }
            }

            public int DecelerationTime
            {
                get
                {
                    return this.GetData().OperandExpandList[2].CnfRegVal[7];
                }
                set
                {
                    this.GetData().OperandExpandList[2].CnfRegVal[7] = (short)value;
                }
            }

            public int ClearSignalReg
            {
                get
                {
                    return this.GetData().OperandExpandList[3].CnfRegVal[0];
                }
                set
                {
                    this.GetData().OperandExpandList[3].CnfRegVal[0] = (short)value;
                }
            }
        }
    }
}
