/*
 * A modal dialog for entering a PLC register initialization range: a start address plus either an
 * end address or a count, for register type D or FD. The static editedRange carries the range both
 * ways: callers must set it before opening in edit mode, and they read it after an OK result,
 * while add mode replaces it with a new value. Each keystroke keeps end and count in step (end =
 * begin + count - 1) and revalidates the range against the active project's register info. OK
 * stores the range only when validation passes, and FormClosing refuses to close after a failed
 * OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ELSAREL.LorsaTix.PLCforms;
using ELSAREL.LorsaTix.WinForms;
using Resources2;

namespace RegisterRangeEditor
{
    /// <summary>
    /// 编辑PLC初始化寄存器区间form
    /// </summary>
    internal class InitRegRangeForm : Form
    {
        /// <summary>
        /// 设计器组件容器
        /// </summary>
        private IContainer components;

        private GroupBox uRegTypeGroupBox;
        private RadioButton rFDRB;
        private RadioButton rDRB;
        private Button uOKButton;
        private Button uCancelButton;
        private TextBox uInitBeginTextBox;
        private TextBox uInitNumTextBox;
        private Label uLabel1;
        private Label uLabel2;
        /// <summary>
        /// Blue hint label that RegTypeChanged clears whenever the register type is switched.
        /// </summary>
        private Label uRegOverflowHintLabel;
        private Label uLabel3;
        private TextBox uInitEndTextBox;
        /// <summary>
        /// Red label that EchoOverflow fills with the localized overflow message or empties,
        /// according to the latest validation.
        /// </summary>
        private Label uOverflowHintLabel;

        /// <summary>
        /// 缓存语言包
        /// </summary>
        static ELSAREL.LorsaTix.Common.MultiLanguage.LangEditInitRegRangeFormStruct LangInstance = ELSAREL.LorsaTix.Common.MultiLanguage.LangEditInitRegRangeForm;

        /// <summary>
        /// 【初始化范围编辑后的值】
        /// 重要：程序中调用此form，在OK后必须读取此静态变量
        /// </summary>
        public static InitRegValStruct editedRange;

        /// <summary>
        /// 如果不关闭是否closing form标志位
        /// </summary>
        private bool MightClosingFormFlag;

        /// <summary>
        /// 是添加模式标志位
        /// true=是add模式，
        /// false=是edit模式
        /// </summary>
        private bool IsAddModeFlag;

        /// <summary>
        /// PLC对象
        /// </summary>
        private PLC thePLC;

        /// <summary>
        /// 用户寄存器类型
        /// </summary>
        private ELSAREL.LorsaTix.PLCforms.UserRegTypeEnum UserRegType;

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components can be null when no designer components were created, so it is checked
            // before disposing; base.Dispose then releases the form's controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InitRegRangeForm));
            this.uRegTypeGroupBox = new GroupBox();
            this.rFDRB = new RadioButton();
            this.rDRB = new RadioButton();
            this.uOKButton = new Button();
            this.uCancelButton = new Button();
            this.uInitBeginTextBox = new TextBox();
            this.uInitNumTextBox = new TextBox();
            this.uLabel1 = new Label();
            this.uLabel2 = new Label();
            this.uRegOverflowHintLabel = new Label();
            this.uLabel3 = new Label();
            this.uInitEndTextBox = new TextBox();
            this.uOverflowHintLabel = new Label();
            this.uRegTypeGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // uRegTypeGroupBox
            // 
            this.uRegTypeGroupBox.AccessibleDescription = null;
            this.uRegTypeGroupBox.AccessibleName = null;
            resources.ApplyResources(this.uRegTypeGroupBox, ActivationGuard.GetProtectedString(3316));
            this.uRegTypeGroupBox.BackgroundImage = null;
            this.uRegTypeGroupBox.Controls.Add(this.rFDRB);
            this.uRegTypeGroupBox.Controls.Add(this.rDRB);
            this.uRegTypeGroupBox.Font = null;
            this.uRegTypeGroupBox.Name = ActivationGuard.GetProtectedString(3316);
            this.uRegTypeGroupBox.TabStop = false;
            // 
            // rFDRB
            // 
            this.rFDRB.AccessibleDescription = null;
            this.rFDRB.AccessibleName = null;
            resources.ApplyResources(this.rFDRB, ActivationGuard.GetProtectedString(7206));
            this.rFDRB.BackgroundImage = null;
            this.rFDRB.Font = null;
            this.rFDRB.Name = ActivationGuard.GetProtectedString(7206);
            this.rFDRB.UseVisualStyleBackColor = true;
            this.rFDRB.CheckedChanged += new EventHandler(this.rFDRB_CheckedChanged);
            // 
            // rDRB
            // 
            this.rDRB.AccessibleDescription = null;
            this.rDRB.AccessibleName = null;
            resources.ApplyResources(this.rDRB, ActivationGuard.GetProtectedString(7220));
            this.rDRB.BackgroundImage = null;
            this.rDRB.Checked = true;
            this.rDRB.Font = null;
            this.rDRB.Name = ActivationGuard.GetProtectedString(7220);
            this.rDRB.TabStop = true;
            this.rDRB.UseVisualStyleBackColor = true;
            this.rDRB.CheckedChanged += new EventHandler(this.rDRB_CheckedChanged);
            // 
            // uOKButton
            // 
            this.uOKButton.AccessibleDescription = null;
            this.uOKButton.AccessibleName = null;
            resources.ApplyResources(this.uOKButton, ActivationGuard.GetProtectedString(126));
            this.uOKButton.BackgroundImage = null;
            this.uOKButton.Font = null;
            this.uOKButton.Name = ActivationGuard.GetProtectedString(126);
            this.uOKButton.UseVisualStyleBackColor = true;
            this.uOKButton.Click += new EventHandler(this.OKButton_Click);
            // 
            // uCancelButton
            // 
            this.uCancelButton.AccessibleDescription = null;
            this.uCancelButton.AccessibleName = null;
            resources.ApplyResources(this.uCancelButton, ActivationGuard.GetProtectedString(104));
            this.uCancelButton.BackgroundImage = null;
            this.uCancelButton.Font = null;
            this.uCancelButton.Name = ActivationGuard.GetProtectedString(104);
            this.uCancelButton.UseVisualStyleBackColor = true;
            this.uCancelButton.Click += new EventHandler(this.CancelButton_Click);
            // 
            // uInitBeginTextBox
            // 
            this.uInitBeginTextBox.AccessibleDescription = null;
            this.uInitBeginTextBox.AccessibleName = null;
            resources.ApplyResources(this.uInitBeginTextBox, ActivationGuard.GetProtectedString(7232));
            this.uInitBeginTextBox.BackgroundImage = null;
            this.uInitBeginTextBox.Font = null;
            this.uInitBeginTextBox.Name = ActivationGuard.GetProtectedString(7232);
            this.uInitBeginTextBox.Enter += new EventHandler(this.uInitBeginTextBox_Enter);
            this.uInitBeginTextBox.Click += new EventHandler(this.uInitBeginTextBox_Click);
            this.uInitBeginTextBox.KeyUp += new KeyEventHandler(this.uInitBeginTextBox_KeyUp);
            // 
            // uInitNumTextBox
            // 
            this.uInitNumTextBox.AccessibleDescription = null;
            this.uInitNumTextBox.AccessibleName = null;
            resources.ApplyResources(this.uInitNumTextBox, ActivationGuard.GetProtectedString(7252));
            this.uInitNumTextBox.BackgroundImage = null;
            this.uInitNumTextBox.Font = null;
            this.uInitNumTextBox.Name = ActivationGuard.GetProtectedString(7252);
            this.uInitNumTextBox.Enter += new EventHandler(this.uInitBeginTextBox_Enter);
            this.uInitNumTextBox.Click += new EventHandler(this.uInitBeginTextBox_Click);
            this.uInitNumTextBox.KeyUp += new KeyEventHandler(this.uInitNumTextBox_KeyUp);
            // 
            // uLabel1
            // 
            this.uLabel1.AccessibleDescription = null;
            this.uLabel1.AccessibleName = null;
            resources.ApplyResources(this.uLabel1, ActivationGuard.GetProtectedString(7268));
            this.uLabel1.Font = null;
            this.uLabel1.Name = ActivationGuard.GetProtectedString(7268);
            // 
            // uLabel2
            // 
            this.uLabel2.AccessibleDescription = null;
            this.uLabel2.AccessibleName = null;
            resources.ApplyResources(this.uLabel2, ActivationGuard.GetProtectedString(480));
            this.uLabel2.Font = null;
            this.uLabel2.Name = ActivationGuard.GetProtectedString(480);
            // 
            // uRegOverflowHintLabel
            // 
            this.uRegOverflowHintLabel.AccessibleDescription = null;
            this.uRegOverflowHintLabel.AccessibleName = null;
            resources.ApplyResources(this.uRegOverflowHintLabel, ActivationGuard.GetProtectedString(7288));
            this.uRegOverflowHintLabel.Font = null;
            this.uRegOverflowHintLabel.ForeColor = Color.Blue;
            this.uRegOverflowHintLabel.Name = ActivationGuard.GetProtectedString(7288);
            // 
            // uLabel3
            // 
            this.uLabel3.AccessibleDescription = null;
            this.uLabel3.AccessibleName = null;
            resources.ApplyResources(this.uLabel3, ActivationGuard.GetProtectedString(432));
            this.uLabel3.Font = null;
            this.uLabel3.Name = ActivationGuard.GetProtectedString(432);
            // 
            // uInitEndTextBox
            // 
            this.uInitEndTextBox.AccessibleDescription = null;
            this.uInitEndTextBox.AccessibleName = null;
            resources.ApplyResources(this.uInitEndTextBox, ActivationGuard.GetProtectedString(7308));
            this.uInitEndTextBox.BackgroundImage = null;
            this.uInitEndTextBox.Font = null;
            this.uInitEndTextBox.Name = ActivationGuard.GetProtectedString(7308);
            this.uInitEndTextBox.Enter += new EventHandler(this.uInitBeginTextBox_Enter);
            this.uInitEndTextBox.Click += new EventHandler(this.uInitBeginTextBox_Click);
            this.uInitEndTextBox.KeyUp += new KeyEventHandler(this.uInitEndTextBox_KeyUp);
            // 
            // uOverflowHintLabel
            // 
            this.uOverflowHintLabel.AccessibleDescription = null;
            this.uOverflowHintLabel.AccessibleName = null;
            resources.ApplyResources(this.uOverflowHintLabel, ActivationGuard.GetProtectedString(7324));
            this.uOverflowHintLabel.Font = null;
            this.uOverflowHintLabel.ForeColor = Color.Red;
            this.uOverflowHintLabel.Name = ActivationGuard.GetProtectedString(7324);
            // 
            // InitRegRangeForm
            // 
            this.AcceptButton = this.uOKButton;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, ActivationGuard.GetProtectedString(140));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.uCancelButton;
            this.Controls.Add(this.uOverflowHintLabel);
            this.Controls.Add(this.uLabel3);
            this.Controls.Add(this.uInitEndTextBox);
            this.Controls.Add(this.uRegOverflowHintLabel);
            this.Controls.Add(this.uLabel2);
            this.Controls.Add(this.uLabel1);
            this.Controls.Add(this.uInitNumTextBox);
            this.Controls.Add(this.uInitBeginTextBox);
            this.Controls.Add(this.uCancelButton);
            this.Controls.Add(this.uOKButton);
            this.Controls.Add(this.uRegTypeGroupBox);
            this.Font = null;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = ActivationGuard.GetProtectedString(7348);
            this.ShowInTaskbar = false;
            this.FormClosing += new FormClosingEventHandler(this.Form_FormClosing);
            this.uRegTypeGroupBox.ResumeLayout(false);
            this.uRegTypeGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        ///  构造方法
        /// </summary>
        /// <param name="argPLC"></param>
        /// <param name="isAddMode"></param>
        public InitRegRangeForm(PLC argPLC, bool isAddMode)
        {
            //构造
            InitializeComponent();
            // These defaults are set before LoadRange, which overwrites IsAddModeFlag from
            // isAddMode.
            MightClosingFormFlag = false;
            IsAddModeFlag = false;
            thePLC = null;

            //初始化控件部分
            //上边已经构造好

            //初始化变量部分
            thePLC = argPLC;

            //激活form，并echo
            //重复利用基本函数，这样代码简洁部易维护
            LoadRange(isAddMode);
        }

        /// <summary>
        /// 子方法：设置form处于编辑模式还是新增布局模式（该form同时用于新增和编辑）
        /// </summary>
        /// <param name="mode">true=新增模式；false=编辑模式</param>
        public void LoadRange(bool mode)
        {
            IsAddModeFlag = mode;
            if (IsAddModeFlag == true)
            {    //重新绘制该form，按照新增模式绘制
                // Add mode starts from a fresh range, so values from an earlier dialog do not
                // carry over.
                editedRange = new InitRegValStruct();

                //对初值区间进行初始化
                uInitBeginTextBox.Text = 0.ToString();
                uInitEndTextBox.Text = 0.ToString();
                uInitNumTextBox.Text = 0.ToString();

                this.Text = LangInstance.AddRegInitValRange;
            }
            else
            {    //重新绘制该form，按照编辑模式绘制
                //初始值
                uInitBeginTextBox.Text = editedRange.BeginNum.ToString();
                // The end box is derived rather than stored, e.g. BeginNum 100 and Num 10 give
                // 109.
                uInitEndTextBox.Text = (editedRange.BeginNum + editedRange.Num - 1).ToString();
                uInitNumTextBox.Text = editedRange.Num.ToString();

                //寄存器类型
                if (editedRange.InternalRegType == ELSAREL.LorsaTix.PLCforms.InternalRegTypeEnum.D)
                    rDRB.Checked = true;
                else
                    rFDRB.Checked = true;

                this.Text = LangInstance.EditRegInitValRange;
            }
            // Needed because no CheckedChanged fires in add mode, or in edit mode when D is
            // already checked, so UserRegType would otherwise keep a stale value.
            RegTypeChanged();
        }

        /// <summary>
        /// 事件函数： Cancel 按键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Cleared before setting DialogResult; otherwise a flag left true by a failed OK would
            // make Form_FormClosing refuse this close.
            MightClosingFormFlag = false;
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 事件函数： Form关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The flag is true only from an OK click until that click passes validation, so after
            // a failed OK the window can be closed only by OK succeeding or by Cancel.
            e.Cancel = MightClosingFormFlag;
        }

        /// <summary>
        /// 私有方法：检查用户输入值是否合法
        /// </summary>
        /// <returns></returns>
        private bool VerifyInput()
        {
            Boolean isVerify;

            //获取当前实际值
            Int32 begin, end, num;
            // Both values use -1 as the sentinel for unparseable text; the count box is not read
            // here, so validation relies on the end box being kept in step.
            begin = GetIntegerFromTextBox(uInitBeginTextBox);
            end = GetIntegerFromTextBox(uInitEndTextBox);
            num = end - begin + 1;

            // Worked case: begin 100 and end 109 give num 10 and pass on to the range check; end
            // 99 gives num 0 and is rejected at this point.
            if ((begin != -1) && (end != -1) && (num > 0))
            {    //用户输入合法情形下，检索实际值是否越界
                // The address is the type prefix plus the start, e.g. "D100" checked for 10
                // registers.
                if (UserRegType == ELSAREL.LorsaTix.PLCforms.UserRegTypeEnum.D)
                    isVerify = ELSAREL.LorsaTix.PLCProject.ActivePLC.XCRegInfo.IsValid("D" + begin, num);
                else
                    isVerify = ELSAREL.LorsaTix.PLCProject.ActivePLC.XCRegInfo.IsValid("FD" + begin, num);
            }
            else
                isVerify = false;

            // Every validation refreshes the red hint, so its state always matches the last check.
            EchoOverflow(!isVerify);

            //本方法有返回值，以便后续OK按键使用，做数条件
            return isVerify;
        }

        /// <summary>
        /// 事件函数： OK 按键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OKButton_Click(object sender, EventArgs e)
        {
            // Set first so that a close raised while this click's validation fails is cancelled.
            MightClosingFormFlag = true;

            //获取当前实际值
            Int32 begin, end, num;
            begin = GetIntegerFromTextBox(uInitBeginTextBox);
            end = GetIntegerFromTextBox(uInitEndTextBox);
            num = end - begin + 1;

            if (VerifyInput() == false)
                return;

            // Writes the accepted range into the static field that the caller reads after
            // DialogResult.OK.
            editedRange.InitRegVal(begin, num, UserRegType);

            MightClosingFormFlag = false;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 子方法：echo越界提示
        /// </summary>
        /// <param name="show">true=显示</param>
        private void EchoOverflow(bool show)
        {
            if (show)
                uOverflowHintLabel.Text = LangInstance.OverflowRange;
            else
                uOverflowHintLabel.Text = "";
        }

        /// <summary>
        /// 子方法：从textbox中读取整数数据，并相应处理
        /// </summary>
        /// <param name="ctrl">TextBox组件实例</param>
        /// <returns>输入数字；如果输入数字非法，返回-1</returns>
        private Int32 GetIntegerFromTextBox(TextBox ctrl)
        {
            try
            {
                // Int32.Parse throws on empty, non-numeric or out-of-range text; all of these map
                // to -1, so a typed "-1" is treated as invalid too.
                Int32 tmp = Int32.Parse(ctrl.Text);
                return tmp;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// 事件函数： D 单选按钮 Check Changed事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rDRB_CheckedChanged(object sender, EventArgs e)
        {
            // Switching type raises CheckedChanged on both radio buttons, so this work runs twice
            // with the same result.
            RegTypeChanged();
            VerifyInput();
        }

        /// <summary>
        /// 事件函数： FD 单选按钮 Check Changed事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rFDRB_CheckedChanged(object sender, EventArgs e)
        {
            RegTypeChanged();
            VerifyInput();
        }

        /// <summary>
        /// 子方法：
        /// 用来确定：当前选中的单选按钮对应到UserRegType变量值
        /// </summary>
        private void RegTypeChanged()
        {
            if (rDRB.Checked)
            {
                UserRegType = ELSAREL.LorsaTix.PLCforms.UserRegTypeEnum.D;
            }
            else
            {
                UserRegType = ELSAREL.LorsaTix.PLCforms.UserRegTypeEnum.FD;
            }
            // The blue hint is reset on every type change.
            uRegOverflowHintLabel.Text = "";
        }

        /// <summary>
        /// Enter回调函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uInitBeginTextBox_Enter(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        /// <summary>
        /// Click回调函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uInitBeginTextBox_Click(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        /// <summary>
        /// KeyUp回调函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uInitBeginTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Editing the start keeps the end fixed and recomputes the count, e.g. begin 100 → 105
            // with end 109 changes count from 10 to 5.
            uInitEndTextBox_KeyUp(sender, e);

            // Validation also ran inside the end-box handler; this second call gives the same
            // result.
            VerifyInput();
        }

        /// <summary>
        /// KeyUp回调函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uInitEndTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            Int32 begin, end;
            begin = GetIntegerFromTextBox(uInitBeginTextBox);
            end = GetIntegerFromTextBox(uInitEndTextBox);
            if ((begin != -1) && (end != -1))
            {
                // The count can come out zero or negative, e.g. begin 10 and end 5 give -4, and
                // VerifyInput below flags that.
                uInitNumTextBox.Text = (end - begin + 1).ToString();

                // This clears the hint only for now; VerifyInput below sets its final state from
                // the range check.
                EchoOverflow(false);
            }
            else
            {
                // Unparseable text shows the hint at once, and VerifyInput, which also fails in
                // this case, keeps it shown.
                EchoOverflow(true);
            }

            VerifyInput();
        }

        /// <summary>
        /// KeyUp回调函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uInitNumTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            Int32 begin, num;
            begin = GetIntegerFromTextBox(uInitBeginTextBox);
            num = GetIntegerFromTextBox(uInitNumTextBox);
            if ((begin != -1) && (num != -1))
            {
                // Editing the count keeps the start fixed and moves the end, e.g. begin 100 and
                // count 10 give 109, while count 0 gives 99, which validation rejects.
                uInitEndTextBox.Text = (begin + num - 1).ToString();

                EchoOverflow(false);
            }
            else
            {
                EchoOverflow(true);
            }

            // Validation judges the end value just written, since VerifyInput reads begin and end,
            // not the count.
            VerifyInput();
        }
    }
}
