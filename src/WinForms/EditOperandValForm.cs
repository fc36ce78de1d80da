/*
 * Dialog that reads a PLC register's current value through the active PLC's monitor, shows it, and
 * writes back a new value the user types in. One reused instance comes from GetInstance, and
 * MoniComm and Caption must be set before it is shown. On Load the form reads the value and
 * decides between 16-bit and 32-bit width. SetLastChoose then renders both the current and the
 * pending value in the chosen style (decimal, unsigned, hex, binary, character or float). OK
 * parses the text in that style into WriteInt32 and sends it with SetWordOfReg_Coil; a parse
 * failure clears IsFormCanClose so that FormClosing keeps the dialog open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using App.Logging;
using ELSAREL.LorsaTix.PLCforms;

namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// 编辑操作数设值窗体
    /// </summary>
    public class EditOperandValForm : Form
    {
        /// <summary>
        /// 设计器组件容器
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 编辑操作数单例
        /// </summary>
        private static EditOperandValForm _EditOperandValForm = null;
        /// <summary>
        /// 读取多语言标签
        /// </summary>
        private static ELSAREL.LorsaTix.Common.MultiLanguage.LangEditOperandValFormStruct Lang_EditOperandValForm_EditSWordReg =
            ELSAREL.LorsaTix.Common.MultiLanguage.LangEditOperandValForm;
        /// <summary>
        /// 操作数类型
        /// </summary>
        public OperandCodeType Operand;
        /// <summary>
        /// 监视通讯结构体
        /// </summary>
        public MonitorCommStruct MoniComm;
        /// <summary>
        /// 控件名称
        /// </summary>
        public string Caption;
        /// <summary>
        /// 窗体是否可以关闭标志
        /// </summary>
        private bool IsFormCanClose = true;
        /// <summary>
        /// 读取到的32位数值
        /// </summary>
        private int ReadInt32;
        /// <summary>
        /// 写出32位数值
        /// </summary>
        private int WriteInt32;
        /// <summary>
        /// 值显示形式
        /// </summary>
        private ShowStyleEnum ValStyle = ShowStyleEnum.Decimal;
        /// <summary>
        /// 是否为16位操作
        /// </summary>
        private bool Is16Bit= false;

        /// <summary>
        /// 释放对象
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Windows 窗体设计器支持所必需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditOperandValForm));
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txt_val = new System.Windows.Forms.TextBox();
            this.txt_curVal = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.DecimalToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.HexadecimalToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.BinaryToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CharToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.FloatingPointToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.NoSignToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.groupBox1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_OK
            // 
            resources.ApplyResources(this.btn_OK, "btn_OK");
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            resources.ApplyResources(this.btn_Cancel, "btn_Cancel");
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txt_val);
            this.groupBox1.Controls.Add(this.txt_curVal);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // txt_val
            // 
            resources.ApplyResources(this.txt_val, "txt_val");
            this.txt_val.Name = "txt_val";
            // 
            // txt_curVal
            // 
            this.txt_curVal.BackColor = System.Drawing.SystemColors.Control;
            this.txt_curVal.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_curVal.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.txt_curVal, "txt_curVal");
            this.txt_curVal.Name = "txt_curVal";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Name = "label1";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DecimalToolStripButton,
            this.CharToolStripButton,
            this.HexadecimalToolStripButton,
            this.BinaryToolStripButton,
            this.FloatingPointToolStripButton,
            this.NoSignToolStripButton});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // DecimalToolStripButton
            // 
            this.DecimalToolStripButton.Checked = true;
            this.DecimalToolStripButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DecimalToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.DecimalToolStripButton, "DecimalToolStripButton");
            this.DecimalToolStripButton.Name = "DecimalToolStripButton";
            this.DecimalToolStripButton.Tag = "0";
            this.DecimalToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            // 
            // HexadecimalToolStripButton
            // 
            this.HexadecimalToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.HexadecimalToolStripButton, "HexadecimalToolStripButton");
            this.HexadecimalToolStripButton.Name = "HexadecimalToolStripButton";
            this.HexadecimalToolStripButton.Tag = "3";
            this.HexadecimalToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            // 
            // BinaryToolStripButton
            // 
            this.BinaryToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.BinaryToolStripButton, "BinaryToolStripButton");
            this.BinaryToolStripButton.Name = "BinaryToolStripButton";
            this.BinaryToolStripButton.Tag = "2";
            this.BinaryToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            // 
            // CharToolStripButton
            // 
            this.CharToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.CharToolStripButton, "CharToolStripButton");
            this.CharToolStripButton.Name = "CharToolStripButton";
            this.CharToolStripButton.Tag = "4";
            this.CharToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            // 
            // FloatingPointToolStripButton
            // 
            this.FloatingPointToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.FloatingPointToolStripButton, "FloatingPointToolStripButton");
            this.FloatingPointToolStripButton.Name = "FloatingPointToolStripButton";
            this.FloatingPointToolStripButton.Tag = "8";
            this.FloatingPointToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            // 
            // NoSignToolStripButton
            // 
            this.NoSignToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.NoSignToolStripButton, "NoSignToolStripButton");
            this.NoSignToolStripButton.Name = "NoSignToolStripButton";
            this.NoSignToolStripButton.Tag = "9";
            this.NoSignToolStripButton.Click += new System.EventHandler(this.ToolStripButton_Click);
            // 
            // EditOperandValForm
            // 
            this.AcceptButton = this.btn_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditOperandValForm";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditOperandValForm_FormClosing);
            this.Load += new System.EventHandler(this.EditOperandValForm_Load);
            this.Shown += new System.EventHandler(this.EditOperandValForm_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Designer controls: txt_curVal shows the value read on load, txt_val holds the value to
        /// write, and label1 shows range errors in red. Each toolbar button's Tag string is parsed
        /// as the numeric ShowStyleEnum value it selects, so a Tag must match an enum value.
        /// </summary>
        private Button btn_OK;
        private Button btn_Cancel;
        private GroupBox groupBox1;
        private TextBox txt_val;
        private TextBox txt_curVal;
        private Label label3;
        private Label label2;
        private Label label1;
        private ToolStrip toolStrip1;
        private ToolStripButton DecimalToolStripButton;
        private ToolStripButton HexadecimalToolStripButton;
        private ToolStripButton BinaryToolStripButton;
        private ToolStripButton CharToolStripButton;
        private ToolStripButton FloatingPointToolStripButton;
        private ToolStripButton NoSignToolStripButton;

        /// <summary>
        /// 不公开构造函数(单例)
        /// </summary>
        private EditOperandValForm()
        {
            // Because the constructor runs only once per instance, these resets apply only to the
            // first showing; later showings keep ValStyle and the other fields from the previous
            // use.
            this.components = null;
            this.IsFormCanClose = true;
            this.ReadInt32 = 0;
            this.WriteInt32 = 0;
            this.ValStyle = ShowStyleEnum.Decimal;
            this.Is16Bit = false;

            // This wires the Load, Shown and FormClosing handlers and the click handlers, so the
            // state fields above must already hold their defaults.
            InitializeComponent();
        }

        /// <summary>
        /// 获取单例对象
        /// </summary>
        /// <returns>对象</returns>
        public static EditOperandValForm GetInstance()
        {
            // The form is created on the first call only, and every later call returns the same
            // object, which is why the last chosen display style carries over between uses.
            if (_EditOperandValForm == null)
            {
                _EditOperandValForm = new EditOperandValForm();
            }
            return _EditOperandValForm;
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditOperandValForm_Load(object sender, EventArgs e)
        {
            // Reads the register described by MoniComm from PLC memory; this value is kept
            // unchanged as ReadInt32 and also seeds WriteInt32 below.
            this.ReadInt32 =
              PLCProject.ActivePLC.XCRegMoni.GetValFromPLCMem(this.MoniComm);
            // A monitor entry flagged ShowBit_Word is not edited here: the form closes and the
            // width and caption are left as they were.
            if (!this.MoniComm.ShowBit_Word)
            {
                // Bit_Word marks a group of bits treated as a word: a Count of 16 gives 16-bit
                // mode and a Count of 32 gives 32-bit mode. Any other Count leaves Is16Bit and the
                // group caption as they were set on the previous showing.
                if (this.MoniComm.Bit_Word)
                {
                    /* 位类型 */
                    if (this.MoniComm.Count == 16)
                    {
                        this.groupBox1.Text =
                            Lang_EditOperandValForm_EditSWordReg.EditSWordRegOfBit + this.Caption;
                        this.Is16Bit = true;
                    }
                    else if (this.MoniComm.Count == 32)
                    {
                        this.groupBox1.Text =
                            Lang_EditOperandValForm_EditSWordReg.EditDWordRegOfBit + this.Caption;
                        this.Is16Bit = false;
                    }
                }
                else
                {
                    /* 字类型 */
                    if (this.MoniComm.Count == 1)
                    {
                        this.groupBox1.Text =
                            Lang_EditOperandValForm_EditSWordReg.EditSWordReg + this.Caption;
                        this.Is16Bit = true;
                    }
                    else
                    {
                        this.groupBox1.Text =
                            Lang_EditOperandValForm_EditSWordReg.EditDWordReg + this.Caption;
                        this.Is16Bit = false;
                    }
                }

            }
            else
            {
                this.Close();
            }
            // SetLastChoose, called two lines below, overwrites this text with the value formatted
            // in the current style.
            this.txt_curVal.Text = this.ReadInt32.ToString();
            // Starting the pending value at the value just read means the edit box first shows the
            // register unchanged.
            this.WriteInt32 = ReadInt32;
            // Applies the style kept from the last use to the toolbar checks and both text boxes,
            // then selects the edit text so typing replaces it.
            this.SetLastChoose();
            this.txt_val.SelectAll();
        }

        /// <summary>
        /// 确定退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Starts out assuming success; any branch that fails to parse clears this flag so the
            // write and close below are skipped.
            this.IsFormCanClose = true;
            this.label1.Text = "";
            // Each branch strips spaces (except Char) and parses txt_val by the current style and
            // width into WriteInt32. On failure it shows the accepted range in label1 and
            // reselects the text.
            switch (this.ValStyle)
            {
                case ShowStyleEnum.Decimal:
                case ShowStyleEnum.NoSign:
                    if (this.Is16Bit)
                    {
                        try
                        {
                            // Decimal parses as signed and NoSign as unsigned: "-5" gives -5, and
                            // "65535" under NoSign gives 65535, which is stored in WriteInt32
                            // without sign extension.
                            if (this.ValStyle == ShowStyleEnum.Decimal)
                                this.WriteInt32 = Int16.Parse(this.txt_val.Text.Replace(" ", ""));
                            else
                                this.WriteInt32 = UInt16.Parse(this.txt_val.Text.Replace(" ", ""));
                        }
                        catch (Exception)
                        {
                            if (this.ValStyle == ShowStyleEnum.Decimal)
                                this.label1.Text = Lang_EditOperandValForm_EditSWordReg.CheckInputRange +
                                                         Int16.MinValue.ToString() +
                                                         Lang_EditOperandValForm_EditSWordReg.To +
                                                         Int16.MaxValue.ToString();
                            else
                                this.label1.Text = Lang_EditOperandValForm_EditSWordReg.CheckInputRange +
                                                         UInt16.MinValue.ToString() +
                                                         Lang_EditOperandValForm_EditSWordReg.To +
                                                         UInt16.MaxValue.ToString();
                            this.txt_val.SelectAll();
                            this.IsFormCanClose = false;
                        }
                    }
                    else
                    {
                        try
                        {
                            // The unsigned 32-bit value is reinterpreted as int: "4294967295"
                            // becomes -1, which has the same bit pattern 0xFFFFFFFF.
                            if (this.ValStyle == ShowStyleEnum.Decimal)
                                this.WriteInt32 = Int32.Parse(this.txt_val.Text.Replace(" ", ""));
                            else
                                this.WriteInt32 = unchecked((int)UInt32.Parse(this.txt_val.Text.Replace(" ", "")));
                        }
                        catch (Exception)
                        {
                            if (this.ValStyle == ShowStyleEnum.Decimal)
                                this.label1.Text = Lang_EditOperandValForm_EditSWordReg.CheckInputRange +
                                                         Int32.MinValue.ToString() +
                                                         Lang_EditOperandValForm_EditSWordReg.To +
                                                         Int32.MaxValue.ToString();
                            else
                                this.label1.Text = Lang_EditOperandValForm_EditSWordReg.CheckInputRange +
                                                         UInt32.MinValue.ToString() +
                                                         Lang_EditOperandValForm_EditSWordReg.To +
                                                         UInt32.MaxValue.ToString();
                            this.txt_val.SelectAll();
                            this.IsFormCanClose = false;
                        }
                    }
                    break;
                // Base-2 conversion to a signed type reads the digits as two's complement, so 16
                // ones give -1 in 16-bit mode. The error message shows the limits as binary
                // strings.
                case ShowStyleEnum.Bin:
                    if (this.Is16Bit)
                    {
                        try
                        {
                            this.WriteInt32 = Convert.ToInt16(this.txt_val.Text.ToString().Replace(" ", ""), 2);
                        }
                        catch (Exception)
                        {
                            this.label1.Text = Lang_EditOperandValForm_EditSWordReg.CheckInputRange +
                                               Convert.ToString(Int16.MinValue, 2) +
                                               Lang_EditOperandValForm_EditSWordReg.To +
                                               Convert.ToString(Int16.MaxValue, 2);
                            this.txt_val.SelectAll();
                            this.IsFormCanClose = false;
                        }
                    }
                    else
                    {
                        try
                        {
                            this.WriteInt32 = Convert.ToInt32(this.txt_val.Text.ToString().Replace(" ", ""), 2);
                        }
                        catch (Exception)
                        {
                            this.label1.Text = Lang_EditOperandValForm_EditSWordReg.CheckInputRange +
                                                     Convert.ToString(Int32.MinValue, 2) +
                                                     Lang_EditOperandValForm_EditSWordReg.To +
                                                     Convert.ToString(Int32.MaxValue, 2);
                            this.txt_val.SelectAll();
                            this.IsFormCanClose = false;
                        }
                    }
                    break;
                // Hex input is read as two's complement as well: "FFFF" in 16-bit mode gives -1
                // and "7FFF" gives 32767. Too many digits or a non-hex character raise an
                // exception, which is caught below.
                case ShowStyleEnum.Hex:
                    if (this.Is16Bit)
                    {
                        try
                        {
                            this.WriteInt32 = Convert.ToInt16(this.txt_val.Text.ToString().Replace(" ", ""), 16);
                        }
                        catch (Exception)
                        {
                            this.label1.Text = Lang_EditOperandValForm_EditSWordReg.CheckInputRange +
                                                     Convert.ToString(Int16.MinValue, 16) +
                                                     Lang_EditOperandValForm_EditSWordReg.To +
                                                     Convert.ToString(Int16.MaxValue, 16);
                            this.txt_val.SelectAll();
                            this.IsFormCanClose = false;
                        }
                    }
                    else
                    {
                        try
                        {
                            this.WriteInt32 = Convert.ToInt32(this.txt_val.Text.ToString().Replace(" ", ""), 16);
                        }
                        catch (Exception)
                        {
                            this.label1.Text = Lang_EditOperandValForm_EditSWordReg.CheckInputRange +
                                                     Convert.ToString(Int32.MinValue, 16) +
                                                     Lang_EditOperandValForm_EditSWordReg.To +
                                                     Convert.ToString(Int32.MaxValue, 16);
                            this.txt_val.SelectAll();
                            this.IsFormCanClose = false;
                        }
                    }
                    break;
                // Character mode packs the first two or four characters, high byte first, without
                // removing spaces. Text that is too short makes Substring throw, which is caught;
                // characters past the needed count are ignored.
                case ShowStyleEnum.Char:
                    string s = this.txt_val.Text;
                    try
                    {
                        if (this.Is16Bit)
                        {
                            // Example: "AB" gives 0x41 << 8 | 0x42 = 0x4142 = 16706. The result is
                            // narrowed to Int16 before being stored, and in 32-bit mode "ABCD"
                            // gives 0x41424344.
                            this.WriteInt32 =
                                (Int16)((char.Parse(s.Substring(0, 1))) << 8 | (char.Parse(s.Substring(1, 1))));
                        }
                        else
                        {
                            this.WriteInt32 = (char.Parse(s.Substring(0, 1))) << 24 |
                                                   (char.Parse(s.Substring(1, 1))) << 16 |
                                                   (char.Parse(s.Substring(2, 1))) << 8 |
                                                   (char.Parse(s.Substring(3, 1)));
                        }
                    }
                    catch (Exception)
                    {
                        this.label1.Text = Lang_EditOperandValForm_EditSWordReg.CheckInputRange;
                        this.txt_val.SelectAll();
                        this.IsFormCanClose = false;
                    }
                    break;
                // The parsed float's IEEE 754 bits are copied into an int unchanged, so 1.0 is
                // written as 0x3F800000. This needs the project to be compiled with unsafe code
                // allowed.
                case ShowStyleEnum.FloatingPoint:
                    unsafe
                    {
                        try
                        {
                            float x = Single.Parse(this.txt_val.Text.Replace(" ", ""));
                            int* pFloat = (int*)&x;
                            this.WriteInt32 = (int)*pFloat;
                        }
                        catch (Exception)
                        {
                            this.label1.Text = Lang_EditOperandValForm_EditSWordReg.CheckInputRange;
                            this.txt_val.SelectAll();
                            this.IsFormCanClose = false;
                        }
                    }
                    break;
                // A style with no branch is never written; the flag is cleared so the dialog stays
                // open.
                default:
                    this.IsFormCanClose = false;
                    break;
            }
            // After a parse failure, no write is made and DialogResult is left unset, so the
            // dialog stays open with the error shown.
            if (!this.IsFormCanClose) return;
            // The parsed value is sent to the register or coil described by MoniComm before the
            // dialog is closed.
            PLCProject.ActivePLC.XCRegMoni.SetWordOfReg_Coil(this.MoniComm, this.WriteInt32);
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 窗体关闭前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditOperandValForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A close request, including the title bar close button, is refused while the last OK
            // attempt failed to parse; Cancel sets the flag first to allow closing.
            e.Cancel = !this.IsFormCanClose;
        }

        /// <summary>
        /// 取消操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // The flag is set so that a failed OK does not block cancelling; the Cancel button and
            // Escape key both reach this handler through CancelButton.
            this.IsFormCanClose = true;
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 窗体显示后调用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditOperandValForm_Shown(object sender, EventArgs e)
        {
            // Focus is set in Shown rather than Load because the control cannot take focus until
            // the form is visible.
            this.txt_val.Focus();
        }

        /// <summary>
        /// 工具条按键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripButton_Click(object sender, EventArgs e)
        {
            // The button's Tag string is parsed as the new style number, for example "3" for the
            // hex button. Switching style re-renders txt_val from WriteInt32, so text typed but
            // not yet accepted with OK is replaced.
            this.ValStyle = (ShowStyleEnum)int.Parse(((ToolStripButton)sender).Tag.ToString());
            this.SetLastChoose();
            ((ToolStripButton)sender).Checked = true;
        }
        /// <summary>
        /// 按当前显示形式设置选中按钮并刷新数值显示
        /// </summary>
        private void SetLastChoose()
        {
            // Every button is unchecked and the one whose Tag equals the current ValStyle is
            // checked again, so exactly one style stays marked when the Tags are distinct.
            for (int i = 0; i < this.toolStrip1.Items.Count; i++)
            {
                if (((ToolStripButton)this.toolStrip1.Items[i]).Checked == true)
                    ((ToolStripButton)this.toolStrip1.Items[i]).Checked = false;
                if (int.Parse(((ToolStripButton)this.toolStrip1.Items[i]).Tag.ToString()) == (int)ValStyle)
                    ((ToolStripButton)this.toolStrip1.Items[i]).Checked = true;
            }

            // In 16-bit mode both values are narrowed to short before formatting, so only their
            // low 16 bits are shown. An unsigned value such as 65535 is displayed from the same
            // bits as -1.
            if (this.Is16Bit)
            {
                this.txt_curVal.Text =
                    AppHelper.FormatInt16(this.ValStyle, (short)this.ReadInt32);
                this.txt_val.Text =
                    AppHelper.FormatInt16(this.ValStyle, (short)this.WriteInt32);
            }
            else
            {
                this.txt_curVal.Text =
                    AppHelper.FormatInt32(this.ValStyle, this.ReadInt32);
                this.txt_val.Text =
                    AppHelper.FormatInt32(this.ValStyle, this.WriteInt32);
            }
        }
    }
}
