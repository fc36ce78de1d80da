/*
 * Configuration dialog for the PWM and DPWM ladder instructions, built on InstCfgBaseForm. The
 * operand text boxes form the instruction text, while two numeric boxes hold the pulse width and
 * the period in the instruction's data zone. The 16/32-bit radio chooses the instruction name, the
 * numeric limits, and whether each value takes one register or two. PWMInstDataZone writes into
 * the CnfRegVal arrays it reaches through the given data, so its setters change those arrays in
 * place.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ELSAREL.LorsaTix;
using ELSAREL.LorsaTix.PLCforms;

namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// PWM 脉宽调制输出配置：PWM S1(脉宽) S2(周期) D(输出)。
    /// 数据区按 LadderInstructionHelper.ApplyDefaultOperands：[0] 脉宽、[1] 周期，16 位各 1 个寄存器（PWM），32 位各 2 个（PWMS）。
    /// </summary>
    public class PWMForm : InstCfgBaseForm
    {
        private static PWMForm instance;
        private System.ComponentModel.IContainer components;
        private GroupBox bitWidthGroupBox;
        private RadioButton bit16RadioButton;
        private RadioButton bit32RadioButton;
        private GroupBox operandGroupBox;
        private Label widthTextLabel;
        private TextBox widthTextBox;
        private Label cycleTextLabel;
        private TextBox cycleTextBox;
        private Label outputTextLabel;
        private TextBox outputTextBox;
        private GroupBox valueGroupBox;
        private Label widthValueLabel;
        private NumericUpDown widthUpDown;
        private Label cycleValueLabel;
        private NumericUpDown cycleUpDown;

        public static PWMForm GetInstance(string InstStr, Ladder mLad, int mRowIndex, int mColIndex)
        {
            if (instance == null || instance.IsDisposed)
            {
                instance = new PWMForm();
            }
            // The prefix test is case-insensitive; any other name falls back to "PWM", so the form
            // never opens on an unrelated instruction.
            string s = InstStr.ToUpper();
            if (!s.StartsWith("PWM") && !s.StartsWith("DPWM"))
                InstStr = "PWM";
            instance.InitForm(InstStr, "PWM K100 K1000 Y0", mLad, mRowIndex, mColIndex, true);
            return instance;
        }

        #region Init

        private PWMForm()
        {
            components = null;
            InitializeComponent();
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 编译需要,重载函数

        /// <summary>交互窗口参数到指令区数据中。用于OK按钮之前。</summary>
        protected override void ControlValToInstDataZone(ref InstConfigData Data)
        {
            PWMInstDataZone zone = new PWMInstDataZone(Data);
            if (bit16RadioButton.Checked)
            {
                // Set16 keeps only the low 16 bits; the 16-bit Maximum of 32767 keeps the value
                // within a short.
                zone.Width16 = (int)widthUpDown.Value;
                zone.Cycle16 = (int)cycleUpDown.Value;
            }
            else
            {
                zone.Width32 = (int)widthUpDown.Value;
                zone.Cycle32 = (int)cycleUpDown.Value;
            }
        }

        /// <summary>交互指令区数据到窗口参数中。用于对话框的打开之后。</summary>
        protected override void InstDataZoneToControlVal(InstConfigData Data)
        {
            PWMInstDataZone zone = new PWMInstDataZone(Data);
            // Reads whichever width the radio currently selects, so the radio must already match
            // the instruction before this runs.
            int width = bit16RadioButton.Checked ? zone.Width16 : zone.Width32;
            int cycle = bit16RadioButton.Checked ? zone.Cycle16 : zone.Cycle32;
            // Values outside the box's range fall back to Minimum; for example, a 16-bit register
            // holding -5 is shown as 0, because Minimum is left at its default of 0.
            widthUpDown.Value = width >= widthUpDown.Minimum && width <= widthUpDown.Maximum ? width : widthUpDown.Minimum;
            cycleUpDown.Value = cycle >= cycleUpDown.Minimum && cycle <= cycleUpDown.Maximum ? cycle : cycleUpDown.Minimum;
        }

        /// <summary>根据指令节点还原界面。</summary>
        protected override void SetInstruction()
        {
            LadNode node = this.InstExData.GetLadNode();
            // Only the exact operator "PWM" selects 16 bits; every other operator, such as "DPWM",
            // selects 32 bits.
            if (node.Operator == "PWM")
                bit16RadioButton.Checked = true;
            else
                bit32RadioButton.Checked = true;

            SetTxtErr_None();
            widthTextBox.Text = node.GetStrOperand(0);
            cycleTextBox.Text = node.GetStrOperand(1);
            outputTextBox.Text = node.GetStrOperand(2);
        }

        /// <summary>设置文本框初始字串值，无错态。</summary>
        protected override void SetTxtErr_None()
        {
            widthTextBox.Text = "";
            cycleTextBox.Text = "";
            outputTextBox.Text = "";
        }

        /// <summary>根据控件参数获得指令字符串。</summary>
        protected override string GetInstStr()
        {
            // For example, 32-bit mode with boxes D0, D2 and Y0 gives "DPWM D0 D2 Y0".
            return (bit16RadioButton.Checked ? "" : "D") + "PWM" + " " + widthTextBox.Text + " " + cycleTextBox.Text + " " + outputTextBox.Text;
        }

        #endregion

        #region 功能实现函数

        /// <summary>
        /// Wired only to bit16RadioButton, whose event fires both when it is selected and when it
        /// is cleared, so switching to 32 bits also reaches this handler.
        /// </summary>
        private void BitWidthRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (bit16RadioButton.Checked)
            {
                // Lowering Maximum below the current Value makes NumericUpDown clamp Value to
                // 32767.
                widthUpDown.Maximum = 32767;
                cycleUpDown.Maximum = 32767;
            }
            else
            {
                widthUpDown.Maximum = int.MaxValue;
                cycleUpDown.Maximum = int.MaxValue;
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Both numeric boxes start with a Maximum of 32767, matching the 16-bit radio that starts
        /// checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.bitWidthGroupBox = new GroupBox();
            this.bit16RadioButton = new RadioButton();
            this.bit32RadioButton = new RadioButton();
            this.operandGroupBox = new GroupBox();
            this.widthTextLabel = new Label();
            this.widthTextBox = new TextBox();
            this.cycleTextLabel = new Label();
            this.cycleTextBox = new TextBox();
            this.outputTextLabel = new Label();
            this.outputTextBox = new TextBox();
            this.valueGroupBox = new GroupBox();
            this.widthValueLabel = new Label();
            this.widthUpDown = new NumericUpDown();
            this.cycleValueLabel = new Label();
            this.cycleUpDown = new NumericUpDown();
            this.bitWidthGroupBox.SuspendLayout();
            this.operandGroupBox.SuspendLayout();
            this.valueGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.widthUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cycleUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // bit16RadioButton
            // 
            this.bit16RadioButton.AutoSize = true;
            this.bit16RadioButton.Checked = true;
            this.bit16RadioButton.Location = new Point(16, 20);
            this.bit16RadioButton.Name = "bit16RadioButton";
            this.bit16RadioButton.TabIndex = 0;
            this.bit16RadioButton.TabStop = true;
            this.bit16RadioButton.Text = "16 bit";
            this.bit16RadioButton.UseVisualStyleBackColor = true;
            this.bit16RadioButton.CheckedChanged += new EventHandler(this.BitWidthRadio_CheckedChanged);
            // 
            // bit32RadioButton
            // 
            this.bit32RadioButton.AutoSize = true;
            this.bit32RadioButton.Location = new Point(120, 20);
            this.bit32RadioButton.Name = "bit32RadioButton";
            this.bit32RadioButton.TabIndex = 1;
            this.bit32RadioButton.Text = "32 bit";
            this.bit32RadioButton.UseVisualStyleBackColor = true;
            // 
            // bitWidthGroupBox
            // 
            this.bitWidthGroupBox.Controls.Add(this.bit16RadioButton);
            this.bitWidthGroupBox.Controls.Add(this.bit32RadioButton);
            this.bitWidthGroupBox.Location = new Point(12, 12);
            this.bitWidthGroupBox.Name = "bitWidthGroupBox";
            this.bitWidthGroupBox.Size = new Size(400, 48);
            this.bitWidthGroupBox.TabIndex = 0;
            this.bitWidthGroupBox.TabStop = false;
            this.bitWidthGroupBox.Text = "PWM";
            // 
            // operand labels and boxes
            // 
            this.widthTextLabel.AutoSize = true;
            this.widthTextLabel.Location = new Point(16, 24);
            this.widthTextLabel.Name = "widthTextLabel";
            this.widthTextLabel.Text = "S1";
            this.widthTextBox.Location = new Point(48, 20);
            this.widthTextBox.Name = "widthTextBox";
            this.widthTextBox.Size = new Size(70, 21);
            this.widthTextBox.TabIndex = 0;
            this.cycleTextLabel.AutoSize = true;
            this.cycleTextLabel.Location = new Point(140, 24);
            this.cycleTextLabel.Name = "cycleTextLabel";
            this.cycleTextLabel.Text = "S2";
            this.cycleTextBox.Location = new Point(172, 20);
            this.cycleTextBox.Name = "cycleTextBox";
            this.cycleTextBox.Size = new Size(70, 21);
            this.cycleTextBox.TabIndex = 1;
            this.outputTextLabel.AutoSize = true;
            this.outputTextLabel.Location = new Point(264, 24);
            this.outputTextLabel.Name = "outputTextLabel";
            this.outputTextLabel.Text = "D";
            this.outputTextBox.Location = new Point(296, 20);
            this.outputTextBox.Name = "outputTextBox";
            this.outputTextBox.Size = new Size(70, 21);
            this.outputTextBox.TabIndex = 2;
            // 
            // operandGroupBox
            // 
            this.operandGroupBox.Controls.Add(this.widthTextLabel);
            this.operandGroupBox.Controls.Add(this.widthTextBox);
            this.operandGroupBox.Controls.Add(this.cycleTextLabel);
            this.operandGroupBox.Controls.Add(this.cycleTextBox);
            this.operandGroupBox.Controls.Add(this.outputTextLabel);
            this.operandGroupBox.Controls.Add(this.outputTextBox);
            this.operandGroupBox.Location = new Point(12, 66);
            this.operandGroupBox.Name = "operandGroupBox";
            this.operandGroupBox.Size = new Size(400, 56);
            this.operandGroupBox.TabIndex = 1;
            this.operandGroupBox.TabStop = false;
            // 
            // value labels and boxes
            // 
            this.widthValueLabel.AutoSize = true;
            this.widthValueLabel.Location = new Point(16, 24);
            this.widthValueLabel.Name = "widthValueLabel";
            this.widthValueLabel.Text = "S1";
            this.widthUpDown.Location = new Point(48, 20);
            this.widthUpDown.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
            this.widthUpDown.Name = "widthUpDown";
            this.widthUpDown.Size = new Size(120, 21);
            this.widthUpDown.TabIndex = 0;
            this.cycleValueLabel.AutoSize = true;
            this.cycleValueLabel.Location = new Point(200, 24);
            this.cycleValueLabel.Name = "cycleValueLabel";
            this.cycleValueLabel.Text = "S2";
            this.cycleUpDown.Location = new Point(232, 20);
            this.cycleUpDown.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
            this.cycleUpDown.Name = "cycleUpDown";
            this.cycleUpDown.Size = new Size(120, 21);
            this.cycleUpDown.TabIndex = 1;
            // 
            // valueGroupBox
            // 
            this.valueGroupBox.Controls.Add(this.widthValueLabel);
            this.valueGroupBox.Controls.Add(this.widthUpDown);
            this.valueGroupBox.Controls.Add(this.cycleValueLabel);
            this.valueGroupBox.Controls.Add(this.cycleUpDown);
            this.valueGroupBox.Location = new Point(12, 128);
            this.valueGroupBox.Name = "valueGroupBox";
            this.valueGroupBox.Size = new Size(400, 56);
            this.valueGroupBox.TabIndex = 2;
            this.valueGroupBox.TabStop = false;
            // 
            // PWMForm
            // 
            this.ClientSize = new Size(424, 236);
            this.Controls.Add(this.bitWidthGroupBox);
            this.Controls.Add(this.operandGroupBox);
            this.Controls.Add(this.valueGroupBox);
            this.Name = "PWMForm";
            this.Text = "PWM";
            this.Controls.SetChildIndex(this.valueGroupBox, 0);
            this.Controls.SetChildIndex(this.operandGroupBox, 0);
            this.Controls.SetChildIndex(this.bitWidthGroupBox, 0);
            this.bitWidthGroupBox.ResumeLayout(false);
            this.bitWidthGroupBox.PerformLayout();
            this.operandGroupBox.ResumeLayout(false);
            this.operandGroupBox.PerformLayout();
            this.valueGroupBox.ResumeLayout(false);
            this.valueGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.widthUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cycleUpDown)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region 内部类:V区数据格式

        /// <summary>PWM 配置区数据格式：[0] 脉宽，[1] 周期。</summary>
        public class PWMInstDataZone
        {
            private InstConfigData _data;

            public PWMInstDataZone(InstConfigData Data)
            {
                _data = Data;
            }

            private int Get16(int index)
            {
                return _data.OperandExpandList[index].CnfRegVal[0];
            }

            private void Set16(int index, int value)
            {
                _data.OperandExpandList[index].CnfRegVal[0] = (short)value;
            }

            private int Get32(int index)
            {
                short[] v = _data.OperandExpandList[index].CnfRegVal;
                // The low word is in v[0] and the high word in v[1]. The ushort casts stop sign
                // extension, so v[0]=-1 and v[1]=1 give 0x1FFFF, which is 131071.
                return (((int)(ushort)v[1]) << 16) | ((int)(ushort)v[0]);
            }

            private void Set32(int index, int value)
            {
                short[] v = _data.OperandExpandList[index].CnfRegVal;
                // 100000 (0x186A0) stores 0x86A0 in v[0], which reads back as the short -31072,
                // and 1 in v[1]. The shift is arithmetic, so negative values keep all-ones high
                // words.
                v[0] = (short)(value & 0xFFFF);
                v[1] = (short)(value >> 16);
            }

            public int Width16 { get { return Get16(0); } set { Set16(0, value); } }
            public int Width32 { get { return Get32(0); } set { Set32(0, value); } }
            public int Cycle16 { get { return Get16(1); } set { Set16(1, value); } }
            public int Cycle32 { get { return Get32(1); } set { Set32(1, value); } }
        }

        #endregion
    }
}
