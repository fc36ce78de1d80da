/*
 * Edits the settings of an HCNT_24 ladder instruction through one reusable dialog. The dialog has
 * three operand text boxes, a segment count from 1 to 24, a compare value and one count per
 * segment. The overrides copy values between these controls and an InstConfigData through the
 * nested HCNT24InstDataZone. That class splits each 32-bit value into two 16-bit registers: the
 * compare value goes in operand expansion 0 and the segment counts in operand expansion 1.
 * Changing the segment count shows or hides label/box pairs, which are built on first use, and
 * resizes the count storage to match.
 */
using System;
using System.Windows.Forms;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;
using ELSAREL.LorsaTix.WinForms;
using LadderInstructions;

namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// zh: 高速计数器HCNT-24输入输出对话框
    /// </summary>
    public class HighSpeedCount24Form : InstCfgBaseForm
    {
        // 单例模式
        private static HighSpeedCount24Form m_Form = null;
        /// <summary>
        /// 获取实例。
        /// </summary>
        /// <param name="InstStr"></param>
        /// <param name="mLad"></param>
        /// <param name="mRowIndex"></param>
        /// <param name="mColIndex"></param>
        /// <returns></returns>
        public static HighSpeedCount24Form GetInstance(string InstStr, Ladder mLad, int mRowIndex, int mColIndex)
        {
            // The existing dialog is reused; a new one is built only when none exists yet or the
            // previous one has been disposed.
            if (m_Form == null || m_Form.IsDisposed == true)
            {
                m_Form = new HighSpeedCount24Form();
            }
            // If the given text is not a recognised instruction, the default becomes a space
            // followed by the HCNT_24 name.
            if (LadderInstructionHelper.GetInstructionKind(InstStr) == LadderInstructionHelper.InstructionKind.None) InstStr = " " + ELSAREL.LorsaTix.Common.OEMStrings.HCNT_24; // 给默认赋值
            m_Form.InitForm(InstStr, "BAMC01", mLad, mRowIndex, mColIndex, true);
            return m_Form;
        }

        #region 构造函数和属性，数据变更事件

        /// <summary>
        /// 构造函数。
        /// </summary>
        private HighSpeedCount24Form()
        {
            // Matches TSecondLen's designer default of 1, so the first layout shows one segment.
            m_SecondLen = 1;
            components = null;
            InitializeComponent();
        }

        private int m_SecondLen;
        /// <summary>
        /// zh: 高速计数器计数统计时长（单位：秒）
        /// </summary>
        private int M_SecondLen
        {
            get { return m_SecondLen; }
            set
            {
                // Acts only on a real change; it then relays out the rows and resizes the form's
                // own InstExData, not a copy passed in elsewhere.
                if (m_SecondLen != value)
                {
                    m_SecondLen = value;
                    AutoAddLab_TxtBox();
                    HCNT24InstDataZone dat = new HCNT24InstDataZone(InstExData);
                    dat.ResizeFreq_PlsNumArray(M_SecondLen);
                }
            }
        }

        #endregion

        /// <summary>
        /// Index i holds segment i+1; both arrays are built together and always have 24 entries
        /// once created.
        /// </summary>
        private Label[] Labs;
        private NumericUpDown[] TxtFreq;

        #region Control
        /// <summary>
        /// 自动增加时间段输入框
        /// </summary>
        private void AutoAddLab_TxtBox()
        {
            string tStr1 = ELSAREL.LorsaTix.Common.MultiLanguage.LangHCNT24Form.Segment;
            string tStr2 = "s " + ELSAREL.LorsaTix.Common.MultiLanguage.LangHCNT24Form.Count + ":";
            if (Labs == null)
            {
                // Built once per form instance; later calls only toggle visibility and recompute
                // heights.
                Labs = new Label[24];
                TxtFreq = new NumericUpDown[24];
                for (int i = 0; i < 24; i++)
                {
                    Labs[i] = new Label();
                    TxtFreq[i] = new NumericUpDown();
                }

                // The first row sits 20 px below symbol1, and its box lines up with the TCompare
                // column.
                Labs[0].AutoSize = true;
                Labs[0].Left = symbol1.Left;
                Labs[0].Top = symbol1.Top + symbol1.Height + 20;
                Labs[0].Text = tStr1 + 1 + tStr2;
                groupSegCount.Controls.Add(Labs[0]);

                TxtFreq[0].Left = TCompare.Left;
                // Centres the box on its label: the box moves up by half the height difference, so
                // a 21 px box beside a 13 px label sits 4 px higher.
                TxtFreq[0].Top = Labs[0].Top - (TxtFreq[0].Height - Labs[0].Height) / 2;
                TxtFreq[0].Size = new System.Drawing.Size(91, 21);
                groupSegCount.Controls.Add(TxtFreq[0]);

                for (int i = 1; i < 24; i++)
                {
                    Labs[i].AutoSize = true;
                    Labs[i].Text = tStr1 + (i + 1) + tStr2;
                    TxtFreq[i].Size = new System.Drawing.Size(91, 21);
                    // Odd indices fill the right column of the row started by the previous index;
                    // even indices start a new row 20 px lower. Segments 1 and 2 share row one, 3
                    // and 4 row two, and 24 segments make 12 rows.
                    if (i % 2 == 1)
                    {
                        Labs[i].Left = label8.Left;
                        Labs[i].Top = Labs[i - 1].Top;
                        groupSegCount.Controls.Add(Labs[i]);

                        TxtFreq[i].Left = TSecondLen.Left;
                        TxtFreq[i].Top = TxtFreq[i - 1].Top;
                        groupSegCount.Controls.Add(TxtFreq[i]);
                    }
                    else
                    {
                        Labs[i].Left = Labs[i - 2].Left;
                        Labs[i].Top = Labs[i - 2].Top + Labs[i - 2].Height + 20;
                        groupSegCount.Controls.Add(Labs[i]);

                        TxtFreq[i].Left = TxtFreq[i - 2].Left;
                        TxtFreq[i].Top = Labs[i].Top - (TxtFreq[i].Height - Labs[i].Height) / 2;
                        groupSegCount.Controls.Add(TxtFreq[i]);
                    }
                }
            }

            // Hidden boxes keep their values, but only the first M_SecondLen are read back when
            // saving.
            for (int i = 0; i < 24; i++)
            {
                bool isFlag = (i < M_SecondLen);
                Labs[i].Visible = isFlag;
                TxtFreq[i].Visible = isFlag;
            }

            // The group ends 20 px below the last visible box. For example, 5 segments measure
            // from TxtFreq[4], the left box of row three. This needs M_SecondLen of at least 1.
            groupSegCount.Height = TxtFreq[M_SecondLen - 1].Bottom + 20;
            this.Height = groupSegCount.Bottom + 60;
            SetValueRange();
        }

        /// <summary>
        /// 修正UpDown的范围
        /// </summary>
        private void SetValueRange()
        {
            // The Load handler calls this before the controls exist, so it builds them first. No
            // loop results, because AutoAddLab_TxtBox calls back here only after TxtFreq is set.
            if (TxtFreq == null) AutoAddLab_TxtBox();
            for (int i = 0; i < 24; i++)
            {
                // Covers the full Int32 range, so any stored 32-bit count passes the range check
                // when it is loaded.
                TxtFreq[i].Minimum = int.MinValue;
                TxtFreq[i].Maximum = int.MaxValue;
            }
        }
        #endregion

        #region Event
        private void HighSpeedCount24Form_Load(object sender, EventArgs e)
        {
            SetValueRange();
            AutoAddLab_TxtBox();
        }

        /// <summary>
        /// 时间段数目
        /// </summary>
        private void TSecondLen_ValueChanged(object sender, EventArgs e)
        {
            // Goes through the property so that both the layout and the stored array follow the
            // new count.
            M_SecondLen = (int)TSecondLen.Value;
        }

        protected override void ControlValToInstDataZone(ref InstConfigData Data)
        {
            // The data is resized before writing so that SetCount for index M_SecondLen-1 stays
            // within (M_SecondLen+1)*2 registers.
            HCNT24InstDataZone dat = new HCNT24InstDataZone(Data);
            dat.ResizeFreq_PlsNumArray(M_SecondLen);
            for (int i = 0; i < M_SecondLen; i++)
            {
                dat.SetCount(i, (int)TxtFreq[i].Value);
            }
            dat.CompareVal = (int)TCompare.Value;
        }

        protected override void InstDataZoneToControlVal(InstConfigData Data)
        {
            HCNT24InstDataZone dat = new HCNT24InstDataZone(Data);
            // The segment count comes from the storage length. AutoAddLab_TxtBox is called
            // explicitly because ValueChanged does not fire when the value is the same.
            TSecondLen.Value = (decimal)dat.SegmentCount;
            AutoAddLab_TxtBox();
            dat.ResizeFreq_PlsNumArray(M_SecondLen); // 进行数据结构调整
            for (int i = 0; i < M_SecondLen; i++)
            {
                // Values outside a box's range fall back to its Minimum. For the counts nothing
                // falls back, but TCompare has a minimum of 1, so a stored 0 or negative compare
                // value loads as 1.
                TxtFreq[i].Value = (((decimal)dat.GetCount(i) >= TxtFreq[i].Minimum) && ((decimal)dat.GetCount(i) <= TxtFreq[i].Maximum)) ? (decimal)dat.GetCount(i) : TxtFreq[i].Minimum;
            }
            TCompare.Value = (((decimal)dat.CompareVal >= TCompare.Minimum) && ((decimal)dat.CompareVal <= TCompare.Maximum)) ? (decimal)dat.CompareVal : TCompare.Minimum;
        }

        protected override void SetInstruction()
        {
            LadNode oNode = InstExData.GetLadNode();

            SetTxtErr_None();
            // Operands are filled in only for the "OTAB16" operand type; in every other case the
            // boxes stay blank after SetTxtErr_None.
            if (InstExData.GetInstOpdType() == "OTAB16")
            {
                TxtOpeH.Text = oNode.GetStrOperand(0);
                TxtOpeL.Text = oNode.GetStrOperand(1);
                TxtSplSt.Text = oNode.GetStrOperand(2);
            }
        }

        protected override void SetTxtErr_None()
        {
            TxtOpeH.Text = "";
            TxtOpeL.Text = "";
            TxtSplSt.Text = "";
        }

        protected override string GetInstStr()
        {
            // Each operand is preceded by its type keyword (DR16, OTAB16, OTAB16) and separated by
            // spaces.
            return " DR16 " + TxtOpeH.Text + " OTAB16 " + TxtOpeL.Text + " OTAB16 " + TxtSplSt.Text;
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void TxtOpeL_KeyUp(object sender, KeyEventArgs e)
        {
            // Re-reads TSecondLen.Value on each key release so that typed input updates the
            // segment rows.
            TSecondLen_ValueChanged(null, null);
        }
        #endregion

        #region Designer
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private TextBox TxtSplSt;
        private Label label3;
        private GroupBox groupBox2;
        private TextBox TxtOpeL;
        private Label label2;
        private GroupBox groupBox3;
        private TextBox TxtOpeH;
        private Label label1;
        private GroupBox groupSegCount;
        private Label label8;
        private NumericUpDown TSecondLen;
        private NumericUpDown TCompare;
        private Label symbol1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HighSpeedCount24Form));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.TxtSplSt = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.TxtOpeL = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.TxtOpeH = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupSegCount = new System.Windows.Forms.GroupBox();
            this.TCompare = new System.Windows.Forms.NumericUpDown();
            this.symbol1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.TSecondLen = new System.Windows.Forms.NumericUpDown();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupSegCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TCompare)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TSecondLen)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.TxtSplSt);
            this.groupBox1.Controls.Add(this.label3);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // TxtSplSt
            // 
            resources.ApplyResources(this.TxtSplSt, "TxtSplSt");
            this.TxtSplSt.Name = "TxtSplSt";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.TxtOpeL);
            this.groupBox2.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // TxtOpeL
            // 
            resources.ApplyResources(this.TxtOpeL, "TxtOpeL");
            this.TxtOpeL.Name = "TxtOpeL";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.TxtOpeH);
            this.groupBox3.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // TxtOpeH
            // 
            resources.ApplyResources(this.TxtOpeH, "TxtOpeH");
            this.TxtOpeH.Name = "TxtOpeH";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupSegCount
            // 
            this.groupSegCount.Controls.Add(this.TCompare);
            this.groupSegCount.Controls.Add(this.symbol1);
            this.groupSegCount.Controls.Add(this.label8);
            this.groupSegCount.Controls.Add(this.TSecondLen);
            resources.ApplyResources(this.groupSegCount, "groupSegCount");
            this.groupSegCount.Name = "groupSegCount";
            this.groupSegCount.TabStop = false;
            // 
            // TCompare
            // 
            resources.ApplyResources(this.TCompare, "TCompare");
            this.TCompare.Maximum = new decimal(new int[] { 2147483647, 0, 0, 0 });
            this.TCompare.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.TCompare.Name = "TCompare";
            this.TCompare.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // symbol1
            // 
            resources.ApplyResources(this.symbol1, "symbol1");
            this.symbol1.Name = "symbol1";
            this.symbol1.Click += new System.EventHandler(this.groupBox1_Enter);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // TSecondLen
            // 
            resources.ApplyResources(this.TSecondLen, "TSecondLen");
            this.TSecondLen.Maximum = new decimal(new int[] { 24, 0, 0, 0 });
            this.TSecondLen.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.TSecondLen.Name = "TSecondLen";
            this.TSecondLen.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.TSecondLen.ValueChanged += new System.EventHandler(this.TSecondLen_ValueChanged);
            this.TSecondLen.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TxtOpeL_KeyUp);
            // 
            // HighSpeedCount24Form
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupSegCount);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Name = "HighSpeedCount24Form";
            this.Load += new System.EventHandler(this.HighSpeedCount24Form_Load);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupSegCount, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupSegCount.ResumeLayout(false);
            this.groupSegCount.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TCompare)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TSecondLen)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// HCNT24实例数据存储区
        /// </summary>
        public class HCNT24InstDataZone
        {
            /// <summary>
            /// One of two data sources: m_Frm is used only when m_Data was not given.
            /// </summary>
            HighSpeedCount24Form m_Frm;
            InstConfigData m_Data;
            /// <summary>
            /// 实例数据存储区构造函数
            /// </summary>
            /// <param name="f"></param>
            public HCNT24InstDataZone(HighSpeedCount24Form f)
            {
                m_Frm = f;
            }

            /// <summary>
            /// 实例数据存储区构造函数
            /// </summary>
            /// <param name="Data"></param>
            public HCNT24InstDataZone(InstConfigData Data)
            {
                m_Data = Data;
            }

            private InstConfigData M_Data
            {
                get
                {
                    // Data passed in directly takes priority; otherwise the form's current
                    // InstExData is read on every access.
                    if (m_Data == null) return m_Frm.InstExData;
                    else return m_Data;
                }
            }

            /// <summary>
            /// 比较上限值。
            /// </summary>
            public Int32 CompareVal
            {
                set
                {
                    // The low word goes in register 0 and the high word in register 1. For
                    // example, 70000 (0x00011170) stores 0x1170 and 1.
                    M_Data.OperandExpandList[0].CnfRegVal[0] = (Int16)(value & 0xffff);
                    M_Data.OperandExpandList[0].CnfRegVal[1] = (Int16)(value >> 0x10);
                }
                get 
                {
                    // Casting to UInt16 before combining keeps the low word from sign-extending.
                    // For example, registers -1 and 0 give 65535.
                    return ((UInt16)M_Data.OperandExpandList[0].CnfRegVal[1] << 0x10) | ((UInt16)M_Data.OperandExpandList[0].CnfRegVal[0]);
                }
            }

            /// <summary>
            /// 获取计数值。
            /// </summary>
            /// <param name="index"></param>
            /// <returns></returns>
            public Int32 GetCount(int index)
            {
                // Segment i uses registers 2i (low word) and 2i+1 (high word) of expansion 1.
                return ((UInt16)M_Data.OperandExpandList[1].CnfRegVal[index * 2 + 1] << 0x10) | ((UInt16)M_Data.OperandExpandList[1].CnfRegVal[index * 2]);
            }

            /// <summary>
            /// 设置计数值。
            /// </summary>
            /// <param name="index"></param>
            /// <returns></returns>
            public void SetCount(int index, int value)
            {
                M_Data.OperandExpandList[1].CnfRegVal[index * 2] = (Int16)(value & 0xffff);
                M_Data.OperandExpandList[1].CnfRegVal[index * 2 + 1] = (Int16)(value >> 0x10);
            }

            /// <summary>
            /// 重置存储区大小。
            /// </summary>
            /// <param name="SecLen"></param>
            public void ResizeFreq_PlsNumArray(int SecLen)
            {
                LadNodeOpdExpandData ExOpd;
                ExOpd = M_Data.OperandExpandList[1];
                // Holds two registers per segment plus one extra pair, so 3 segments give 8
                // registers.
                M_Data.OperandExpandList[1] = LadNodeOpdExpandData.NewSize(ExOpd, (SecLen + 1) * 2); // 要多一组数据，比保存的时间段数据多一个控制字
                int len = M_Data.OperandExpandList[1].CnfRegVal.Length - 1;
                // The extra final pair is cleared on every resize.
                M_Data.OperandExpandList[1].CnfRegVal[len] = 0;
                M_Data.OperandExpandList[1].CnfRegVal[len - 1] = 0;
            }

            /// <summary>
            /// 分段比较点数（实例数据的OTAB16点数-1） 
            /// </summary>
            public int SegmentCount
            {
                get
                {
                    // Inverse of the resize length: 8 registers give 8/2-1 = 3 segments. Shorter
                    // storage is clamped up to 1.
                    int mlen = M_Data.OperandExpandList[1].CnfRegVal.Length / 2 - 1;
                    if (mlen < 1) mlen = 1;
                    return mlen;
                }
            }
        }
    }

}
