/*
 * Provides one reusable tool window that finds and replaces text in the active PLC program, either
 * in its instruction-list text box or in its ladder grid of nodes, whichever view the ladder form
 * currently shows. ShowSearch creates or reuses the static instance, and Setup records the PLC,
 * the view and the tab; each button handler then calls SyncActivePlc before choosing the text or
 * ladder routine. Search progress is kept between clicks in textPos (a character offset) and
 * cellPos (the next grid cell), and the direction radio buttons also reset both. The Find and
 * Replace tabs each have their own text, direction and whole-word controls, and GetFindText,
 * GetDirection and GetWholeWord choose between them through isFindTab, which tabControl_Selected
 * keeps up to date.
 */
namespace SearchReplaceUi
{
    using System;
    using System.Runtime.CompilerServices;

    internal class SearchReplaceForm : System.Windows.Forms.Form
    {
        // Fields
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblFind;
        private System.Windows.Forms.TextBox txtFind;
        private System.Windows.Forms.GroupBox grpDirection;
        private System.Windows.Forms.RadioButton rdoFromStart;
        private System.Windows.Forms.RadioButton rdoFromEnd;
        private System.Windows.Forms.RadioButton rdoUp;
        private System.Windows.Forms.RadioButton rdoDown;
        private System.Windows.Forms.Button btnFindNext;
        private System.Windows.Forms.Button btnReplace;
        private System.Windows.Forms.Button btnReplaceAll;
        private System.Windows.Forms.TextBox txtReplaceWith;
        private System.Windows.Forms.Label lblReplaceWith;
        private System.Windows.Forms.CheckBox chkWholeWord;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabFind;
        private System.Windows.Forms.GroupBox grpFindOptions;
        private System.Windows.Forms.Button btnFindAll;
        private System.Windows.Forms.TabPage tabReplace;
        private System.Windows.Forms.GroupBox grpReplaceOptions;
        private System.Windows.Forms.CheckBox chkReplaceWholeWord;
        private System.Windows.Forms.Button btnReplaceCancel;
        private System.Windows.Forms.Button btnReplaceFindNext;
        private System.Windows.Forms.GroupBox grpReplaceDirection;
        private System.Windows.Forms.RadioButton rdoReplaceFromEnd;
        private System.Windows.Forms.RadioButton rdoReplaceUp;
        private System.Windows.Forms.RadioButton rdoReplaceDown;
        private System.Windows.Forms.RadioButton rdoReplaceFromStart;
        private System.Windows.Forms.Label lblReplaceFind;
        private System.Windows.Forms.TextBox txtReplaceFind;
        /// <summary>
        /// Localized strings for the window title, the view words swapped by SyncActivePlc, and the
        /// "search complete" message; loaded once in the static constructor.
        /// </summary>
        private static ELSAREL.LorsaTix.Common.MultiLanguage.LangSearchReplaceFromStruct lang;
        /// <summary>
        /// True while the active PLC's ladder grid is visible. Every handler uses it to choose
        /// between the ladder routines (cellPos, XCLad) and the text routines (textPos,
        /// txtInstList).
        /// </summary>
        private static bool isLadderView;
        /// <summary>
        /// PLC being searched. Setup sets it, and SyncActivePlc replaces it with the project's
        /// active PLC on every button click, so it must not be null when a search runs.
        /// </summary>
        private static ELSAREL.LorsaTix.PLCforms.PLC plc;
        /// <summary>
        /// The single form handed out by ShowSearch. It is replaced only when it is null or already
        /// disposed, so settings typed into the window survive between showings.
        /// </summary>
        private static SearchReplaceForm instance;
        /// <summary>
        /// True when the Find tab (index 0) is selected. The Get* helpers read it to pick the Find
        /// tab's controls or the Replace tab's controls.
        /// </summary>
        private static bool isFindTab;
        /// <summary>
        /// Character offset in txtInstList where the next text search starts. It moves past each
        /// match, wraps to 0 or to the text length when nothing is found, and is also set by the
        /// direction buttons.
        /// </summary>
        private int textPos;
        /// <summary>
        /// Start index of the last text match, or -1 when the last text search found nothing.
        /// Recursive calls of FindNextInText overwrite it, so the outer call sees the innermost
        /// result.
        /// </summary>
        private int foundIndex;
        /// <summary>
        /// Next ladder cell to examine, with X as column and Y as row. It is set to (-1,-1) when a
        /// ladder search runs off the grid, and FindNextInLadder takes an out-of-range row as a
        /// signal to restart according to the direction.
        /// </summary>
        private System.Drawing.Point cellPos;

        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds components to it, so the check avoids
            // disposing nothing.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds both tabs in code. Each control's name and resource key come from the same
        /// GetProtectedString number, and ApplyResources fills in the control's layout and text
        /// from the form's resources under that key. All three text boxes force upper case,
        /// whole-word is checked and "from start" is selected by default on both tabs. The Replace
        /// tab reuses the Find tab's handlers (btnFindNext_Click, btnCancel_Click and the four
        /// radio handlers), so those handlers must work for either tab. The window is a top-most
        /// tool window that stays out of the taskbar.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager manager;
            manager = new System.ComponentModel.ComponentResourceManager(typeof(SearchReplaceForm));
            lblFind = new System.Windows.Forms.Label();
            txtFind = new System.Windows.Forms.TextBox();
            grpDirection = new System.Windows.Forms.GroupBox();
            rdoFromEnd = new System.Windows.Forms.RadioButton();
            rdoUp = new System.Windows.Forms.RadioButton();
            rdoDown = new System.Windows.Forms.RadioButton();
            rdoFromStart = new System.Windows.Forms.RadioButton();
            btnFindNext = new System.Windows.Forms.Button();
            btnReplace = new System.Windows.Forms.Button();
            btnReplaceAll = new System.Windows.Forms.Button();
            txtReplaceWith = new System.Windows.Forms.TextBox();
            lblReplaceWith = new System.Windows.Forms.Label();
            chkWholeWord = new System.Windows.Forms.CheckBox();
            btnCancel = new System.Windows.Forms.Button();
            tabControl = new System.Windows.Forms.TabControl();
            tabFind = new System.Windows.Forms.TabPage();
            grpFindOptions = new System.Windows.Forms.GroupBox();
            btnFindAll = new System.Windows.Forms.Button();
            tabReplace = new System.Windows.Forms.TabPage();
            grpReplaceOptions = new System.Windows.Forms.GroupBox();
            chkReplaceWholeWord = new System.Windows.Forms.CheckBox();
            btnReplaceCancel = new System.Windows.Forms.Button();
            btnReplaceFindNext = new System.Windows.Forms.Button();
            grpReplaceDirection = new System.Windows.Forms.GroupBox();
            rdoReplaceFromEnd = new System.Windows.Forms.RadioButton();
            rdoReplaceUp = new System.Windows.Forms.RadioButton();
            rdoReplaceDown = new System.Windows.Forms.RadioButton();
            rdoReplaceFromStart = new System.Windows.Forms.RadioButton();
            lblReplaceFind = new System.Windows.Forms.Label();
            txtReplaceFind = new System.Windows.Forms.TextBox();
            grpDirection.SuspendLayout();
            tabControl.SuspendLayout();
            tabFind.SuspendLayout();
            grpFindOptions.SuspendLayout();
            tabReplace.SuspendLayout();
            grpReplaceOptions.SuspendLayout();
            grpReplaceDirection.SuspendLayout();
            base.SuspendLayout();
            manager.ApplyResources(lblFind, Resources2.ActivationGuard.GetProtectedString(480));
            lblFind.Name = Resources2.ActivationGuard.GetProtectedString(480);
            txtFind.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            manager.ApplyResources(txtFind, Resources2.ActivationGuard.GetProtectedString(66002));
            txtFind.Name = Resources2.ActivationGuard.GetProtectedString(66002);
            grpDirection.Controls.Add(rdoFromEnd);
            grpDirection.Controls.Add(rdoUp);
            grpDirection.Controls.Add(rdoDown);
            grpDirection.Controls.Add(rdoFromStart);
            manager.ApplyResources(grpDirection, Resources2.ActivationGuard.GetProtectedString(3316));
            grpDirection.Name = Resources2.ActivationGuard.GetProtectedString(3316);
            grpDirection.TabStop = false;
            manager.ApplyResources(rdoFromEnd, Resources2.ActivationGuard.GetProtectedString(66038));
            rdoFromEnd.Name = Resources2.ActivationGuard.GetProtectedString(66038);
            rdoFromEnd.TabStop = true;
            rdoFromEnd.UseVisualStyleBackColor = true;
            rdoFromEnd.Click += rdoFromEnd_Click;
            manager.ApplyResources(rdoUp, Resources2.ActivationGuard.GetProtectedString(66058));
            rdoUp.Name = Resources2.ActivationGuard.GetProtectedString(66058);
            rdoUp.TabStop = true;
            rdoUp.UseVisualStyleBackColor = true;
            rdoUp.Click += rdoUp_Click;
            manager.ApplyResources(rdoDown, Resources2.ActivationGuard.GetProtectedString(66084));
            rdoDown.Name = Resources2.ActivationGuard.GetProtectedString(66084);
            rdoDown.TabStop = true;
            rdoDown.UseVisualStyleBackColor = true;
            rdoDown.Click += rdoDown_Click;
            manager.ApplyResources(rdoFromStart, Resources2.ActivationGuard.GetProtectedString(66114));
            rdoFromStart.Checked = true;
            rdoFromStart.Name = Resources2.ActivationGuard.GetProtectedString(66114);
            rdoFromStart.TabStop = true;
            rdoFromStart.UseVisualStyleBackColor = true;
            rdoFromStart.Click += rdoFromStart_Click;
            manager.ApplyResources(btnFindNext, Resources2.ActivationGuard.GetProtectedString(66142));
            btnFindNext.Name = Resources2.ActivationGuard.GetProtectedString(66142);
            btnFindNext.UseVisualStyleBackColor = true;
            btnFindNext.Click += btnFindNext_Click;
            manager.ApplyResources(btnReplace, Resources2.ActivationGuard.GetProtectedString(66172));
            btnReplace.Name = Resources2.ActivationGuard.GetProtectedString(66172);
            btnReplace.UseVisualStyleBackColor = true;
            btnReplace.Click += btnReplace_Click;
            manager.ApplyResources(btnReplaceAll, Resources2.ActivationGuard.GetProtectedString(66196));
            btnReplaceAll.Name = Resources2.ActivationGuard.GetProtectedString(66196);
            btnReplaceAll.UseVisualStyleBackColor = true;
            btnReplaceAll.Click += btnReplaceAll_Click;
            txtReplaceWith.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            manager.ApplyResources(txtReplaceWith, Resources2.ActivationGuard.GetProtectedString(66226));
            txtReplaceWith.Name = Resources2.ActivationGuard.GetProtectedString(66226);
            manager.ApplyResources(lblReplaceWith, Resources2.ActivationGuard.GetProtectedString(66264));
            lblReplaceWith.Name = Resources2.ActivationGuard.GetProtectedString(66264);
            manager.ApplyResources(chkWholeWord, Resources2.ActivationGuard.GetProtectedString(66288));
            chkWholeWord.Checked = true;
            chkWholeWord.CheckState = System.Windows.Forms.CheckState.Checked;
            chkWholeWord.Name = Resources2.ActivationGuard.GetProtectedString(66288);
            chkWholeWord.UseVisualStyleBackColor = true;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            manager.ApplyResources(btnCancel, Resources2.ActivationGuard.GetProtectedString(0x68));
            btnCancel.Name = Resources2.ActivationGuard.GetProtectedString(0x68);
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            tabControl.Controls.Add(tabFind);
            tabControl.Controls.Add(tabReplace);
            manager.ApplyResources(tabControl, Resources2.ActivationGuard.GetProtectedString(0x2e9a));
            tabControl.Name = Resources2.ActivationGuard.GetProtectedString(0x2e9a);
            tabControl.SelectedIndex = 0;
            tabControl.Selected += tabControl_Selected;
            tabControl.TabIndexChanged += tabControl_TabIndexChanged;
            tabFind.Controls.Add(grpFindOptions);
            tabFind.Controls.Add(btnFindAll);
            tabFind.Controls.Add(lblFind);
            tabFind.Controls.Add(txtFind);
            tabFind.Controls.Add(btnCancel);
            tabFind.Controls.Add(btnFindNext);
            tabFind.Controls.Add(grpDirection);
            manager.ApplyResources(tabFind, Resources2.ActivationGuard.GetProtectedString(6166));
            tabFind.Name = Resources2.ActivationGuard.GetProtectedString(6166);
            tabFind.UseVisualStyleBackColor = true;
            grpFindOptions.Controls.Add(chkWholeWord);
            manager.ApplyResources(grpFindOptions, Resources2.ActivationGuard.GetProtectedString(330));
            grpFindOptions.Name = Resources2.ActivationGuard.GetProtectedString(330);
            grpFindOptions.TabStop = false;
            manager.ApplyResources(btnFindAll, Resources2.ActivationGuard.GetProtectedString(8074));
            btnFindAll.Name = Resources2.ActivationGuard.GetProtectedString(8074);
            btnFindAll.UseVisualStyleBackColor = true;
            btnFindAll.Click += btnFindAll_Click;
            tabReplace.Controls.Add(grpReplaceOptions);
            tabReplace.Controls.Add(btnReplaceCancel);
            tabReplace.Controls.Add(btnReplaceFindNext);
            tabReplace.Controls.Add(grpReplaceDirection);
            tabReplace.Controls.Add(lblReplaceFind);
            tabReplace.Controls.Add(txtReplaceFind);
            tabReplace.Controls.Add(btnReplaceAll);
            tabReplace.Controls.Add(txtReplaceWith);
            tabReplace.Controls.Add(btnReplace);
            tabReplace.Controls.Add(lblReplaceWith);
            manager.ApplyResources(tabReplace, Resources2.ActivationGuard.GetProtectedString(12210));
            tabReplace.Name = Resources2.ActivationGuard.GetProtectedString(12210);
            tabReplace.UseVisualStyleBackColor = true;
            grpReplaceOptions.Controls.Add(chkReplaceWholeWord);
            manager.ApplyResources(grpReplaceOptions, Resources2.ActivationGuard.GetProtectedString(0x484));
            grpReplaceOptions.Name = Resources2.ActivationGuard.GetProtectedString(0x484);
            grpReplaceOptions.TabStop = false;
            manager.ApplyResources(chkReplaceWholeWord, Resources2.ActivationGuard.GetProtectedString(48286));
            chkReplaceWholeWord.Checked = true;
            chkReplaceWholeWord.CheckState = System.Windows.Forms.CheckState.Checked;
            chkReplaceWholeWord.Name = Resources2.ActivationGuard.GetProtectedString(48286);
            chkReplaceWholeWord.UseVisualStyleBackColor = true;
            btnReplaceCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            manager.ApplyResources(btnReplaceCancel, Resources2.ActivationGuard.GetProtectedString(8038));
            btnReplaceCancel.Name = Resources2.ActivationGuard.GetProtectedString(8038);
            btnReplaceCancel.UseVisualStyleBackColor = true;
            btnReplaceCancel.Click += btnCancel_Click;
            manager.ApplyResources(btnReplaceFindNext, Resources2.ActivationGuard.GetProtectedString(8562));
            btnReplaceFindNext.Name = Resources2.ActivationGuard.GetProtectedString(8562);
            btnReplaceFindNext.UseVisualStyleBackColor = true;
            btnReplaceFindNext.Click += btnFindNext_Click;
            grpReplaceDirection.Controls.Add(rdoReplaceFromEnd);
            grpReplaceDirection.Controls.Add(rdoReplaceUp);
            grpReplaceDirection.Controls.Add(rdoReplaceDown);
            grpReplaceDirection.Controls.Add(rdoReplaceFromStart);
            manager.ApplyResources(grpReplaceDirection, Resources2.ActivationGuard.GetProtectedString(0x35a));
            grpReplaceDirection.Name = Resources2.ActivationGuard.GetProtectedString(0x35a);
            grpReplaceDirection.TabStop = false;
            manager.ApplyResources(rdoReplaceFromEnd, Resources2.ActivationGuard.GetProtectedString(19804));
            rdoReplaceFromEnd.Name = Resources2.ActivationGuard.GetProtectedString(19804);
            rdoReplaceFromEnd.TabStop = true;
            rdoReplaceFromEnd.UseVisualStyleBackColor = true;
            rdoReplaceFromEnd.Click += rdoFromEnd_Click;
            manager.ApplyResources(rdoReplaceUp, Resources2.ActivationGuard.GetProtectedString(19776));
            rdoReplaceUp.Name = Resources2.ActivationGuard.GetProtectedString(19776);
            rdoReplaceUp.TabStop = true;
            rdoReplaceUp.UseVisualStyleBackColor = true;
            rdoReplaceUp.Click += rdoUp_Click;
            manager.ApplyResources(rdoReplaceDown, Resources2.ActivationGuard.GetProtectedString(20956));
            rdoReplaceDown.Name = Resources2.ActivationGuard.GetProtectedString(20956);
            rdoReplaceDown.TabStop = true;
            rdoReplaceDown.UseVisualStyleBackColor = true;
            rdoReplaceDown.Click += rdoDown_Click;
            manager.ApplyResources(rdoReplaceFromStart, Resources2.ActivationGuard.GetProtectedString(20928));
            rdoReplaceFromStart.Checked = true;
            rdoReplaceFromStart.Name = Resources2.ActivationGuard.GetProtectedString(20928);
            rdoReplaceFromStart.TabStop = true;
            rdoReplaceFromStart.UseVisualStyleBackColor = true;
            rdoReplaceFromStart.Click += rdoFromStart_Click;
            manager.ApplyResources(lblReplaceFind, Resources2.ActivationGuard.GetProtectedString(0x1b0));
            lblReplaceFind.Name = Resources2.ActivationGuard.GetProtectedString(0x1b0);
            txtReplaceFind.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            manager.ApplyResources(txtReplaceFind, Resources2.ActivationGuard.GetProtectedString(5130));
            txtReplaceFind.Name = Resources2.ActivationGuard.GetProtectedString(5130);
            base.AcceptButton = btnFindNext;
            manager.ApplyResources(this, Resources2.ActivationGuard.GetProtectedString(0x8c));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.CancelButton = btnCancel;
            base.Controls.Add(tabControl);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            base.Name = Resources2.ActivationGuard.GetProtectedString(66312);
            base.ShowInTaskbar = false;
            base.TopMost = true;
            base.FormClosing += SearchReplaceForm_FormClosing;
            grpDirection.ResumeLayout(false);
            grpDirection.PerformLayout();
            tabControl.ResumeLayout(false);
            tabFind.ResumeLayout(false);
            tabFind.PerformLayout();
            grpFindOptions.ResumeLayout(false);
            grpFindOptions.PerformLayout();
            tabReplace.ResumeLayout(false);
            tabReplace.PerformLayout();
            grpReplaceOptions.ResumeLayout(false);
            grpReplaceOptions.PerformLayout();
            grpReplaceDirection.ResumeLayout(false);
            grpReplaceDirection.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Entry point for callers. It returns the shared form ready to be shown but does not show
        /// it. activePlc must not be null, because Setup reads its ladder form right away.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SearchReplaceForm ShowSearch(bool findOnly, ELSAREL.LorsaTix.PLCforms.PLC activePlc)
        {
            // Any close other than a user close lets the form be disposed (see
            // SearchReplaceForm_FormClosing), so a fresh instance is built in that case.
            if ((instance == null) || instance.IsDisposed)
            {
                instance = new SearchReplaceForm();
            }
            Setup(findOnly, activePlc);
            return instance;
        }

        /// <summary>
        /// Points the shared state at the given PLC, sets the title from the current view, and
        /// switches to the Find tab (findOnly) or the Replace tab.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Setup(bool findOnly, ELSAREL.LorsaTix.PLCforms.PLC activePlc)
        {
            isFindTab = findOnly;
            plc = activePlc;
            isLadderView = plc.thisLadFrm.CurDGVisible;
            if (isLadderView)
            {
                instance.Text = lang.LadderSearch;
            }
            else
            {
                instance.Text = lang.InistListSearch;
            }
            instance.tabControl.SelectedIndex = findOnly ? 0 : 1;
            // Called directly so that isFindTab follows findOnly even when SelectedIndex already
            // had that value and no Selected event fires. The handler ignores its arguments, so
            // null is fine.
            instance.tabControl_Selected(null, null);
        }

        /// <summary>
        /// Shows or hides the replace controls and restacks the direction group and the Cancel
        /// button for the chosen mode. It then sets the title the same way Setup does and adds
        /// lang.AndReplace when replacing is allowed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ArrangeLayout(bool findOnly, ELSAREL.LorsaTix.PLCforms.PLC activePlc)
        {
            instance.btnReplace.Visible = !findOnly;
            instance.btnReplaceAll.Visible = !findOnly;
            instance.txtReplaceWith.Visible = !findOnly;
            instance.lblReplaceWith.Visible = !findOnly;
            if (findOnly)
            {
                instance.grpDirection.Top = instance.txtReplaceWith.Top;
                instance.btnCancel.Top = instance.btnReplace.Top;
            }
            else
            {
                instance.grpDirection.Top = instance.btnReplaceAll.Top;
                // In replace mode, Cancel sits 6 pixels below the Replace All button; for example,
                // a button with Top 100 and Height 23 puts Cancel at 129.
                instance.btnCancel.Top = (instance.btnReplaceAll.Top + instance.btnReplaceAll.Height) + 6;
            }
            // The whole-word box ends 10 pixels above the bottom of the direction group, and the
            // window ends 60 pixels below that group.
            instance.chkWholeWord.Top = (instance.grpDirection.Bottom - instance.chkWholeWord.Height) - 10;
            instance.Height = instance.grpDirection.Bottom + 60;
            plc = activePlc;
            isLadderView = plc.thisLadFrm.CurDGVisible;
            if (isLadderView)
            {
                instance.Text = lang.LadderSearch;
            }
            else
            {
                instance.Text = lang.InistListSearch;
            }
            if (!findOnly)
            {
                instance.Text = instance.Text + lang.AndReplace;
            }
        }

        /// <summary>
        /// Runs at the start of every button handler, because the user can switch PLCs or views
        /// while this window stays open. The title is updated by swapping the view word in place;
        /// if the title does not contain the word being replaced, it stays unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SyncActivePlc()
        {
            plc = ELSAREL.LorsaTix.PLCProject.ActivePLC;
            if (ELSAREL.LorsaTix.PLCProject.ActivePLC.thisLadFrm.CurDGVisible != isLadderView)
            {
                isLadderView = ELSAREL.LorsaTix.PLCProject.ActivePLC.thisLadFrm.CurDGVisible;
            }
            if (isLadderView)
            {
                instance.Text = instance.Text.Replace(lang.InstList, lang.Ladder);
            }
            else
            {
                instance.Text = instance.Text.Replace(lang.Ladder, lang.InstList);
            }
        }

        /// <summary>
        /// The constructor is private, so ShowSearch is the only way to get the form. foundIndex
        /// starts at 0 before the first search sets it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private SearchReplaceForm()
        {
            this.components = null;
            this.foundIndex = 0;
            this.InitializeComponent();
        }

        /// <summary>
        /// Before any Setup runs, the static defaults assume the ladder view and the Find tab.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static SearchReplaceForm()
        {
            lang = ELSAREL.LorsaTix.Common.MultiLanguage.LangSearchReplaceFrom;
            isLadderView = true;
            plc = null;
            instance = null;
            isFindTab = true;
        }

        /// <summary>
        /// Finds one match in the instruction-list text, selects it and scrolls to it. It returns
        /// true on a match or on empty find text. It returns false when nothing is found, leaving
        /// textPos at 0 for forward directions or at the text length for backward ones, so the next
        /// FromStart or FromEnd search wraps around. A match rejected by the whole-word test is
        /// skipped by moving the caret past it and calling itself again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool FindNextInText()
        {
            SearchDirection direction;
            int oldStart;
            string instList;
            string strToFindText;
            bool wholeWord;
            direction = this.GetDirection();
            instList = plc.thisLadFrm.txtInstList.Text;
            strToFindText = this.GetFindText();
            wholeWord = this.GetWholeWord();
            // Empty find text counts as success, so the caller shows no "search complete" message.
            if (strToFindText == "")
            {
                return true;
            }
            // Forward and Backward take their start from the live selection, while FromStart and
            // FromEnd keep the textPos left by the last search or radio click. For example, with a
            // selection at 10 of length 4, Forward searches from 11 (past the current match start)
            // and Backward from 6.
            if (direction == SearchDirection.Forward)
            {
                this.textPos = plc.thisLadFrm.txtInstList.SelectionStart + 1;
            }
            else if (direction == SearchDirection.Backward)
            {
                this.textPos = plc.thisLadFrm.txtInstList.SelectionStart - plc.thisLadFrm.txtInstList.SelectionLength;
            }
            // A start outside 0..Length counts as no match instead of being passed to IndexOf or
            // LastIndexOf.
            if ((this.textPos > -1) && (this.textPos <= instList.Length))
            {
                bool letterAfter;
                bool letterBefore;
                switch (direction)
                {
                    case SearchDirection.FromStart:
                    case SearchDirection.Forward:
                        {
                            this.foundIndex = instList.IndexOf(strToFindText, this.textPos, System.StringComparison.CurrentCulture);
                            if ((this.foundIndex != -1) && wholeWord)
                            {
                                // Whole-word test: a letter or digit right after or right before
                                // the match rejects it. For example, finding "X1" in "X10 X1"
                                // rejects index 0 because '0' follows it.
                                letterAfter = ((this.foundIndex + strToFindText.Length) < instList.Length) && char.IsLetterOrDigit(instList[this.foundIndex + strToFindText.Length]);
                                letterBefore = ((this.foundIndex - 1) > -1) && char.IsLetterOrDigit(instList[this.foundIndex - 1]);
                                if (letterAfter || letterBefore)
                                {
                                    oldStart = plc.thisLadFrm.txtInstList.SelectionStart;
                                    plc.thisLadFrm.txtInstList.SelectionStart = this.foundIndex + strToFindText.Length;
                                    this.textPos = plc.thisLadFrm.txtInstList.SelectionStart;
                                    // The recursive call searches on from the end of the rejected
                                    // match and sets foundIndex itself. If it fails, the caret
                                    // goes back to where it was.
                                    if (!this.FindNextInText())
                                    {
                                        plc.thisLadFrm.txtInstList.SelectionStart = oldStart;
                                    }
                                }
                            }
                            // The next forward search starts right after this match; on a miss it
                            // is overwritten again below.
                            this.textPos = this.foundIndex + strToFindText.Length;
                            break;
                        }
                    case SearchDirection.Backward:
                    case SearchDirection.FromEnd:
                        {
                            this.foundIndex = instList.LastIndexOf(strToFindText, this.textPos);
                            if ((this.foundIndex != -1) && wholeWord)
                            {
                                letterAfter = ((this.foundIndex + strToFindText.Length) < instList.Length) && char.IsLetterOrDigit(instList[this.foundIndex + strToFindText.Length]);
                                letterBefore = ((this.foundIndex - 1) > -1) && char.IsLetterOrDigit(instList[this.foundIndex - 1]);
                                // A rejected match at index 0 has no earlier text to search, so
                                // the backward search ends with no match here.
                                if ((letterAfter || letterBefore) && (this.foundIndex == 0))
                                {
                                    this.foundIndex = -1;
                                }
                                else if (letterAfter || letterBefore)
                                {
                                    oldStart = plc.thisLadFrm.txtInstList.SelectionStart;
                                    // Putting the caret one character before the rejected match
                                    // makes the recursive call search only earlier text.
                                    plc.thisLadFrm.txtInstList.SelectionStart = this.foundIndex - 1;
                                    this.textPos = plc.thisLadFrm.txtInstList.SelectionStart;
                                    if (!this.FindNextInText())
                                    {
                                        plc.thisLadFrm.txtInstList.SelectionStart = oldStart;
                                    }
                                }
                            }
                            this.textPos = this.foundIndex - 1;
                            break;
                        }
                    default:
                        {
                            // GetDirection returns only the four listed values, so this branch is
                            // not reached from it.
                            this.textPos = 0;
                            break;
                        }
                }
            }
            else
            {
                this.foundIndex = -1;
            }
            // On a miss, the position wraps to the start or the end of the text, depending on
            // whether the search runs forward or backward.
            if (this.foundIndex == -1)
            {
                if ((direction == SearchDirection.FromStart) || (direction == SearchDirection.Forward))
                {
                    this.textPos = 0;
                    return false;
                }
                this.textPos = plc.thisLadFrm.txtInstList.Text.Length;
                return false;
            }
            plc.thisLadFrm.txtInstList.SelectionStart = this.foundIndex;
            plc.thisLadFrm.txtInstList.SelectionLength = strToFindText.Length;
            plc.thisLadFrm.txtInstList.ScrollToCaret();
            // Keeps the highlight visible while focus stays in this tool window.
            plc.thisLadFrm.txtInstList.HideSelection = false;
            return true;
        }

        /// <summary>
        /// Walks the whole text from index 0 forward, whatever direction is chosen, and adds one
        /// output entry per accepted match to OutPutForm.FindMsgArr (the caller clears that list
        /// first). Each match is selected in turn so the caret position gives its line and column,
        /// which leaves the last match selected. It always returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool FindAllInText()
        {
            string instList;
            string strToFindText;
            bool wholeWord;
            instList = plc.thisLadFrm.txtInstList.Text;
            strToFindText = this.GetFindText();
            wholeWord = this.GetWholeWord();
            if (strToFindText == "")
            {
                return true;
            }
            this.textPos = 0;
            this.foundIndex = instList.IndexOf(strToFindText, this.textPos, System.StringComparison.CurrentCulture);
            while (this.foundIndex != -1)
            {
                if (wholeWord)
                {
                    bool letterAfter = ((this.foundIndex + strToFindText.Length) < instList.Length) && char.IsLetterOrDigit(instList[this.foundIndex + strToFindText.Length]);
                    bool letterBefore = ((this.foundIndex - 1) > -1) && char.IsLetterOrDigit(instList[this.foundIndex - 1]);
                    // A rejected whole-word match resumes the search right after it. textPos grows
                    // by at least the non-empty length of the find text, so the loop ends.
                    if (letterAfter || letterBefore)
                    {
                        plc.thisLadFrm.txtInstList.SelectionStart = this.foundIndex + strToFindText.Length;
                        this.textPos = plc.thisLadFrm.txtInstList.SelectionStart;
                        this.foundIndex = instList.IndexOf(strToFindText, this.textPos, System.StringComparison.CurrentCulture);
                        continue;
                    }
                }
                this.textPos = this.foundIndex + strToFindText.Length;
                plc.thisLadFrm.txtInstList.SelectionStart = this.foundIndex;
                plc.thisLadFrm.txtInstList.SelectionLength = strToFindText.Length;
                plc.thisLadFrm.txtInstList.HideSelection = false;
                // The caret's Y is used as the line index into Lines, and X and Y are both passed
                // on to the result entry.
                System.Drawing.Point point = App.Logging.AppHelper.GetCaretPosition(plc.thisLadFrm.txtInstList);
                ELSAREL.LorsaTix.Common.ErrMsgStruct item;
                string text = plc.thisLadFrm.txtInstList.Lines[point.Y];
                // The reported line goes through a fixed substitution, the reverse of the one
                // FindNextInLadder and FindAllInLadder apply to the find text.
                text = text.Replace(Resources2.ActivationGuard.GetProtectedString(6396), Resources2.ActivationGuard.GetProtectedString(0x2c2));
                // An entry is added only when InitErrMsg reports success. The text view passes 1
                // and plc.XCList here, while the ladder version passes 0 and plc.XCLad.
                if (ELSAREL.LorsaTix.Common.ErrMsgStruct.InitErrMsg(out item, ELSAREL.LorsaTix.Common.ErrRankEnum.CommonErr, text, plc.thisLadFrm.Text, 1, point.Y, point.X, plc.XCList))
                {
                    ELSAREL.LorsaTix.WinForms.OutPutForm.FindMsgArr.Add(item);
                }
                this.foundIndex = instList.IndexOf(strToFindText, this.textPos, System.StringComparison.CurrentCulture);
            }
            return true;
        }

        /// <summary>
        /// Replaces the current selection only when it exactly equals the Replace tab's find text
        /// (an ordinal, case-sensitive comparison). Then it moves to the next match. So a first
        /// click with nothing matching selected only finds, and later clicks replace and advance.
        /// It shows the completion message and returns false once nothing more is found.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ReplaceNextInText()
        {
            if (plc.thisLadFrm.txtInstList.SelectedText == instance.txtReplaceFind.Text)
            {
                plc.thisLadFrm.txtInstList.SelectedText = instance.txtReplaceWith.Text;
            }
            if (this.FindNextInText())
            {
                return true;
            }
            System.Windows.Forms.MessageBox.Show(lang.SearchComplete);
            return false;
        }

        /// <summary>
        /// Sets the caret to the start or the end according to the direction, then repeats
        /// ReplaceNextInText until it returns false. The completion message therefore appears once,
        /// when the last search fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReplaceAllInText()
        {
            SearchDirection direction;
            direction = this.GetDirection();
            if ((direction == SearchDirection.FromStart) || (direction == SearchDirection.Forward))
            {
                this.textPos = 0;
            }
            else
            {
                this.textPos = plc.thisLadFrm.txtInstList.Text.Length;
            }
            plc.thisLadFrm.txtInstList.SelectionStart = this.textPos;
            do
            {
            }
            while (this.ReplaceNextInText());
        }

        /// <summary>
        /// Reads the radio set of the tab that is showing. When none of the first three buttons is
        /// checked, the result is FromEnd.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private SearchDirection GetDirection()
        {
            if (isFindTab)
            {
                if (this.rdoFromStart.Checked)
                {
                    return SearchDirection.FromStart;
                }
                if (this.rdoDown.Checked)
                {
                    return SearchDirection.Forward;
                }
                if (this.rdoUp.Checked)
                {
                    return SearchDirection.Backward;
                }
                return SearchDirection.FromEnd;
            }
            if (this.rdoReplaceFromStart.Checked)
            {
                return SearchDirection.FromStart;
            }
            if (this.rdoReplaceDown.Checked)
            {
                return SearchDirection.Forward;
            }
            if (this.rdoReplaceUp.Checked)
            {
                return SearchDirection.Backward;
            }
            return SearchDirection.FromEnd;
        }

        /// <summary>
        /// Whole-word flag of the tab that is showing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool GetWholeWord()
        {
            if (isFindTab)
            {
                return instance.chkWholeWord.Checked;
            }
            return instance.chkReplaceWholeWord.Checked;
        }

        /// <summary>
        /// Find text of the tab that is showing. Both boxes force upper case, so the text is upper
        /// case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetFindText()
        {
            if (isFindTab)
            {
                return instance.txtFind.Text;
            }
            return instance.txtReplaceFind.Text;
        }

        /// <summary>
        /// Shared by both tabs' "from start" buttons. It resets the cursor of the current view to
        /// the beginning: textPos for text, cellPos for the ladder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rdoFromStart_Click(object sender, System.EventArgs e)
        {
            if (!isLadderView)
            {
                this.textPos = 0;
                return;
            }
            this.cellPos.X = 0;
            this.cellPos.Y = 0;
        }

        /// <summary>
        /// Starts from the current caret in text, or from the current grid cell, falling back to
        /// the first cell when no cell is current.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rdoDown_Click(object sender, System.EventArgs e)
        {
            if (!isLadderView)
            {
                this.textPos = plc.thisLadFrm.txtInstList.SelectionStart;
                return;
            }
            if (plc.thisLadFrm.DG.CurrentCell != null)
            {
                this.cellPos.X = plc.thisLadFrm.DG.CurrentCell.ColumnIndex;
                this.cellPos.Y = plc.thisLadFrm.DG.CurrentCell.RowIndex;
                return;
            }
            this.cellPos.X = 0;
            this.cellPos.Y = 0;
        }

        /// <summary>
        /// For text, the start is the selection start minus its length, the same value
        /// FindNextInText computes for Backward. For the ladder, it is the current cell, or the
        /// first cell when no cell is current.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rdoUp_Click(object sender, System.EventArgs e)
        {
            if (!isLadderView)
            {
                this.textPos = plc.thisLadFrm.txtInstList.SelectionStart - plc.thisLadFrm.txtInstList.SelectionLength;
                return;
            }
            if (plc.thisLadFrm.DG.CurrentCell != null)
            {
                this.cellPos.X = plc.thisLadFrm.DG.CurrentCell.ColumnIndex;
                this.cellPos.Y = plc.thisLadFrm.DG.CurrentCell.RowIndex;
                return;
            }
            this.cellPos.X = 0;
            this.cellPos.Y = 0;
        }

        /// <summary>
        /// Places the cursor at the end: the text length, or the bottom-right cell (ColCount-1,
        /// RowCount-1).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rdoFromEnd_Click(object sender, System.EventArgs e)
        {
            if (!isLadderView)
            {
                this.textPos = plc.thisLadFrm.txtInstList.Text.Length;
                return;
            }
            this.cellPos.X = plc.XCLad.ColCount - 1;
            this.cellPos.Y = plc.XCLad.RowCount - 1;
        }

        /// <summary>
        /// Walks XCLad.LadNodes row by row from cellPos, forward or backward, and looks only at
        /// nodes whose NodeType byte is above 1. A node matches when its GetStrInstList text
        /// contains the find text, and when whole-word is on, IndexOfWord must also find a
        /// whole-word occurrence. On a match it makes that grid cell current, showing its row
        /// through GotoTag if the row is hidden, and moves cellPos to the next cell in the search
        /// direction. On exhaustion it sets cellPos to (-1,-1) and returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool FindNextInLadder()
        {
            int startCol;
            string instList;
            string strToFindText;
            bool wholeWord;
            strToFindText = this.GetFindText();
            // The find text goes through a fixed substitution before it is compared with node
            // strings; the find-all routines apply the reverse substitution to the text they
            // report.
            strToFindText = strToFindText.Replace(Resources2.ActivationGuard.GetProtectedString(0x2c2), Resources2.ActivationGuard.GetProtectedString(6396));
            wholeWord = this.GetWholeWord();
            if (strToFindText == "")
            {
                return true;
            }
            SearchDirection direction = this.GetDirection();
            // An out-of-range row means the last search ran off the grid or just passed its last
            // row, for example after a forward match in the last column of the last row set Y to
            // RowCount. FromStart and FromEnd restart at a corner, and the others restart at the
            // current cell or at (0,0).
            if ((this.cellPos.Y == -1) || (this.cellPos.Y >= plc.XCLad.RowCount))
            {
                if (direction == SearchDirection.FromStart)
                {
                    this.cellPos.X = 0;
                    this.cellPos.Y = 0;
                }
                else if (direction == SearchDirection.FromEnd)
                {
                    this.cellPos.X = plc.XCLad.ColCount - 1;
                    this.cellPos.Y = plc.XCLad.RowCount - 1;
                }
                else if (plc.thisLadFrm.DG.CurrentCell != null)
                {
                    this.cellPos.X = plc.thisLadFrm.DG.CurrentCell.ColumnIndex;
                    this.cellPos.Y = plc.thisLadFrm.DG.CurrentCell.RowIndex;
                }
                else
                {
                    this.cellPos.X = 0;
                    this.cellPos.Y = 0;
                }
            }
            switch (direction)
            {
                case SearchDirection.FromStart:
                case SearchDirection.Forward:
                    {
                        // startCol set to -1 marks the first row visited, which starts at
                        // cellPos.X; every later row starts at its first column (forward) or its
                        // last column (backward).
                        startCol = -1;
                        for (int i = this.cellPos.Y; i < plc.XCLad.RowCount; i++)
                        {
                            if (startCol == -1)
                            {
                                startCol = this.cellPos.X;
                            }
                            else
                            {
                                startCol = 0;
                            }
                            for (int j = startCol; j < plc.XCLad.ColCount; j++)
                            {
                                if ((byte)plc.XCLad.LadNodes[i, j].NodeType > 1)
                                {
                                    instList = plc.XCLad.LadNodes[i, j].GetStrInstList();
                                    if ((instList.IndexOf(strToFindText, 0) > -1) && !(wholeWord && (this.IndexOfWord(instList, 0, strToFindText, false, true) == -1)))
                                    {
                                        if (!plc.thisLadFrm.DG.Rows[i].Visible)
                                        {
                                            plc.thisLadFrm.GotoTag(i);
                                        }
                                        plc.thisLadFrm.DG.CurrentCell = plc.thisLadFrm.DG[j, i];
                                        // The resume position is the cell after the match,
                                        // wrapping to column 0 of the next row. For example, a
                                        // match at column ColCount-1 of row 3 resumes at (0,4).
                                        if (j == (plc.XCLad.ColCount - 1))
                                        {
                                            this.cellPos.X = 0;
                                            this.cellPos.Y = i + 1;
                                        }
                                        else
                                        {
                                            this.cellPos.X = j + 1;
                                            this.cellPos.Y = i;
                                        }
                                        // After a node whose IsCompareLadNode is true, the resume
                                        // position moves one more cell, so the cell right after it
                                        // is skipped.
                                        if (plc.XCLad.LadNodes[i, j].IsCompareLadNode())
                                        {
                                            this.cellPos.X += 1;
                                        }
                                        return true;
                                    }
                                }
                            }
                        }
                        break;
                    }
                case SearchDirection.Backward:
                case SearchDirection.FromEnd:
                    {
                        startCol = -1;
                        for (int i = this.cellPos.Y; i >= 0; i--)
                        {
                            if (startCol == -1)
                            {
                                startCol = this.cellPos.X;
                            }
                            else
                            {
                                startCol = plc.XCLad.ColCount - 1;
                            }
                            for (int j = startCol; j >= 0; j--)
                            {
                                if ((byte)plc.XCLad.LadNodes[i, j].NodeType > 1)
                                {
                                    instList = plc.XCLad.LadNodes[i, j].GetStrInstList();
                                    // For the whole-word test, only whether some whole-word
                                    // occurrence exists matters, so the check scans backward from
                                    // the last character.
                                    if ((instList.IndexOf(strToFindText, 0) > -1) && !(wholeWord && (this.IndexOfWord(instList, instList.Length - 1, strToFindText, true, true) == -1)))
                                    {
                                        if (!plc.thisLadFrm.DG.Rows[i].Visible)
                                        {
                                            plc.thisLadFrm.GotoTag(i);
                                        }
                                        plc.thisLadFrm.DG.CurrentCell = plc.thisLadFrm.DG[j, i];
                                        if (j == 0)
                                        {
                                            this.cellPos.X = plc.XCLad.ColCount - 1;
                                            this.cellPos.Y = i - 1;
                                        }
                                        else
                                        {
                                            this.cellPos.X = j - 1;
                                            this.cellPos.Y = i;
                                        }
                                        if (plc.XCLad.LadNodes[i, j].IsCompareLadNode())
                                        {
                                            this.cellPos.X -= 1;
                                        }
                                        return true;
                                    }
                                }
                            }
                        }
                        break;
                    }
            }
            this.cellPos.X = -1;
            this.cellPos.Y = -1;
            return false;
        }

        /// <summary>
        /// Scans every grid cell and adds an output entry for each node whose instruction text
        /// contains the find text (as a whole word when that option is on). Nodes whose text does
        /// not contain it can still be reported for some operators: the find text is parsed as a
        /// register, and the node is reported when that register lies in a register range the
        /// node's operands span. The return value is always false and is not used by
        /// btnFindAll_Click.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool FindAllInLadder()
        {
            string instList;
            string text2;
            string text3;
            text3 = this.GetFindText();
            text3 = text3.Replace(Resources2.ActivationGuard.GetProtectedString(0x2c2), Resources2.ActivationGuard.GetProtectedString(6396));
            bool wholeWord = this.GetWholeWord();
            if (text3 == "")
            {
                return true;
            }
            for (int i = 0; i < plc.XCLad.RowCount; i++)
            {
                for (int j = 0; j < plc.XCLad.ColCount; j++)
                {
                    if ((byte)plc.XCLad.LadNodes[i, j].NodeType > 1)
                    {
                        instList = plc.XCLad.LadNodes[i, j].GetStrInstList();
                        if (instList.IndexOf(text3, 0) > -1)
                        {
                            // Instruksiyon içinde sözcük geçiyorsa
                            if (!wholeWord || (this.IndexOfWord(instList, 0, text3, false, true) != -1))
                            {
                                // Çizgi görünür değilse görüntüle
                                if (!plc.thisLadFrm.DG.Rows[i].Visible)
                                {
                                    plc.thisLadFrm.GotoTag(i);
                                }
                                // Sonuçlar listesine ekle
                                text2 = instList.Replace(Resources2.ActivationGuard.GetProtectedString(6396), Resources2.ActivationGuard.GetProtectedString(0x2c2));
                                ELSAREL.LorsaTix.Common.ErrMsgStruct item;
                                if (ELSAREL.LorsaTix.Common.ErrMsgStruct.InitErrMsg(out item, ELSAREL.LorsaTix.Common.ErrRankEnum.CommonErr, text2, plc.thisLadFrm.Text, 0, i, j, plc.XCLad))
                                {
                                    ELSAREL.LorsaTix.WinForms.OutPutForm.FindMsgArr.Add(item);
                                }
                            }
                        }
                        else
                        {
                            ELSAREL.LorsaTix.PLCforms.OperandCodeType type;
                            // For this operator, the register must have the same RegType as
                            // operand 0 and lie between the RegNo of operand 0 and operand 1,
                            // inclusive. For example, operands 10 and 20 and a searched register
                            // 15 of that type give a hit.
                            if (plc.XCLad.LadNodes[i, j].Operator == Resources2.ActivationGuard.GetProtectedString(54754))
                            {
                                Firmware.PlcNativeMethods.TryParseRegister(text3, out type);
                                // Device kontrolü yap
                                if ((plc.XCLad.LadNodes[i, j].OperandCode[0].Code.RegType == type.Code.RegType) &&
                                    (plc.XCLad.LadNodes[i, j].OperandCode[0].Code.RegNo <= type.Code.RegNo) &&
                                    (plc.XCLad.LadNodes[i, j].OperandCode[1].Code.RegNo >= type.Code.RegNo))
                                {
                                    // Çizgi görünür değilse görüntüle
                                    if (!plc.thisLadFrm.DG.Rows[i].Visible)
                                    {
                                        plc.thisLadFrm.GotoTag(i);
                                    }
                                    // Sonuçlar listesine ekle
                                    text2 = instList.Replace(Resources2.ActivationGuard.GetProtectedString(6396), Resources2.ActivationGuard.GetProtectedString(0x2c2));
                                    ELSAREL.LorsaTix.Common.ErrMsgStruct item;
                                    if (ELSAREL.LorsaTix.Common.ErrMsgStruct.InitErrMsg(out item, ELSAREL.LorsaTix.Common.ErrRankEnum.CommonErr, text2, plc.thisLadFrm.Text, 0, i, j, plc.XCLad))
                                    {
                                        ELSAREL.LorsaTix.WinForms.OutPutForm.FindMsgArr.Add(item);
                                    }
                                }
                            }
                            else if (((plc.XCLad.LadNodes[i, j].Operator == Resources2.ActivationGuard.GetProtectedString(54766)) ||
                                (plc.XCLad.LadNodes[i, j].Operator == Resources2.ActivationGuard.GetProtectedString(54778))) ||
                                ((plc.XCLad.LadNodes[i, j].Operator == Resources2.ActivationGuard.GetProtectedString(54792)) ||
                                (plc.XCLad.LadNodes[i, j].Operator == Resources2.ActivationGuard.GetProtectedString(54804))))
                            {
                                // These four operators use operand 2's RegNo as a bit count n. For
                                // two of them, operands 0 and 1 are swapped first, so type2 always
                                // spans n bits and type3 spans 2^n bits. When a side is word-sized
                                // (isWord 1), its bits become words by rounding up. For example, n
                                // = 4 gives a type2 range of ceil(4/16) = 1 word, and a type3
                                // range of 16/16 = 1 word, or 16 entries when it is not
                                // word-sized. Each range is half-open: [start, start + span).
                                int num2, num3, num4, num5;
                                Firmware.PlcNativeMethods.TryParseRegister(text3, out type);
                                num2 = 0;
                                num3 = 0;
                                num4 = 0;
                                num5 = 0;
                                ELSAREL.LorsaTix.PLCforms.LadNode node = plc.XCLad.LadNodes[i, j];
                                ELSAREL.LorsaTix.PLCforms.OperandCodeType type2 = node.OperandCode[0];
                                ELSAREL.LorsaTix.PLCforms.OperandCodeType type3 = node.OperandCode[1];
                                if ((plc.XCLad.LadNodes[i, j].Operator == Resources2.ActivationGuard.GetProtectedString(54792)) || (plc.XCLad.LadNodes[i, j].Operator == Resources2.ActivationGuard.GetProtectedString(54804)))
                                {
                                    type2 = node.OperandCode[1];
                                    type3 = node.OperandCode[0];
                                }
                                int bitCount = plc.XCLad.LadNodes[i, j].OperandCode[2].Code.RegNo;
                                int num6 = bitCount;
                                num2 = type2.Code.RegNo;
                                if (type2.isWord == 1)
                                {
                                    num6 = (num6 / 16) + ((num6 % 16) == 0 ? 0 : 1);
                                }
                                num3 = num2 + num6;
                                num6 = (int)System.Math.Pow(2.0, (double)bitCount);
                                if (type3.isWord == 1)
                                {
                                    num6 = (num6 / 16) + ((num6 % 16) == 0 ? 0 : 1);
                                }
                                num4 = type3.Code.RegNo;
                                num5 = num4 + num6;
                                // The two sides are tested independently against the parsed
                                // register.
                                if ((type2.Code.RegType == type.Code.RegType) && ((type.Code.RegNo >= num2) && (type.Code.RegNo < num3)))
                                {
                                    if (!plc.thisLadFrm.DG.Rows[i].Visible)
                                    {
                                        plc.thisLadFrm.GotoTag(i);
                                    }
                                    text2 = instList.Replace(Resources2.ActivationGuard.GetProtectedString(6396), Resources2.ActivationGuard.GetProtectedString(0x2c2));
                                    ELSAREL.LorsaTix.Common.ErrMsgStruct item;
                                    if (ELSAREL.LorsaTix.Common.ErrMsgStruct.InitErrMsg(out item, ELSAREL.LorsaTix.Common.ErrRankEnum.CommonErr, text2, plc.thisLadFrm.Text, 0, i, j, plc.XCLad))
                                    {
                                        ELSAREL.LorsaTix.WinForms.OutPutForm.FindMsgArr.Add(item);
                                    }
                                }
                                if ((type3.Code.RegType == type.Code.RegType) && ((type.Code.RegNo >= num4) && (type.Code.RegNo < num5)))
                                {
                                    if (!plc.thisLadFrm.DG.Rows[i].Visible)
                                    {
                                        plc.thisLadFrm.GotoTag(i);
                                    }
                                    text2 = instList.Replace(Resources2.ActivationGuard.GetProtectedString(6396), Resources2.ActivationGuard.GetProtectedString(0x2c2));
                                    ELSAREL.LorsaTix.Common.ErrMsgStruct item;
                                    if (ELSAREL.LorsaTix.Common.ErrMsgStruct.InitErrMsg(out item, ELSAREL.LorsaTix.Common.ErrRankEnum.CommonErr, text2, plc.thisLadFrm.Text, 0, i, j, plc.XCLad))
                                    {
                                        ELSAREL.LorsaTix.WinForms.OutPutForm.FindMsgArr.Add(item);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Replaces every occurrence of the trimmed Replace-tab find text (whole word when
        /// chkReplaceWholeWord is checked) in the current grid cell's instruction string, writes
        /// the string back through EditLadNode, and then moves to the next match with
        /// FindNextInLadder. If the cell holds no occurrence, the same string is written back
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ReplaceNextInLadder()
        {
            int startIndex;
            int rowIndex;
            int columnIndex;
            string strToReplace = "";
            string strToFindText = instance.txtReplaceFind.Text.Trim();
            string str3 = instance.txtReplaceWith.Text.Trim();
            bool wholeWord = instance.chkReplaceWholeWord.Checked;
            // No current cell, empty find text, or find text equal to the replacement ends the
            // replace at once. An identical replacement would leave the node still matching.
            if ((plc.thisLadFrm.DG.CurrentCell == null) || (strToFindText == "") || (strToFindText == str3))
            {
                return false;
            }
            rowIndex = plc.thisLadFrm.DG.CurrentCell.RowIndex;
            columnIndex = plc.thisLadFrm.DG.CurrentCell.ColumnIndex;
            strToReplace = plc.XCLad.LadNodes[rowIndex, columnIndex].GetStrInstList();
            startIndex = 0;
            // The search resumes after the inserted text, so a replacement containing the find
            // text is not scanned again. For example, "X1 + X1" with X1 replaced by Y2 becomes "Y2
            // + X1" with startIndex 2, then "Y2 + Y2" with startIndex 7, where IndexOfWord returns
            // -1 because 7 is past the last index, 6.
            while (strToReplace != "")
            {
                startIndex = this.IndexOfWord(strToReplace, startIndex, strToFindText, false, wholeWord);
                if (startIndex == -1)
                {
                    break;
                }
                strToReplace = strToReplace.Remove(startIndex, strToFindText.Length);
                strToReplace = strToReplace.Insert(startIndex, str3);
                startIndex += str3.Length;
            }
            plc.XCLad.EditLadNode(rowIndex, columnIndex, strToReplace);
            if (this.FindNextInLadder())
            {
                return true;
            }
            System.Windows.Forms.MessageBox.Show(lang.SearchComplete);
            return false;
        }

        /// <summary>
        /// Resets cellPos to a corner of the grid, then repeats ReplaceNextInLadder until it
        /// returns false. The first pass edits whichever grid cell is current, and each pass then
        /// makes the next match current through FindNextInLadder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReplaceAllInLadder()
        {
            SearchDirection direction;
            direction = this.GetDirection();
            if ((direction == SearchDirection.FromStart) || (direction == SearchDirection.Forward))
            {
                this.cellPos.X = 0;
                this.cellPos.Y = 0;
            }
            else
            {
                this.cellPos.X = plc.XCLad.ColCount - 1;
                this.cellPos.Y = plc.XCLad.RowCount - 1;
            }
            do
            {
            }
            while (this.ReplaceNextInLadder());
        }

        /// <summary>
        /// Returns the index of value in text, searching forward or backward from startIndex. With
        /// wholeWord on, it skips occurrences touching a letter or digit on either side by calling
        /// itself again past them. For example, "AX1 X1" searched forward for "X1" from 0 rejects
        /// index 1 (after 'A'), searches again from 3, and returns 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int IndexOfWord(string text, int startIndex, string value, bool backward, bool wholeWord)
        {
            if (value == "")
            {
                return -1;
            }
            // A startIndex equal to the length also returns -1, so a forward retry that lands
            // exactly at the end of the text stops here.
            if ((startIndex < 0) || (startIndex > (text.Length - 1)))
            {
                return -1;
            }
            int num = backward ? text.LastIndexOf(value, startIndex) : text.IndexOf(value, startIndex);
            if (!wholeWord)
            {
                return num;
            }
            if (num <= -1)
            {
                return -1;
            }
            bool flag;
            bool flag2;
            if ((num + value.Length) < text.Length)
            {
                flag = char.IsLetterOrDigit(text[num + value.Length]);
            }
            else
            {
                flag = false;
            }
            if ((num - 1) > -1)
            {
                flag2 = char.IsLetterOrDigit(text[num - 1]);
            }
            else
            {
                flag2 = false;
            }
            if (!(flag || flag2))
            {
                return num;
            }
            if (!backward)
            {
                return this.IndexOfWord(text, num + value.Length, value, backward, wholeWord);
            }
            // Backward retries start one character before the rejected match; a rejected match at
            // 0 gives -1 on the next call.
            return this.IndexOfWord(text, num - 1, value, backward, wholeWord);
        }

        /// <summary>
        /// Serves both tabs' Find Next buttons, and the Get* helpers supply the tab's own settings.
        /// IsFind is set on the active ladder form before the PLC is re-synced.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnFindNext_Click(object sender, System.EventArgs e)
        {
            ELSAREL.LorsaTix.PLCProject.ActivePLC.thisLadFrm.IsFind = true;
            this.SyncActivePlc();
            if (!isLadderView)
            {
                if (!this.FindNextInText())
                {
                    System.Windows.Forms.MessageBox.Show(lang.SearchComplete);
                }
            }
            else if (!this.FindNextInLadder())
            {
                System.Windows.Forms.MessageBox.Show(lang.SearchComplete);
            }
        }

        /// <summary>
        /// In the ladder view, the grid is repainted and ReUndo.NewChange is called after the edit.
        /// The text path does neither.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnReplace_Click(object sender, System.EventArgs e)
        {
            this.SyncActivePlc();
            if (!isLadderView)
            {
                this.ReplaceNextInText();
            }
            else
            {
                this.ReplaceNextInLadder();
                plc.thisLadFrm.DG.Refresh();
                plc.thisLadFrm.ReUndo.NewChange();
            }
        }

        /// <summary>
        /// Before any replacing, the raw find and replace texts go to XCRegInfo.UpdataComment. In
        /// the ladder view, the repaint and ReUndo.NewChange happen once for the whole batch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnReplaceAll_Click(object sender, System.EventArgs e)
        {
            this.SyncActivePlc();
            string devname = txtReplaceFind.Text;
            string comment = txtReplaceWith.Text;
            plc.XCRegInfo.UpdataComment(devname, comment);
            if (!isLadderView)
            {
                ReplaceAllInText();
                return;
            }
            ReplaceAllInLadder();
            plc.thisLadFrm.DG.Refresh();
            plc.thisLadFrm.ReUndo.NewChange();
        }

        /// <summary>
        /// Close is routed through SearchReplaceForm_FormClosing, so this hides the window instead
        /// of destroying it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            instance.Close();
        }

        /// <summary>
        /// A user close, which includes a Close call from code, is cancelled and the window is
        /// hidden so the shared instance and its settings stay alive; focus goes back to the main
        /// form. Other close reasons go ahead, and ShowSearch builds a new form next time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SearchReplaceForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
            {
                ELSAREL.LorsaTix.WinForms.MainForm.GetInstance().Activate();
                e.Cancel = true;
                this.Hide();
            }
        }

        /// <summary>
        /// Find All exists only on the Find tab, so the Find tab's text and whole-word setting
        /// apply. The shared FindMsgArr is cleared before filling so the output list holds only
        /// this search's results.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnFindAll_Click(object sender, System.EventArgs e)
        {
            this.SyncActivePlc();
            if (!isLadderView)
            {
                ELSAREL.LorsaTix.WinForms.OutPutForm.FindMsgArr.Clear();
                this.FindAllInText();
                ELSAREL.LorsaTix.WinForms.OutPutForm.GetInstance().ShowFindList(true);
                return;
            }
            ELSAREL.LorsaTix.WinForms.OutPutForm.FindMsgArr.Clear();
            this.FindAllInLadder();
            ELSAREL.LorsaTix.WinForms.OutPutForm.GetInstance().ShowFindList(true);
        }

        /// <summary>
        /// Wired to TabIndexChanged in InitializeComponent but does nothing; the tab state is
        /// tracked in tabControl_Selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tabControl_TabIndexChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Index 0 is the Find tab, and any other index means the Replace tab. Setup also calls
        /// this directly with null arguments, which are unused.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tabControl_Selected(object sender, System.Windows.Forms.TabControlEventArgs e)
        {
            if (tabControl.SelectedIndex == 0)
            {
                isFindTab = true;
            }
            else
            {
                isFindTab = false;
            }
        }

        // Nested Types
        private enum SearchDirection
        {
            /// <summary>
            /// FromStart and Forward share the forward code paths, and Backward and FromEnd share
            /// the backward ones. They differ only in where the start position comes from: a kept
            /// cursor versus the live selection or current cell.
            /// </summary>
            FromStart = 1,
            Forward = 2,
            Backward = 3,
            FromEnd = 4
        }
    }
}
