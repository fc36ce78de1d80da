/*
 * A TextBox that autocompletes PLC instruction names and shows an owner-drawn help tooltip while
 * operands are typed. Init fills the shared static name list from InstructionHelp.InstInfoList,
 * and the TextChanged handler resolves the typed text to InstIndex and counts the words before the
 * caret into opSno. When opSno is positive, a worker thread marshals ShowOperandHelp back to the
 * UI thread. ShowHelp places the tooltip below the box, or above it if it would pass the
 * working-area height. The Draw handler paints the title with the current operand highlighted, and
 * calls RepositionHelp when the real height differs from context_height.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using static ELSAREL.LorsaTix.Common.MultiLanguage;

namespace ELSAREL.LorsaTix.PLCforms
{
    /// <summary>
    /// 指令输入框:自动补齐指令名称,输入操作数时显示指令帮助,可以通过InstructionInput.HelpEnable来开关
    /// </summary>
    public class InstructionInput : TextBox
    {
        private ToolTip toolTipIIN = new ToolTip();                                 //控件中的tooltip
        /// <summary>
        /// Number of words before the caret that are followed by a space, as counted by
        /// CountSeparators; picks which '#'-separated title segment is drawn bold and which
        /// operand's info is shown.
        /// </summary>
        private int opSno = 0;                                                      //已出现的分隔符数量+1
        /// <summary>
        /// Index into InstructionHelp.InstInfoList of the recognized instruction, or -1; Draw and
        /// ShowOperandHelp index the list with it directly.
        /// </summary>
        public int InstIndex = -1;
        /// <summary>
        /// Static, so every instance shares the list Init last built; its indices line up with
        /// InstInfoList.
        /// </summary>
        private static string[] instArray;
        /// <summary>
        /// Set while the handler rewrites Text, because each assignment raises TextChanged again;
        /// the nested call then returns early.
        /// </summary>
        private bool isUpdatingText;
        public static bool HelpEnable = true;
        private Rectangle workingArea;                         //获取指定窗体坐标对应所在屏幕边缘坐标
        private SolidBrush backgroundBrush = new SolidBrush(Color.LightSteelBlue);
        private Font normalFont = new Font(global::Resources3.ActivationGuard.GetProtectedString(15050), 8);
        private Font boldFont = new Font(global::Resources3.ActivationGuard.GetProtectedString(15050), 8, FontStyle.Bold);
        /// <summary>
        /// Assumed tooltip height used for the above/below choice; replaced by the real drawn
        /// height in the Draw handler.
        /// </summary>
        private int context_height = 125;
        /// <summary>
        /// Title, text and screen position of the last ShowHelp, kept so RepositionHelp can show
        /// the same help again.
        /// </summary>
        private string tipTitle;
        private string tipText;
        private Point screenLocation;
        public Thread HelpThread = null;

        public InstructionInput()
            : base()
        {
            InitializeComponent();
            // Computed once, from the screen holding the control at construction time.
            workingArea = Screen.GetWorkingArea(this);

            // With OwnerDraw set, the Draw handler below does all painting.
            toolTipIIN.OwnerDraw = true;
            toolTipIIN.Draw += toolTipIIN_Draw;
        }
        #region 方法
        /// <summary>
        /// 获得(相对于屏幕的)绝对坐标
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        private Point GetAbsoluteLocation(Control control)
        {
            // Adds the Location of the control and each ancestor; box at (10,20) in a panel at
            // (5,5) on a form at (100,200) gives (115,225).
            Point location = new Point(0, 0);
            do
            {
                location.Offset(control.Location);
                control = control.Parent;
            }
            while (control != null);
            return location;
        }
        private void toolTipIIN_Draw(object sender, DrawToolTipEventArgs e)
        {
            e.Graphics.FillRectangle(backgroundBrush, e.Bounds);
            e.Graphics.DrawRectangle(Pens.Black, e.Bounds.Left, e.Bounds.Top, e.Bounds.Width - 1, e.Bounds.Height - 1);
            //name part
            string[] instArray = toolTipIIN.ToolTipTitle.Split('#');
            string instName = "";
            // Also bounded by the segment count, so an opSno past the last segment does not index
            // out of range.
            for (int i = 0; i < opSno && i < instArray.Length; i++)
                instName += instArray[i] + global::Resources3.ActivationGuard.GetProtectedString(706);
            SizeF instNameSzF = e.Graphics.MeasureString(instName, normalFont);
            e.Graphics.DrawString(instName, normalFont, Brushes.Black, 10f, 5f);
            if (opSno < instArray.Length)
            {
                e.Graphics.DrawString(instArray[opSno] + global::Resources3.ActivationGuard.GetProtectedString(706), boldFont
                    , Brushes.Blue, 10f + instNameSzF.Width - opSno, 5f);
                SizeF param1SzF = e.Graphics.MeasureString(instArray[opSno], boldFont);
                instName = "";
                for (int i = opSno + 1; i < instArray.Length; i++)
                    instName += instArray[i] + global::Resources3.ActivationGuard.GetProtectedString(706);
                e.Graphics.DrawString(instName, normalFont, Brushes.Black, 10f + instNameSzF.Width + param1SzF.Width, 5f);
            }
            // Lines at y=20 and y=40 split the tip into bands: title, then class and description,
            // then operand text at y=50.
            e.Graphics.DrawLine(Pens.Black, e.Bounds.Left, 20, e.Bounds.Right, 20);
            e.Graphics.DrawString(LangInstHelp.InstClass[InstructionHelp.InstInfoList[InstIndex].InstClass] 
                + global::Resources3.ActivationGuard.GetProtectedString(712) + InstructionHelp.InstInfoList[InstIndex].Description
                , normalFont, Brushes.Black, 10f, 25f);
            e.Graphics.DrawLine(Pens.Black, e.Bounds.Left, 40, e.Bounds.Right, 40);
            e.Graphics.DrawString(e.ToolTipText, normalFont, Brushes.Black, 10f, 50f);
            // Showing the tip again leads to another Draw with the same height, so this branch
            // does not repeat.
            if (context_height != e.Bounds.Height)
            {
                context_height = e.Bounds.Height;
                RepositionHelp();
            }
        }
        /// <summary>
        /// 完成指令名称或全指令输入后显示
        /// </summary>
        /// <param name="text"></param>
        private void SetHelpText(string text)
        {
            // Registers hover text through SetToolTip, separate from the explicit Show in
            // ShowHelp.
            toolTipIIN.SetToolTip(this, text);
        }
        private void RepositionHelp()
        {
            // Same overflow test as ShowHelp, using the position stored by its last call; it shows
            // the help again only when the tip must move above the box.
            if (screenLocation.Y + this.Height + context_height > workingArea.Height)
            {
                ShowHelp(tipTitle, tipText);
            }
        }
        private void ShowHelp(string title, string text)
        {
            tipTitle = title;
            tipText = text;
            toolTipIIN.ToolTipTitle = title;
            // Example: Y=900, Height=20, context_height=125 gives 1045; against a working-area
            // height of 1040 the tip goes to Top-125.
            screenLocation = GetAbsoluteLocation(this);
            int top = this.Bottom;
            if (screenLocation.Y + this.Height + context_height > workingArea.Height)
            {
                top = this.Top - context_height;
            }
            // Left and top are parent-relative, so the tip is shown on the parent; 100000 ms keeps
            // it up until HideHelp.
            toolTipIIN.Show(text, this.Parent, this.Left, top, 100000);
        }
        /// <summary>
        /// 隐藏输入帮助
        /// </summary>
        private void HideHelp()
        {
            // Falls back to the control itself when it has no parent.
            toolTipIIN.Hide(this.Parent ?? (IWin32Window)this);
        }
        /// <summary>
        /// 让控件拥有记忆功能,下拉箭头会选择最近输入过的命令,当指令列表变化后,需要重新初始化一下.
        /// </summary>
        public void Init()
        {                      //输入法状态为半角输入
            this.AutoCompleteCustomSource.Clear();
            instArray = new string[InstructionHelp.InstInfoList.Count];
            for (int i = 0; i < InstructionHelp.InstInfoList.Count; i++)
            {
                instArray[i] = InstructionHelp.InstInfoList[i].GetInstName();
                if (i > 0)
                {
                    // Only a name equal to the one just before it gets the suffix; with three
                    // equal names in a row the third is compared to the suffixed second, so it
                    // stays unsuffixed.
                    if (instArray[i] == instArray[i - 1])
                        instArray[i] += global::Resources3.ActivationGuard.GetProtectedString(48308);
                }
            }
            AutoCompleteCustomSource.AddRange(instArray);
            AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.ImeMode = System.Windows.Forms.ImeMode.Close;     //关键1
        }
        /// <summary>
        /// 处理指令的输入帮助
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InstructionInput_TextChanged(object sender, EventArgs e)
        {
            System.Diagnostics.Debug.Write(global::Resources3.ActivationGuard.GetProtectedString(10790) + this.Text + global::Resources3.ActivationGuard.GetProtectedString(48316) + HelpEnable + isUpdatingText);
            // HelpEnable is read on every change: enabling it rebuilds the list if needed, and
            // disabling it turns autocomplete off and skips all help.
            if (HelpEnable)
            {
                if (this.AutoCompleteMode != AutoCompleteMode.Suggest || instArray == null)
                    Init();
            }
            else
            {
                if (this.AutoCompleteMode != AutoCompleteMode.None)
                    this.AutoCompleteMode = AutoCompleteMode.None;
                return;
            }
            if (isUpdatingText) //指令补充输入会触发onTextChange,所以用此变量防止死循环
                return;

            // Text starting with '#' gets no lookup and no help.
            if (!this.Text.StartsWith("#"))           //#为注解,不做处理
            {
                String instN = GetInstructionName();           //指令名部分
                // An exact match, including an Init suffix, gives the list index directly.
                int instMNI2 = Array.IndexOf(instArray, this.Text);   //完整指令下标
                if (instMNI2 != -1)                  //搜到此指令.
                    InstIndex = instMNI2;
                else
                {
                    int instMNI = InstructionHelp.GetInstIndex(this.Text);
                    // The current InstIndex is kept while the name part still equals its
                    // UserOperatorStr, so typing operands does not resolve the instruction again.
                    if (InstIndex < 0 || InstructionHelp.InstInfoList[InstIndex].UserOperatorStr != instN)  //指令名有变动
                        InstIndex = instMNI;
                    if (InstIndex < 0)  //没有找到指令.
                    {
                        HideHelp();
                        return;
                    }
                }
                // Removes four fixed strings, one of them the duplicate suffix Init appends, so a
                // chosen suffixed entry leaves the plain name.
                isUpdatingText = true;
                this.Text = this.Text.Replace(global::Resources3.ActivationGuard.GetProtectedString(48330), "");
                this.Text = this.Text.Replace(global::Resources3.ActivationGuard.GetProtectedString(48342), "");
                this.Text = this.Text.Replace(global::Resources3.ActivationGuard.GetProtectedString(48358), "");
                this.Text = this.Text.Replace(global::Resources3.ActivationGuard.GetProtectedString(48308), "");
                isUpdatingText = false;
                //显示tooltip
                opSno = CountSeparators();                            //指令名后面有几个分隔符
                if (opSno > 0)
                {
                    isUpdatingText = true;
                    if (CountSeparators() == 1 && this.Text == instN + global::Resources3.ActivationGuard.GetProtectedString(706)) //指令名后填入分隔符
                    {
                        Debug.Write(global::Resources3.ActivationGuard.GetProtectedString(10790) + this.Text + global::Resources3.ActivationGuard.GetProtectedString(48372) + HelpEnable + isUpdatingText);
                    }
                    Debug.Write(global::Resources3.ActivationGuard.GetProtectedString(10790) + this.Text + global::Resources3.ActivationGuard.GetProtectedString(48386) + HelpEnable + isUpdatingText);
                    isUpdatingText = false;
                    // A new thread is started on each such change; it only hands ShowOperandHelp
                    // back to the UI thread.
                    HelpThread = new Thread(new ThreadStart(ShowOperandHelp));
                    HelpThread.Start();
                }
                else
                    HideHelp();

            }
        }
        private void ShowOperandHelp()
        {
            // On the worker thread this is true, so the method runs itself again on the UI thread
            // through a blocking Invoke.
            if (this.InvokeRequired)
            {
                Action del = ShowOperandHelp;
                this.Invoke(del);
            }
            else
                ShowHelp(InstructionHelp.InstInfoList[InstIndex].GetInstName(), 
                    InstructionHelp.InstInfoList[InstIndex].GetOperandAllowInfo(opSno<0?0:opSno - 1));
        }

        /// <summary>
        /// 计算光标之前指令中分隔符(空格)的数量,连续的空格只算一个
        /// </summary>
        /// <returns>
        /// 返回光标之前的指令空格符数量
        /// </returns>
        private int CountSeparators()
        {
            // "LD  X0 Y" with the caret at the end returns 2: the space run after "LD" counts
            // once, the one after "X0" once, and leading spaces never count.
            int count = 0;
            bool inWord = false;
            for (int i = 0; i < this.SelectionStart; i++)  //输入行
            {
                if (this.Text[i] == ' ')
                {
                    if (inWord)
                    {
                        count++;
                        inWord = false;
                    }
                }
                else
                    inWord = true;
            }
            return count;
        }
        private string GetInstructionName()
        {
            // The name is the text before the first space; a leading space gives an empty name.
            int i = this.Text.IndexOf(' ');
            if (i == -1)
                return this.Text.Trim();
            else
                return this.Text.Substring(0, i).Trim();
        }
        #endregion    

		#region ---  Designer Code ---
        
    	private IContainer components;
	    protected override void Dispose(bool disposing)
	    {
	        // Disposes the designer container when there is one, then the TextBox itself.
	        if (disposing && (components != null))
	        {
	            components.Dispose();
	        }
	        base.Dispose(disposing);
	    }

	    /// <summary>
	    /// Called first in the constructor; it only hooks the TextChanged handler.
	    /// </summary>
	    private void InitializeComponent()
	    {
	        this.SuspendLayout();
	        this.TextChanged += new System.EventHandler(this.InstructionInput_TextChanged);
	        this.ResumeLayout(false);
	    }

		#endregion ------------------------
        
    }
}
