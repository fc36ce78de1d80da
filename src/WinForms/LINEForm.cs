/*
 * Edits a ladder LINE instruction: four operand text boxes plus a panel of numeric and drop-down
 * parameters kept in an instruction configuration register block. GetInstance reuses one static
 * form, makes sure the instruction text starts with LINE and passes it to the base InitForm. The
 * base-class overrides move parameter values between the controls and the register block through
 * the nested LINEInstDataZone. That helper stores 32-bit values in two adjacent 16-bit registers,
 * low word first. Combo items and numeric ranges must be in place before values are restored, so
 * InstDataZoneToControlVal calls Init_MKS_Param_Form before setting any control.
 */
using System;
using App.Logging;

namespace ELSAREL.LorsaTix.WinForms
{
    public class LINEForm : InstCfgBaseForm
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the ToolTip built in InitializeComponent, so it is released only on
            // an explicit Dispose(true) call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form's cleanup runs whether or not components existed.
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LINEForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ParamUnit_T = new System.Windows.Forms.TextBox();
            this.ParamIndex_T = new System.Windows.Forms.TextBox();
            this.lbMLabel = new System.Windows.Forms.Label();
            this.TargetPos_T = new System.Windows.Forms.TextBox();
            this.ParamIndexLabel = new System.Windows.Forms.Label();
            this.PLStructLabel = new System.Windows.Forms.Label();
            this.MLabel_T = new System.Windows.Forms.TextBox();
            this.ParamUnitLabel = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.decelLabel = new System.Windows.Forms.Label();
            this.decelNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.indexM1Label = new System.Windows.Forms.Label();
            this.indexM1NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.indexTLabel = new System.Windows.Forms.Label();
            this.indexTNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.indexHLabel = new System.Windows.Forms.Label();
            this.indexHNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.factorLabel = new System.Windows.Forms.Label();
            this.factorNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.waitTimeLabel = new System.Windows.Forms.Label();
            this.waitTimeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.timeoutLabel = new System.Windows.Forms.Label();
            this.timeoutNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.endRangeLabel = new System.Windows.Forms.Label();
            this.endRangeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.positionModeComboBox = new System.Windows.Forms.ComboBox();
            this.runModeComboBox = new System.Windows.Forms.ComboBox();
            this.accelDecelComboBox = new System.Windows.Forms.ComboBox();
            this.positionModeLabel = new System.Windows.Forms.Label();
            this.runModeLabel = new System.Windows.Forms.Label();
            this.accelDecelLabel = new System.Windows.Forms.Label();
            this.OtherSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.currentNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.currentLabel = new System.Windows.Forms.Label();
            this.gain3Label = new System.Windows.Forms.Label();
            this.gain3NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.gain2NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.gain2Label = new System.Windows.Forms.Label();
            this.gain1Label = new System.Windows.Forms.Label();
            this.gain1NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.curve2Label = new System.Windows.Forms.Label();
            this.curve2NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.curve1Label = new System.Windows.Forms.Label();
            this.curve1NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.positionLabel = new System.Windows.Forms.Label();
            this.positionNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.labTipDes = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.decelNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.indexM1NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.indexTNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.indexHNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.factorNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.waitTimeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeoutNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endRangeNumericUpDown)).BeginInit();
            this.OtherSettingsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.currentNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gain3NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gain2NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gain1NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.curve2NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.curve1NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionNumericUpDown)).BeginInit();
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
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ParamUnit_T);
            this.groupBox1.Controls.Add(this.ParamIndex_T);
            this.groupBox1.Controls.Add(this.lbMLabel);
            this.groupBox1.Controls.Add(this.TargetPos_T);
            this.groupBox1.Controls.Add(this.ParamIndexLabel);
            this.groupBox1.Controls.Add(this.PLStructLabel);
            this.groupBox1.Controls.Add(this.MLabel_T);
            this.groupBox1.Controls.Add(this.ParamUnitLabel);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // ParamUnit_T
            // 
            resources.ApplyResources(this.ParamUnit_T, "ParamUnit_T");
            this.ParamUnit_T.Name = "ParamUnit_T";
            // 
            // ParamIndex_T
            // 
            resources.ApplyResources(this.ParamIndex_T, "ParamIndex_T");
            this.ParamIndex_T.Name = "ParamIndex_T";
            // 
            // lbMLabel
            // 
            resources.ApplyResources(this.lbMLabel, "lbMLabel");
            this.lbMLabel.Name = "lbMLabel";
            // 
            // TargetPos_T
            // 
            resources.ApplyResources(this.TargetPos_T, "TargetPos_T");
            this.TargetPos_T.Name = "TargetPos_T";
            // 
            // ParamIndexLabel
            // 
            resources.ApplyResources(this.ParamIndexLabel, "ParamIndexLabel");
            this.ParamIndexLabel.Name = "ParamIndexLabel";
            // 
            // PLStructLabel
            // 
            resources.ApplyResources(this.PLStructLabel, "PLStructLabel");
            this.PLStructLabel.Name = "PLStructLabel";
            // 
            // MLabel_T
            // 
            resources.ApplyResources(this.MLabel_T, "MLabel_T");
            this.MLabel_T.Name = "MLabel_T";
            // 
            // ParamUnitLabel
            // 
            resources.ApplyResources(this.ParamUnitLabel, "ParamUnitLabel");
            this.ParamUnitLabel.Name = "ParamUnitLabel";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.decelLabel);
            this.groupBox2.Controls.Add(this.decelNumericUpDown);
            this.groupBox2.Controls.Add(this.indexM1Label);
            this.groupBox2.Controls.Add(this.indexM1NumericUpDown);
            this.groupBox2.Controls.Add(this.indexTLabel);
            this.groupBox2.Controls.Add(this.indexTNumericUpDown);
            this.groupBox2.Controls.Add(this.indexHLabel);
            this.groupBox2.Controls.Add(this.indexHNumericUpDown);
            this.groupBox2.Controls.Add(this.factorLabel);
            this.groupBox2.Controls.Add(this.factorNumericUpDown);
            this.groupBox2.Controls.Add(this.waitTimeLabel);
            this.groupBox2.Controls.Add(this.waitTimeNumericUpDown);
            this.groupBox2.Controls.Add(this.timeoutLabel);
            this.groupBox2.Controls.Add(this.timeoutNumericUpDown);
            this.groupBox2.Controls.Add(this.endRangeLabel);
            this.groupBox2.Controls.Add(this.endRangeNumericUpDown);
            this.groupBox2.Controls.Add(this.positionModeComboBox);
            this.groupBox2.Controls.Add(this.runModeComboBox);
            this.groupBox2.Controls.Add(this.accelDecelComboBox);
            this.groupBox2.Controls.Add(this.positionModeLabel);
            this.groupBox2.Controls.Add(this.runModeLabel);
            this.groupBox2.Controls.Add(this.accelDecelLabel);
            this.groupBox2.Controls.Add(this.OtherSettingsGroupBox);
            this.groupBox2.Controls.Add(this.curve2Label);
            this.groupBox2.Controls.Add(this.curve2NumericUpDown);
            this.groupBox2.Controls.Add(this.curve1Label);
            this.groupBox2.Controls.Add(this.curve1NumericUpDown);
            this.groupBox2.Controls.Add(this.positionLabel);
            this.groupBox2.Controls.Add(this.positionNumericUpDown);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // decelLabel
            // 
            resources.ApplyResources(this.decelLabel, "decelLabel");
            this.decelLabel.Name = "decelLabel";
            // 
            // decelNumericUpDown
            // 
            resources.ApplyResources(this.decelNumericUpDown, "decelNumericUpDown");
            this.decelNumericUpDown.Name = "decelNumericUpDown";
            // 
            // indexM1Label
            // 
            resources.ApplyResources(this.indexM1Label, "indexM1Label");
            this.indexM1Label.Name = "indexM1Label";
            // 
            // indexM1NumericUpDown
            // 
            resources.ApplyResources(this.indexM1NumericUpDown, "indexM1NumericUpDown");
            this.indexM1NumericUpDown.Name = "indexM1NumericUpDown";
            // 
            // indexTLabel
            // 
            resources.ApplyResources(this.indexTLabel, "indexTLabel");
            this.indexTLabel.Name = "indexTLabel";
            // 
            // indexTNumericUpDown
            // 
            resources.ApplyResources(this.indexTNumericUpDown, "indexTNumericUpDown");
            this.indexTNumericUpDown.Name = "indexTNumericUpDown";
            // 
            // indexHLabel
            // 
            resources.ApplyResources(this.indexHLabel, "indexHLabel");
            this.indexHLabel.Name = "indexHLabel";
            // 
            // indexHNumericUpDown
            // 
            resources.ApplyResources(this.indexHNumericUpDown, "indexHNumericUpDown");
            this.indexHNumericUpDown.Name = "indexHNumericUpDown";
            // 
            // factorLabel
            // 
            resources.ApplyResources(this.factorLabel, "factorLabel");
            this.factorLabel.Name = "factorLabel";
            // 
            // factorNumericUpDown
            // 
            this.factorNumericUpDown.DecimalPlaces = 4;
            resources.ApplyResources(this.factorNumericUpDown, "factorNumericUpDown");
            this.factorNumericUpDown.Name = "factorNumericUpDown";
            // 
            // waitTimeLabel
            // 
            resources.ApplyResources(this.waitTimeLabel, "waitTimeLabel");
            this.waitTimeLabel.Name = "waitTimeLabel";
            // 
            // waitTimeNumericUpDown
            // 
            resources.ApplyResources(this.waitTimeNumericUpDown, "waitTimeNumericUpDown");
            this.labTipDes.SetToolTip(this.waitTimeNumericUpDown, resources.GetString("waitTimeNumericUpDown.ToolTip"));
            this.waitTimeNumericUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.waitTimeNumericUpDown.Name = "waitTimeNumericUpDown";
            // 
            // timeoutLabel
            // 
            resources.ApplyResources(this.timeoutLabel, "timeoutLabel");
            this.timeoutLabel.Name = "timeoutLabel";
            // 
            // timeoutNumericUpDown
            // 
            resources.ApplyResources(this.timeoutNumericUpDown, "timeoutNumericUpDown");
            this.timeoutNumericUpDown.Name = "timeoutNumericUpDown";
            // 
            // endRangeLabel
            // 
            resources.ApplyResources(this.endRangeLabel, "endRangeLabel");
            this.endRangeLabel.Name = "endRangeLabel";
            // 
            // endRangeNumericUpDown
            // 
            resources.ApplyResources(this.endRangeNumericUpDown, "endRangeNumericUpDown");
            this.endRangeNumericUpDown.Name = "endRangeNumericUpDown";
            // 
            // positionModeComboBox
            // 
            this.positionModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.positionModeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.positionModeComboBox, "positionModeComboBox");
            this.positionModeComboBox.Name = "positionModeComboBox";
            // 
            // runModeComboBox
            // 
            this.runModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.runModeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.runModeComboBox, "runModeComboBox");
            this.runModeComboBox.Name = "runModeComboBox";
            // 
            // accelDecelComboBox
            // 
            this.accelDecelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.accelDecelComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.accelDecelComboBox, "accelDecelComboBox");
            this.accelDecelComboBox.Name = "accelDecelComboBox";
            // 
            // positionModeLabel
            // 
            resources.ApplyResources(this.positionModeLabel, "positionModeLabel");
            this.positionModeLabel.Name = "positionModeLabel";
            // 
            // runModeLabel
            // 
            resources.ApplyResources(this.runModeLabel, "runModeLabel");
            this.runModeLabel.Name = "runModeLabel";
            // 
            // accelDecelLabel
            // 
            resources.ApplyResources(this.accelDecelLabel, "accelDecelLabel");
            this.accelDecelLabel.Name = "accelDecelLabel";
            // 
            // OtherSettingsGroupBox
            // 
            this.OtherSettingsGroupBox.Controls.Add(this.currentNumericUpDown);
            this.OtherSettingsGroupBox.Controls.Add(this.currentLabel);
            this.OtherSettingsGroupBox.Controls.Add(this.gain3Label);
            this.OtherSettingsGroupBox.Controls.Add(this.gain3NumericUpDown);
            this.OtherSettingsGroupBox.Controls.Add(this.gain2NumericUpDown);
            this.OtherSettingsGroupBox.Controls.Add(this.gain2Label);
            this.OtherSettingsGroupBox.Controls.Add(this.gain1Label);
            this.OtherSettingsGroupBox.Controls.Add(this.gain1NumericUpDown);
            resources.ApplyResources(this.OtherSettingsGroupBox, "OtherSettingsGroupBox");
            this.OtherSettingsGroupBox.Name = "OtherSettingsGroupBox";
            this.OtherSettingsGroupBox.TabStop = false;
            // 
            // currentNumericUpDown
            // 
            resources.ApplyResources(this.currentNumericUpDown, "currentNumericUpDown");
            this.currentNumericUpDown.Name = "currentNumericUpDown";
            // 
            // currentLabel
            // 
            resources.ApplyResources(this.currentLabel, "currentLabel");
            this.currentLabel.Name = "currentLabel";
            // 
            // gain3Label
            // 
            resources.ApplyResources(this.gain3Label, "gain3Label");
            this.gain3Label.Name = "gain3Label";
            // 
            // gain3NumericUpDown
            // 
            resources.ApplyResources(this.gain3NumericUpDown, "gain3NumericUpDown");
            this.gain3NumericUpDown.Name = "gain3NumericUpDown";
            // 
            // gain2NumericUpDown
            // 
            resources.ApplyResources(this.gain2NumericUpDown, "gain2NumericUpDown");
            this.gain2NumericUpDown.Name = "gain2NumericUpDown";
            // 
            // gain2Label
            // 
            resources.ApplyResources(this.gain2Label, "gain2Label");
            this.gain2Label.Name = "gain2Label";
            // 
            // gain1Label
            // 
            resources.ApplyResources(this.gain1Label, "gain1Label");
            this.gain1Label.Name = "gain1Label";
            // 
            // gain1NumericUpDown
            // 
            resources.ApplyResources(this.gain1NumericUpDown, "gain1NumericUpDown");
            this.gain1NumericUpDown.Name = "gain1NumericUpDown";
            // 
            // curve2Label
            // 
            resources.ApplyResources(this.curve2Label, "curve2Label");
            this.curve2Label.Name = "curve2Label";
            // 
            // curve2NumericUpDown
            // 
            resources.ApplyResources(this.curve2NumericUpDown, "curve2NumericUpDown");
            this.curve2NumericUpDown.Name = "curve2NumericUpDown";
            // 
            // curve1Label
            // 
            resources.ApplyResources(this.curve1Label, "curve1Label");
            this.curve1Label.Name = "curve1Label";
            // 
            // curve1NumericUpDown
            // 
            resources.ApplyResources(this.curve1NumericUpDown, "curve1NumericUpDown");
            this.curve1NumericUpDown.Name = "curve1NumericUpDown";
            // 
            // positionLabel
            // 
            resources.ApplyResources(this.positionLabel, "positionLabel");
            this.positionLabel.Name = "positionLabel";
            // 
            // positionNumericUpDown
            // 
            resources.ApplyResources(this.positionNumericUpDown, "positionNumericUpDown");
            this.positionNumericUpDown.Name = "positionNumericUpDown";
            // 
            // LINEForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "LINEForm";
            this.Load += new System.EventHandler(this.LINEForm_Load);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnRead, 0);
            this.Controls.SetChildIndex(this.btnWrite, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.decelNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.indexM1NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.indexTNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.indexHNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.factorNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.waitTimeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeoutNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endRangeNumericUpDown)).EndInit();
            this.OtherSettingsGroupBox.ResumeLayout(false);
            this.OtherSettingsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.currentNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gain3NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gain2NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gain1NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.curve2NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.curve1NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// groupBox1 holds the four operand text boxes that SetInstruction fills from the ladder
        /// node and GetInstStr joins back into the instruction text.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox ParamUnit_T;
        private System.Windows.Forms.TextBox ParamIndex_T;
        private System.Windows.Forms.Label lbMLabel;
        private System.Windows.Forms.TextBox TargetPos_T;
        private System.Windows.Forms.Label ParamIndexLabel;
        private System.Windows.Forms.Label PLStructLabel;
        private System.Windows.Forms.TextBox MLabel_T;
        private System.Windows.Forms.Label ParamUnitLabel;
        /// <summary>
        /// groupBox2 holds the parameter controls whose values are packed into the register block
        /// by ControlValToInstDataZone.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label positionLabel;
        private System.Windows.Forms.NumericUpDown positionNumericUpDown;
        private System.Windows.Forms.Label curve2Label;
        private System.Windows.Forms.NumericUpDown curve2NumericUpDown;
        private System.Windows.Forms.Label curve1Label;
        private System.Windows.Forms.NumericUpDown curve1NumericUpDown;
        private System.Windows.Forms.GroupBox OtherSettingsGroupBox;
        private System.Windows.Forms.NumericUpDown gain2NumericUpDown;
        private System.Windows.Forms.Label gain2Label;
        private System.Windows.Forms.Label gain1Label;
        private System.Windows.Forms.NumericUpDown gain1NumericUpDown;
        private System.Windows.Forms.NumericUpDown currentNumericUpDown;
        private System.Windows.Forms.Label currentLabel;
        private System.Windows.Forms.Label gain3Label;
        private System.Windows.Forms.NumericUpDown gain3NumericUpDown;
        private System.Windows.Forms.Label positionModeLabel;
        private System.Windows.Forms.Label runModeLabel;
        private System.Windows.Forms.Label accelDecelLabel;
        private System.Windows.Forms.ComboBox accelDecelComboBox;
        private System.Windows.Forms.ComboBox positionModeComboBox;
        private System.Windows.Forms.ComboBox runModeComboBox;
        private System.Windows.Forms.Label indexM1Label;
        private System.Windows.Forms.NumericUpDown indexM1NumericUpDown;
        private System.Windows.Forms.Label indexTLabel;
        private System.Windows.Forms.NumericUpDown indexTNumericUpDown;
        private System.Windows.Forms.Label indexHLabel;
        private System.Windows.Forms.NumericUpDown indexHNumericUpDown;
        private System.Windows.Forms.Label factorLabel;
        /// <summary>
        /// Shown with four decimal places but stored as the raw bit pattern of a float in registers
        /// 16 and 17.
        /// </summary>
        private System.Windows.Forms.NumericUpDown factorNumericUpDown;
        private System.Windows.Forms.Label waitTimeLabel;
        private System.Windows.Forms.NumericUpDown waitTimeNumericUpDown;
        private System.Windows.Forms.Label timeoutLabel;
        private System.Windows.Forms.NumericUpDown timeoutNumericUpDown;
        private System.Windows.Forms.Label endRangeLabel;
        private System.Windows.Forms.NumericUpDown endRangeNumericUpDown;
        private System.Windows.Forms.Label decelLabel;
        private System.Windows.Forms.NumericUpDown decelNumericUpDown;
        private System.Windows.Forms.ToolTip labTipDes;

        /// <summary>
        /// The one form shared by every GetInstance call; it is rebuilt only when missing or
        /// already disposed.
        /// </summary>
        private static LINEForm s_LINEForm = null;

        /// <summary>
        /// 初始化下拉框选项，并设置数值范围
        /// </summary>
        private void Init_MKS_Param_Form()
        {
            // Init_MKS_Param_Form runs on Load and on every restore, so this guard stops the combo
            // items being added twice. Only the accel/decel list is counted, and all three lists
            // are filled together in this block.
            if (this.accelDecelComboBox.Items.Count == 0)
            {
                this.accelDecelComboBox.Items.Clear();
                ELSAREL.LorsaTix.Common.ItemStruct item = new ELSAREL.LorsaTix.Common.ItemStruct();
                item.Name = ELSAREL.LorsaTix.Common.MultiLanguage.LangPLSRConfigForm.WithAccelDecel;
                // Each combo stores 1 for its first entry and 0 for its second; these are the
                // numbers GetComboValue writes to registers 10 to 12.
                item.Value = 1;
                this.accelDecelComboBox.Items.Add(item);
                item.Name = ELSAREL.LorsaTix.Common.MultiLanguage.LangPLSRConfigForm.WithoutAccelDecel;
                item.Value = 0;
                this.accelDecelComboBox.Items.Add(item);

                this.runModeComboBox.Items.Clear();
                item.Name = ELSAREL.LorsaTix.Common.MultiLanguage.LangPLSRConfigForm.Continuous;
                item.Value = 1;
                this.runModeComboBox.Items.Add(item);
                item.Name = ELSAREL.LorsaTix.Common.MultiLanguage.LangPLSRConfigForm.Single;
                item.Value = 0;
                this.runModeComboBox.Items.Add(item);

                this.positionModeComboBox.Items.Clear();
                item.Name = ELSAREL.LorsaTix.Common.MultiLanguage.LangPLSRConfigForm.RelativePosition;
                item.Value = 1;
                this.positionModeComboBox.Items.Add(item);
                item.Name = ELSAREL.LorsaTix.Common.MultiLanguage.LangPLSRConfigForm.AbsolutePosition;
                item.Value = 0;
                this.positionModeComboBox.Items.Add(item);
            }
            // Ranges are reapplied on every call, even when the combos are already filled.
            SetNumericRange();
        }

        /// <summary>
        /// 返回实例
        /// </summary>
        /// <returns></returns>
        public static LINEForm GetInstance(string InstStr, ELSAREL.LorsaTix.PLCforms.Ladder mLad, int mRowIndex, int mColIndex)
        {
            if (s_LINEForm == null || s_LINEForm.IsDisposed)
            {
                s_LINEForm = new LINEForm();
            }
            // The prefix check ignores case, but the original InstStr is kept: "line d0,m1,d2,k1"
            // passes unchanged. Strings such as "LIN" or "MOV D0" are replaced by plain "LINE".
            // The length test avoids a Substring exception on short input.
            string tmpStr = InstStr.ToUpper();
            if (tmpStr.Length < 4 || tmpStr.Substring(0, 4) != "LINE")
                InstStr = "LINE";

            // 设置数据
            s_LINEForm.InitForm(InstStr, "", mLad, mRowIndex, mColIndex, true);
            // The same instance is returned each time, now loaded with this call's ladder position
            // and instruction.
            return s_LINEForm;
        }

        /// <summary>
        /// 构造
        /// </summary>
        private LINEForm()
        {
            // components is cleared first; InitializeComponent then creates a new container for
            // it.
            components = null;
            InitializeComponent();
        }

        /// <summary>
        /// Init_MKS_Param_Form already ends with SetNumericRange, so the second call repeats the
        /// same ranges.
        /// </summary>
        private void LINEForm_Load(object sender, System.EventArgs e)
        {
            // 参数窗口初始化
            Init_MKS_Param_Form();
            // 设置数值范围
            SetNumericRange();
        }

        /// <summary>
        /// Values written as two registers (position, curves, factor, decel) get Int32 limits, and
        /// single-register values get Int16 limits. Without these limits, SetData's 16-bit
        /// truncation would wrap a value: 40000 would be stored as -25536. Changing Minimum or
        /// Maximum also pulls the current Value into the new range.
        /// </summary>
        private void SetNumericRange()
        {
            this.positionNumericUpDown.Minimum = int.MinValue;
            this.positionNumericUpDown.Maximum = int.MaxValue;
            this.curve1NumericUpDown.Minimum = int.MinValue;
            this.curve1NumericUpDown.Maximum = int.MaxValue;
            this.curve2NumericUpDown.Minimum = int.MinValue;
            this.curve2NumericUpDown.Maximum = int.MaxValue;
            this.gain1NumericUpDown.Minimum = (int)Int16.MinValue;
            this.gain1NumericUpDown.Maximum = (int)Int16.MaxValue;
            this.gain2NumericUpDown.Minimum = (int)Int16.MinValue;
            this.gain2NumericUpDown.Maximum = (int)Int16.MaxValue;
            this.gain3NumericUpDown.Minimum = (int)Int16.MinValue;
            this.gain3NumericUpDown.Maximum = (int)Int16.MaxValue;
            this.currentNumericUpDown.Minimum = (int)Int16.MinValue;
            this.currentNumericUpDown.Maximum = (int)Int16.MaxValue;
            this.endRangeNumericUpDown.Minimum = (int)Int16.MinValue;
            this.endRangeNumericUpDown.Maximum = (int)Int16.MaxValue;
            this.timeoutNumericUpDown.Minimum = (int)Int16.MinValue;
            this.timeoutNumericUpDown.Maximum = (int)Int16.MaxValue;
            this.waitTimeNumericUpDown.Minimum = (int)Int16.MinValue;
            this.waitTimeNumericUpDown.Maximum = (int)Int16.MaxValue;
            this.factorNumericUpDown.Minimum = int.MinValue;
            this.factorNumericUpDown.Maximum = int.MaxValue;
            this.indexHNumericUpDown.Minimum = (int)Int16.MinValue;
            this.indexHNumericUpDown.Maximum = (int)Int16.MaxValue;
            this.indexTNumericUpDown.Minimum = (int)Int16.MinValue;
            this.indexTNumericUpDown.Maximum = (int)Int16.MaxValue;
            this.indexM1NumericUpDown.Minimum = (int)Int16.MinValue;
            this.indexM1NumericUpDown.Maximum = (int)Int16.MaxValue;
            this.decelNumericUpDown.Minimum = int.MinValue;
            this.decelNumericUpDown.Maximum = int.MaxValue;
        }

        /// <summary>
        /// 使用控件数据填充结构体中的数组
        /// </summary>
        /// <param name="Data"></param>
        protected override unsafe void ControlValToInstDataZone(ref ELSAREL.LorsaTix.PLCforms.InstConfigData Data)
        {
            // The zone is built over Data itself, so each SetData writes straight into Data's
            // registers.
            LINEInstDataZone InstDataZone = new LINEInstDataZone(Data);

            // Operand 0 layout: registers 0-1 position, 2-3 curve1, 4-5 curve2, 6-9 gains and
            // current, 10-12 combo choices, 13-15 end range, timeout and wait time, 16-17 factor,
            // 18-20 the three index values.
            InstDataZone.SetData(0, 0, (int)positionNumericUpDown.Value, false);
            InstDataZone.SetData(0, 2, (int)curve1NumericUpDown.Value, false);
            InstDataZone.SetData(0, 4, (int)curve2NumericUpDown.Value, false);

            // Single-register fields keep only the low 16 bits, so they rely on the Int16 ranges
            // from SetNumericRange.
            InstDataZone.SetData(0, 6, (int)gain1NumericUpDown.Value, true);
            InstDataZone.SetData(0, 7, (int)gain2NumericUpDown.Value, true);
            InstDataZone.SetData(0, 8, (int)gain3NumericUpDown.Value, true);
            InstDataZone.SetData(0, 9, (int)currentNumericUpDown.Value, true);

            // GetComboValue's result is cast to int and stored as the 1 or 0 set in
            // Init_MKS_Param_Form.
            InstDataZone.SetData(0, 10, (int)AppHelper.GetComboValue(accelDecelComboBox), true);
            InstDataZone.SetData(0, 11, (int)AppHelper.GetComboValue(runModeComboBox), true);
            InstDataZone.SetData(0, 12, (int)AppHelper.GetComboValue(positionModeComboBox), true);
            InstDataZone.SetData(0, 13, (int)endRangeNumericUpDown.Value, true);
            InstDataZone.SetData(0, 14, (int)timeoutNumericUpDown.Value, true);
            InstDataZone.SetData(0, 15, (int)waitTimeNumericUpDown.Value, true);

            unsafe
            {
                // The decimal is narrowed to float and its bits are stored as an int. For example,
                // 1.0 becomes 0x3F800000: register 16 gets 0 and register 17 gets 0x3F80 (16256).
                // Decimals with no exact float form, such as 0.1, come back slightly changed.
                float f = (float)factorNumericUpDown.Value;
                int* p = (int*)(&f);
                InstDataZone.SetData(0, 16, *p, false);
            }
            InstDataZone.SetData(0, 18, (int)indexHNumericUpDown.Value, true);
            InstDataZone.SetData(0, 19, (int)indexTNumericUpDown.Value, true);
            InstDataZone.SetData(0, 20, (int)indexM1NumericUpDown.Value, true);

            // Decel is the only value on operand 1, at registers 0-1 of that operand.
            InstDataZone.SetData(1, 0, (int)decelNumericUpDown.Value, false);

        }

        /// <summary>
        /// 从结构体数组中还原数据到界面控件
        /// </summary>
        /// <param name="Data"></param>
        protected override void InstDataZoneToControlVal(ELSAREL.LorsaTix.PLCforms.InstConfigData Data)
        {
            // This must come first: NumericUpDown.Value throws when given a value outside Minimum
            // and Maximum, and SelectComboItem needs the items present.
            Init_MKS_Param_Form();
            LINEInstDataZone InstDataZone = new LINEInstDataZone(Data);
            // Each read uses the same register index and width that ControlValToInstDataZone used
            // to write it, so a value survives the round trip.
            this.positionNumericUpDown.Value = InstDataZone.GetData(0, 0, false);
            this.curve1NumericUpDown.Value = InstDataZone.GetData(0, 2, false);
            this.curve2NumericUpDown.Value = InstDataZone.GetData(0, 4, false);
            this.gain1NumericUpDown.Value = InstDataZone.GetData(0, 6, true);
            this.gain2NumericUpDown.Value = InstDataZone.GetData(0, 7, true);
            this.gain3NumericUpDown.Value = InstDataZone.GetData(0, 8, true);
            this.currentNumericUpDown.Value = InstDataZone.GetData(0, 9, true);
            AppHelper.SelectComboItem(this.accelDecelComboBox, InstDataZone.GetData(0, 10, true));
            AppHelper.SelectComboItem(this.runModeComboBox, InstDataZone.GetData(0, 11, true));
            AppHelper.SelectComboItem(this.positionModeComboBox, InstDataZone.GetData(0, 12, true));
            this.endRangeNumericUpDown.Value = InstDataZone.GetData(0, 13, true);
            this.timeoutNumericUpDown.Value = InstDataZone.GetData(0, 14, true);
            this.waitTimeNumericUpDown.Value = InstDataZone.GetData(0, 15, true);

            float f;
            // The factor is updated only when TryIntToFloat reports success; otherwise the control
            // keeps its earlier value.
            if (AppHelper.TryIntToFloat(InstDataZone.GetData(0, 16, false), out f))
            {
                this.factorNumericUpDown.Value = (decimal)f;
            }
            this.indexHNumericUpDown.Value = InstDataZone.GetData(0, 18, true);
            this.indexTNumericUpDown.Value = InstDataZone.GetData(0, 19, true);
            this.indexM1NumericUpDown.Value = InstDataZone.GetData(0, 20, true);
            this.decelNumericUpDown.Value = InstDataZone.GetData(1, 0, false);

        }


        /// <summary>
        /// 设置当前配置为指令
        /// </summary>
        protected override void SetInstruction()
        {
            // Ladder operands 0 to 3 map, in order, to target position, M label, parameter index
            // and parameter unit.
            ELSAREL.LorsaTix.PLCforms.LadNode p = InstExData.GetLadNode();

            // The boxes are cleared before they are filled.
            SetTxtErr_None();

            this.TargetPos_T.Text = p.GetStrOperand(0);
            this.MLabel_T.Text = p.GetStrOperand(1);
            this.ParamIndex_T.Text = p.GetStrOperand(2);
            // GetInstStr joins these four boxes in the same order after "LINE ", so "D0", "M1",
            // "D100", "K1" becomes "LINE D0,M1,D100,K1". Empty boxes give "LINE ,,,".
            this.ParamUnit_T.Text = p.GetStrOperand(3);
        }

        /// <summary>
        /// Empties all four operand boxes.
        /// </summary>
        protected override void SetTxtErr_None()
        {
            this.TargetPos_T.Text = "";
            this.MLabel_T.Text = "";
            this.ParamIndex_T.Text = "";
            this.ParamUnit_T.Text = "";
        }

        /// <summary>
        /// 依据键入的数据生成指令返回
        /// </summary>
        /// <returns></returns>
        protected override String GetInstStr()
        {
            // 从控件获取值，生成ladder节点上的LINE指令
            return "LINE " + TargetPos_T.Text + "," + MLabel_T.Text + "," + ParamIndex_T.Text + "," + ParamUnit_T.Text;
        }

        /// <summary>
        /// 内部类，用于读写指令配置数据区
        /// </summary>
        public class LINEInstDataZone
        {
            /// <summary>
            /// form is set only by the form constructor; otherwise data is used.
            /// </summary>
            private LINEForm form;
            private ELSAREL.LorsaTix.PLCforms.InstConfigData data = null;
            public LINEInstDataZone(LINEForm f)
            {
                this.form = f;
            }

            public LINEInstDataZone(ELSAREL.LorsaTix.PLCforms.InstConfigData Data)
            {
                this.data = Data;
            }


            /// <summary>
            /// With no explicit data, the form's InstExData is looked up again on each access
            /// rather than captured when the zone is built.
            /// </summary>
            private ELSAREL.LorsaTix.PLCforms.InstConfigData CnfData
            {
                get
                {
                    if (data == null)
                        return form.InstExData;
                    else
                        return data;
                }
            }

            /// <summary>
            /// Ope selects the operand block and index the first register. A 16-bit read returns
            /// that register as it is. A 32-bit read puts register index+1 in the high half and
            /// register index in the low half. Both halves pass through ushort so a negative low
            /// word does not smear sign bits: low -1 with high 0 gives 65535, not -1.
            /// </summary>
            public int GetData(int Ope, int index, bool Is16Bit)
            {
                if (Is16Bit)
                    return CnfData.OperandExpandList[Ope].CnfRegVal[index];
                else
                    return (ushort)CnfData.OperandExpandList[Ope].CnfRegVal[index + 1] << 16 |
                           (ushort)CnfData.OperandExpandList[Ope].CnfRegVal[index];
            }

            /// <summary>
            /// The 16-bit write keeps value &amp; 0xFFFF. The 32-bit write splits the value into a
            /// low word at index and a high word at index+1. For example, 100000 (0x186A0) stores
            /// -31072 (0x86A0) at index and 1 at index+1, and GetData rebuilds 100000 from them.
            /// </summary>
            public void SetData(int Ope, int index, int value, bool Is16Bit)
            {
                if (Is16Bit)
                    CnfData.OperandExpandList[Ope].CnfRegVal[index] = (Int16)(value & 0xFFFF);
                else
                {
                    CnfData.OperandExpandList[Ope].CnfRegVal[index] = (Int16)(value & 0xFFFF);
                    CnfData.OperandExpandList[Ope].CnfRegVal[index + 1] = (Int16)(value >> 16);
                }
            }
        }


    }
}
