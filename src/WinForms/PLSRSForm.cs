/*
 * Edits a PLSR3 or PLSR3P ladder instruction through one shared dialog built on InstCfgBaseForm.
 * GetInstance reuses a single form and rewrites any instruction text that does not start with
 * PLSR3 to PLSRS before initialising it. The two radio buttons choose 16-bit or 32-bit operands.
 * That choice sets the limits of the four numeric boxes, whether the mnemonic ends in P, and which
 * register layout is read and written. Values move between the numeric boxes and the instance data
 * through the nested PLSRSInstDataZone, which maps each quantity to one operand entry and packs
 * 32-bit values into two 16-bit registers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ELSAREL.LorsaTix.PLCforms;

namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// Overrides the base form's hooks to move values between the controls, the instance data and
    /// the instruction text.
    /// </summary>
    public class PLSRSForm : InstCfgBaseForm
    {
        /// <summary>
        /// Set to null in the constructor and never assigned by InitializeComponent, so Dispose
        /// skips it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Pulse count box, stored in operand entry 1. It starts at 0..32767 because
        /// InitializeComponent sets only its Maximum.
        /// </summary>
        private NumericUpDown Ud_pls;
        private Label label_45;
        /// <summary>
        /// Frequency box, stored in operand entry 0. It steps by 10 and starts at -32768..32767;
        /// the Minimum's decimal constructor sets the sign bit in its flags word to make the value
        /// negative.
        /// </summary>
        private NumericUpDown Ud_freq;
        private Label label_46;
        /// <summary>
        /// The Err_ text boxes hold operand text. SetInstruction fills them from operands 0–4, and
        /// GetInstStr joins them back in the order freq, stepnum, sn, time, plsnum.
        /// </summary>
        private TextBox Err_plsnum;
        private Label label_47;
        private TextBox Err_stepnum;
        private Label label_48;
        private TextBox Err_freq;
        private Label label_49;
        private GroupBox groupBox1;
        /// <summary>
        /// Checked at start. Its CheckedChanged handler is attached after Checked is set, so the
        /// starting limits come from InitializeComponent and not from rB16_CheckedChanged.
        /// </summary>
        private RadioButton rB_16;
        /// <summary>
        /// Has no handler of its own. Checking it clears rB_16 in the same group box, which fires
        /// rB16_CheckedChanged.
        /// </summary>
        private RadioButton rB_32;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        /// <summary>
        /// Read from and written to operand entry 3 through TimeS16 or TimeS32.
        /// </summary>
        private NumericUpDown Ud_stepNum;
        private Label label_1;
        private Label label_2;
        /// <summary>
        /// Read from and written to operand entry 2 through Time16 or Time32; it steps by 10.
        /// </summary>
        private NumericUpDown Ud_time;
        private TextBox Err_time;
        private TextBox Err_sn;
        private Label label_51;
        private Label label_55;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, applies the localized resources, sets the numeric limits and nests
        /// the controls in three group boxes. The SetChildIndex(…, 0) calls run in order, so
        /// groupBox3 ends up first in the form's Controls collection.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PLSRSForm));
            this.Ud_pls = new System.Windows.Forms.NumericUpDown();
            this.label_45 = new System.Windows.Forms.Label();
            this.Ud_freq = new System.Windows.Forms.NumericUpDown();
            this.label_46 = new System.Windows.Forms.Label();
            this.Err_plsnum = new System.Windows.Forms.TextBox();
            this.label_47 = new System.Windows.Forms.Label();
            this.rB_16 = new System.Windows.Forms.RadioButton();
            this.rB_32 = new System.Windows.Forms.RadioButton();
            this.Err_stepnum = new System.Windows.Forms.TextBox();
            this.label_48 = new System.Windows.Forms.Label();
            this.Err_freq = new System.Windows.Forms.TextBox();
            this.label_49 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.Ud_stepNum = new System.Windows.Forms.NumericUpDown();
            this.label_1 = new System.Windows.Forms.Label();
            this.label_2 = new System.Windows.Forms.Label();
            this.Ud_time = new System.Windows.Forms.NumericUpDown();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.Err_time = new System.Windows.Forms.TextBox();
            this.Err_sn = new System.Windows.Forms.TextBox();
            this.label_51 = new System.Windows.Forms.Label();
            this.label_55 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.Ud_pls)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Ud_freq)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ud_stepNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Ud_time)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // Ud_pls
            // 
            resources.ApplyResources(this.Ud_pls, "Ud_pls");
            this.Ud_pls.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.Ud_pls.Name = "Ud_pls";
            // 
            // label_45
            // 
            resources.ApplyResources(this.label_45, "label_45");
            this.label_45.Name = "label_45";
            // 
            // Ud_freq
            // 
            resources.ApplyResources(this.Ud_freq, "Ud_freq");
            this.Ud_freq.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.Ud_freq.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.Ud_freq.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            this.Ud_freq.Name = "Ud_freq";
            // 
            // label_46
            // 
            resources.ApplyResources(this.label_46, "label_46");
            this.label_46.Name = "label_46";
            // 
            // Err_plsnum
            // 
            resources.ApplyResources(this.Err_plsnum, "Err_plsnum");
            this.Err_plsnum.Name = "Err_plsnum";
            // 
            // label_47
            // 
            resources.ApplyResources(this.label_47, "label_47");
            this.label_47.Name = "label_47";
            // 
            // rB_16
            // 
            resources.ApplyResources(this.rB_16, "rB_16");
            this.rB_16.Checked = true;
            this.rB_16.Name = "rB_16";
            this.rB_16.TabStop = true;
            this.rB_16.UseVisualStyleBackColor = true;
            this.rB_16.CheckedChanged += new System.EventHandler(this.rB16_CheckedChanged);
            // 
            // rB_32
            // 
            resources.ApplyResources(this.rB_32, "rB_32");
            this.rB_32.Name = "rB_32";
            this.rB_32.UseVisualStyleBackColor = true;
            // 
            // Err_stepnum
            // 
            resources.ApplyResources(this.Err_stepnum, "Err_stepnum");
            this.Err_stepnum.Name = "Err_stepnum";
            // 
            // label_48
            // 
            resources.ApplyResources(this.label_48, "label_48");
            this.label_48.Name = "label_48";
            // 
            // Err_freq
            // 
            resources.ApplyResources(this.Err_freq, "Err_freq");
            this.Err_freq.Name = "Err_freq";
            // 
            // label_49
            // 
            resources.ApplyResources(this.label_49, "label_49");
            this.label_49.Name = "label_49";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.Ud_stepNum);
            this.groupBox1.Controls.Add(this.label_1);
            this.groupBox1.Controls.Add(this.label_2);
            this.groupBox1.Controls.Add(this.Ud_time);
            this.groupBox1.Controls.Add(this.Ud_pls);
            this.groupBox1.Controls.Add(this.label_46);
            this.groupBox1.Controls.Add(this.label_45);
            this.groupBox1.Controls.Add(this.Ud_freq);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.rB_16);
            this.groupBox2.Controls.Add(this.rB_32);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // Ud_stepNum
            // 
            resources.ApplyResources(this.Ud_stepNum, "Ud_stepNum");
            this.Ud_stepNum.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.Ud_stepNum.Name = "Ud_stepNum";
            // 
            // label_1
            // 
            resources.ApplyResources(this.label_1, "label_1");
            this.label_1.Name = "label_1";
            // 
            // label_2
            // 
            resources.ApplyResources(this.label_2, "label_2");
            this.label_2.Name = "label_2";
            // 
            // Ud_time
            // 
            resources.ApplyResources(this.Ud_time, "Ud_time");
            this.Ud_time.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.Ud_time.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.Ud_time.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            this.Ud_time.Name = "Ud_time";
            this.Ud_time.ValueChanged += new System.EventHandler(this.Ud_time_ValueChanged);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.Err_time);
            this.groupBox3.Controls.Add(this.Err_sn);
            this.groupBox3.Controls.Add(this.label_51);
            this.groupBox3.Controls.Add(this.label_55);
            this.groupBox3.Controls.Add(this.Err_plsnum);
            this.groupBox3.Controls.Add(this.label_47);
            this.groupBox3.Controls.Add(this.Err_freq);
            this.groupBox3.Controls.Add(this.Err_stepnum);
            this.groupBox3.Controls.Add(this.label_48);
            this.groupBox3.Controls.Add(this.label_49);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // Err_time
            // 
            resources.ApplyResources(this.Err_time, "Err_time");
            this.Err_time.Name = "Err_time";
            // 
            // Err_sn
            // 
            resources.ApplyResources(this.Err_sn, "Err_sn");
            this.Err_sn.Name = "Err_sn";
            // 
            // label_51
            // 
            resources.ApplyResources(this.label_51, "label_51");
            this.label_51.Name = "label_51";
            // 
            // label_55
            // 
            resources.ApplyResources(this.label_55, "label_55");
            this.label_55.Name = "label_55";
            this.label_55.Click += new System.EventHandler(this.label1_Click);
            // 
            // PLSRSForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "实例数据设定窗口类";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            ((System.ComponentModel.ISupportInitialize)(this.Ud_pls)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Ud_freq)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Ud_stepNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Ud_time)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Shared form returned by GetInstance; a new one replaces it once it has been disposed.
        /// </summary>
        private static PLSRSForm owner;

        public static PLSRSForm GetInstance(string InstStr, Ladder mLad, int mRowIndex, int mColIndex)
        {
            if (owner == null || owner.IsDisposed)
            {
                owner = new PLSRSForm();
            }
            string Ustr = InstStr.ToUpper();
            // Only the upper-cased copy is tested, so matching text passes through as typed:
            // "plsr3p D0" is kept as is, while "PLSR D0" becomes PLSRS.
            if (!Ustr.StartsWith("PLSR3", StringComparison.Ordinal) && !Ustr.StartsWith("PLSR3P", StringComparison.Ordinal))
                InstStr = "PLSRS";
            // Loads the instruction text, help text and ladder cell into the reused form before it
            // is returned.
            owner.InitForm(InstStr,
                "指令功能：脉冲之重设定。\n指令格式：PLSR@<S1,S2> <D1,D2> <S>",
                mLad, mRowIndex, mColIndex, true);
            return owner;
        }

        #region 构造函数
        /// <summary>
        /// Private, so instances come only from GetInstance.
        /// </summary>
        private PLSRSForm()
        {
            components = null;
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Writes the four boxes into Data through a PLSRSInstDataZone. The 16-bit setters keep
        /// only the low 16 bits, while the 32-bit setters split each value over two registers, so
        /// the selected width decides which layout is stored.
        /// </summary>
        protected override void ControlValToInstDataZone(ref InstConfigData Data)
        {
            PLSRSInstDataZone DZ = new PLSRSInstDataZone(Data);
            if (rB_16.Checked)
            {
                DZ.Freq16 = (Int32)Ud_freq.Value;
                DZ.PlsNum16 = (Int32)Ud_pls.Value;
                DZ.Time16 = (Int32)Ud_time.Value;
                DZ.TimeS16 = (Int32)Ud_stepNum.Value;
            }
            else
            {
                DZ.Freq32 = (Int32)Ud_freq.Value;
                DZ.PlsNum32 = (Int32)Ud_pls.Value;
                DZ.Time32 = (Int32)Ud_time.Value;
                DZ.TimeS32 = (Int32)Ud_stepNum.Value;
            }
        }

        protected override void InstDataZoneToControlVal(InstConfigData Data)
        {
            PLSRSInstDataZone DZ = new PLSRSInstDataZone(Data);
            // The width is read from rB_16 as it stands, so the radio buttons must already match
            // the instruction before this runs.
            if (rB_16.Checked)
            {
                // A value outside the box's current limits is replaced by the box's Minimum, not
                // the nearest limit, because setting NumericUpDown.Value out of range throws. In
                // the starting state, for example, PlsNum16 = -5 shows as 0.
                Ud_freq.Value = ((DZ.Freq16 >= Ud_freq.Minimum) &&
                                 (DZ.Freq16 <= Ud_freq.Maximum)) ?
                                 (decimal)DZ.Freq16 :
                                 Ud_freq.Minimum;
                Ud_pls.Value = ((DZ.PlsNum16 >= Ud_pls.Minimum) &&
                                (DZ.PlsNum16 <= Ud_pls.Maximum)) ?
                                (decimal)DZ.PlsNum16 :
                                Ud_pls.Minimum;

                Ud_time.Value = ((DZ.Time16 >= Ud_time.Minimum) &&
                                 (DZ.Time16 <= Ud_time.Maximum)) ?
                                 (decimal)DZ.Time16 :
                                 Ud_time.Minimum;
                Ud_stepNum.Value = ((DZ.TimeS16 >= Ud_stepNum.Minimum) &&
                                    (DZ.TimeS16 <= Ud_stepNum.Maximum)) ?
                                    (decimal)DZ.TimeS16 :
                                    Ud_stepNum.Minimum;
            }
            else
            {
                Ud_freq.Value = ((DZ.Freq32 >= Ud_freq.Minimum) &&
                                 (DZ.Freq32 <= Ud_freq.Maximum)) ?
                                 (decimal)DZ.Freq32 :
                                 Ud_freq.Minimum;

                Ud_pls.Value = ((DZ.PlsNum32 >= Ud_pls.Minimum) &&
                                (DZ.PlsNum32 <= Ud_pls.Maximum)) ?
                                (decimal)DZ.PlsNum32 :
                                Ud_pls.Minimum;
                Ud_time.Value = ((DZ.Time32 >= Ud_time.Minimum) &&
                                 (DZ.Time32 <= Ud_time.Maximum)) ?
                                 (decimal)DZ.Time32 :
                                 Ud_time.Minimum;

                Ud_stepNum.Value = ((DZ.TimeS32 >= Ud_stepNum.Minimum) &&
                                    (DZ.TimeS32 <= Ud_stepNum.Maximum)) ?
                                    (decimal)DZ.TimeS32 :
                                    Ud_stepNum.Minimum;
            }
        }

        protected override void SetInstruction()
        {
            LadNode TempNode = InstExData.GetLadNode();
            try
            {
                // Only an operator exactly equal to "PLSR3" selects 16-bit; any other operator,
                // including PLSR3P, selects 32-bit. Changing the button here also applies the
                // matching limits through rB16_CheckedChanged.
                if (TempNode.Operator == "PLSR3")
                {
                    rB_16.Checked = true;
                }
                else
                {
                    rB_32.Checked = true;
                }
                // Clears every operand box first, so an operand that is not filled leaves its box
                // empty.
                SetTxtErr_None();
                // Operand indexes 0–4 go to freq, stepnum, sn, time and plsnum, the same order
                // GetInstStr writes them. If a call throws, the catch keeps whatever was filled
                // before it.
                Err_freq.Text = TempNode.GetStrOperand(0);
                Err_stepnum.Text = TempNode.GetStrOperand(1);
                Err_sn.Text = TempNode.GetStrOperand(2);
                Err_time.Text = TempNode.GetStrOperand(3);
                Err_plsnum.Text = TempNode.GetStrOperand(4);
            }
            catch (Exception){ }
            
        }

        protected override void SetTxtErr_None()
        {
            Err_freq.Text = "";
            Err_plsnum.Text = "";
            Err_time.Text = "";
            Err_stepnum.Text = "";
            Err_sn.Text = "";
        }

        protected override string GetInstStr()
        {
            // For example, 32-bit with boxes D0, D2, D4, D6, D8 gives "PLSR3P D0,D2,D4,D6,D8".
            // Empty boxes still produce their commas.
            return "PLSR3" + (rB_16.Checked ? "" : "P") +
                   " " +
                   Err_freq.Text + "," +
                   Err_stepnum.Text + "," +
                   Err_sn.Text + "," +
                   Err_time.Text + "," +
                   Err_plsnum.Text;
        }
        /// <summary>
        /// Runs whenever rB_16 changes either way. It gives all four boxes the Int16 limits
        /// (-32768..32767) when checked and the Int32 limits otherwise. Narrowing makes
        /// NumericUpDown pull an out-of-range Value back inside the new limits.
        /// </summary>
        private void rB16_CheckedChanged(object sender, EventArgs e)
        {
            if (rB_16.Checked)
            {
                Ud_freq.Minimum = (int)Int16.MinValue;
                Ud_freq.Maximum = (int)Int16.MaxValue;
                Ud_pls.Minimum = (int)Int16.MinValue;
                Ud_pls.Maximum = (int)Int16.MaxValue;
                Ud_time.Minimum = (int)Int16.MinValue;
                Ud_time.Maximum = (int)Int16.MaxValue;
                Ud_stepNum.Minimum = (int)Int16.MinValue; ;
                Ud_stepNum.Maximum = (int)Int16.MaxValue;
            }
            else
            {
                Ud_freq.Minimum = (int)Int32.MinValue;
                Ud_freq.Maximum = (int)Int32.MaxValue;
                Ud_pls.Minimum = (int)Int32.MinValue;
                Ud_pls.Maximum = (int)Int32.MaxValue;
                Ud_time.Minimum = (int)Int32.MinValue;
                Ud_time.Maximum = (int)Int32.MaxValue;
                Ud_stepNum.Minimum = (int)Int32.MinValue; ;
                Ud_stepNum.Maximum = (int)Int32.MaxValue;
            }
            return;
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void Ud_time_ValueChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 实例数据用于指定实例从指定 InstConfigData 对象中读出实例内数据的位置 ，
        /// 依指令进行的不同的定义，同一个指令的实例，不同的实例也有不同的定义。
        /// 如支持 16 位32 位等形式的同一个指令的实例结构的定义。
        /// </summary>
        public class PLSRSInstDataZone
        {
            /// <summary>
            /// Each constructor sets only one of these two fields.
            /// </summary>
            private PLSRSForm f = null;
            private InstConfigData Instdata = null;

            public PLSRSInstDataZone(PLSRSForm f)
            {
                this.f = f;
            }
            public PLSRSInstDataZone(InstConfigData Data)
            {
                this.Instdata = Data;
            }
            /// <summary>
            /// Returns Instdata when it was given. Otherwise it falls back to the form's
            /// InstExData, read again on every access.
            /// </summary>
            private InstConfigData Data
            {
                get
                {
                    if (this.Instdata == null) return f.InstExData;
                    
                    else return this.Instdata;
                }
            }

            /*
             * 以下是几种数据之间的转换，可以将int转换为short、或者将16为和32位数据之间的转换。
             * index为数组的下表
             */
            public Int32 Freq16
            {
                get
                {
                    int index = 0;
                    // 16-bit values live in register 0 of their operand entry.
                    return (Data.OperandExpandList[index].CnfRegVal[0]);
                }
                set
                {
                    int index = 0;
                    // The cast keeps only the low 16 bits, so 40000 would be stored as -25536.
                    Data.OperandExpandList[index].CnfRegVal[0] = (Int16)value;
                }
            }
            public Int32 Freq32
            {
                get
                {
                    int index = 0;
                    // The low word is cast to UInt16 so it is not sign-extended before the OR. For
                    // example, registers [0] = -31072 and [1] = 1 give 1<<16 | 34464 = 100000.
                    return ((UInt16)Data.OperandExpandList[index].CnfRegVal[1] << 16 |
                            (UInt16)Data.OperandExpandList[index].CnfRegVal[0]);

                }
                set
                {
                    int index = 0;
                    // The low word goes to register 0 and the high word to register 1. The
                    // arithmetic shift keeps the sign, so -1 stores -1 in both and reads back as
                    // -1.
                    Data.OperandExpandList[index].CnfRegVal[0] = (Int16)(value & 0xffff);
                    Data.OperandExpandList[index].CnfRegVal[1] = (Int16)(value >> 16);
                }
            }
            /*
             * 脉冲的个数
             */
            public Int32 PlsNum16
            {
                get
                {
                    int index = 1;
                    // Entry 1 holds the pulse count, using the same one-register layout as Freq16.
                    return (Data.OperandExpandList[index].CnfRegVal[0]);
                }
                set
                {
                    int index = 1;
                    Data.OperandExpandList[index].CnfRegVal[0] = (Int16)value;
                }
            }
            public Int32 PlsNum32
            {
                get
                {
                    int index = 1;
                    // Same two-register packing as Freq32, applied to entry 1.
                    return ((UInt16)Data.OperandExpandList[index].CnfRegVal[1] << 16 |
                            (UInt16)Data.OperandExpandList[index].CnfRegVal[0]);

                }
                set
                {
                    int index = 1;
                    Data.OperandExpandList[index].CnfRegVal[0] = (Int16)(value & 0xffff);
                    Data.OperandExpandList[index].CnfRegVal[1] = (Int16)(value >> 16);
                }
            }
            /*
             * 加速源计时器100ms
             */
            public Int32 Time16
            {
                get
                {
                    int index = 2;
                    // Entry 2 holds this timer value in register 0.
                    return (Data.OperandExpandList[index].CnfRegVal[0]);
                }
                set
                {
                    int index = 2;
                    Data.OperandExpandList[index].CnfRegVal[0] = (Int16)value;
                }
            }
            public Int32 Time32
            {
                get
                {
                    int index = 2;
                    // Same two-register packing as Freq32, applied to entry 2.
                    return ((UInt16)Data.OperandExpandList[index].CnfRegVal[1] << 16 |
                            (UInt16)Data.OperandExpandList[index].CnfRegVal[0]);

                }
                set
                {
                    int index = 2;
                    Data.OperandExpandList[index].CnfRegVal[0] = (Int16)(value & 0xffff);
                    Data.OperandExpandList[index].CnfRegVal[1] = (Int16)(value >> 16);
                }
            }
            /*
             * 频率更新间隔，频率填装计时器
             */
            public Int32 TimeS16
            {
                get
                {
                    int index = 3;
                    // Entry 3 holds this interval value in register 0.
                    return (Data.OperandExpandList[index].CnfRegVal[0]);
                }
                set
                {
                    int index = 3;
                    Data.OperandExpandList[index].CnfRegVal[0] = (Int16)value;
                }
            }
            public Int32 TimeS32
            {
                get
                {
                    int index = 3;
                    // Same two-register packing as Freq32, applied to entry 3.
                    return ((UInt16)Data.OperandExpandList[index].CnfRegVal[1] << 16 |
                            (UInt16)Data.OperandExpandList[index].CnfRegVal[0]);

                }
                set
                {
                    int index = 3;
                    Data.OperandExpandList[index].CnfRegVal[0] = (Int16)(value & 0xffff);
                    Data.OperandExpandList[index].CnfRegVal[1] = (Int16)(value >> 16);
                }
            }
        }
    }
}
