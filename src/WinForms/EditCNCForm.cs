/*
 * Docked editor that shows one G-code block's source in a TextEditorControl and writes each edit
 * straight back into that block, marking the project as needing a save. The constructor only
 * builds the editor. InitEditCNCForm must then be called to load the name and text and to start
 * tracking edits.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI;
using ICSharpCode.TextEditor;

using ELSAREL.LorsaTix.PLCforms;

namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// G 代码块的编辑窗口（停靠在文档区，GcodeBlock.ShowForm 打开）
    /// </summary>
    public class EditCNCForm : DockContent
    {
        GcodeBlock mGcodeBlock;

        private TextEditorControl mTextEditorControl;

        public EditCNCForm(GcodeBlock mBlock)
        {
            InitializeComponent();

            mTextEditorControl = new TextEditorControl();
            mTextEditorControl.ShowVRuler = false;
            mTextEditorControl.Dock = DockStyle.Fill;
            this.Controls.Add(mTextEditorControl);

            mGcodeBlock = mBlock;
        }

        /// <summary>
        /// 显示 G 代码块的名字和代码
        /// </summary>
        public void InitEditCNCForm()
        {
            this.Text = mGcodeBlock.GcodeName;
            this.TabText = this.Text;

            // A null SourceCode is shown as empty text. The handler is attached only after this
            // load, so the load itself does not flag the project.
            mTextEditorControl.Text = mGcodeBlock.SourceCode == null ? "" : mGcodeBlock.SourceCode;
            mTextEditorControl.TextChanged += mTextEditorControl_TextChanged;
        }

        /// <summary>
        /// 文本被改变，保存代码
        /// </summary>
        private void mTextEditorControl_TextChanged(object a, EventArgs b)
        {
            // Every change replaces the block's whole source string and then flags the project as
            // edited by a program change.
            mGcodeBlock.SourceCode = mTextEditorControl.Text;

            PLCProject.SetNeedSave_Backup(PrjChangeEnum.ProgramEdit, true);
        }

        private void EditCNCForm_FormClosing(object a, FormClosingEventArgs b)
        {
            mGcodeBlock.SourceCode = mTextEditorControl.Text;
        }

        #region 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;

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
            this.SuspendLayout();
            // 
            // EditCNCForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Name = "EditCNCForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditCNCForm_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
