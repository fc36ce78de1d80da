/*
 * Edits a PLC's free-text comment in a dockable window. Load puts the stored comment into the text
 * box, and from then on every text change writes straight back to mPLCProgram.Info.Comment. Save
 * copies the same text once more. Activating or entering the window makes its PLC the project's
 * active one.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI;
using static ELSAREL.LorsaTix.Common.MultiLanguage;

namespace ELSAREL.LorsaTix.WinForms
{
    public partial class SetPLCCommentForm : DockContent
    {
        public SetPLCCommentForm(ELSAREL.LorsaTix.PLCforms.PLC mPLC)
        {
            InitializeComponent();
            mPLCProgram = mPLC;
        }

        public void ChangeFormText()
        {
            this.Text = mPLCProgram.Info.Name + LangSetPLCCommentForm.Record;
            this.TabText = this.Text;
        }

        void SetPLCCommentFormLoad(object sender, EventArgs e)
        {
            ChangeFormText();
            CommentTextBox.Text = mPLCProgram.Info.Comment;

        }
        /// <summary>
        /// Hides the window instead of closing it, so the form and its text are kept for reuse.
        /// </summary>
        void CloseBtnClick(object sender, EventArgs e)
        {
            Hide();
        }
        void SaveBtnClick(object sender, EventArgs e)
        {
            mPLCProgram.Info.Comment = CommentTextBox.Text;
        }
        void CommentTextBoxKeyDown(object sender, KeyEventArgs e)
        {
        }
        void SetPLCCommentFormFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// The first change after creation, which Load's own assignment raises, skips the need-save
        /// flag, so opening the window does not mark the project as changed.
        /// </summary>
        void CommentTextBoxTextChanged(object sender, EventArgs e)
        {
            mPLCProgram.Info.Comment = CommentTextBox.Text;
            if (!IsStartUpSetPLCComment)
                PLCProject.SetNeedSave_Backup(PrjChangeEnum.PLCInfo, true);
            else
                IsStartUpSetPLCComment = false;
        }
        void SetPLCCommentFormActivated(object sender, EventArgs e)
        {
            PLCProject.ActivePLC = mPLCProgram;
        }
        void SetPLCCommentFormEnter(object sender, EventArgs e)
        {
            PLCProject.ActivePLC = mPLCProgram;
        }

        public TextBox GetPrintControl()
        {
            return CommentTextBox;
        }
    }
}
