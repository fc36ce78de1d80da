/*
 * Provides the editing dialog for a DRVI or PDRVI ladder instruction. It shows four text operands
 * and seven numeric settings. A single shared instance is reused through GetInstance, which hands
 * the instruction text and ladder position to the base form's InitForm. The two radio buttons pick
 * the 16-bit (DRVI) or 32-bit (PDRVI) form. That choice sets the numeric ranges in IndChange,
 * which register layout the values are read from and written to, and the prefix GetInstStr
 * rebuilds. The nested DRVIInstDataZone maps each numeric setting onto slots of the instruction's
 * operand register lists, so the form never indexes those lists directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ELSAREL.LorsaTix.WinForms
{
    public class DRVIForm : InstCfgBaseForm
    {
        /// <summary>
        /// Releases the designer container only on an explicit dispose, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer-generated layout. btnOK, btnCancel, btnRead and btnWrite come from the base
        /// form and only get resources here. Each SetChildIndex call moves its control to index 0,
        /// so groupBox7, moved last, ends up at the front of the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRVIForm));
            this.textBox_Mode = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_Dir = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_Y = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_X = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.numericUpDown_Freq = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.numericUpDown_Frequency = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.numericUpDown_MaxSpeed = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.numericUpDown_AccelTime = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDown_DecelTime = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_BaseSpeed = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.numericUpDown_HaltClearReg = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Freq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Frequency)).BeginInit();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_AccelTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DecelTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BaseSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_HaltClearReg)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            // 
            // btnWrite
            // 
            resources.ApplyResources(this.btnWrite, "btnWrite");
            // 
            // btnRead
            // 
            resources.ApplyResources(this.btnRead, "btnRead");
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            // 
            // textBox_Mode
            // 
            resources.ApplyResources(this.textBox_Mode, "textBox_Mode");
            this.textBox_Mode.Name = "textBox_Mode";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // textBox_Dir
            // 
            resources.ApplyResources(this.textBox_Dir, "textBox_Dir");
            this.textBox_Dir.Name = "textBox_Dir";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBox_Y
            // 
            resources.ApplyResources(this.textBox_Y, "textBox_Y");
            this.textBox_Y.Name = "textBox_Y";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // textBox_X
            // 
            resources.ApplyResources(this.textBox_X, "textBox_X");
            this.textBox_X.Name = "textBox_X";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.textBox_Mode);
            this.groupBox3.Controls.Add(this.textBox_Dir);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.textBox_Y);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.radioButton2);
            this.groupBox3.Controls.Add(this.radioButton1);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.textBox_X);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Checked = true;
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.TabStop = true;
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.numericUpDown_Freq);
            this.groupBox5.Controls.Add(this.label15);
            this.groupBox5.Controls.Add(this.numericUpDown_Frequency);
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // numericUpDown_Freq
            // 
            resources.ApplyResources(this.numericUpDown_Freq, "numericUpDown_Freq");
            this.numericUpDown_Freq.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown_Freq.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDown_Freq.Name = "numericUpDown_Freq";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // numericUpDown_Frequency
            // 
            resources.ApplyResources(this.numericUpDown_Frequency, "numericUpDown_Frequency");
            this.numericUpDown_Frequency.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown_Frequency.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDown_Frequency.Name = "numericUpDown_Frequency";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // groupBox7
            // 
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Controls.Add(this.numericUpDown_MaxSpeed);
            this.groupBox7.Controls.Add(this.label9);
            this.groupBox7.Controls.Add(this.numericUpDown_AccelTime);
            this.groupBox7.Controls.Add(this.label5);
            this.groupBox7.Controls.Add(this.numericUpDown_DecelTime);
            this.groupBox7.Controls.Add(this.numericUpDown_BaseSpeed);
            this.groupBox7.Controls.Add(this.label8);
            this.groupBox7.Controls.Add(this.numericUpDown_HaltClearReg);
            this.groupBox7.Controls.Add(this.label13);
            this.groupBox7.Controls.Add(this.label14);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // numericUpDown_MaxSpeed
            // 
            resources.ApplyResources(this.numericUpDown_MaxSpeed, "numericUpDown_MaxSpeed");
            this.numericUpDown_MaxSpeed.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown_MaxSpeed.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDown_MaxSpeed.Name = "numericUpDown_MaxSpeed";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // numericUpDown_AccelTime
            // 
            resources.ApplyResources(this.numericUpDown_AccelTime, "numericUpDown_AccelTime");
            this.numericUpDown_AccelTime.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown_AccelTime.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDown_AccelTime.Name = "numericUpDown_AccelTime";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // numericUpDown_DecelTime
            // 
            resources.ApplyResources(this.numericUpDown_DecelTime, "numericUpDown_DecelTime");
            this.numericUpDown_DecelTime.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown_DecelTime.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDown_DecelTime.Name = "numericUpDown_DecelTime";
            // 
            // numericUpDown_BaseSpeed
            // 
            resources.ApplyResources(this.numericUpDown_BaseSpeed, "numericUpDown_BaseSpeed");
            this.numericUpDown_BaseSpeed.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown_BaseSpeed.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDown_BaseSpeed.Name = "numericUpDown_BaseSpeed";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // numericUpDown_HaltClearReg
            // 
            resources.ApplyResources(this.numericUpDown_HaltClearReg, "numericUpDown_HaltClearReg");
            this.numericUpDown_HaltClearReg.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown_HaltClearReg.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDown_HaltClearReg.Name = "numericUpDown_HaltClearReg";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // DRVIForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox5);
            this.Name = "DRVIForm";
            this.Load += new System.EventHandler(this.DRVIForm_Load);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnRead, 0);
            this.Controls.SetChildIndex(this.btnWrite, 0);
            this.Controls.SetChildIndex(this.groupBox5, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.groupBox7, 0);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Freq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Frequency)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_AccelTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DecelTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_BaseSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_HaltClearReg)).EndInit();
            this.ResumeLayout(false);

        }

        private TextBox textBox_Mode;
        private Label label4;
        private TextBox textBox_Dir;
        private Label label3;
        private TextBox textBox_Y;
        private Label label2;
        private TextBox textBox_X;
        private Label label1;
        private GroupBox groupBox3;
        /// <summary>
        /// Checked by default in the designer; when checked, the form edits the 16-bit DRVI form of
        /// the instruction.
        /// </summary>
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private GroupBox groupBox5;
        /// <summary>
        /// Carries the Freq value (operand 1), while numericUpDown_Frequency below carries the
        /// pulse count PlsNum (operand 0), as the data-transfer methods show.
        /// </summary>
        private NumericUpDown numericUpDown_Freq;
        private Label label15;
        private NumericUpDown numericUpDown_Frequency;
        private Label label10;
        private GroupBox groupBox7;
        private NumericUpDown numericUpDown_MaxSpeed;
        private Label label9;
        private NumericUpDown numericUpDown_AccelTime;
        private Label label5;
        private NumericUpDown numericUpDown_DecelTime;
        private NumericUpDown numericUpDown_BaseSpeed;
        private Label label8;
        private NumericUpDown numericUpDown_HaltClearReg;
        private Label label13;
        private Label label14;

        /// <summary>
        /// Shared dialog instance, recreated only when it is missing or has been disposed.
        /// </summary>
        private static DRVIForm mGlobalDlgInstance;

        /// <summary>
        /// The prefix check ignores case, but a passing InstStr is handed on with its own casing,
        /// so "pdrvi ..." stays lowercase. Any other text is replaced by the bare "DRVI".
        /// </summary>
        public static DRVIForm GetInstance(string InstStr, ELSAREL.LorsaTix.PLCforms.Ladder mLad, int mRowIndex, int mColIndex)
        {
            if ((mGlobalDlgInstance == null) ||
                 mGlobalDlgInstance.IsDisposed)
            {
                mGlobalDlgInstance = new DRVIForm();
            }
            string upperStr = InstStr.ToUpper();
            if (!upperStr.StartsWith("DRVI", StringComparison.Ordinal) && !upperStr.StartsWith("PDRVI", StringComparison.Ordinal))
                InstStr = "DRVI";
            mGlobalDlgInstance.InitForm(InstStr, "", mLad, mRowIndex, mColIndex, true);
            return mGlobalDlgInstance;
        }


        public DRVIForm()
        {
            // Resets the designer container before InitializeComponent builds the controls.
            components = null;
            InitializeComponent();
        }

        /// <summary>
        /// Both radio buttons share this handler, so switching between 16-bit and 32-bit reruns
        /// IndChange.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            IndChange();
        }

        /// <summary>
        /// Sets the allowed range of every numeric box for the current width. NumericUpDown clamps
        /// Value whenever Minimum or Maximum changes, so switching to 16-bit cuts a 32-bit entry of
        /// 100000 down to 32767.
        /// </summary>
        private void IndChange()
        {
            if (radioButton2.Checked)
            {
                numericUpDown_Freq.Minimum = -32768;
                numericUpDown_Freq.Maximum = 32767;

                numericUpDown_Frequency.Minimum = -32768;
                numericUpDown_Frequency.Maximum = 32767;
            }
            else
            {
                numericUpDown_Freq.Minimum = int.MinValue;
                numericUpDown_Freq.Maximum = int.MaxValue;

                numericUpDown_Frequency.Minimum = int.MinValue;
                numericUpDown_Frequency.Maximum = int.MaxValue;
            }
            // Base speed, acceleration, deceleration and clear register each occupy one signed
            // 16-bit register whatever the width.
            numericUpDown_AccelTime.Minimum = -32768;
            numericUpDown_AccelTime.Maximum = 32767;

            // The highest speed always spans two registers, so it keeps the full int range in both
            // modes.
            numericUpDown_MaxSpeed.Minimum = int.MinValue;
            numericUpDown_MaxSpeed.Maximum = int.MaxValue;

            numericUpDown_BaseSpeed.Minimum = -32768;
            numericUpDown_BaseSpeed.Maximum = 32767;

            numericUpDown_DecelTime.Minimum = -32768;
            numericUpDown_DecelTime.Maximum = 32767;

            numericUpDown_HaltClearReg.Minimum = -32768;
            numericUpDown_HaltClearReg.Maximum = 32767;
        }

        /// <summary>
        /// Writes go through the wrapper straight into Data's operand register lists; the ref
        /// parameter itself is never reassigned. The decimal-to-int casts cannot overflow because
        /// IndChange keeps every range within int.
        /// </summary>
        protected override void ControlValToInstDataZone(ref ELSAREL.LorsaTix.PLCforms.InstConfigData Data)
        {
            // set instruction data to instruction object
            DRVIInstDataZone mTestInstance = new DRVIInstDataZone(Data);
            // Chooses the one-register or two-register layout for pulse count and frequency to
            // match the instruction width.
            if (radioButton2.Checked)
            {
                mTestInstance.PlsNum16 = (int)numericUpDown_Frequency.Value;
                mTestInstance.Freq16 = (int)numericUpDown_Freq.Value;
            }
            else
            {
                mTestInstance.PlsNum32 = (int)numericUpDown_Frequency.Value;
                mTestInstance.Freq32 = (int)numericUpDown_Freq.Value;
            }
            mTestInstance.BaseSpeed = (int)numericUpDown_BaseSpeed.Value;
            mTestInstance.HighestSpeed = (int)numericUpDown_MaxSpeed.Value;
            mTestInstance.AccelerationTime = (int)numericUpDown_AccelTime.Value;
            mTestInstance.DecelerationTime = (int)numericUpDown_DecelTime.Value;
            mTestInstance.ClearSignalReg = (int)numericUpDown_HaltClearReg.Value;
        }

        /// <summary>
        /// A stored value outside the control's current range is shown as that control's Minimum
        /// instead of throwing. Before IndChange runs, the designer range is 0 to 65535, so a
        /// stored -5 would appear as 0.
        /// </summary>
        protected override void InstDataZoneToControlVal(ELSAREL.LorsaTix.PLCforms.InstConfigData Data)
        {
            // get instruction data from instruction object
            DRVIInstDataZone mTestInstance = new DRVIInstDataZone(Data);
            if (radioButton2.Checked)
            {
                numericUpDown_Freq.Value = (((decimal)mTestInstance.Freq16 >= numericUpDown_Freq.Minimum) && ((decimal)mTestInstance.Freq16 <= numericUpDown_Freq.Maximum))
                    ? ((decimal)mTestInstance.Freq16) : numericUpDown_Freq.Minimum;
                numericUpDown_Frequency.Value = (((decimal)mTestInstance.PlsNum16 >= numericUpDown_Frequency.Minimum) && ((decimal)mTestInstance.PlsNum16 <= numericUpDown_Frequency.Maximum))
                    ? ((decimal)mTestInstance.PlsNum16) : numericUpDown_Frequency.Minimum;
            }
            else
            {
                numericUpDown_Freq.Value = (((decimal)mTestInstance.Freq32 >= numericUpDown_Freq.Minimum) && ((decimal)mTestInstance.Freq32 <= numericUpDown_Freq.Maximum))
                    ? ((decimal)mTestInstance.Freq32) : numericUpDown_Freq.Minimum;
                numericUpDown_Frequency.Value = (((decimal)mTestInstance.PlsNum32 >= numericUpDown_Frequency.Minimum) && ((decimal)mTestInstance.PlsNum32 <= numericUpDown_Frequency.Maximum))
                    ? ((decimal)mTestInstance.PlsNum32) : numericUpDown_Frequency.Minimum;
            }
            numericUpDown_BaseSpeed.Value = (((decimal)mTestInstance.BaseSpeed >= numericUpDown_BaseSpeed.Minimum) && ((decimal)mTestInstance.BaseSpeed <= numericUpDown_BaseSpeed.Maximum))
                ? ((decimal)mTestInstance.BaseSpeed) : numericUpDown_BaseSpeed.Minimum;
            numericUpDown_MaxSpeed.Value = (((decimal)mTestInstance.HighestSpeed >= numericUpDown_MaxSpeed.Minimum) && ((decimal)mTestInstance.HighestSpeed <= numericUpDown_MaxSpeed.Maximum))
                ? ((decimal)mTestInstance.HighestSpeed) : numericUpDown_MaxSpeed.Minimum;
            numericUpDown_AccelTime.Value = (((decimal)mTestInstance.AccelerationTime >= numericUpDown_AccelTime.Minimum) && ((decimal)mTestInstance.AccelerationTime <= numericUpDown_AccelTime.Maximum))
                ? ((decimal)mTestInstance.AccelerationTime) : numericUpDown_AccelTime.Minimum;
            numericUpDown_DecelTime.Value = (((decimal)mTestInstance.DecelerationTime >= numericUpDown_DecelTime.Minimum) && ((decimal)mTestInstance.DecelerationTime <= numericUpDown_DecelTime.Maximum))
                ? ((decimal)mTestInstance.DecelerationTime) : numericUpDown_DecelTime.Minimum;
            numericUpDown_HaltClearReg.Value = (((decimal)mTestInstance.ClearSignalReg >= numericUpDown_HaltClearReg.Minimum) && ((decimal)mTestInstance.ClearSignalReg <= numericUpDown_HaltClearReg.Maximum))
                ? ((decimal)mTestInstance.ClearSignalReg) : numericUpDown_HaltClearReg.Minimum;
        }

        protected override void SetInstruction()
        {
            ELSAREL.LorsaTix.PLCforms.LadNode mLadNode = InstExData.GetLadNode();
            // Only the exact operator "DRVI" selects 16-bit; any other operator selects 32-bit.
            // Setting Checked raises CheckedChanged, which updates the ranges.
            if (mLadNode.Operator == "DRVI")
                radioButton2.Checked = true;
            else
                radioButton1.Checked = true;
            // Clears all four operand boxes before each is refilled from operands 0 to 3.
            SetTxtErr_None();
            textBox_X.Text = mLadNode.GetStrOperand(0);
            textBox_Y.Text = mLadNode.GetStrOperand(1);
            textBox_Dir.Text = mLadNode.GetStrOperand(2);
            textBox_Mode.Text = mLadNode.GetStrOperand(3);
        }

        /// <summary>
        /// Applies the ranges on first show, because the designer only set 0 to 65535.
        /// </summary>
        private void DRVIForm_Load(object sender, EventArgs e)
        {
            IndChange();
        }

        /// <summary>
        /// Empties the four operand text boxes.
        /// </summary>
        protected override void SetTxtErr_None()
        {
            textBox_Y.Text = "";
            textBox_X.Text = "";
            textBox_Dir.Text = "";
            textBox_Mode.Text = "";
        }

        /// <summary>
        /// For example, with the 32-bit button checked and boxes holding a, b, c, d, this returns
        /// "PDRVI a,b,c,d".
        /// </summary>
        protected override string GetInstStr()
        {
            return (radioButton2.Checked ? "" : "P") +
                "DRVI " + textBox_X.Text + "," + textBox_Y.Text + "," +
                textBox_Dir.Text + "," + textBox_Mode.Text;
        }

        /// <summary>
        /// Typed view over an instruction's configuration data. Each property reads or writes fixed
        /// slots of an operand's CnfRegVal list: operand 0 holds the pulse count, operand 1 the
        /// frequency, operand 2 the speeds and timings, and operand 3 the clear register.
        /// </summary>
        public class DRVIInstDataZone
        {
            #region  "Constructor Override"
            /// <summary>
            /// Binds to the form so each access reads the form's current InstExData.
            /// </summary>
            public DRVIInstDataZone(DRVIForm f) { mForm = f; }
            /// <summary>
            /// Binds to a specific configuration data object, which takes precedence over any form.
            /// </summary>
            public DRVIInstDataZone(ELSAREL.LorsaTix.PLCforms.InstConfigData Data) { mData = Data; }
            #endregion
            #region "Properties Additions"
            /// <summary>
            /// Reads one register as a signed 16-bit value; the setter keeps only the low 16 bits
            /// of the value it is given.
            /// </summary>
            public int Freq16
            {
                get
                { return (int)(Int16)GetData().OperandExpandList[1].CnfRegVal[0]; }
                set
                { GetData().OperandExpandList[1].CnfRegVal[0] = (short)value; }
            }
            /// <summary>
            /// Low word in register 0, high word in register 1. For example, 100000 is stored as
            /// -31072 and 1; reading masks the low word back to 34464 and adds 1 shifted left 16,
            /// giving 100000. For -1, both words are -1 and the read yields -1 again.
            /// </summary>
            public int Freq32
            {
                get
                { return (int)(((Int16)GetData().OperandExpandList[1].CnfRegVal[1] << 16) & 0xFFFF0000 |
                    ((Int16)GetData().OperandExpandList[1].CnfRegVal[0] & 0xFFFF)); }
                set
                {
                    GetData().OperandExpandList[1].CnfRegVal[0] = (short)(value & 0xFFFF);
                    GetData().OperandExpandList[1].CnfRegVal[1] = (short)(value >> 16);
                }
            }
            public int PlsNum16
            {
                get
                { return (int)(Int16)GetData().OperandExpandList[0].CnfRegVal[0]; }
                set
                { GetData().OperandExpandList[0].CnfRegVal[0] = (short)value; }
            }
            /// <summary>
            /// Same two-register split as Freq32, applied to operand 0.
            /// </summary>
            public int PlsNum32
            {
                get
                { return (int)(((Int16)GetData().OperandExpandList[0].CnfRegVal[1] << 16) & 0xFFFF0000 |
                    ((Int16)GetData().OperandExpandList[0].CnfRegVal[0] & 0xFFFF)); }
                set
                {
                    GetData().OperandExpandList[0].CnfRegVal[0] = (short)(value & 0xFFFF);
                    GetData().OperandExpandList[0].CnfRegVal[1] = (short)(value >> 16);
                }
            }
            public int BaseSpeed
            {
                get
                { return (int)(Int16)GetData().OperandExpandList[2].CnfRegVal[0]; }
                set
                { GetData().OperandExpandList[2].CnfRegVal[0] = (short)value; }
            }
            /// <summary>
            /// Uses registers 1 (low word) and 2 (high word) of operand 2, next to BaseSpeed in
            /// register 0.
            /// </summary>
            public int HighestSpeed
            {
                get
                { return (int)(((Int16)GetData().OperandExpandList[2].CnfRegVal[2] << 16) & 0xFFFF0000 |
                    ((Int16)GetData().OperandExpandList[2].CnfRegVal[1] & 0xFFFF)); }
                set
                {
                    GetData().OperandExpandList[2].CnfRegVal[1] = (short)(value & 0xFFFF);
                    GetData().OperandExpandList[2].CnfRegVal[2] = (short)(value >> 16);
                }
            }
            /// <summary>
            /// Register 6 of operand 2, read as signed 16-bit.
            /// </summary>
            public int AccelerationTime
            {
                get
                { return (int)(Int16)GetData().OperandExpandList[2].CnfRegVal[6]; }
                set
                { GetData().OperandExpandList[2].CnfRegVal[6] = (short)value; }
            }
            /// <summary>
            /// Register 7 of operand 2, read as signed 16-bit.
            /// </summary>
            public int DecelerationTime
            {
                get
                { return (int)(Int16)GetData().OperandExpandList[2].CnfRegVal[7]; }
                set
                { GetData().OperandExpandList[2].CnfRegVal[7] = (short)value; }
            }
            /// <summary>
            /// Register 0 of operand 3, read as signed 16-bit.
            /// </summary>
            public int ClearSignalReg
            {
                get
                { return (int)(Int16)GetData().OperandExpandList[3].CnfRegVal[0]; }
                set
                { GetData().OperandExpandList[3].CnfRegVal[0] = (short)value; }
            }
            #endregion
            #region "Assist Functions Additions"
            private DRVIForm mForm;
            private ELSAREL.LorsaTix.PLCforms.InstConfigData mData;
            /// <summary>
            /// Prefers the data object passed to the constructor; otherwise falls back to the bound
            /// form's InstExData.
            /// </summary>
            private ELSAREL.LorsaTix.PLCforms.InstConfigData GetData()
            {
                if (mData == null)
                    return mForm.InstExData;
                else
                    return mData;
            }
            #endregion
        }
    }
}
