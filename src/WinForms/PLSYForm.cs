/*
 * Edits the settings of a PLSY or DPLSY ladder instruction in a single reusable dialog built on
 * InstCfgBaseForm. GetInstance normalizes the instruction text and hands it to the base InitForm
 * along with the ladder position. The base class then calls the overrides here. SetInstruction
 * picks the bit width from the node's operator and fills the three operand text boxes.
 * InstDataZoneToControlVal and ControlValToInstDataZone move the frequency and pulse-count values
 * between the up-down controls and the configuration data, through the nested PLSYInstDataZone.
 * GetInstStr rebuilds the instruction text from the radio buttons and text boxes.
 */
using System;
using System.Windows.Forms;
using ELSAREL.LorsaTix;
using ELSAREL.LorsaTix.PLCforms;

namespace ELSAREL.LorsaTix.WinForms
{
    public class PLSYForm : InstCfgBaseForm
    {
        /// <summary>
        /// Shared dialog that GetInstance reuses across calls. It is recreated only when it is null
        /// or has been disposed.
        /// </summary>
        private static PLSYForm instance;
        private System.ComponentModel.IContainer components;
        private NumericUpDown plsNumUpDown;
        private Label valueLabel1;
        private Label valueLabel2;
        private NumericUpDown freqUpDown;
        private Label valueLabel3;
        private TextBox outputTextBox;
        private Label outputTextLabel;
        private TextBox pulseNumTextBox;
        private Label pulseNumTextLabel;
        private TextBox freqTextBox;
        private Label freqTextLabel;
        private GroupBox valueGroupBox;
        /// <summary>
        /// Selects 16-bit mode, which writes the instruction as "PLSY". The 32-bit button writes
        /// "DPLSY". This choice also decides whether the 16-bit or 32-bit data properties are read
        /// and written.
        /// </summary>
        private RadioButton bit16RadioButton;
        private RadioButton bit32RadioButton;
        private GroupBox bitWidthGroupBox;
        private GroupBox freqGroupBox;
        private GroupBox pulseNumGroupBox;
        private GroupBox outputGroupBox;

        /// <summary>
        /// Returns the shared dialog, already initialized for the given instruction and ladder
        /// cell. Every call re-runs InitForm, so reusing the instance does not keep the previous
        /// cell's state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PLSYForm GetInstance(string InstStr, PLCforms.Ladder mLad, int mRowIndex, int mColIndex)
        {
            if (instance == null || instance.IsDisposed)
            {
                instance = new PLSYForm();
            }
            // Only the test works on an upper-case copy. When the text passes, InstStr keeps its
            // original casing. For example, "dplsy" is forwarded unchanged, while any other prefix
            // is replaced by "PLSY".
            string s = InstStr.ToUpper();
            if (!s.StartsWith("PLSY") && !s.StartsWith("DPLSY"))
                InstStr = "PLSY";
            // The final true and the second string argument are passed through to InitForm as they
            // stand.
            instance.InitForm(InstStr, "YDpK6iq01P47e        K1430        K1430", mLad, mRowIndex, mColIndex, true);
            return instance;
        }

        #region Init

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private PLSYForm()
        {
            components = null;
            InitializeComponent();
        }

        #endregion

        #region Dispose

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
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
        /// <param name="Data">需要交互的数据。</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void ControlValToInstDataZone(ref InstConfigData Data)
        {
            // The wrapper writes straight into the operand registers held by Data. Only the
            // property pair that matches the chosen bit width is updated, so the other register
            // layout is left as it was.
            PLSYInstDataZone sjwl = new PLSYInstDataZone(Data);
            if (bit16RadioButton.Checked)
            {
                sjwl.Freq16 = (int)freqUpDown.Value;
                sjwl.PlsNum16 = (int)plsNumUpDown.Value;
            }
            else
            {
                sjwl.Freq32 = (int)freqUpDown.Value;
                sjwl.PlsNum32 = (int)plsNumUpDown.Value;
            }
        }

        /// <summary>交互指令区数据到窗口参数中。用于对话框的打开之后。</summary>
        /// <param name="Data">需要交互的数据。</param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void InstDataZoneToControlVal(InstConfigData Data)
        {
            // The up-down controls are only given values inside their current Minimum..Maximum
            // range. Any stored value outside it is shown as the control's Minimum instead.
            PLSYInstDataZone sjwl = new PLSYInstDataZone(Data);
            if (bit16RadioButton.Checked)
            {
                // The bounds used here are whatever the controls hold at this moment. In 16-bit
                // mode before the width has ever toggled, they come from the designer. For
                // example, a stored pulse count of -5 shows as 0, because plsNumUpDown still has
                // its designer Minimum of 0.
                freqUpDown.Value = sjwl.Freq16 >= freqUpDown.Minimum && sjwl.Freq16 <= freqUpDown.Maximum ? sjwl.Freq16 : freqUpDown.Minimum;
                plsNumUpDown.Value = sjwl.PlsNum16 >= plsNumUpDown.Minimum && sjwl.PlsNum16 <= plsNumUpDown.Maximum ? sjwl.PlsNum16 : plsNumUpDown.Minimum;
            }
            else
            {
                freqUpDown.Value = sjwl.Freq32 >= freqUpDown.Minimum && sjwl.Freq32 <= freqUpDown.Maximum ? sjwl.Freq32 : freqUpDown.Minimum;
                plsNumUpDown.Value = sjwl.PlsNum32 >= plsNumUpDown.Minimum && sjwl.PlsNum32 <= plsNumUpDown.Maximum ? sjwl.PlsNum32 : plsNumUpDown.Minimum;
            }
        }

        /// <summary>根据所设置的控件参数，返回结果对指令节点的赋值。</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void SetInstruction()
        {

            // The operator decides the radio button, and operands 0, 1 and 2 fill the frequency,
            // pulse-count and output boxes. If an exception occurs, it is swallowed and the boxes
            // keep what had been set so far.
            LadNode node = this.InstExData.GetLadNode();
            try
            {
                // Only an exact "PLSY" selects 16-bit. Any other operator selects 32-bit.
                if (node.Operator == "PLSY")
                    bit16RadioButton.Checked = true;
                else
                    bit32RadioButton.Checked = true;

                // Clears all three boxes first, so an operand that fails to load leaves its box
                // empty.
                SetTxtErr_None();
                freqTextBox.Text = node.GetStrOperand(0);
                pulseNumTextBox.Text = node.GetStrOperand(1);
                outputTextBox.Text = node.GetStrOperand(2);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>设置文本框初始字串值，无错态。</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void SetTxtErr_None()
        {
            freqTextBox.Text = "";
            pulseNumTextBox.Text = "";
            outputTextBox.Text = "";
        }
        /// <summary>根据控件参数获得指令字符串。</summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override string GetInstStr()
        {
            // Joins the operands with single spaces. For example, boxes "10", "20" and "Y0" give
            // "PLSY 10 20 Y0" in 16-bit mode and "DPLSY 10 20 Y0" in 32-bit mode.
            return (bit16RadioButton.Checked ? "" : "D") + "PLSY" + " " + freqTextBox.Text + " " + pulseNumTextBox.Text + " " + outputTextBox.Text;
        }

        #endregion

        #region 功能实现函数

        /// <summary>
        /// Attached only to bit16RadioButton. Checking the 32-bit button unchecks the 16-bit one,
        /// which still raises this event. Changing Minimum or Maximum makes NumericUpDown pull its
        /// current Value into the new range.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BitWidthRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (bit16RadioButton.Checked)
            {
                // Matches the range of a short, which the 16-bit properties store.
                freqUpDown.Minimum = -32768;
                freqUpDown.Maximum = 32767;
                plsNumUpDown.Minimum = -32768;
                plsNumUpDown.Maximum = 32767;
            }
            else
            {
                // Lets the full int range through for the two-register 32-bit properties.
                freqUpDown.Minimum = int.MinValue;
                freqUpDown.Maximum = int.MaxValue;
                plsNumUpDown.Minimum = int.MinValue;
                plsNumUpDown.Maximum = int.MaxValue;
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The decimal built from {32768, 0, 0, int.MinValue} is -32768, because the sign bit sits
        /// in the flags word. The CheckedChanged handler is attached after bit16RadioButton.Checked
        /// is set, so the range handler does not run during construction. Each SetChildIndex(…, 0)
        /// moves its group box to the front, so outputGroupBox ends up frontmost.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PLSYForm));
            this.plsNumUpDown = new System.Windows.Forms.NumericUpDown();
            this.valueLabel1 = new System.Windows.Forms.Label();
            this.valueLabel2 = new System.Windows.Forms.Label();
            this.freqUpDown = new System.Windows.Forms.NumericUpDown();
            this.valueLabel3 = new System.Windows.Forms.Label();
            this.outputTextBox = new System.Windows.Forms.TextBox();
            this.outputTextLabel = new System.Windows.Forms.Label();
            this.bit16RadioButton = new System.Windows.Forms.RadioButton();
            this.bit32RadioButton = new System.Windows.Forms.RadioButton();
            this.pulseNumTextBox = new System.Windows.Forms.TextBox();
            this.pulseNumTextLabel = new System.Windows.Forms.Label();
            this.freqTextBox = new System.Windows.Forms.TextBox();
            this.freqTextLabel = new System.Windows.Forms.Label();
            this.valueGroupBox = new System.Windows.Forms.GroupBox();
            this.bitWidthGroupBox = new System.Windows.Forms.GroupBox();
            this.freqGroupBox = new System.Windows.Forms.GroupBox();
            this.pulseNumGroupBox = new System.Windows.Forms.GroupBox();
            this.outputGroupBox = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.plsNumUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.freqUpDown)).BeginInit();
            this.valueGroupBox.SuspendLayout();
            this.bitWidthGroupBox.SuspendLayout();
            this.freqGroupBox.SuspendLayout();
            this.pulseNumGroupBox.SuspendLayout();
            this.outputGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // plsNumUpDown
            // 
            resources.ApplyResources(this.plsNumUpDown, "plsNumUpDown");
            this.plsNumUpDown.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
            this.plsNumUpDown.Name = "plsNumUpDown";
            // 
            // valueLabel1
            // 
            resources.ApplyResources(this.valueLabel1, "valueLabel1");
            this.valueLabel1.Name = "valueLabel1";
            // 
            // valueLabel2
            // 
            resources.ApplyResources(this.valueLabel2, "valueLabel2");
            this.valueLabel2.Name = "valueLabel2";
            // 
            // freqUpDown
            // 
            resources.ApplyResources(this.freqUpDown, "freqUpDown");
            this.freqUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.freqUpDown.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
            this.freqUpDown.Minimum = new decimal(new int[] { 32768, 0, 0, int.MinValue });
            this.freqUpDown.Name = "freqUpDown";
            // 
            // valueLabel3
            // 
            resources.ApplyResources(this.valueLabel3, "valueLabel3");
            this.valueLabel3.Name = "valueLabel3";
            // 
            // outputTextBox
            // 
            resources.ApplyResources(this.outputTextBox, "outputTextBox");
            this.outputTextBox.Name = "outputTextBox";
            // 
            // outputTextLabel
            // 
            resources.ApplyResources(this.outputTextLabel, "outputTextLabel");
            this.outputTextLabel.Name = "outputTextLabel";
            // 
            // bit16RadioButton
            // 
            resources.ApplyResources(this.bit16RadioButton, "bit16RadioButton");
            this.bit16RadioButton.Checked = true;
            this.bit16RadioButton.Name = "bit16RadioButton";
            this.bit16RadioButton.TabStop = true;
            this.bit16RadioButton.UseVisualStyleBackColor = true;
            this.bit16RadioButton.CheckedChanged += new System.EventHandler(this.BitWidthRadio_CheckedChanged);
            // 
            // bit32RadioButton
            // 
            resources.ApplyResources(this.bit32RadioButton, "bit32RadioButton");
            this.bit32RadioButton.Name = "bit32RadioButton";
            this.bit32RadioButton.UseVisualStyleBackColor = true;
            // 
            // pulseNumTextBox
            // 
            resources.ApplyResources(this.pulseNumTextBox, "pulseNumTextBox");
            this.pulseNumTextBox.Name = "pulseNumTextBox";
            // 
            // pulseNumTextLabel
            // 
            resources.ApplyResources(this.pulseNumTextLabel, "pulseNumTextLabel");
            this.pulseNumTextLabel.Name = "pulseNumTextLabel";
            // 
            // freqTextBox
            // 
            resources.ApplyResources(this.freqTextBox, "freqTextBox");
            this.freqTextBox.Name = "freqTextBox";
            // 
            // freqTextLabel
            // 
            resources.ApplyResources(this.freqTextLabel, "freqTextLabel");
            this.freqTextLabel.Name = "freqTextLabel";
            // 
            // valueGroupBox
            // 
            resources.ApplyResources(this.valueGroupBox, "valueGroupBox");
            this.valueGroupBox.Controls.Add(this.plsNumUpDown);
            this.valueGroupBox.Controls.Add(this.valueLabel3);
            this.valueGroupBox.Controls.Add(this.valueLabel1);
            this.valueGroupBox.Controls.Add(this.freqUpDown);
            this.valueGroupBox.Controls.Add(this.valueLabel2);
            this.valueGroupBox.Name = "valueGroupBox";
            this.valueGroupBox.TabStop = false;
            // 
            // bitWidthGroupBox
            // 
            resources.ApplyResources(this.bitWidthGroupBox, "bitWidthGroupBox");
            this.bitWidthGroupBox.Controls.Add(this.bit16RadioButton);
            this.bitWidthGroupBox.Controls.Add(this.bit32RadioButton);
            this.bitWidthGroupBox.Name = "bitWidthGroupBox";
            this.bitWidthGroupBox.TabStop = false;
            // 
            // freqGroupBox
            // 
            resources.ApplyResources(this.freqGroupBox, "freqGroupBox");
            this.freqGroupBox.Controls.Add(this.freqTextBox);
            this.freqGroupBox.Controls.Add(this.freqTextLabel);
            this.freqGroupBox.Name = "freqGroupBox";
            this.freqGroupBox.TabStop = false;
            // 
            // pulseNumGroupBox
            // 
            resources.ApplyResources(this.pulseNumGroupBox, "pulseNumGroupBox");
            this.pulseNumGroupBox.Controls.Add(this.pulseNumTextBox);
            this.pulseNumGroupBox.Controls.Add(this.pulseNumTextLabel);
            this.pulseNumGroupBox.Name = "pulseNumGroupBox";
            this.pulseNumGroupBox.TabStop = false;
            // 
            // outputGroupBox
            // 
            resources.ApplyResources(this.outputGroupBox, "outputGroupBox");
            this.outputGroupBox.Controls.Add(this.outputTextBox);
            this.outputGroupBox.Controls.Add(this.outputTextLabel);
            this.outputGroupBox.Name = "outputGroupBox";
            this.outputGroupBox.TabStop = false;
            // 
            // PLSYForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.outputGroupBox);
            this.Controls.Add(this.pulseNumGroupBox);
            this.Controls.Add(this.freqGroupBox);
            this.Controls.Add(this.bitWidthGroupBox);
            this.Controls.Add(this.valueGroupBox);
            this.Name = "PLSYForm";
            this.Controls.SetChildIndex(this.valueGroupBox, 0);
            this.Controls.SetChildIndex(this.bitWidthGroupBox, 0);
            this.Controls.SetChildIndex(this.freqGroupBox, 0);
            this.Controls.SetChildIndex(this.pulseNumGroupBox, 0);
            this.Controls.SetChildIndex(this.outputGroupBox, 0);
            ((System.ComponentModel.ISupportInitialize)(this.plsNumUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.freqUpDown)).EndInit();
            this.valueGroupBox.ResumeLayout(false);
            this.valueGroupBox.PerformLayout();
            this.bitWidthGroupBox.ResumeLayout(false);
            this.bitWidthGroupBox.PerformLayout();
            this.freqGroupBox.ResumeLayout(false);
            this.freqGroupBox.PerformLayout();
            this.pulseNumGroupBox.ResumeLayout(false);
            this.pulseNumGroupBox.PerformLayout();
            this.outputGroupBox.ResumeLayout(false);
            this.outputGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region 内部类:V区数据格式
        /// <summary>程序块配置区数据格式。该类在新建默认块配置值，对话框数据交互会用到。</summary>
        public class PLSYInstDataZone
        {
            /// <summary>
            /// Configuration data given directly. When set, it takes precedence over the form.
            /// </summary>
            private InstConfigData _data = null;
            /// <summary>
            /// Form whose InstExData is read on each access when no data was given.
            /// </summary>
            private PLSYForm _myForm = null;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public PLSYInstDataZone(PLSYForm f)
            {
                _myForm = f;
            }

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public PLSYInstDataZone(InstConfigData Data)
            {
                _data = Data;
            }

            /// <summary>
            /// Resolves the data again on every property access. In the form-based case, it
            /// therefore follows whatever InstExData currently holds.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private InstConfigData MyData()
            {
                if (_data == null)
                    return _myForm.InstExData;
                else return _data;
            }
            /// <summary>
            /// Frequency in 16-bit form, held in register 0 of operand 0.
            /// </summary>
            public int Freq16
            {
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return this.MyData().OperandExpandList[0].CnfRegVal[0];
                }
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    // Keeps only the low 16 bits. For example, 40000 is stored as -25536.
                    this.MyData().OperandExpandList[0].CnfRegVal[0] = (short)value;
                }
            }

            /// <summary>
            /// Frequency in 32-bit form, split over two registers of operand 0, with the low word
            /// in register 0 and the high word in register 1.
            /// </summary>
            public int Freq32
            {
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    // Each register goes through a ushort cast, so that sign extension does not
                    // spill into the other half. For example, registers 1 and 4464 rebuild 65536 +
                    // 4464 = 70000. Two registers of -1 rebuild -1.
                    return (((int)(ushort)this.MyData().OperandExpandList[0].CnfRegVal[1]) << 16) | ((int)(ushort)this.MyData().OperandExpandList[0].CnfRegVal[0]);
                }
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    // The low word is truncated to a short. For example, 70000 (0x11170) stores
                    // 0x1170 = 4464 here.
                    this.MyData().OperandExpandList[0].CnfRegVal[0] = (short)(value & 0xFFFF);
                    // An arithmetic shift, so a negative value stores -1 in the high word.
                    this.MyData().OperandExpandList[0].CnfRegVal[1] = (short)(value >> 16);
                }
            }

            /// <summary>
            /// Pulse count in 16-bit form, using operand 1 with the same truncation as Freq16.
            /// </summary>
            public int PlsNum16
            {
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return this.MyData().OperandExpandList[1].CnfRegVal[0];
                }
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    this.MyData().OperandExpandList[1].CnfRegVal[0] = (short)value;
                }
            }

            /// <summary>
            /// Pulse count in 32-bit form, using the low and high words of operand 1, packed and
            /// unpacked in the same way as Freq32.
            /// </summary>
            public int PlsNum32
            {
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return (((int)(ushort)this.MyData().OperandExpandList[1].CnfRegVal[1]) << 16) | ((int)(ushort)this.MyData().OperandExpandList[1].CnfRegVal[0]);
                }
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    this.MyData().OperandExpandList[1].CnfRegVal[0] = (short)(value & 0xFFFF);
                    this.MyData().OperandExpandList[1].CnfRegVal[1] = (short)(value >> 16);
                }
            }
        }
        #endregion
    }
}
