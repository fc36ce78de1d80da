/*
 * Edits a ZRN or DZRN ladder instruction in one reusable dialog. The radio buttons pick the 16-bit
 * ZRN or 32-bit DZRN form, four text boxes hold the operands, and an optional fifth operand
 * appears when the offset box is checked. SetInstruction fills these controls from the ladder
 * node, and GetInstStr joins them back into instruction text. The numeric boxes mirror
 * configuration registers in the InstConfigData's OperandExpandList, reached through the nested
 * ZRNInstDataZone, which splits 32-bit values across two 16-bit registers. The 16/32-bit choice
 * must be set before register values are read into the controls, because it decides which
 * registers are used.
 */
using ELSAREL.LorsaTix.PLCforms;
using System;
using System.Windows.Forms;


namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// Takes btnOK, btnCancel, btnRead, btnWrite and InstExData from InstCfgBaseForm, and adds the
    /// controls and overrides specific to this instruction.
    /// </summary>
    public class ZRNForm : InstCfgBaseForm
    {
        /// <summary>
        /// InitializeComponent never assigns this container, so the null check in Dispose is what
        /// lets disposal pass over it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpOperand;
        private System.Windows.Forms.TextBox txtOperand4;
        private System.Windows.Forms.TextBox txtOperand3;
        private System.Windows.Forms.Label lblOperand3;
        private System.Windows.Forms.TextBox txtOperand1;
        private System.Windows.Forms.Label lblOperand1;
        private System.Windows.Forms.RadioButton rb16Bit;
        private System.Windows.Forms.RadioButton rb32Bit;
        private System.Windows.Forms.Label lblOperand4;
        private System.Windows.Forms.TextBox txtOperand2;
        private System.Windows.Forms.Label lblOperand2;
        private System.Windows.Forms.GroupBox grpSpeed;
        /// <summary>
        /// Crawl speed kept in operand 1's registers, one or two words depending on the bit width.
        /// It is separate from nudParamCrawlSpeed, which maps to word 3 of the parameter block.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudCrawlSpeed;
        private System.Windows.Forms.Label lblCrawlSpeed;
        /// <summary>
        /// Return speed kept in operand 0's registers. nudHomeMoveSpeed is a separate 32-bit value
        /// in words 4 and 5 of the parameter block.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudReturnSpeed;
        private System.Windows.Forms.Label lblReturnSpeed;
        private System.Windows.Forms.GroupBox grpParameters;
        private System.Windows.Forms.Label lblBaseSpeed;
        private System.Windows.Forms.NumericUpDown nudHomeMoveSpeed;
        private System.Windows.Forms.Label lblHomeMoveSpeed;
        private System.Windows.Forms.NumericUpDown nudAccelerationTime;
        private System.Windows.Forms.Label lblAccelerationTime;
        private System.Windows.Forms.NumericUpDown nudDecelerationTime;
        private System.Windows.Forms.Label lblDecelerationTime;
        private System.Windows.Forms.NumericUpDown nudParamCrawlSpeed;
        private System.Windows.Forms.Label lblParamCrawlSpeed;
        private System.Windows.Forms.NumericUpDown nudHighestSpeed;
        private System.Windows.Forms.Label lblHighestSpeed;
        private System.Windows.Forms.NumericUpDown nudBaseSpeed;
        /// <summary>
        /// Controls both the visibility of grpOffset and whether GetInstStr appends txtOffset as a
        /// fifth operand.
        /// </summary>
        private System.Windows.Forms.CheckBox chkOffset;
        private System.Windows.Forms.GroupBox grpOffset;
        private System.Windows.Forms.Label lblOffset;
        private System.Windows.Forms.TextBox txtOffset;

        protected override void Dispose(bool disposing)
        {
            // 清理所有正在使用的资源。
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts and positions come from the form's resources. Every numeric box starts with step
        /// 10 and range 0..65535 until UpdateValueRanges replaces the ranges. Each SetChildIndex
        /// call moves a control to index 0, so grpOffset ends up frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZRNForm));
            this.grpOperand = new System.Windows.Forms.GroupBox();
            this.chkOffset = new System.Windows.Forms.CheckBox();
            this.txtOperand4 = new System.Windows.Forms.TextBox();
            this.txtOperand3 = new System.Windows.Forms.TextBox();
            this.lblOperand3 = new System.Windows.Forms.Label();
            this.txtOperand1 = new System.Windows.Forms.TextBox();
            this.lblOperand1 = new System.Windows.Forms.Label();
            this.rb16Bit = new System.Windows.Forms.RadioButton();
            this.rb32Bit = new System.Windows.Forms.RadioButton();
            this.lblOperand4 = new System.Windows.Forms.Label();
            this.txtOperand2 = new System.Windows.Forms.TextBox();
            this.lblOperand2 = new System.Windows.Forms.Label();
            this.grpOffset = new System.Windows.Forms.GroupBox();
            this.lblOffset = new System.Windows.Forms.Label();
            this.txtOffset = new System.Windows.Forms.TextBox();
            this.grpSpeed = new System.Windows.Forms.GroupBox();
            this.nudCrawlSpeed = new System.Windows.Forms.NumericUpDown();
            this.lblCrawlSpeed = new System.Windows.Forms.Label();
            this.nudReturnSpeed = new System.Windows.Forms.NumericUpDown();
            this.lblReturnSpeed = new System.Windows.Forms.Label();
            this.grpParameters = new System.Windows.Forms.GroupBox();
            this.nudHomeMoveSpeed = new System.Windows.Forms.NumericUpDown();
            this.lblHomeMoveSpeed = new System.Windows.Forms.Label();
            this.nudAccelerationTime = new System.Windows.Forms.NumericUpDown();
            this.lblAccelerationTime = new System.Windows.Forms.Label();
            this.nudDecelerationTime = new System.Windows.Forms.NumericUpDown();
            this.lblDecelerationTime = new System.Windows.Forms.Label();
            this.nudParamCrawlSpeed = new System.Windows.Forms.NumericUpDown();
            this.lblParamCrawlSpeed = new System.Windows.Forms.Label();
            this.nudHighestSpeed = new System.Windows.Forms.NumericUpDown();
            this.lblHighestSpeed = new System.Windows.Forms.Label();
            this.nudBaseSpeed = new System.Windows.Forms.NumericUpDown();
            this.lblBaseSpeed = new System.Windows.Forms.Label();
            this.grpOperand.SuspendLayout();
            this.grpOffset.SuspendLayout();
            this.grpSpeed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCrawlSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudReturnSpeed)).BeginInit();
            this.grpParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHomeMoveSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAccelerationTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDecelerationTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudParamCrawlSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHighestSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBaseSpeed)).BeginInit();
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
            // grpOperand
            // 
            resources.ApplyResources(this.grpOperand, "grpOperand");
            this.grpOperand.Controls.Add(this.chkOffset);
            this.grpOperand.Controls.Add(this.txtOperand4);
            this.grpOperand.Controls.Add(this.txtOperand3);
            this.grpOperand.Controls.Add(this.lblOperand3);
            this.grpOperand.Controls.Add(this.txtOperand1);
            this.grpOperand.Controls.Add(this.lblOperand1);
            this.grpOperand.Controls.Add(this.rb16Bit);
            this.grpOperand.Controls.Add(this.rb32Bit);
            this.grpOperand.Controls.Add(this.lblOperand4);
            this.grpOperand.Controls.Add(this.txtOperand2);
            this.grpOperand.Controls.Add(this.lblOperand2);
            this.grpOperand.Name = "grpOperand";
            this.grpOperand.TabStop = false;
            // 
            // chkOffset
            // 
            resources.ApplyResources(this.chkOffset, "chkOffset");
            this.chkOffset.Name = "chkOffset";
            this.chkOffset.UseVisualStyleBackColor = true;
            this.chkOffset.CheckedChanged += new System.EventHandler(this.chkOffset_CheckedChanged);
            // 
            // txtOperand4
            // 
            resources.ApplyResources(this.txtOperand4, "txtOperand4");
            this.txtOperand4.Name = "txtOperand4";
            // 
            // txtOperand3
            // 
            resources.ApplyResources(this.txtOperand3, "txtOperand3");
            this.txtOperand3.Name = "txtOperand3";
            // 
            // lblOperand3
            // 
            resources.ApplyResources(this.lblOperand3, "lblOperand3");
            this.lblOperand3.Name = "lblOperand3";
            // 
            // txtOperand1
            // 
            resources.ApplyResources(this.txtOperand1, "txtOperand1");
            this.txtOperand1.Name = "txtOperand1";
            // 
            // lblOperand1
            // 
            resources.ApplyResources(this.lblOperand1, "lblOperand1");
            this.lblOperand1.Name = "lblOperand1";
            // 
            // rb16Bit
            // 
            resources.ApplyResources(this.rb16Bit, "rb16Bit");
            this.rb16Bit.Checked = true;
            this.rb16Bit.Name = "rb16Bit";
            this.rb16Bit.TabStop = true;
            this.rb16Bit.UseVisualStyleBackColor = true;
            this.rb16Bit.CheckedChanged += new System.EventHandler(this.rbBitWidth_CheckedChanged);
            // 
            // rb32Bit
            // 
            resources.ApplyResources(this.rb32Bit, "rb32Bit");
            this.rb32Bit.Name = "rb32Bit";
            this.rb32Bit.UseVisualStyleBackColor = true;
            this.rb32Bit.CheckedChanged += new System.EventHandler(this.rbBitWidth_CheckedChanged);
            // 
            // lblOperand4
            // 
            resources.ApplyResources(this.lblOperand4, "lblOperand4");
            this.lblOperand4.Name = "lblOperand4";
            // 
            // txtOperand2
            // 
            resources.ApplyResources(this.txtOperand2, "txtOperand2");
            this.txtOperand2.Name = "txtOperand2";
            // 
            // lblOperand2
            // 
            resources.ApplyResources(this.lblOperand2, "lblOperand2");
            this.lblOperand2.Name = "lblOperand2";
            // 
            // grpOffset
            // 
            resources.ApplyResources(this.grpOffset, "grpOffset");
            this.grpOffset.Controls.Add(this.lblOffset);
            this.grpOffset.Controls.Add(this.txtOffset);
            this.grpOffset.Name = "grpOffset";
            this.grpOffset.TabStop = false;
            // 
            // lblOffset
            // 
            resources.ApplyResources(this.lblOffset, "lblOffset");
            this.lblOffset.Name = "lblOffset";
            // 
            // txtOffset
            // 
            resources.ApplyResources(this.txtOffset, "txtOffset");
            this.txtOffset.Name = "txtOffset";
            // 
            // grpSpeed
            // 
            resources.ApplyResources(this.grpSpeed, "grpSpeed");
            this.grpSpeed.Controls.Add(this.nudCrawlSpeed);
            this.grpSpeed.Controls.Add(this.lblCrawlSpeed);
            this.grpSpeed.Controls.Add(this.nudReturnSpeed);
            this.grpSpeed.Controls.Add(this.lblReturnSpeed);
            this.grpSpeed.Name = "grpSpeed";
            this.grpSpeed.TabStop = false;
            // 
            // nudCrawlSpeed
            // 
            resources.ApplyResources(this.nudCrawlSpeed, "nudCrawlSpeed");
            this.nudCrawlSpeed.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudCrawlSpeed.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudCrawlSpeed.Name = "nudCrawlSpeed";
            // 
            // lblCrawlSpeed
            // 
            resources.ApplyResources(this.lblCrawlSpeed, "lblCrawlSpeed");
            this.lblCrawlSpeed.Name = "lblCrawlSpeed";
            // 
            // nudReturnSpeed
            // 
            resources.ApplyResources(this.nudReturnSpeed, "nudReturnSpeed");
            this.nudReturnSpeed.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudReturnSpeed.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudReturnSpeed.Name = "nudReturnSpeed";
            // 
            // lblReturnSpeed
            // 
            resources.ApplyResources(this.lblReturnSpeed, "lblReturnSpeed");
            this.lblReturnSpeed.Name = "lblReturnSpeed";
            // 
            // grpParameters
            // 
            resources.ApplyResources(this.grpParameters, "grpParameters");
            this.grpParameters.Controls.Add(this.nudHomeMoveSpeed);
            this.grpParameters.Controls.Add(this.lblHomeMoveSpeed);
            this.grpParameters.Controls.Add(this.nudAccelerationTime);
            this.grpParameters.Controls.Add(this.lblAccelerationTime);
            this.grpParameters.Controls.Add(this.nudDecelerationTime);
            this.grpParameters.Controls.Add(this.lblDecelerationTime);
            this.grpParameters.Controls.Add(this.nudParamCrawlSpeed);
            this.grpParameters.Controls.Add(this.lblParamCrawlSpeed);
            this.grpParameters.Controls.Add(this.nudHighestSpeed);
            this.grpParameters.Controls.Add(this.lblHighestSpeed);
            this.grpParameters.Controls.Add(this.nudBaseSpeed);
            this.grpParameters.Controls.Add(this.lblBaseSpeed);
            this.grpParameters.Name = "grpParameters";
            this.grpParameters.TabStop = false;
            // 
            // nudHomeMoveSpeed
            // 
            resources.ApplyResources(this.nudHomeMoveSpeed, "nudHomeMoveSpeed");
            this.nudHomeMoveSpeed.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudHomeMoveSpeed.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudHomeMoveSpeed.Name = "nudHomeMoveSpeed";
            // 
            // lblHomeMoveSpeed
            // 
            resources.ApplyResources(this.lblHomeMoveSpeed, "lblHomeMoveSpeed");
            this.lblHomeMoveSpeed.Name = "lblHomeMoveSpeed";
            // 
            // nudAccelerationTime
            // 
            resources.ApplyResources(this.nudAccelerationTime, "nudAccelerationTime");
            this.nudAccelerationTime.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudAccelerationTime.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudAccelerationTime.Name = "nudAccelerationTime";
            // 
            // lblAccelerationTime
            // 
            resources.ApplyResources(this.lblAccelerationTime, "lblAccelerationTime");
            this.lblAccelerationTime.Name = "lblAccelerationTime";
            // 
            // nudDecelerationTime
            // 
            resources.ApplyResources(this.nudDecelerationTime, "nudDecelerationTime");
            this.nudDecelerationTime.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudDecelerationTime.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudDecelerationTime.Name = "nudDecelerationTime";
            // 
            // lblDecelerationTime
            // 
            resources.ApplyResources(this.lblDecelerationTime, "lblDecelerationTime");
            this.lblDecelerationTime.Name = "lblDecelerationTime";
            // 
            // nudParamCrawlSpeed
            // 
            resources.ApplyResources(this.nudParamCrawlSpeed, "nudParamCrawlSpeed");
            this.nudParamCrawlSpeed.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudParamCrawlSpeed.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudParamCrawlSpeed.Name = "nudParamCrawlSpeed";
            // 
            // lblParamCrawlSpeed
            // 
            resources.ApplyResources(this.lblParamCrawlSpeed, "lblParamCrawlSpeed");
            this.lblParamCrawlSpeed.Name = "lblParamCrawlSpeed";
            // 
            // nudHighestSpeed
            // 
            resources.ApplyResources(this.nudHighestSpeed, "nudHighestSpeed");
            this.nudHighestSpeed.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudHighestSpeed.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudHighestSpeed.Name = "nudHighestSpeed";
            // 
            // lblHighestSpeed
            // 
            resources.ApplyResources(this.lblHighestSpeed, "lblHighestSpeed");
            this.lblHighestSpeed.Name = "lblHighestSpeed";
            // 
            // nudBaseSpeed
            // 
            resources.ApplyResources(this.nudBaseSpeed, "nudBaseSpeed");
            this.nudBaseSpeed.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudBaseSpeed.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudBaseSpeed.Name = "nudBaseSpeed";
            // 
            // lblBaseSpeed
            // 
            resources.ApplyResources(this.lblBaseSpeed, "lblBaseSpeed");
            this.lblBaseSpeed.Name = "lblBaseSpeed";
            // 
            // ZRNForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpOffset);
            this.Controls.Add(this.grpParameters);
            this.Controls.Add(this.grpSpeed);
            this.Controls.Add(this.grpOperand);
            this.Name = "ZRNForm";
            this.Load += new System.EventHandler(this.ZRNForm_Load);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnRead, 0);
            this.Controls.SetChildIndex(this.btnWrite, 0);
            this.Controls.SetChildIndex(this.grpOperand, 0);
            this.Controls.SetChildIndex(this.grpSpeed, 0);
            this.Controls.SetChildIndex(this.grpParameters, 0);
            this.Controls.SetChildIndex(this.grpOffset, 0);
            this.grpOperand.ResumeLayout(false);
            this.grpOperand.PerformLayout();
            this.grpOffset.ResumeLayout(false);
            this.grpOffset.PerformLayout();
            this.grpSpeed.ResumeLayout(false);
            this.grpSpeed.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCrawlSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudReturnSpeed)).EndInit();
            this.grpParameters.ResumeLayout(false);
            this.grpParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHomeMoveSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAccelerationTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDecelerationTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudParamCrawlSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHighestSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBaseSpeed)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 单例
        /// </summary>
        private static ZRNForm ThisForm;

        /// <summary>
        /// 单例
        /// </summary>
        /// <param name="InstStr"></param>
        /// <param name="mLad"></param>
        /// <param name="mRowIndex"></param>
        /// <param name="mColIndex"></param>
        /// <returns></returns>
        public static ZRNForm GetInstance(string InstStr, Ladder mLad, int mRowIndex, int mColIndex)
        {
            // Keeps one form across calls and creates a new one only on the first call or after
            // the previous one was disposed.
            if (ThisForm == null || ThisForm.IsDisposed)
            {
                ThisForm = new ZRNForm();
            }

            // Upper-casing is used only for the check, so a lower-case "dzrn ..." passes and is
            // forwarded unchanged. Any text with another prefix is replaced by the bare "ZRN".
            string MyOperator = InstStr.ToUpper();
            if (!MyOperator.StartsWith("ZRN", StringComparison.Ordinal) && !MyOperator.StartsWith("DZRN", StringComparison.Ordinal))
            {
                InstStr = "ZRN";
            }

            ThisForm.InitForm(InstStr, "FNC156", mLad, mRowIndex, mColIndex, true);
            return ThisForm;
        }

        public ZRNForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 加减速设置 变更事件
        /// </summary>
        private void rbBitWidth_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler, so one switch fires it twice: once for the
            // button that unchecks and once for the one that checks. Both runs produce the same
            // ranges.
            UpdateValueRanges();
        }

        /// <summary>
        /// 加减速设置 变更
        /// </summary>
        private void UpdateValueRanges()
        {
            // Only the two operand speeds depend on the width. 16 bits gives -32768..32767
            // (-Int16.MaxValue - 1 = -32768), and 32 bits gives the full Int32 range.
            // NumericUpDown pulls its Value into the new range, so narrowing from 32 to 16 bits
            // turns 100000 into 32767.
            if (rb16Bit.Checked)
            {
                nudReturnSpeed.Minimum = -Int16.MaxValue - 0x01;
                nudReturnSpeed.Maximum = Int16.MaxValue;
                nudCrawlSpeed.Minimum = -short.MaxValue - 0x01;
                nudCrawlSpeed.Maximum = Int16.MaxValue;
            }
            else
            {
                nudReturnSpeed.Minimum = -Int32.MaxValue - 0x01;
                nudReturnSpeed.Maximum = Int32.MaxValue;
                nudCrawlSpeed.Minimum = -Int32.MaxValue - 0x01;
                nudCrawlSpeed.Maximum = Int32.MaxValue;
            }
            // These ranges follow the parameter block layout in ZRNInstDataZone. One-word values
            // get the Int16 range, and the two-word highest and home move speeds get the Int32
            // range.
            nudBaseSpeed.Minimum = -short.MaxValue - 0x01;
            nudBaseSpeed.Maximum = Int16.MaxValue;
            nudHighestSpeed.Minimum = -Int32.MaxValue - 0x01;
            nudHighestSpeed.Maximum = Int32.MaxValue;
            nudParamCrawlSpeed.Minimum = -short.MaxValue - 0x01;
            nudParamCrawlSpeed.Maximum = short.MaxValue;
            nudHomeMoveSpeed.Minimum = -Int32.MaxValue - 0x01;
            nudHomeMoveSpeed.Maximum = Int32.MaxValue;
            nudAccelerationTime.Minimum = -short.MaxValue - 0x01;
            nudAccelerationTime.Maximum = short.MaxValue;
            nudDecelerationTime.Minimum = -Int16.MaxValue - 0x01;
            nudDecelerationTime.Maximum = Int16.MaxValue;
        }

        /// <summary>
        /// 取控件值到数据区
        /// </summary>
        protected override void ControlValToInstDataZone(ref InstConfigData Data)
        {
            // The decimal-to-int casts cannot overflow, because every control's range lies within
            // Int32.
            ZRNInstDataZone dataZone = new ZRNInstDataZone(Data);
            // Only the registers for the selected width are written. A 16-bit write leaves word 1
            // of operands 0 and 1 as it was.
            if (rb16Bit.Checked)
            {
                dataZone.RtnSpeed16 = (int)nudReturnSpeed.Value;
                dataZone.CrawlSpeed16 = (int)nudCrawlSpeed.Value;
            }
            else
            {
                dataZone.RtnSpeed32 = (int)nudReturnSpeed.Value;
                dataZone.CrawlSpeed32 = (int)nudCrawlSpeed.Value;
            }
            // The one-word setters keep only the low 16 bits, and the Int16 ranges set by
            // UpdateValueRanges keep the values inside that.
            dataZone.BaseSpeed = (int)nudBaseSpeed.Value;
            dataZone.HighestSpeed = (int)nudHighestSpeed.Value;
            dataZone.CrawlSpeed = (int)nudParamCrawlSpeed.Value;
            dataZone.RtnSpeed = (int)nudHomeMoveSpeed.Value;
            dataZone.AccelerationTime = (int)nudAccelerationTime.Value;
            dataZone.DecelerationTime = (int)nudDecelerationTime.Value;
        }

        /// <summary>
        /// 取数据区到控件值
        /// </summary>
        protected override void InstDataZoneToControlVal(InstConfigData Data)
        {
            // The width comes from the radio buttons as they stand, so they must already match the
            // instruction. The 16-bit path reads word 0 only, and the 32-bit path joins words 0
            // and 1.
            ZRNInstDataZone dataZone = new ZRNInstDataZone(Data);
            if (rb16Bit.Checked)
            {
                // A stored value outside the control's current range is replaced by its Minimum,
                // because assigning it would throw ArgumentOutOfRangeException. With the designer
                // range 0..65535, for example, a stored -5 would show as 0.
                nudReturnSpeed.Value = dataZone.RtnSpeed16 >= nudReturnSpeed.Minimum && dataZone.RtnSpeed16 <= nudReturnSpeed.Maximum ? dataZone.RtnSpeed16 : nudReturnSpeed.Minimum;
                nudCrawlSpeed.Value = dataZone.CrawlSpeed16 >= nudCrawlSpeed.Minimum && dataZone.CrawlSpeed16 <= nudCrawlSpeed.Maximum ? dataZone.CrawlSpeed16 : nudCrawlSpeed.Minimum;
            }
            else
            {
                nudReturnSpeed.Value = dataZone.RtnSpeed32 >= nudReturnSpeed.Minimum && dataZone.RtnSpeed32 <= nudReturnSpeed.Maximum ? dataZone.RtnSpeed32 : nudReturnSpeed.Minimum;
                nudCrawlSpeed.Value = dataZone.CrawlSpeed32 >= nudCrawlSpeed.Minimum && dataZone.CrawlSpeed32 <= nudCrawlSpeed.Maximum ? dataZone.CrawlSpeed32 : nudCrawlSpeed.Minimum;
            }
            nudBaseSpeed.Value = dataZone.BaseSpeed >= nudBaseSpeed.Minimum && dataZone.BaseSpeed <= nudBaseSpeed.Maximum ? dataZone.BaseSpeed : nudBaseSpeed.Minimum;
            nudHighestSpeed.Value = dataZone.HighestSpeed >= nudHighestSpeed.Minimum && dataZone.HighestSpeed <= nudHighestSpeed.Maximum ? dataZone.HighestSpeed : nudHighestSpeed.Minimum;
            nudParamCrawlSpeed.Value = dataZone.CrawlSpeed >= nudParamCrawlSpeed.Minimum && dataZone.CrawlSpeed <= nudParamCrawlSpeed.Maximum ? dataZone.CrawlSpeed : nudParamCrawlSpeed.Minimum;
            nudHomeMoveSpeed.Value = dataZone.RtnSpeed >= nudHomeMoveSpeed.Minimum && dataZone.RtnSpeed <= nudHomeMoveSpeed.Maximum ? dataZone.RtnSpeed : nudHomeMoveSpeed.Minimum;
            nudAccelerationTime.Value = dataZone.AccelerationTime >= nudAccelerationTime.Minimum && dataZone.AccelerationTime <= nudAccelerationTime.Maximum ? dataZone.AccelerationTime : nudAccelerationTime.Minimum;
            nudDecelerationTime.Value = dataZone.DecelerationTime >= nudDecelerationTime.Minimum && dataZone.DecelerationTime <= nudDecelerationTime.Maximum ? dataZone.DecelerationTime : nudDecelerationTime.Minimum;
        }

        /// <summary>
        /// 取指令内容设置到各控件
        /// </summary>
        protected override void SetInstruction()
        {
            LadNode Nod = this.InstExData.GetLadNode();
            // Only the exact operator text "ZRN" selects 16 bits; any other, such as "DZRN",
            // selects 32 bits. A change in the check fires rbBitWidth_CheckedChanged, which resets
            // the ranges.
            if (Nod.Operator == "ZRN")
                rb16Bit.Checked = true;
            else
                rb32Bit.Checked = true;
            // "OPD" hides the offset, and "OPST" shows it filled from operand index 4. Any other
            // type leaves chkOffset as it was. In the OPD case txtOffset keeps its old text, which
            // GetInstStr ignores while the box is unchecked.
            if (InstExData.GetInstOpdType() == "OPD")
            {
                chkOffset.Checked = false;
            }
            else if (InstExData.GetInstOpdType() == "OPST")
            {
                chkOffset.Checked = true;
                txtOffset.Text = Nod.GetStrOperand(4);
            }
            // The four operand boxes are emptied and then refilled from operands 0 to 3.
            SetTxtErr_None();
            txtOperand1.Text = Nod.GetStrOperand(0);
            txtOperand2.Text = Nod.GetStrOperand(1);
            txtOperand3.Text = Nod.GetStrOperand(2);
            txtOperand4.Text = Nod.GetStrOperand(3);
        }

        /// <summary>
        /// 清空操作数编辑框
        /// </summary>
        protected override void SetTxtErr_None()
        {
            // Empties only the four operand boxes and leaves txtOffset untouched.
            txtOperand1.Text = "";
            txtOperand2.Text = "";
            txtOperand3.Text = "";
            txtOperand4.Text = "";
        }

        /// <summary>
        /// 取指令字符串
        /// </summary>
        protected override string GetInstStr()
        {
            // Adds a "D" prefix for 32 bits, joins the operands with single spaces, and appends
            // txtOffset only when the offset box is checked. For example, 32 bits with D0, D2, D4,
            // Y0 and offset Z0 gives "DZRN D0 D2 D4 Y0 Z0". Empty boxes still add their separating
            // space.
            string str = (rb16Bit.Checked ? "" : "D") + "ZRN" +
                         " " + txtOperand1.Text +
                         " " + txtOperand2.Text +
                         " " + txtOperand3.Text +
                         " " + txtOperand4.Text +
                         (chkOffset.Checked ? " " + txtOffset.Text : "");
            return str;
        }

        /// <summary>
        /// 窗体Load事件
        /// </summary>
        private void ZRNForm_Load(object sender, EventArgs e)
        {
            // Replaces the designer's 0..65535 ranges even when the form stays 16-bit, which never
            // raises the width handler.
            UpdateValueRanges();
        }

        
        /// <summary>
        /// 偏置设置 变化事件
        /// </summary>
        private void chkOffset_CheckedChanged(object sender, EventArgs e)
        {
            // grpOffset sits on the form rather than inside grpOperand, so the whole group is
            // shown or hidden here.
            grpOffset.Visible = chkOffset.Checked;
        }

        /// <summary>
        /// 指令内部数据区
        /// </summary>
        public class ZRNInstDataZone
        {
            /// <summary>
            /// Each constructor sets exactly one of these: Fom when built from a form, DataZone
            /// when built from a config object.
            /// </summary>
            private ZRNForm Fom;
            private InstConfigData DataZone;

            public ZRNInstDataZone(ZRNForm f)
            {
                Fom = f;
            }

            public ZRNInstDataZone(InstConfigData Data)
            {
                DataZone = Data;
            }

            /// <summary>
            /// A wrapper built from a form reads the form's InstExData again on every access, so it
            /// follows later changes to that member.
            /// </summary>
            private InstConfigData Data
            {
                get
                {
                    if (DataZone == null)
                        return Fom.InstExData;
                    else
                        return DataZone;
                }
            }

            /// <summary>
            /// 原位置回归速度
            /// </summary>
            public int RtnSpeed16
            {
                // Operand 0 stores the return speed in word 0 for 16 bits, or in words 0 and 1
                // (low word first) for 32 bits. The 16-bit setter truncates, so 40000 is stored as
                // -25536.
                get { return Data.OperandExpandList[0].CnfRegVal[0]; }
                set { Data.OperandExpandList[0].CnfRegVal[0] = (short)value; }
            }

            /// <summary>
            /// 原位置回归速度
            /// </summary>
            public int RtnSpeed32
            {
                // Each word is widened as unsigned so the low word's sign bits do not spill into
                // the high half. High 1 and low -1 (0xFFFF) give 0x0001FFFF = 131071. The setter
                // reverses this: -2 is stored as low -2 and high -1, and reads back as -2.
                get { return (ushort)Data.OperandExpandList[0].CnfRegVal[1] << 16 | (ushort)Data.OperandExpandList[0].CnfRegVal[0]; }
                set
                {
                    Data.OperandExpandList[0].CnfRegVal[0] = (short)(value & 0xffff);
                    Data.OperandExpandList[0].CnfRegVal[1] = (short)(value >> 16);
                }
            }

            /// <summary>
            /// 爬行速度
            /// </summary>
            public int CrawlSpeed16
            {
                // Same layout as the return speed, but in operand 1. Word 0 is shared by the 16-
                // and 32-bit forms, so switching width keeps the low word.
                get { return Data.OperandExpandList[1].CnfRegVal[0]; }
                set { Data.OperandExpandList[1].CnfRegVal[0] = (short)value; }
            }

            /// <summary>
            /// 爬行速度
            /// </summary>
            public int CrawlSpeed32
            {
                get { return (ushort)Data.OperandExpandList[1].CnfRegVal[1] << 16 | (ushort)Data.OperandExpandList[1].CnfRegVal[0]; }
                set
                {
                    Data.OperandExpandList[1].CnfRegVal[0] = (short)(value & 0xffff);
                    Data.OperandExpandList[1].CnfRegVal[1] = (short)(value >> 16);
                }
            }

            /// <summary>
            /// 基准速度
            /// </summary>
            public int BaseSpeed
            {
                // Operand 2 holds the parameter block: word 0 base speed, words 1-2 highest speed,
                // word 3 crawl speed, words 4-5 home move speed, word 6 acceleration time, word 7
                // deceleration time. Two-word values are stored low word first.
                get { return Data.OperandExpandList[2].CnfRegVal[0]; }
                set { Data.OperandExpandList[2].CnfRegVal[0] = (short)value; }
            }

            /// <summary>
            /// 最高速度
            /// </summary>
            public int HighestSpeed
            {
                get { return (ushort)Data.OperandExpandList[2].CnfRegVal[2] << 16 | (ushort)Data.OperandExpandList[2].CnfRegVal[1]; }
                set
                {
                    Data.OperandExpandList[2].CnfRegVal[1] = (short)(value & 0xffff);
                    Data.OperandExpandList[2].CnfRegVal[2] = (short)(value >> 16);
                }
            }

            /// <summary>
            /// 爬行速度
            /// </summary>
            public int CrawlSpeed
            {
                // Backs nudParamCrawlSpeed, separate from operand 1's crawl speed.
                get { return Data.OperandExpandList[2].CnfRegVal[3]; }
                set { Data.OperandExpandList[2].CnfRegVal[3] = (short)value; }
            }

            /// <summary>
            /// 原位置移动速度
            /// </summary>
            public int RtnSpeed
            {
                // Backs nudHomeMoveSpeed. Operand 0's return speed is RtnSpeed16 or RtnSpeed32.
                get { return (ushort)Data.OperandExpandList[2].CnfRegVal[5] << 16 | (ushort)Data.OperandExpandList[2].CnfRegVal[4]; }
                set
                {
                    Data.OperandExpandList[2].CnfRegVal[4] = (short)(value & 0xffff);
                    Data.OperandExpandList[2].CnfRegVal[5] = (short)(value >> 16);
                }
            }

            /// <summary>
            /// 加速时间
            /// </summary>
            public int AccelerationTime
            {
                get { return Data.OperandExpandList[2].CnfRegVal[6]; }
                set { Data.OperandExpandList[2].CnfRegVal[6] = (short)value; }
            }

            /// <summary>
            /// 减速时间
            /// </summary>
            public int DecelerationTime
            {
                get { return Data.OperandExpandList[2].CnfRegVal[7]; }
                set { Data.OperandExpandList[2].CnfRegVal[7] = (short)value; }
            }
        }


    }
}
