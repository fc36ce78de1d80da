/*
 * A dialog for editing comments on the bit and word register operands of one ladder node. The
 * constructor builds one label and text box row per such operand and pre-fills each row from
 * plc.XCRegInfo.RegComment. On OK, the rows are written back into that list as adds, edits or
 * removals, and open comment views are refreshed. A checkbox persists the show-comment option to
 * ServerIni through a static cached setting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Logging;
using ELSAREL.LorsaTix.PLCforms;
using Resources2;

internal class RegCommentForm : Form
{
    private IContainer components = null;
    private GroupBox grpComments;
    private Button btnOk;
    private Button btnCancel;
    public CheckBox chkShowComment;
    public ELSAREL.LorsaTix.PLCforms.LadNode LadNode;
    private ELSAREL.LorsaTix.PLCforms.PLC plc;
    private List<TextBox> textBoxes;
    private List<Label> labels;
    private ELSAREL.LorsaTix.WinForms.IComparerComment commentComparer = new ELSAREL.LorsaTix.WinForms.IComparerComment();
    /// <summary>
    /// Shared by all instances; FormClosing cancels the close while this is true, and both button
    /// handlers reset it to false.
    /// </summary>
    private static bool cancelClose = false;
    /// <summary>
    /// Cached ini value, null until the first GetShowComments or SetShowComments call.
    /// </summary>
    private static string showCommentSetting;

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
        ComponentResourceManager resources = new ComponentResourceManager(typeof(RegCommentForm));
        this.grpComments = new GroupBox();
        this.btnOk = new Button();
        this.btnCancel = new Button();
        this.chkShowComment = new CheckBox();
        this.SuspendLayout();
        resources.ApplyResources(this.grpComments, ActivationGuard.GetProtectedString(3316));
        this.grpComments.Name = ActivationGuard.GetProtectedString(3316);
        this.grpComments.TabStop = false;
        this.btnOk.DialogResult = DialogResult.OK;
        resources.ApplyResources(this.btnOk, ActivationGuard.GetProtectedString(126));
        this.btnOk.Name = ActivationGuard.GetProtectedString(126);
        this.btnOk.UseVisualStyleBackColor = true;
        this.btnOk.Click += new EventHandler(this.btnOk_Click);
        this.btnCancel.DialogResult = DialogResult.Cancel;
        resources.ApplyResources(this.btnCancel, ActivationGuard.GetProtectedString(104));
        this.btnCancel.Name = ActivationGuard.GetProtectedString(104);
        this.btnCancel.UseVisualStyleBackColor = true;
        this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
        resources.ApplyResources(this.chkShowComment, ActivationGuard.GetProtectedString(8618));
        this.chkShowComment.Checked = true;
        this.chkShowComment.CheckState = CheckState.Checked;
        this.chkShowComment.Name = ActivationGuard.GetProtectedString(8618);
        this.chkShowComment.UseVisualStyleBackColor = true;
        this.chkShowComment.CheckedChanged += new EventHandler(this.chkShowComment_CheckedChanged);
        this.AcceptButton = this.btnOk;
        resources.ApplyResources(this, ActivationGuard.GetProtectedString(140));
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.btnCancel;
        this.Controls.Add(this.chkShowComment);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnOk);
        this.Controls.Add(this.grpComments);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = ActivationGuard.GetProtectedString(8640);
        this.ShowInTaskbar = false;
        this.FormClosing += new FormClosingEventHandler(this.RegCommentForm_FormClosing);
        this.Load += new EventHandler(this.RegCommentForm_Load);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// FillComments needs the controls from InitializeComponent and both fields set first. Setting
    /// the checkbox afterwards fires CheckedChanged when the value differs from the designer
    /// default, which writes the setting back.
    /// </summary>
    public RegCommentForm(ELSAREL.LorsaTix.PLCforms.PLC plc, ELSAREL.LorsaTix.PLCforms.LadNode thisNode)
    {
        InitializeComponent();
        LadNode = thisNode;
        this.plc = plc;
        FillComments();
        chkShowComment.Checked = GetShowComments();
    }

    /// <summary>
    /// Reads the ini once and returns true only when the cached value equals protected string 8756.
    /// </summary>
    public static bool GetShowComments()
    {
        if (showCommentSetting == null)
        {
            showCommentSetting = AppHelper.ServerIni.ReadLangStrValue("PLC", "IsInTheContactCoilCommentN");
        }
        return showCommentSetting == ActivationGuard.GetProtectedString(8756);
    }

    /// <summary>
    /// Updates the cache and the ini together, so later reads don't go back to the file.
    /// </summary>
    public static void SetShowComments(bool bChecked)
    {
        if (bChecked)
        {
            showCommentSetting = ActivationGuard.GetProtectedString(8756);
            AppHelper.ServerIni.WriteValue("PLC", "IsInTheContactCoilCommentN", ActivationGuard.GetProtectedString(8756));
        }
        else
        {
            showCommentSetting = ActivationGuard.GetProtectedString(8768);
            AppHelper.ServerIni.WriteValue("PLC", "IsInTheContactCoilCommentN", ActivationGuard.GetProtectedString(8768));
        }
    }

    /// <summary>
    /// Rows are spaced one control height plus one pixel apart. For example, height 21 and row 2
    /// gives y = 20 + 42 + 2 = 64. Labels go at x 24 and text boxes at x 70.
    /// </summary>
    private void AddCommentRow(TextBox thisTB, Label thisLabel, int iTextBoxCnt)
    {
        int height = thisTB.Height;
        int offset = height * iTextBoxCnt;
        this.grpComments.Controls.Add(thisTB);
        this.grpComments.Controls.Add(thisLabel);
        thisLabel.AutoSize = true;
        thisLabel.Location = new Point(24, 20 + offset + iTextBoxCnt);
        thisLabel.Visible = true;
        thisTB.Size = new Size(314, height);
        thisTB.Location = new Point(70, 20 + offset + iTextBoxCnt);
        thisTB.AcceptsReturn = true;
        thisTB.Visible = true;
    }

    private void FillComments()
    {
        // `row` counts only the kept operands, so `labels[row]` and `textBoxes[row]` stay paired
        // by index.
        int row = -1;
        List<int> operandList = this.LadNode.GetCommentOperandList();
        this.textBoxes = new List<TextBox>();
        this.labels = new List<Label>();
        for (int i = 0; i < operandList.Count; i++)
        {
            var code = this.LadNode.OperandCode[operandList[i]].Code;
            if (code.OperandType != NodeOperandTypeEnum.BitReg && code.OperandType != NodeOperandTypeEnum.WordReg)
            {
                continue;
            }
            row++;
            this.labels.Add(new Label());
            this.textBoxes.Add(new TextBox());
            this.AddCommentRow(this.textBoxes[row], this.labels[row], row);
            string regName = this.LadNode.GetStrOperand(operandList[i]);
            // C and T word operands are renamed to RegType plus RegNo so they match ShowRegName
            // entries.
            if (code.OperandType == NodeOperandTypeEnum.WordReg && (regName[0] == 'C' || regName[0] == 'T'))
            {
                regName = code.RegType.ToString() + code.RegNo.ToString();
            }
            int index = 0;
            // Linear search; reaching Count means there is no existing comment.
            while (index < this.plc.XCRegInfo.RegComment.Count && this.plc.XCRegInfo.RegComment[index].ShowRegName != regName)
            {
                index++;
            }
            if (index != this.plc.XCRegInfo.RegComment.Count)
            {
                this.textBoxes[row].Text = this.plc.XCRegInfo.RegComment[index].Comment;
                // A non-null text box Tag marks an existing entry. btnOk_Click uses this to tell
                // edits apart from new comments.
                this.textBoxes[row].Tag = this.plc.XCRegInfo.RegComment[index];
            }
            else
            {
                this.textBoxes[row].Text = "";
                this.textBoxes[row].Tag = null;
                // A new entry waits in the label's Tag and joins the list only if OK is pressed
                // with non-empty text.
                RegCommentStruct regCommentStruct = new RegCommentStruct();
                regCommentStruct.InternalRegType = code.RegType;
                regCommentStruct.ShowRegName = regName;
                regCommentStruct.StartAddr = code.RegNo;
                regCommentStruct.Comment = "";
                regCommentStruct.ShowDataType = InstructionHelp.InstFloat((ushort)this.LadNode.InstCode, operandList[i]) ? 1 : 0;
                this.labels[row].Tag = regCommentStruct;
                // SM and SD rows get a default comment but keep a null Tag, so they are added on
                // OK.
                if (regCommentStruct.InternalRegType == InternalRegTypeEnum.SM || regCommentStruct.InternalRegType == InternalRegTypeEnum.SD)
                {
                    this.textBoxes[row].Text = ELSAREL.LorsaTix.WinForms.ShowRegCommentForm.GetComment(regCommentStruct.InternalRegType, regCommentStruct.StartAddr);
                }
            }
            this.labels[row].Text = regName + ":";
        }
        // With no rows the layout is left alone and Load closes the form.
        if (this.labels.Count <= 0)
        {
            return;
        }
        // The group box ends 10 px below the last text box, and the buttons sit 10 px below the
        // group.
        this.grpComments.Height = this.textBoxes[this.textBoxes.Count - 1].Top + this.textBoxes[this.textBoxes.Count - 1].Height + 10;
        this.btnOk.Top = this.grpComments.Bottom + 10;
        this.btnCancel.Top = this.btnOk.Top;
        this.chkShowComment.Top = this.btnOk.Top;
        base.Height = this.btnOk.Bottom + this.btnOk.Height + 10;
    }

    private void RegCommentForm_Load(object sender, EventArgs e)
    {
        int num = base.Right;
        int num2 = ELSAREL.LorsaTix.WinForms.MainForm.GetInstance().Right;
        // Keeps the dialog inside the main window's right edge. For example, Right 900 against 800
        // moves it left by 100.
        if (num > num2)
        {
            Point position = base.Location;
            position.X -= num - num2;
            base.Location = position;
        }
        if (this.labels.Count == 0)
        {
            base.Close();
        }
    }

    //遍历行，更改寄存器注释
    private void btnOk_Click(object sender, EventArgs e)
    {
        for (int i = 0; i < this.textBoxes.Count; i++)
        {
            RegCommentStruct regCommentStruct;
            if (this.textBoxes[i].Tag == null)
            {
                if (this.textBoxes[i].Text == "")
                {
                    continue;
                }
                regCommentStruct = (RegCommentStruct)this.labels[i].Tag;
                regCommentStruct.Comment = this.textBoxes[i].Text;
                this.plc.XCRegInfo.RegComment.Add(regCommentStruct);
                // Re-sorting keeps the list ordered for the BinarySearch used on existing entries.
                this.plc.XCRegInfo.RegComment.Sort(this.commentComparer);
            }
            else
            {
                regCommentStruct = (RegCommentStruct)this.textBoxes[i].Tag;
                // BinarySearch relies on the list being sorted by commentComparer; a negative
                // index leaves the list unchanged.
                int index = this.plc.XCRegInfo.RegComment.BinarySearch(regCommentStruct, this.commentComparer);
                if (this.textBoxes[i].Text == "")
                {
                    if (index >= 0)
                    {
                        this.plc.XCRegInfo.RegComment.RemoveAt(index);
                    }
                }
                else
                {
                    regCommentStruct.Comment = this.textBoxes[i].Text;
                    if (index >= 0)
                    {
                        // Stores the edited entry back at its found position.
                        this.plc.XCRegInfo.RegComment[index] = regCommentStruct;
                    }
                }
            }
        }
        // The ladder grid and the comment list window are refreshed only when they show comments.
        if (this.plc.thisLadFrm.Draw.IsShowComment)
        {
            this.plc.XCLad.DG.Refresh();
        }
        if (!this.plc.RegShowCommentFrm.IsHidden)
        {
            this.plc.RegShowCommentFrm.FillDGRegComment();
        }
        RegCommentForm.cancelClose = false;
    }

    //取消
    private void btnCancel_Click(object sender, EventArgs e)
    {
        RegCommentForm.cancelClose = false;
    }

    private void RegCommentForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        e.Cancel = RegCommentForm.cancelClose;
    }

    private void chkShowComment_CheckedChanged(object sender, EventArgs e)
    {
        RegCommentForm.SetShowComments(this.chkShowComment.Checked);
    }
}
