/*
 * Edits one PLC's program in two views: a virtual-mode grid that paints the ladder diagram cell by
 * cell, and a text box that holds the instruction list, with CurDGVisible choosing which one is
 * shown. Keys, mouse drags and a context menu turn into calls on the Ladder and InstList objects
 * taken from the PLC. After each edit the form refreshes step numbers, in the grid's row headers
 * or in a strip beside the list, records an undo point and flags the project for saving.
 * LadToInstList and InstListToLad convert between the two models and switch the view only when
 * conversion succeeds. While monitoring, a periodic callback invalidates visible cells and a timer
 * redraws list step numbers, and two print helpers lay the list or the grid out one page per call.
 */
using System;

using System.Collections.Generic;

using System.Windows.Forms;


using ICSharpCode.TextEditor;



using System.Drawing.Drawing2D;

using System.Drawing;

using System.Drawing.Printing;

using System.Diagnostics;


using ELSAREL.LorsaTix.PLCforms;

using ELSAREL.LorsaTix.Common;

using App.Logging;

using Firmware;

using LadderInstructions;

using Monitoring;

using Resources2;







namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// Dock panel bound to one PLC. The constructor wires up the PLC's ladder and list models and
    /// the helper objects once, and every handler below then shares them.
    /// </summary>
    public class LadForm : WeifenLuo.WinFormsUI.DockContent

    {

        /// <summary>
        /// InitializeComponent must run first, because the models are then handed controls that it
        /// creates: the list model gets txtInstList and the ladder sets up DG.
        /// </summary>
        public LadForm(PLC mPLC)

        {

            this.InitializeComponent();



            this.thisPLC = mPLC;

            this.thisInstList = this.thisPLC.XCList;

            // The list model keeps this same text box, so it reads and writes the text the user
            // sees.
            thisInstList.txtInstList = this.txtInstList; 

            this.thisLad = this.thisPLC.XCLad;

            // The ladder model sets up DG's rows and columns. The expansion, drawing and undo
            // helpers created next all work against this same ladder and PLC.
            thisLad.InitDataGridView(this.DG ,thisPLC);

            this.LadExp = new LadExpand(thisLad ,thisPLC);

            this.Draw = new DrawLadNode(this.thisLad, this.thisPLC);

            this.ReUndo = new LadRedoUndo(this.thisPLC ,11);

            // mCycle is the callback of mpt, with 250 as its interval. It runs only after
            // SetThreadDG(true) and stops mpt itself once monitoring is off.
            mpt = new MyThread(new MyThread.ThreadEventHandler(mCycle), 250);



            LadNavigation = new Navigation(mPLC, DG);

        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposing the container also disposes what was created with it: the context menu, both
        /// timers and the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)

        {

            if (disposing && (components != null))

            {

                components.Dispose();

            }

            base.Dispose(disposing);

        }



        /// <summary>
        /// Builds the layout. Inside a tool strip container sit the floating entry box txtInst, a
        /// list panel (splitter, list text box and the step-number picture box) and DG. DG is
        /// read-only, uses cell selection and virtual mode, has rows 50 high and draws every cell
        /// in DG_CellPainting. MonitorTimer starts at 500 ms. HideOnClose means closing the panel
        /// only hides it. Names and resource keys are fetched by index through GetProtectedString,
        /// and layout stays suspended until the end so all controls are placed in one pass.
        /// </summary>
        private void InitializeComponent()

        {

            this.components = new System.ComponentModel.Container();

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LadForm));

            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();

            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();

            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();

            this.toolStripContainer1 = new ToolStripContainer();

            this.txtInst = new ELSAREL.LorsaTix.PLCforms.InstructionInput();

            this.Panel2 = new Panel();

            this.splitter1 = new Splitter();

            this.txtInstList = new TextBox();

            this.pictureBox1 = new PictureBox();

            this.DG = new DataGridView();

            this.contextMenuStrip1 = new ContextMenuStrip(this.components);

            this.MonitorTimer = new Timer(this.components);

            this.toolTip1 = new ToolTip(this.components);

            this.timer1 = new Timer(this.components);

            this.toolStripContainer1.ContentPanel.SuspendLayout();

            this.toolStripContainer1.SuspendLayout();

            this.Panel2.SuspendLayout();

            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();

            ((System.ComponentModel.ISupportInitialize)(this.DG)).BeginInit();

            this.SuspendLayout();



            resources.ApplyResources(this.toolStripContainer1.ContentPanel, ActivationGuard.GetProtectedString(13212));

            this.toolStripContainer1.ContentPanel.Controls.Add(this.txtInst);

            this.toolStripContainer1.ContentPanel.Controls.Add(this.Panel2);

            this.toolStripContainer1.ContentPanel.Controls.Add(this.DG);

            resources.ApplyResources(this.toolStripContainer1, ActivationGuard.GetProtectedString(13280));

            this.toolStripContainer1.Name = ActivationGuard.GetProtectedString(13280);



            this.txtInst.AutoCompleteMode = AutoCompleteMode.Suggest;

            this.txtInst.AutoCompleteSource = AutoCompleteSource.CustomSource;

            this.txtInst.BorderStyle = BorderStyle.FixedSingle;

            this.txtInst.CharacterCasing = CharacterCasing.Upper;

            resources.ApplyResources(this.txtInst, ActivationGuard.GetProtectedString(13322));

            this.txtInst.Name = ActivationGuard.GetProtectedString(13322);

            this.txtInst.KeyDown += new KeyEventHandler(this.txtInst_KeyDown);

            this.txtInst.KeyUp += new KeyEventHandler(this.txtInst_KeyUp);

            this.txtInst.Leave += new EventHandler(this.txtInst_Leave);



            this.Panel2.Controls.Add(this.splitter1);

            this.Panel2.Controls.Add(this.txtInstList);

            this.Panel2.Controls.Add(this.pictureBox1);

            resources.ApplyResources(this.Panel2, ActivationGuard.GetProtectedString(9068));

            this.Panel2.Name = ActivationGuard.GetProtectedString(9068);

            this.Panel2.VisibleChanged += new EventHandler(this.Panel2_VisibleChanged);



            resources.ApplyResources(this.splitter1, ActivationGuard.GetProtectedString(13340));

            this.splitter1.Name = ActivationGuard.GetProtectedString(13340);

            this.splitter1.TabStop = false;



            this.txtInstList.AcceptsTab = true;

            this.txtInstList.BackColor = SystemColors.Window;

            this.txtInstList.BorderStyle = BorderStyle.None;

            this.txtInstList.CharacterCasing = CharacterCasing.Upper;

            resources.ApplyResources(this.txtInstList, ActivationGuard.GetProtectedString(13362));

            this.txtInstList.Name = ActivationGuard.GetProtectedString(13362);

            this.txtInstList.Click += new EventHandler(this.txtInstList_Click);

            this.txtInstList.VisibleChanged += new EventHandler(this.txtInstList_VisibleChanged);

            this.txtInstList.KeyUp += new KeyEventHandler(this.txtInstList_KeyUp);

            this.txtInstList.MouseDown += new MouseEventHandler(this.txtInstList_MouseDown);

            this.txtInstList.Resize += new EventHandler(this.txtInstList_Resize);



            this.pictureBox1.BackColor = Color.Gainsboro;

            resources.ApplyResources(this.pictureBox1, ActivationGuard.GetProtectedString(13388));

            this.pictureBox1.Name = ActivationGuard.GetProtectedString(13388);

            this.pictureBox1.TabStop = false;

            this.pictureBox1.Paint += new PaintEventHandler(this.pictureBox1_Paint);



            this.DG.AllowUserToAddRows = false;

            this.DG.AllowUserToDeleteRows = false;

            this.DG.AllowUserToResizeColumns = false;

            this.DG.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            this.DG.BackgroundColor = Color.Gainsboro;

            this.DG.CellBorderStyle = DataGridViewCellBorderStyle.None;

            this.DG.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;

            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;

            dataGridViewCellStyle1.BackColor = SystemColors.Control;

            dataGridViewCellStyle1.Font = new Font(ActivationGuard.GetProtectedString(6552), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));

            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;

            dataGridViewCellStyle1.SelectionBackColor = SystemColors.GradientActiveCaption;

            dataGridViewCellStyle1.SelectionForeColor = SystemColors.ControlText;

            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;

            this.DG.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;

            resources.ApplyResources(this.DG, ActivationGuard.GetProtectedString(13408));

            this.DG.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            this.DG.ContextMenuStrip = this.contextMenuStrip1;

            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;

            dataGridViewCellStyle2.BackColor = SystemColors.Window;

            dataGridViewCellStyle2.Font = new Font(ActivationGuard.GetProtectedString(6552), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));

            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;

            dataGridViewCellStyle2.SelectionBackColor = SystemColors.GradientActiveCaption;

            dataGridViewCellStyle2.SelectionForeColor = SystemColors.ControlText;

            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;

            this.DG.DefaultCellStyle = dataGridViewCellStyle2;

            this.DG.Name = ActivationGuard.GetProtectedString(13408);

            this.DG.ReadOnly = true;

            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;

            dataGridViewCellStyle3.BackColor = SystemColors.Control;

            dataGridViewCellStyle3.Font = new Font(ActivationGuard.GetProtectedString(6552), 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));

            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;

            dataGridViewCellStyle3.SelectionBackColor = SystemColors.GradientActiveCaption;

            dataGridViewCellStyle3.SelectionForeColor = SystemColors.ControlText;

            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;

            this.DG.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;

            this.DG.RowTemplate.Height = 50;

            this.DG.SelectionMode = DataGridViewSelectionMode.CellSelect;

            this.DG.StandardTab = true;

            this.DG.VirtualMode = true;

            this.DG.CellEnter += new DataGridViewCellEventHandler(this.DG_CellEnter);

            this.DG.CellMouseClick += new DataGridViewCellMouseEventHandler(this.DG_CellMouseClick);

            this.DG.CellMouseDown += new DataGridViewCellMouseEventHandler(this.DG_CellMouseDown);

            this.DG.CellMouseUp += new DataGridViewCellMouseEventHandler(this.DG_CellMouseUp);

            this.DG.CellPainting += new DataGridViewCellPaintingEventHandler(this.DG_CellPainting);

            this.DG.CellStateChanged += new DataGridViewCellStateChangedEventHandler(this.DG_CellStateChanged);

            this.DG.CellToolTipTextNeeded += new DataGridViewCellToolTipTextNeededEventHandler(this.DG_CellToolTipTextNeeded);

            this.DG.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.DG_ColumnWidthChanged);

            this.DG.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this.DG_RowPrePaint);

            this.DG.Scroll += new ScrollEventHandler(this.DG_Scroll);

            this.DG.SelectionChanged += new EventHandler(this.DG_SelectionChanged);

            this.DG.KeyDown += new KeyEventHandler(this.DG_KeyDown);

            this.DG.KeyUp += new KeyEventHandler(this.DG_KeyUp);

            this.DG.MouseDoubleClick += new MouseEventHandler(this.DG_MouseDoubleClick);

            this.DG.MouseDown += new MouseEventHandler(this.DG_MouseDown);

            this.DG.MouseEnter += new EventHandler(this.DG_MouseEnter);

            this.DG.MouseMove += new MouseEventHandler(this.DG_MouseMove);

            this.DG.MouseUp += new MouseEventHandler(this.DG_MouseUp);

            this.DG.Resize += new EventHandler(this.DG_Resize);



            this.contextMenuStrip1.Name = ActivationGuard.GetProtectedString(13416);

            resources.ApplyResources(this.contextMenuStrip1, ActivationGuard.GetProtectedString(13416));

            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);



            this.MonitorTimer.Interval = 500;

            this.MonitorTimer.Tick += new EventHandler(this.RefMTimer_Tick);



            this.timer1.Interval = 250;

            this.timer1.Tick += new EventHandler(this.timer1_Tick);



            this.AutoScaleMode = AutoScaleMode.Inherit;

            resources.ApplyResources(this, ActivationGuard.GetProtectedString(140));

            this.Controls.Add(this.toolStripContainer1);

            this.HideOnClose = true;

            this.Name = ActivationGuard.GetProtectedString(13432);

            this.Activated += new EventHandler(this.LadForm_Activated);

            this.FormClosing += new FormClosingEventHandler(this.LadForm_FormClosing);

            this.FormClosed += new FormClosedEventHandler(this.LadForm_FormClosed);

            this.Load += new EventHandler(this.LadForm_Load);

            this.VisibleChanged += new EventHandler(this.LadForm_VisibleChanged);

            this.Enter += new EventHandler(this.LadForm_Enter);

            this.Resize += new EventHandler(this.LadForm_Resize);

            this.toolStripContainer1.ContentPanel.ResumeLayout(false);

            this.toolStripContainer1.ContentPanel.PerformLayout();

            this.toolStripContainer1.ResumeLayout(false);

            this.toolStripContainer1.PerformLayout();

            this.Panel2.ResumeLayout(false);

            this.Panel2.PerformLayout();

            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();

            ((System.ComponentModel.ISupportInitialize)(this.DG)).EndInit();

            this.ResumeLayout(false);

        }



        /// <summary>
        /// Virtual-mode ladder grid. Its cells hold no values: every visible cell is drawn from the
        /// ladder model by DG_CellPainting through DrawPrint.
        /// </summary>
        public DataGridView DG;

        /// <summary>
        /// Drives RefMTimer_Tick. The CurDGVisible setter enables it only for the list view, and
        /// the tick turns it off again once the list is hidden.
        /// </summary>
        private Timer MonitorTimer;

        private ToolStripContainer toolStripContainer1;

        private ToolTip toolTip1;

        private Panel Panel2;

        private Splitter splitter1;

        /// <summary>
        /// Instruction list text. The InstList model holds this same reference from the constructor
        /// on.
        /// </summary>
        public TextBox txtInstList;

        /// <summary>
        /// Strip beside the list where UpdateInstListSteps draws step numbers and error marks.
        /// </summary>
        private PictureBox pictureBox1;





        private ContextMenuStrip contextMenuStrip1;

        private Timer timer1;

        /// <summary>
        /// Floating single-instruction entry box. ShowListInst places it over the current cell and
        /// txtInst_Leave commits its text.
        /// </summary>
        public ELSAREL.LorsaTix.PLCforms.InstructionInput txtInst;



        /// <summary>
        /// Last list scroll offset seen by UpdateInsList; a different offset triggers a redraw of
        /// the step numbers.
        /// </summary>
        int LastLadLines = 0;

        /// <summary>
        /// Set by pictureBox1's Paint event, because a repaint wipes numbers drawn outside Paint.
        /// UpdateInstListSteps clears it after a pass over a non-empty list.
        /// </summary>
        bool IsInstructionDrawed = false;



        private static Common.MultiLanguage.LangLadFormStruct langLadForm = Common.MultiLanguage.LangLadForm;

        /// <summary>
        /// Backing field of CurDGVisible. Writing it directly skips the panel, timer and caption
        /// updates that the property performs.
        /// </summary>
        public bool _CurDGVisible = true;



        /// <summary>
        /// Mouse drag mode. EditLine adds connection lines along the drag, DeleteLine deletes the
        /// node in each cell passed, and None leaves drags as plain selection.
        /// </summary>
        public EditLadEnum EditLad = EditLadEnum.None;

        /// <summary>
        /// When set, DrawPrint highlights selected cells even if only one is selected.
        /// DG_CellMouseClick clears it.
        /// </summary>
        public bool IsFind = false;



        #region PublicNode

        public DrawLadNode Draw;



        public LadRedoUndo ReUndo;

        #endregion



        private PLC thisPLC;



        private Ladder thisLad;

        private InstList thisInstList;



        public LadExpand LadExp;



        /// <summary>
        /// Width used for every column except the last, which gets three times this.
        /// MonothUpdateDGDate recomputes it in Fill mode and ZoomIn_Out scales it.
        /// </summary>
        public int DGColWidth;



        /// <summary>
        /// Copy of the list text taken right after a successful ladder-to-list conversion.
        /// </summary>
        private string _LastText = "";



        /// <summary>
        /// Periodic worker that runs mCycle, started and stopped through SetThreadDG.
        /// </summary>
        MyThread mpt;



        public Navigation LadNavigation;



        public int[] DRegShowDataType = new int[10000];



        private int cube = 0;



        /// <summary>
        /// Switches the view. True shows the grid and disables MonitorTimer; false shows the list
        /// panel and enables it. The caption is rebuilt either way.
        /// </summary>
        public bool CurDGVisible

        {

            get { return _CurDGVisible; }

            set

            {

                _CurDGVisible = value;

                this.Panel2.Visible = !value;

                this.DG.Visible = value;

                // Only the list view uses MonitorTimer, to redraw step numbers after the list
                // scrolls.
                this.MonitorTimer.Enabled = !value;

                ChangeFormText();

            }

        }



        /// <summary>
        /// Caption is the PLC name, a fixed separator string and the localized label of the current
        /// mode.
        /// </summary>
        public void ChangeFormText()

        {

            if (CurDGVisible)

                this.Text = thisPLC.Info.Name + ActivationGuard.GetProtectedString(9638) + langLadForm.LadEdit;

            else

                this.Text = thisPLC.Info.Name + ActivationGuard.GetProtectedString(9638) + langLadForm.InstEdit;

            // TabText copies the caption so the dock tab shows the same mode as the window.
            this.TabText = this.Text;

        }



        /// <summary>
        /// Aligns panel visibility with the current mode without going through the property, so
        /// MonitorTimer is left as it is, then tells the main form which mode is active.
        /// </summary>
        private void LadForm_Load(object sender, EventArgs e)

        {

            this.ChangeFormText();

            this.Panel2.Visible = !this.CurDGVisible ;

            this.DG.Visible = this.CurDGVisible;

            MainForm.GetInstance().ChooseLad_Inst(this.CurDGVisible);



            // DoubleBuffered is a protected member of Control, so it is set through reflection to
            // stop flicker while the owner-drawn cells repaint.
            Type type = DG.GetType();

            System.Reflection.PropertyInfo aProp = type.GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

            aProp.SetValue(DG, true, null);



        }



        #region Function



        /// <summary>

        /// 打印函数,显示所有文本,自动换页

        /// </summary>

        /// <param name="sender"></param>

        /// <param name="rect"></param>

        /// <returns></returns>

        public bool PrintTxt(object sender, ref Common.Printer.PrintEventArgs e)

        {

            // Prints the list text one page per call. It returns true while rows remain and stores
            // the next first row in e.FstRowIndex, so the caller calls again with the same e for
            // each further page.
            System.Drawing.Rectangle r2 = new System.Drawing.Rectangle();



            TextBox tb = (TextBox)sender;



            int LeftOrig, TopOrig;



            LeftOrig = e.Rect.Left;

            TopOrig = e.Rect.Top;

            r2.Y = TopOrig;



            // PageCount 0 marks the first call; the row range and page count are settled only
            // then.
            if (e.PageCount == 0)

            {

                // Keeps the end row inside the text's lines before the range is chosen.
                if (e.EndRowIndex > tb.Lines.Length - 1) e.EndRowIndex = tb.Lines.Length - 1;



                switch (e.PrintRange)

                {

                    case PrintRange.AllPages:

                        {

                            e.FstRowIndex = 0;

                            e.EndRowIndex = tb.Lines.Length - 1;

                            break;

                        }

                    case PrintRange.CurrentPage:

                        {

                            // CurrentPage starts at the caret's line and runs to the end, but it
                            // stops after one page (see the overflow check below).
                            e.FstRowIndex = AppHelper.GetCaretPosition(tb).Y;

                            e.EndRowIndex = tb.Lines.Length - 1;

                            break;

                        }

                    case PrintRange.Selection:

                        {

                            // Selection and SomePages keep whatever row range the caller put into
                            // e.
                            break;

                        }

                    case PrintRange.SomePages:

                        {

                            break;

                        }

                }





                // Example: 120 rows, 20 units each, on a 1000-unit page give 2400 / 1000 + 1 = 3
                // pages. Integer division rounds down and the +1 covers the remainder.
                e.PageCount = (e.EndRowIndex - e.FstRowIndex + 1) * (int)Common.Printer.CurStrSize.Height / e.Rect.Height + 1;

            }



            r2.Height = (int)Common.Printer.CurStrSize.Height;

            for (int i = e.FstRowIndex; i <= e.EndRowIndex; i++)

            {

                r2.X = LeftOrig;

                // Step numbers are drawn right-aligned, only for lines that hold an instruction.
                // The line text follows left-aligned in the same rectangle after two spaces.
                if (thisInstList.ArrInst[i].strInst != "") Common.Printer.DrawString(thisInstList.ArrInst[i].AccSteps.ToString(), r2, e.Graphics, Common.Printer.AlignmentEnum.Right, Common.Printer.AlignmentEnum.Middle);

                Common.Printer.DrawString("  " + tb.Lines[i], r2, e.Graphics, Common.Printer.AlignmentEnum.Left, Common.Printer.AlignmentEnum.Middle);



                // Y is recomputed from the number of rows drawn on this page rather than added to,
                // so it is always TopOrig plus height times that count.
                r2.Y = TopOrig + (int)Common.Printer.CurStrSize.Height * (i - e.FstRowIndex + 1);

                // Past the bottom margin, CurrentPage ends printing. Other ranges save the next
                // row and return true for another page, or fall through to false when no rows
                // remain.
                if (r2.Y > e.Rect.Bottom)

                {

                    if (e.PrintRange == System.Drawing.Printing.PrintRange.CurrentPage) { return false; } else { e.FstRowIndex = i + 1; if (e.FstRowIndex <= e.EndRowIndex) return true; }

                }



            }



            return false;

        }



        /// <summary>

        /// 打印函数,显示DataGridView文本,自动换页

        /// </summary>

        /// <param name="sender"></param>

        /// <param name="rect"></param>

        /// <returns></returns>

        public bool PrintDG(object sender, ref Common.Printer.PrintEventArgs e)

        {

            // Grid counterpart of PrintTxt with the same one-page-per-call contract. Rows hidden
            // by folding are skipped, and each row uses the ladder's row height.
            System.Drawing.Rectangle r2 = new System.Drawing.Rectangle();



            DataGridView dg = (DataGridView)sender;



            DataGridViewSelectedCellCollection cells;



            int LeftOrig, TopOrig, ColHeadWidth;



            // Each row's fold tag is drawn in a rectangle shifted left from this starting X by
            // r2's current width.
            LeftOrig = (int)(e.Rect.Left*1.5);

            TopOrig = e.Rect.Top;

            // Width change for each column, the width difference spread over 12. It is kept at
            // zero or below, so columns shrink on a page narrower than the grid and never widen.
            // Example: a 900-wide page and a 1020-wide grid give -120 / 12 = -10 per column.
            ColHeadWidth = (e.Rect.Width - dg.Width) / 12;

            if (ColHeadWidth > 0) ColHeadWidth = 0;

            r2.Y = TopOrig;



            if (e.PageCount == 0)

            {

                // Keeps the end row inside the ladder model's rows.
                if (e.EndRowIndex > thisPLC.XCLad.RowCount - 1) e.EndRowIndex = thisPLC.XCLad.RowCount - 1;



                switch (e.PrintRange)

                {

                    case PrintRange.AllPages:

                        {

                            e.FstRowIndex = 0;

                            e.EndRowIndex = thisPLC.XCLad.RowCount - 1;

                            break;

                        }

                    case PrintRange.CurrentPage:

                        {

                            // CurrentPage starts at the grid's current row; it needs a current row
                            // to exist.
                            e.FstRowIndex = dg.CurrentRow.Index;

                            e.EndRowIndex = thisPLC.XCLad.RowCount - 1;

                            break;

                        }

                    case PrintRange.Selection:

                        {

                            cells = dg.SelectedCells;

                            break;

                        }

                    case PrintRange.SomePages:

                        {

                            break;

                        }





                }



                // Counts pages by walking the visible rows. A page is counted each time the
                // running height passes the bottom, and once more at the last row if it did not
                // overflow.
                int CurHeight = TopOrig;

                e.PageCount =0;

                for (int i = e.FstRowIndex; i <= e.EndRowIndex; i++)

                {

                    if (dg.Rows[i].Visible)

                    {

                        CurHeight += thisLad.DGRowHeight;

                        if (CurHeight > e.Rect.Bottom)

                        {

                            CurHeight = TopOrig;

                            e.PageCount++;

                        }else if(i == e.EndRowIndex)e.PageCount++;

                    }

                }

            }



            for (int i = e.FstRowIndex; i <= e.EndRowIndex; i++)

            {

                if (dg.Rows[i].Visible)

                {

                    r2.X = LeftOrig;

                    r2.Height = thisLad.DGRowHeight;

                    Rectangle r1 = r2;

                    r1.X = r2.X - r2.Width;



                    // Fold tag for the row, drawn with a white background for paper.
                    LadExp.DrawTagColor(e.Graphics, r1 , i, Color.White);

                    for (int j = 0; j < thisPLC.XCLad.ColCount; j++)

                    {

                        r2.Width = dg.Columns[j].Width+ColHeadWidth;

                        // IsPrint true gives a white background and no selection or focus marks.
                        DrawPrint(i, j, e.Graphics, r2, true);

                        r2.X += dg.Columns[j].Width + ColHeadWidth;

                    }



                    r2.Y += thisLad.DGRowHeight;

                    if (r2.Y > e.Rect.Bottom)

                    {

                        if (e.PrintRange == System.Drawing.Printing.PrintRange.CurrentPage) { return false; } else { e.FstRowIndex = i + 1; if (e.FstRowIndex <= e.EndRowIndex) return true; }

                    }

                }

            }

            return false;



        }



        /// <summary>
        /// Shared cell painter for screen and print. It fills the background, draws the node or
        /// connection line through Draw and, on screen only, adds the selection highlight and focus
        /// box. Column 0 and the last column also get vertical rail lines.
        /// </summary>
        private void DrawPrint(int mRowIndex, int mColIndex, Graphics g, Rectangle mRect, bool IsPrint)

        {

            Pen pen = new Pen(Color.Empty, 1);



            // Draw is handed this Graphics before any drawing call, so its output goes to this
            // cell or printer page.
            if (Draw != null) Draw.ReSetGraphics(g);

            // On screen the background brush comes from the config of the row's head node in
            // LadExp; printing always uses white.
            if (!IsPrint) g.FillRectangle(LadExp.GetHeadNode(mRowIndex).Config.NodeBrush, mRect); else

                g.FillRectangle(Brushes.White, mRect);

            if (!IsPrint)

            {

                // The dark blue highlight with white text appears only with more than one cell
                // selected or in find mode, and only when no line-drawing mode is active. A single
                // selected cell relies on the dashed focus box.
                if ((DG.SelectedCells.Count > 1 || this.IsFind) && DG[mColIndex, mRowIndex].Selected && this.EditLad== EditLadEnum.None)

                {

                    pen.Color = Color.DarkBlue;

                    g.FillRectangle(pen.Brush, mRect.X, mRect.Y, mRect.Width, mRect.Height);



                    Draw.ForeColor = Color.White;

                }

                else Draw.ForeColor = Color.Black;

            }





            // An operand longer than one character that starts with 'S', in column 0 or column 11,
            // goes to DrawReg. While monitoring, DrawReg recolors matching nodes in LadExp's tree.
            string strOpera = thisLad[mRowIndex, 0].GetStrOperand(0);

            if (strOpera.Length > 1)

                if (strOpera[0] == 'S')

                {

                    DrawReg(strOpera, true, thisLad[mRowIndex, 0]);

                }

            strOpera = thisLad[mRowIndex, 11].GetStrOperand(0);

            if (strOpera.Length > 1)

                if (strOpera[0] == 'S')

                {

                    DrawReg(strOpera, true, thisLad[mRowIndex, 11]);

                }

            // Comment rows are drawn from column 0. X comes from column 0's display rectangle in
            // the grid, so the comment starts at the row's left edge whichever cell is being
            // painted.
            if (this.thisLad[mRowIndex, 0].NodeType == NodeTypeEnum.ND_COMMENT)

            {

                Rectangle r = mRect;

                r.X = DG.GetCellDisplayRectangle(0, DG.FirstDisplayedScrollingRowIndex, false).X;

                Draw.DrawFunc(mRowIndex, 0, r);

            }

            else if (thisLad.LadNodes[mRowIndex, mColIndex].NodeType != NodeTypeEnum.ND_NONE || thisLad.LadNodes[mRowIndex, mColIndex].ConnectLineType != ConnectLineTypeEnum.NONE)

            {

                // Other cells are drawn only when they hold a node or a connection line; empty
                // cells keep the background.
                Draw.DrawFunc(mRowIndex, mColIndex, mRect);

            }



            if (!IsPrint)

            {

                // Dashed gray box around the current cell, one pixel smaller so it stays inside
                // the cell bounds.
                if (DG.CurrentCell != null && DG.CurrentCell.ColumnIndex == mColIndex && DG.CurrentCell.RowIndex == mRowIndex)

                {

                    pen.Color = Color.Gray;

                    pen.DashStyle = DashStyle.Dash;

                    g.DrawRectangle(pen, mRect.X, mRect.Y, mRect.Width - 1, mRect.Height - 1);

                }

            }



            // Rail lines: at the left edge of column 0, and two pixels inside the right edge of
            // the last column so the line stays visible within the cell.
            if (mColIndex == 0 || mColIndex == DG.Columns.Count - 1)

            {

                int atX;

                if (mColIndex == 0)

                {

                    atX = mRect.Left;

                }

                else

                {

                    atX = mRect.Right - 2;

                }

                pen.Color = Color.Black;

                pen.DashStyle = DashStyle.Solid;

                g.DrawLine(pen, atX, mRect.Top, atX, mRect.Bottom);

            }



        }







        /// <summary>
        /// The column header row (-1) is left to the grid. The row-header column is painted by
        /// LadExp as the fold tag and every other cell by DrawPrint. Handled = true stops the
        /// grid's default painting, which in virtual mode would have no values to show.
        /// </summary>
        private void DG_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)

        {

            if (e.RowIndex == -1) return;



            if (e.ColumnIndex == -1) LadExp.DrawTag(e.Graphics, e.CellBounds, e.RowIndex); else 

            DrawPrint(e.RowIndex, e.ColumnIndex, e.Graphics, e.CellBounds ,false);



            e.Handled = true;

        }



        private void DG_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)

        {

        }



        /// <summary>
        /// Resizing the grid recomputes column widths from its new width.
        /// </summary>
        private void DG_Resize(object sender, EventArgs e)

        {

            MonothUpdateDGDate();

        }



        private void LadForm_Resize(object sender, EventArgs e)

        {

        }



        /// <summary>
        /// In Fill mode the width is split into ColumnCount + 2 shares: each column gets one and
        /// the last gets three. Example: 12 columns on a 700-wide grid give 700 / 14 = 50, so
        /// eleven columns of 50 and a last one of 150. Outside Fill the current DGColWidth is
        /// applied again.
        /// </summary>
        private void MonothUpdateDGDate()

        {

            // With no columns yet, the write to the last column below would index -1.
            if (DG.ColumnCount == 0) return; 

            if (DG.AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill)

            {

                DGColWidth = (DG.Width) / (DG.ColumnCount + 2);

            }



            for (int i = 0; i < DG.ColumnCount - 1; i++)

            {

                DG.Columns[i].Width = DGColWidth;

            }

            DG.Columns[DG.ColumnCount - 1].Width = 3 * DGColWidth;



        }



        /// <summary>

        /// (自动设置行高列宽失效)

        /// 当AutoSizeColumnsMode和AutoSizeRowsMode都设为None时

        ///  可以设置行高和列宽.列宽支持百分比和固定两种,推荐百分比

        ///   行高只支持固定

        /// 当AutoSizeColumnsMode设为Fill时,禁用列宽设置(设置无效),按内部设置.

        /// 当AutoSizeRowsMode设置为任何值都自动设置行高

        ///  优先级DisplayedCells > Fill > ColumnHeaders > AllCells > AllHeaders  

        /// 自动设置表示不支持百分比./即只支持Fill

        /// 自动设置时,源中设置的百分比没有用处

        /// </summary>

        /// <param name="auto"></param>

        public void AutoSizeRowColumns(bool auto)

        {

            // Auto mode uses Fill and blocks user column resizing. Unless comments are shown, the
            // row height goes back to 50 and ResizeDGHeight applies it to every model row. Manual
            // mode turns Fill off and allows resizing.
            if (auto)

            {

                DG.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

                DG.AllowUserToResizeColumns = false;



                if (!this.Draw.IsShowComment)

                {

                    thisLad.DGRowHeight = 50;

                    thisLad.ResizeDGHeight(thisLad.RowCount);

                }



            }

            else

            {



                DG.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

                DG.AllowUserToResizeColumns = true;

            }

        }





        /// <summary>

        /// 缩小有限制.自动按比例缩小.

        /// </summary>

        /// <param name="z"></param>

        public void ZoomIn_Out(double z)

        {

            // In Fill mode MonothUpdateDGDate recomputes the width from the grid, so a zoomed
            // column width lasts only in manual mode.
            DGColWidth = (int)(DGColWidth * z);

            MonothUpdateDGDate();



            // Rows scale only while the new height would stay above 10. Example: 50 with z = 0.5
            // becomes 25; 20 with z = 0.5 would give 10 and is refused.
            if (thisLad.DGRowHeight * z >10) 

            {

                thisLad.DGRowHeight = (int)(thisLad.DGRowHeight * z);

                thisLad.ResizeDGHeight(thisLad.RowCount);

            }



        }





        /// <summary>
        /// Sizes the entry box to its text: at least 220, otherwise the measured width plus 10.
        /// Runs of three spaces are measured as four. If the box would reach past its parent's
        /// right edge, it is moved left to end 10 short of it.
        /// </summary>
        private void ReSizetxtInst()

        {

            int ret;

            Graphics graphics = txtInst.CreateGraphics();



            string strInt = txtInst.Text.Replace("   ", "    ");

            SizeF size = graphics.MeasureString(strInt, txtInst.Font);

            if (size.Width < 220) ret = 220; else ret = (int)(size.Width + 10);



            txtInst.Width = ret;

            if (!(txtInst.Left + ret < txtInst.Parent.Right))

                txtInst.Left = txtInst.Parent.Right - ret - 10;

        }



        private void txtInst_KeyDown(object sender, KeyEventArgs e)

        {



            // Enter normalizes the full-width parenthesis, restores upper-case input with IME off
            // and hides the box. The commit itself happens in txtInst_Leave, raised as focus moves
            // to DG.
            if (e.KeyCode == Keys.Return)

            {

                txtInst.Text = txtInst.Text.Replace("（", "(");

                txtInst.ImeMode = System.Windows.Forms.ImeMode.Close;

                txtInst.CharacterCasing = CharacterCasing.Upper;

                txtInst.Visible = false;

                DG.Focus();

            }

            else if (e.KeyCode == Keys.Escape)

            {

                // The text is emptied before hiding, so txtInst_Leave finds nothing to commit.
                txtInst.Text = "";

                txtInst.Visible = false;

            }

            else if (e.KeyCode == Keys.Tab)

            {

                // Tab is swallowed and selects the first space-separated word, so the mnemonic can
                // be retyped. Example: "OUT Y0" selects "OUT".
                e.Handled = true;

                string[] atr = txtInst.Text.Split(new char[] { ' ' });

                int pos = txtInst.Text.IndexOf(atr[0]);

                txtInst.SelectionStart = pos;

                txtInst.SelectionLength = atr[0].Length;

            }



        }





        /// <summary>

        /// 编辑单个指令函数,外部接口

        /// </summary>

        /// <param name="strInst"></param>

        /// <param name="RowIndex"></param>

        /// <param name="ColIndex"></param>

        public void EditOneInst(string strInst, int RowIndex, int ColIndex)

        {

            // Out-of-range coordinates do nothing; otherwise the cell is made current and the edit
            // goes through the overload below.
            if (RowIndex < thisLad.RowCount && RowIndex > -1 && ColIndex < thisLad.ColCount && ColIndex > -1)

            {

                DG.CurrentCell = DG[ColIndex, RowIndex];



                this.EditOneInst(strInst);



            }



        }



        /// <summary>

        /// 编辑单个指令函数,外部接口,支持单个\多个指令

        /// </summary>

        /// <param name="strInst"></param>

        public void EditOneInst(string strInst)

        {

            // Replaces the node at the current cell with the instruction text. It remembers the
            // old text, deletes the old node, edits, then fixes placement, steps, undo and the
            // save flag.
            string SrcStrNd = "";

            string DstStrNd = "";

            

            int mRowIndex = DG.CurrentCell.RowIndex;

            // Editing the last grid row adds a model row, so another row follows it.
            if (DG.CurrentCell.RowIndex == DG.RowCount - 1)

                thisLad.RowCount += 1;



            // When IsRightCompareLadNode holds, the edit moves one column left so it applies to
            // the compare node's left cell.
            if (thisLad.LadNodes[DG.CurrentCell.RowIndex ,DG.CurrentCell.ColumnIndex].IsRightCompareLadNode()) 

                DG.CurrentCell = DG[DG.CurrentCell.ColumnIndex-1,DG.CurrentCell.RowIndex];



            if (thisLad[DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex].IsExistLadNode())

            {

                // Instruction text before the edit; it stays empty when the cell held no node.
                SrcStrNd = thisLad[DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex].GetStrInstList();

            }

            



            // The old node is removed first, so EditLadNode writes into a clear cell.
            thisLad.DelLadNode(DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex, false);



                ErrCodeEnum err = thisLad.EditLadNode(DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex, strInst);

                ErrMsgStruct ar;

                // A true result from InitErrMsg means there is a message to log; only on false is
                // the new text read back.
                if (ErrMsgStruct.InitErrMsg(out ar, ErrRankEnum.CommonErr, err, this.Text, 0, DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex, (object)thisLad))

                {

                    AppHelper.LogErrorStruct(ar);

                }

                else

                {

                    DstStrNd = thisLad[DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex].GetStrInstList();

                    // UpdateInstDataZone gets the old and new text only when an existing
                    // instruction changed into a different one; new or emptied cells skip it.
                    if (SrcStrNd != DstStrNd && DstStrNd != "" && SrcStrNd != "")

                       thisPLC.XCLad.DataExtend.UpdateInstDataZone(SrcStrNd, DstStrNd);

                }



                // Fills a connection line from the next column to the row's end. The only case
                // skipped is a failed edit that left a label or comment node.
                if (err == ErrCodeEnum.OK || !thisLad.LadNodes[DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex].IsLabel_Comment()) thisLad.MakeLineToLast(DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex + 1);

                // Output nodes are moved to the row's end and label or comment nodes to its start.
                // The second move is tried only if the first did nothing. If either moved, the
                // current cell jumps to the last column.
                if (thisLad.MoveOutNodeToEnd(DG.CurrentCell.RowIndex,DG.CurrentCell.ColumnIndex) || thisLad.MoveLabel_CommentNodeToFirst(DG.CurrentCell.RowIndex,DG.CurrentCell.ColumnIndex) ) 

                    DG.CurrentCell = DG[DG.Columns.Count - 1, DG.CurrentCell.RowIndex];

                // After the edit, a left compare cell moves the cursor one column right, onto the
                // compare node's other half.
                if (thisLad.LadNodes[DG.CurrentCell.RowIndex,DG.CurrentCell.ColumnIndex].IsLeftCompareLadNode())

                    DG.CurrentCell = DG[DG.CurrentCell.ColumnIndex + 1 ,DG.CurrentCell.RowIndex];

                // Steps are recomputed from the row saved before the cursor moved, and row headers
                // are rewritten only when that pass returns true.
                if (thisLad.UpdateLadNodesAccSteps(mRowIndex,true ))UpdateDGSteps(mRowIndex);



                DG.Refresh();

            // An undo point and the save flag are set only when the instruction text changed. A
            // failed edit on a blank cell leaves both strings empty and records nothing.
            if (SrcStrNd != DstStrNd)

            {

                ReUndo.NewChange();

                PLCProject.SetNeedSave_Backup(PrjChangeEnum.ProgramEdit ,true );



            }





        }





        /// <summary>
        /// Rewrites row-header step numbers from mRowIndex down. A row shows its accumulated steps
        /// only when the next row's value is higher, so rows that add no steps stay blank, and
        /// hidden rows are blank too. Example: AccSteps 0, 3, 3, 5 on four rows give headers "0",
        /// "", "3", "".
        /// </summary>
        public void UpdateDGSteps(int mRowIndex)

        {

            int n = -1;

            for (int i = mRowIndex; i < DG.RowCount; i++)

            {

                if (i + 1 < DG.RowCount)

                {

                    if (thisLad.LadNodesStep[i + 1].AccSteps - thisLad.LadNodesStep[i].AccSteps > 0)

                    {

                        if(this.thisLad.LadNodesStep[i].Visible)

                        {

                            DG.Rows[i].HeaderCell.Value = thisLad.LadNodesStep[i].AccSteps.ToString();

                        }

                        else

                        {

                            DG.Rows[i].HeaderCell.Value ="";

                        }

                        n = i + 1;

                    }

                    else

                    {

                        DG.Rows[i].HeaderCell.Value = "";

                    }

                }

                else

                {



                    DG.Rows[i].HeaderCell.Value = "";



                }

            }



            // The row after the last numbered one is blanked once more after the loop.
            if (n != -1) DG.Rows[n].HeaderCell.Value = "";



            // The status bar total is the AccSteps of the entry at Count - 2 of LadNodesStep.
            MainForm.GetInstance().ShowSBarSteps(thisLad.LadNodesStep[(int)thisLad.LadNodesStep.Count - 2].AccSteps);

        }





        /// <summary>
        /// Commits the entry box whenever it loses focus with text. It edits the cell, clears the
        /// box, may open the register comment dialog at the box's position, then moves one cell
        /// right.
        /// </summary>
        private void txtInst_Leave(object sender, EventArgs e)

        {

            

            this.txtInst.Visible =false;

            if (this.txtInst.Text != "")

            {

               

                EditOneInst(txtInst.Text);

                this.txtInst.Text = "";

                // When GetShowComments is on, each committed instruction is followed by the
                // comment dialog for the node now at the current cell.
                if (global::RegCommentForm.GetShowComments())

                {

                    LadNode curNode = thisLad.LadNodes[DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex];

                    using (global::RegCommentForm ladIIFrm = new global::RegCommentForm(thisPLC, curNode))

                    {



                        Point p = this.PointToScreen(new Point(txtInst.Left, txtInst.Top));

                        ladIIFrm.Location = p;

                        ladIIFrm.ShowDialog();

                    }



                }



                // At the last column of the last row a model row is added first, so a row exists
                // below when MoveGridCell runs.
                if (DG.CurrentCell.ColumnIndex == DG.Columns.Count - 1)

                {

                    if (DG.CurrentCell.RowIndex == DG.RowCount - 1)

                        thisLad.RowCount += 1;

                }



                AppHelper.MoveGridCell(DG, Keys.Right);



            }

        }





        /// <summary>
        /// Routes an edit command to the ladder or to the list, whichever view is shown. Keys, menu
        /// items and outside callers all go through here.
        /// </summary>
        public void EditLad_Inst(EditOptEnum opt)

        {

            if (this.CurDGVisible)

            {

                EditLadOpt(opt);

            }

            else

            {

                EditInstOpt(opt);

            }

        }



        /// <summary>
        /// List-view commands map onto the text box's own clipboard and undo operations.
        /// </summary>
        private void EditInstOpt(EditOptEnum opt)

        {

            switch (opt)

            {

                case EditOptEnum.SelAll:

                    {

                        txtInstList.SelectAll();

                        break;

                    }

                case EditOptEnum.Copy:

                    {

                        txtInstList.Copy();

                        break;

                    }

                case EditOptEnum.Paste:

                    {

                        txtInstList.Paste();

                        break;

                    }

                case EditOptEnum.Cut:

                    {

                        txtInstList.Cut();

                        break;

                    }

                case EditOptEnum.Del:

                    {

                        // Delete is done as Cut, then the clipboard's earlier text is put back, or
                        // the clipboard is cleared if it held none. Deleting therefore leaves the
                        // clipboard text unchanged.
                        string s = Clipboard.GetText();

                        txtInstList.Cut();

                        if (s.Length > 0) Clipboard.SetText(s); else Clipboard.Clear();

                        break;

                    }

                case EditOptEnum.Redo://重复操作

                    {

                        txtInstList.Undo();

                        break;

                    }

                case EditOptEnum.Undo://撤消操作

                    {

                        txtInstList.Undo();

                        break;

                    }

            }

        }



        /// <summary>
        /// Every key release updates the caret position in the status bar. A key with no Ctrl,
        /// Shift or Alt re-parses the caret's line, logs any error, redraws step numbers unless it
        /// was an arrow key, and marks the project changed. Ctrl+A selects all.
        /// </summary>
        private void txtInstList_KeyUp(object sender, KeyEventArgs e)

        {

            ShowCurrentMsg();



            e.Handled = true;



            if (!e.Control && !e.Shift && !e.Alt)

            {

                ErrMsgStruct er;

                Point Cpoint = AppHelper.GetCaretPosition(txtInstList);



                ErrCodeEnum err = thisInstList.EditInstList(Cpoint.Y);



                // The list passes 1 with the line and -1, where ladder messages pass 0 with row
                // and column.
                if (ErrMsgStruct.InitErrMsg(out er, ErrRankEnum.CommonErr, err, this.Text, 1, Cpoint.Y, -1, thisInstList)) AppHelper.LogErrorStruct(er);

                txtInstList.Focus();     // Mono's TabControl takes the focus when the output pane turns to its message page



                if (e.KeyCode != Keys.Left && e.KeyCode != Keys.Right && e.KeyCode != Keys.Up && e.KeyCode != Keys.Down) UpdateInstListSteps();

                PLCProject.SetNeedSave_Backup(PrjChangeEnum.ProgramEdit, true);

            }

            else  if (e.Control && e.KeyCode == Keys.A)

            {

                EditInstOpt(EditOptEnum.SelAll);

            }



        }



        /// <summary>

        /// 在指令表左侧绘制步号,错误行显示标记

        /// </summary>

        public void UpdateInstListSteps()

        {

            // Draws step numbers in green, or a red mark for lines with errors, beside each
            // visible line. It paints straight onto pictureBox1 rather than in its Paint event, so
            // a repaint of the box wipes them; IsInstructionDrawed tracks that.
            Graphics g = pictureBox1.CreateGraphics();

            float lineHeight = AppHelper.GetLineHeight(txtInstList);

            float y = 0f;

            int lineCount = 0;

            int firstLine = 0;

            SolidBrush stepBrush = new SolidBrush(Color.Green);

            Brush backBrush = new SolidBrush(pictureBox1.BackColor);



            g.FillRectangle(backBrush, 0f, 0f, 100f, (float)txtInstList.Height);     // the numbers drawn at the previous scroll offset

            if (thisInstList.ArrInst.Count > 0)

            {

                // AppHelper.GetLineCount on the list gives the first line to draw.
                firstLine = AppHelper.GetLineCount(txtInstList);

                lineCount = (int)(txtInstList.Height / lineHeight) + 1;     // and the part-visible line below them

                // A list shorter than a screen draws Count - 1 lines and clears the strip below
                // them. Example: 5 entries with room for 30 lines draw 4 and clear from 3 ×
                // lineHeight down.
                if (thisInstList.ArrInst.Count < lineCount)

                {

                    lineCount = thisInstList.ArrInst.Count - 1;

                    g.FillRectangle(backBrush, 0f, (lineCount - 1) * lineHeight, 100f, (float)txtInstList.Height);

                }



                // Any exception ends the pass quietly; numbers drawn before it stay on screen.
                try

                {

                    for (int i = firstLine; i < lineCount + firstLine; i++)

                    {

                        y = lineHeight * i - Math.Abs(txtInstList.GetPositionFromCharIndex(0).Y);     // the list may be scrolled by part of a line (Mono)

                        g.FillRectangle(backBrush, 0f, y, 100f, (float)txtInstList.Font.Height);

                        if (thisInstList.ArrInst[i].Err != ErrCodeEnum.OK)

                        {

                            // After an error mark the brush is set to SteelBlue, so step numbers
                            // drawn after the first error line use SteelBlue instead of green.
                            stepBrush.Color = Color.Red;

                            g.DrawString(ActivationGuard.GetProtectedString(13450), txtInstList.Font, stepBrush, 40f, y);

                            stepBrush.Color = Color.SteelBlue;

                        }

                        else if (thisInstList.ArrInst[i].strInst != "")

                        {

                            g.DrawString(thisInstList.ArrInst[i].AccSteps.ToString(), txtInstList.Font, stepBrush, 5f, y);

                        }

                    }

                }

                catch (Exception)

                {

                }



                IsInstructionDrawed = false;

            }



            // The status bar total is the AccSteps of the last list entry.
            if (thisInstList.ArrInst.Count > 0) MainForm.GetInstance().ShowSBarSteps(thisInstList.ArrInst[thisInstList.ArrInst.Count - 1].AccSteps);

        }



        private void txtInstList_Click(object sender, EventArgs e)

        {

            ShowCurrentMsg();

        }



        private void txtInstList_Resize(object sender, EventArgs e)

        {

        }



        private void txtInstList_MouseDown(object sender, MouseEventArgs e)

        {

            UpdateInstListSteps();

        }



        private void pictureBox1_Paint(object sender, PaintEventArgs e)

        {

            IsInstructionDrawed = true;

        }



        private void txtInstList_VisibleChanged(object sender, EventArgs e)

        {

            // Showing the list polls scrolling every 100 ms. Hiding it while monitoring sets 500
            // ms, and the next tick then turns the timer off because the list is hidden.
            if (txtInstList.Visible)

            {

                MonitorTimer.Interval = 100;

                MonitorTimer.Enabled = true;

            }

            else if (thisLad.IsMonitor)

            {

                MonitorTimer.Interval = 500;

                MonitorTimer.Enabled = true;

            }

        }



        /// <summary>

        /// 指令表滚动或重绘后刷新步号

        /// </summary>

        private void UpdateInsList()

        {

            // Redraws only when the scroll offset moved or the strip was repainted since the last
            // pass, which keeps the 100 ms tick cheap.
            int scrollY = Math.Abs(txtInstList.GetPositionFromCharIndex(0).Y);     // the scroll offset, not the first line: Mono scrolls by part of a line

            if (LastLadLines != scrollY || IsInstructionDrawed)

            {

                LastLadLines = scrollY;

                UpdateInstListSteps();

            }

        }





        /// <summary>

        /// 编辑梯形图.自动刷新步号

        /// </summary>

        /// <param name="opt"></param>

        private void EditLadOpt(EditOptEnum opt)

        {

            // Ladder-view commands. Paste and cut renumber headers from row 0 because they can
            // touch any row. Row insert and delete are refused when the current row's block head
            // is locked.
            switch (opt)

            {



                case EditOptEnum.SelAll:

                    {

                        DG.SelectAll();

                        break;

                    }

                case EditOptEnum.Copy:

                    {

                        AppHelper.ShowErrorCode(thisLad.CopyMultiNodes());

                        break;

                    }

                case EditOptEnum.Paste:

                    {

                        AppHelper.ShowErrorCode(thisLad.PasteMultiNodes(DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex));

                        UpdateDGSteps(0);

                        DG.Refresh();

                        break;

                    }

                case EditOptEnum.Cut:

                    {

                        AppHelper.ShowErrorCode(thisLad.CutMultiNodes());

                        UpdateDGSteps(0);

                        DG.Refresh();

                        break;

                    }

                case EditOptEnum.Del:

                    {

                        // DeleteMultiNodes removes the selected nodes, renumbers and moves the
                        // cursor right.
                        DeleteMultiNodes();

                        break;

                    }

                case EditOptEnum.Redo://重复操作

                    {

                        ReUndo.Redo();

                        break;

                    }

                case EditOptEnum.Undo://撤消操作

                    {

                        ReUndo.Undo();

                        break;

                    }

                case EditOptEnum.InsertOneRow:

                    {

                        if (LadExp.GetHeadNode(DG.CurrentCell.RowIndex).Config.IsLock)

                            return;

                        InsertRows(1);

                        break;

                    }

                case EditOptEnum.DelOneRow:

                    {

                        if (LadExp.GetHeadNode(DG.CurrentCell.RowIndex).Config.IsLock)

                            return;

                        DeleteRows(1);



                        break;

                    }

            }





        }





        /// <summary>
        /// Key map for the grid. Enter opens the existing instruction, a letter or ';' starts a new
        /// one in the entry box, and Ctrl shortcuts go through EditLad_Inst. Function keys add
        /// instructions or lines, and Space or Shift+Delete insert or remove a row.
        /// </summary>
        private void DG_KeyDown(object sender, KeyEventArgs e)

        {

            string str = "";

            // Enter opens only cells whose NodeType is above ND_NONE + 1 in the enum order.
            if (e.KeyCode == Keys.Return && thisLad [DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex].NodeType > NodeTypeEnum.ND_NONE + 1)

            {

                str = thisLad[DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex].GetStrInstList();

                ShowListInst(str);

                e.Handled = true;

            }

            else if (!e.Control && e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z)

            {

                // The typed letter is passed on to ShowListInst, which types a one-character text
                // as a keystroke.
                ShowListInst(e.KeyCode.ToString());

            }

            else if (e.KeyCode == Keys.OemSemicolon) ShowListInst("；");

            else if (!e.Shift && e.KeyCode == Keys.Delete)

            {

                EditLad_Inst(EditOptEnum.Del);

            }

            else if (e.Control && e.KeyCode == Keys.C)

            {

               EditLad_Inst(EditOptEnum.Copy);

            

            }

            else if (e.Control && e.KeyCode == Keys.X)

            {

                EditLad_Inst(EditOptEnum.Cut);

            }

            else if (e.Control && e.KeyCode == Keys.V)

            {

                EditLad_Inst(EditOptEnum.Paste);



            }

               else if (e.Control && e.KeyCode == Keys.A)

            {

                EditLad_Inst(EditOptEnum.SelAll);

            }



               else if (e.Control && e.KeyCode == Keys.Z)

               {

                   EditLad_Inst(EditOptEnum.Undo);

               }

               else if (e.Control && e.KeyCode == Keys.Y)

               {

                   EditLad_Inst(EditOptEnum.Redo);

               }

               else if (e.Control && e.KeyCode == Keys.Q)

            {

                this.DG.CurrentCell.ToolTipText=this.thisLad.LadNodes[DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex].ShowNodeMsg(thisPLC) ;

            }

            else if (e.KeyCode == Keys.Right && DG.CurrentCell.ColumnIndex == DG.Columns.Count - 1

                        ||e.KeyCode == Keys.Left && DG.CurrentCell.ColumnIndex == 0)

            {



                // Wrapping past a row's first or last column happens only with a single selected
                // cell; otherwise the grid handles the arrow key itself.
                if (DG.SelectedCells.Count == 1)

                {

                    AppHelper.MoveGridCell(DG, e.KeyCode);

                    e.Handled = true;

                }



            }



            else if (!e.Shift && e.KeyCode == Keys.F5)

            {

                // F5, F6, F9 and F10 insert fixed mnemonics through the main form, with Shift
                // choosing the second mnemonic of each pair. F12 adds a line and Shift+F12 deletes
                // a node.
                MainForm.GetInstance().AddInst(sender, e, "LD");

            }

            else if (e.Shift && e.KeyCode == Keys.F5)

            {

                MainForm.GetInstance().AddInst(sender, e, "LDI");

            }

            else if (!e.Shift && e.KeyCode == Keys.F6)

            {

                MainForm.GetInstance().AddInst(sender, e, "LDP");

            }

            else if (e.Shift && e.KeyCode == Keys.F6)

            {

                MainForm.GetInstance().AddInst(sender, e, "LDF");

            }

            else if (!e.Shift && e.KeyCode == Keys.F12)

            {

                MainForm.GetInstance().AddLine(sender, e);

            }

            else if (e.Shift && e.KeyCode == Keys.F12)

            {

                MainForm.GetInstance().DelNode(sender, e);

            }

            else if (!e.Shift && e.KeyCode == Keys.F7)

            {

                // F7 and F8 add horizontal or vertical lines on every selected cell; with Shift
                // they remove them.
                EditMultiConnectLines(true, true);

            }

            else if (e.Shift && e.KeyCode == Keys.F7)

            {

                EditMultiConnectLines(true, false);

            }

            else if (!e.Shift && e.KeyCode == Keys.F8)

            {

                EditMultiConnectLines(false, true);

            }

            else if (e.Shift && e.KeyCode == Keys.F8)

            {

                EditMultiConnectLines(false, false);

            }

            else if (!e.Shift && e.KeyCode == Keys.F9)

            {

                MainForm.GetInstance().AddInst(sender, e, "OUT");

            }

            else if (!e.Shift && e.KeyCode == Keys.F11)

            {

                MainForm.GetInstance().AddBOX(sender, e);

            }

            else if (!e.Shift && e.KeyCode == Keys.F10)

            {

                MainForm.GetInstance().AddInst(sender, e, "SET");

            }

            else if (e.Shift && e.KeyCode == Keys.F10)

            {

                MainForm.GetInstance().AddInst(sender, e, "RST");

            }

            else if (e.Control && e.KeyCode == Keys.Space)

            {

                // Ctrl+Space inserts one node and shifts the others; plain Space inserts a whole
                // row.
                InsertOneNode();

            }

            else if (!e.Control && e.KeyCode == Keys.Space)

            {

                EditLad_Inst(EditOptEnum.InsertOneRow);

            }

            else if (e.Shift && e.KeyCode == Keys.Delete)

            {

                EditLad_Inst(EditOptEnum.DelOneRow);

            }





        }



        /// <summary>
        /// Stores the instruction index on the entry box before opening it with the text.
        /// </summary>
        public void ShowListInst(string s ,int InstIndex)

        {

            txtInst.InstIndex = InstIndex;

            ShowListInst(s);

        }



        /// <summary>

        /// 显示字母开头的指令清单

        /// </summary>

        /// <param name="s"></param>

        public void ShowListInst(string s)

        {

            // Opens txtInst over the current cell. Rows whose block head is locked get a hint and
            // no box.
            if (LadExp.GetHeadNode(DG.CurrentCell.RowIndex).Config.IsLock)

            {

                AppHelper.ShowHint("该行使用了块锁定，请解除块锁定再修改！");

                return;

            }

            Rectangle rect = DG.GetCellDisplayRectangle(DG.CurrentCell.ColumnIndex, DG.CurrentCell.RowIndex, true);



            txtInst.Left = rect.Left;



            // Top sits a third of the cell height above the cell's bottom, minus 3. Example: a
            // 50-high cell with bottom 200 puts the box at 200 - 16 - 3 = 181.
            txtInst.Top = rect.Bottom - rect.Height / 3-3;

            string stinst = s;

            if (s.Length > 0 )

            {

                stinst = s.Substring(0, 1);

            }



            // A leading full-width semicolon turns the IME on and keeps mixed case; any other
            // start forces upper-case input with the IME closed.
            if (stinst == "；")

            {

                txtInst.ImeMode = System.Windows.Forms.ImeMode.On;

                txtInst.CharacterCasing = CharacterCasing.Normal;

            }

            else

            {

                txtInst.ImeMode = System.Windows.Forms.ImeMode.Close;

                txtInst.CharacterCasing = CharacterCasing.Upper;

            }



            txtInst.Visible = true;

            txtInst.Focus();

            // A one-character text is typed with SendKeys, only while one of the application's
            // forms is active, because SendKeys sends to the focused window. Longer text is set
            // directly with the caret at its end. Both paths turn the full-width semicolon into
            // "(".
            if (s.Length == 1 && Form.ActiveForm != null)

            {

                System.Windows.Forms.SendKeys.Send(s.Replace("；", "("));

            }

            else

            {

                txtInst.Text = s.Replace("；", "(");

                txtInst.SelectionStart = s.Length;

            }

            ReSizetxtInst();



        }





        /// <summary>

        /// 增删水平连接线

        /// </summary>

        /// <param name="Add_Del"></param>

        public void EditHorizonLine(bool Add_Del)

        {





            // Adds or removes one horizontal connection at the current cell, then repaints.
            thisLad.EditConnectLine(DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex, true, Add_Del);

            DG.Refresh();



        }





        /// <summary>

        /// 将梯形图转换成指令清单,支持工程切换

        /// </summary>

        public bool LadToInstList()

        {

            // Clears the list model and the log, then converts. On success the caret goes to the
            // end, that line is parsed, step numbers are drawn and the view switches to the list.
            // On failure each error is logged and the view stays on the grid.
            List<ErrLadNodeInfo> errArr = new List<ErrLadNodeInfo>();



            this.thisInstList.ArrInst.Clear();

            AppHelper.ClearLog(true);

            if (this.thisLad.LadToInstList(this.thisInstList, errArr))

            {

                txtInstList.SelectionStart = txtInstList.Text.Length;

                this.thisInstList.EditInstList(AppHelper.GetCaretPosition(txtInstList).Y);

                this.UpdateInstListSteps();

                this._LastText = this.txtInstList.Text;

                this.CurDGVisible = false;

                return true;

            }

            else

            {

                ShowAllLadErr(errArr);

                return false;

            }





        }



        /// <summary>

        /// 检查梯形图所有节点的错误

        /// </summary>

        public ErrCodeEnum CheckAllNodesErr()

        {

            // On error each node error is logged; on success both logs are cleared.
            ErrCodeEnum retErrCode = ErrCodeEnum.OK;

            List<ErrLadNodeInfo> errArr = new List<ErrLadNodeInfo>();



            retErrCode = this.thisLad.CheckAllNodesErr(errArr);



            if (retErrCode != ErrCodeEnum.OK)

            {

                ShowAllLadErr(errArr);

            }

            else

            {

                AppHelper.ClearLog(true);

                AppHelper.ClearLog(false);



            }



            return retErrCode;



        }

        /// <summary>
        /// Logs list errors only. Unlike CheckAllNodesErr, success clears nothing.
        /// </summary>
        public ErrCodeEnum CheckAllInstListErr()

        {

            ErrCodeEnum retErrCode = ErrCodeEnum.OK;

            List<ErrInstInfo> errArr = new List<ErrInstInfo>();



            retErrCode = thisInstList.CheckAllInstListErr(errArr);



            if (retErrCode != ErrCodeEnum.OK)

            {

                ShowAllInstListErr(errArr);

            }



            return retErrCode;



        }



        /// <summary>
        /// Logs each ladder error as a compile error with its row and column.
        /// </summary>
        public void ShowAllLadErr(List<ErrLadNodeInfo> errArr)

        {

            ErrMsgStruct ar;

            for (int i = 0; i < errArr.Count; i++)

            {



                if (ErrMsgStruct.InitErrMsg(out ar, ErrRankEnum.CompileErr, errArr[i].Err,

                    this.Text, 0, errArr[i].RowIndex, errArr[i].ColIndex, this.thisLad)) AppHelper.LogErrorStruct(ar);

            }

        }

        /// <summary>
        /// Logs each list error as a compile error with its line and -1 for the column.
        /// </summary>
        public void ShowAllInstListErr(List<ErrInstInfo> errArr)

        {

            ErrMsgStruct ar;

            for (int i = 0; i < errArr.Count; i++)

            {



                if (ErrMsgStruct.InitErrMsg(out ar, ErrRankEnum.CompileErr, errArr[i].Err,

                    this.Text, 1, errArr[i].RowIndex, -1, this.thisInstList)) AppHelper.LogErrorStruct(ar);



            }

        }



        /// <summary>

        /// 将语句清单转换成梯形图,

        /// </summary>

        public bool InstListToLad(bool ForceUpdate)

        {

            // Converts the list into the ladder. On success it rebuilds step data, rebuilds fold
            // tags and expands them all before switching to the grid; on failure it logs each
            // error and stays on the list.
            List<ErrInstInfo> errArr = new List<ErrInstInfo>();

            AppHelper.ClearLog(true);



            if (thisInstList.InstListToLad(thisLad, errArr))

            {

                // Step data is rebuilt from row 0 first, then accumulated steps; headers are
                // rewritten only if the accumulated pass returns true.
                this.thisLad.UpdateLadNodesStep(0, false);

                if (this.thisLad.UpdateLadNodesAccSteps(0,false)) UpdateDGSteps(0);



                InitLadExpand();

                LadExp.ExpandAll(true);

                DG.Refresh();

                CurDGVisible = true;

                return true;

            }

            else

            {

                ShowAllInstListErr(errArr);

                return false;

            }



        }



        /// <summary>

        /// 单个节点的插主,会引起多节点的移动

        /// </summary>

        public void InsertOneNode()

        {

            // InsertOneNode in the model inserts at the current cell; the grid only repaints.
            thisLad.InsertOneNode(DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex);

            DG.Refresh();



        }



        /// <summary>

        /// 插入行

        /// </summary>

        /// <param name="Num">行数</param>

        public void InsertRows(int Num)

        {

            // The model inserts at the current row, and headers are renumbered from that row down.
            thisLad.InsertRows(DG.CurrentCell.RowIndex, Num);



            UpdateDGSteps(DG.CurrentCell.RowIndex);



            DG.Refresh();

        }



        public void DeleteRows(int Num)

        {

            // The model deletes from the current row, and headers are renumbered from that row
            // down.
            thisLad.DeleteRows(DG.CurrentCell.RowIndex, Num);



            UpdateDGSteps(DG.CurrentCell.RowIndex);



            DG.Refresh();

        }



        public void DeleteMultiNodes()

        {



            // Headers are renumbered from row 0 because the selection may span any rows.
            thisLad.DeleteMultiNodes();



            UpdateDGSteps(0);

            AppHelper.MoveGridCell(DG, Keys.Right);

            DG.Refresh();

        }



        /// <summary>

        /// 编辑多个水平连接线

        /// </summary>

        /// <param name="Add_Del"></param>

        public void EditMultiConnectLines(bool IsHorizon,bool Add_Del)

        {

            // A vertical line at row n links it to row n + 1 (see DG_SelectionChanged), so adding
            // one on the last row first appends a row.
            if (IsHorizon == false && Add_Del)

                {

                    if (DG.CurrentCell.RowIndex == DG.Rows.Count - 1)

                        {

                            EditLad_Inst(EditOptEnum.InsertOneRow);

                    

                        }

                }





            // The selection is copied to an array first, so the loop works on a fixed set of
            // cells.
            DataGridViewCell[] atr = new DataGridViewCell[DG.SelectedCells.Count];

            DG.SelectedCells.CopyTo(atr, 0);

            for (int i = 0; i < atr.Length; i++)

            {

                thisLad.EditConnectLine(atr[i].RowIndex, atr[i].ColumnIndex, IsHorizon, Add_Del);





            }

            // Horizontal edits step right. Vertical edits refresh steps from the current row, then
            // step down.
            if (IsHorizon) AppHelper.MoveGridCell(DG, Keys.Right);

            else

            {

                if (thisLad.UpdateLadNodesAccSteps(DG.CurrentCell.RowIndex,true))UpdateDGSteps(DG.CurrentCell.RowIndex);

                AppHelper.MoveGridCell(DG, Keys.Down);

            }

            DG.Refresh();

            // One undo point and the save flag are recorded per call, covering every selected
            // cell.
            ReUndo.NewChange();

            PLCProject.SetNeedSave_Backup(PrjChangeEnum.ProgramEdit, true);



        }



        /// <summary>
        /// Cell last passed during a line drag. DG_MouseDown resets it to -1, so the first cell
        /// reached only sets the anchor.
        /// </summary>
        int lastLineRow = -1;



        int lastLineCol = -1;



        /// <summary>
        /// True from DG_MouseDown to DG_MouseUp while EditLad is not None.
        /// </summary>
        bool isLineDrawing = false;



        private void DG_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)

        {

            if (DG.AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill) return;

        }



        private void DG_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)

        {

            // Node tooltips appear only for real cells, only while the active PLC's ladder hides
            // comments, and not while the entry box is open.
            if (e.RowIndex > -1 && e.ColumnIndex > -1 

                &&  !ELSAREL.LorsaTix.PLCProject.ActivePLC.XCLad.IsShowComment 

              && !txtInst.Visible)

            {

                    e.ToolTipText = thisLad.LadNodes[e.RowIndex, e.ColumnIndex].ShowNodeMsg(thisPLC);

            }

        }



        private void DG_CellEnter(object sender, DataGridViewCellEventArgs e)

        {

            AppHelper.ShowStatusRowCol(e.RowIndex, e.ColumnIndex);

        }

        private void DG_SelectionChanged(object sender, EventArgs e)

        {

            int n, m;

            // Acts only during a drag in a drawing mode; ordinary selection changes return here.
            if (this.isLineDrawing == false) return;



            DataGridViewCell cur = DG.CurrentCell;



            if (EditLad == EditLadEnum.EditLine)

            {



                // A diagonal step, or the first cell after mouse down, only moves the anchor and
                // draws nothing.
                if (cur.RowIndex != lastLineRow && cur.ColumnIndex != lastLineCol)

                {

                    lastLineRow = cur.RowIndex;

                    lastLineCol = cur.ColumnIndex;

                    return;

                }

                else if (cur.RowIndex != lastLineRow)



                {



                    // Moving down edits the row above the new cell and moving up edits the new
                    // cell's row, so the line always lands on the upper of the two rows. Example:
                    // row 4 to row 5 in column 2 edits (4, 2), and row 5 back to row 4 edits (4,
                    // 2) too.
                    if (cur.RowIndex > lastLineRow) { n = cur.RowIndex - 1; m = cur.ColumnIndex; }

                    else { n = cur.RowIndex; m = cur.ColumnIndex; }

                    // Targets outside rows 0 and up or columns 0 to 11 are skipped without moving
                    // the anchor.
                    if (n < 0 || m > 11 || m < 0)

                    {

                        return;

                    }



                    thisLad.EditConnectLine(n, m, false, true);



                    lastLineRow = cur.RowIndex;

                    lastLineCol = cur.ColumnIndex;



                }

                else if (cur.ColumnIndex != lastLineCol)

                {

                    // Moving right edits the left of the two columns and moving left edits the new
                    // column, so the same segment is hit in either direction. Example: column 3 to
                    // column 4 on row 6 edits (6, 3).
                    if (cur.ColumnIndex > lastLineCol) { n = cur.RowIndex; m = cur.ColumnIndex - 1; }

                    else { n = cur.RowIndex; m = cur.ColumnIndex; }



                    if (n < 0 || m > 11 || m < 0)

                    {

                        return;

                    }





                    thisLad.EditConnectLine(n, m, true, true);



                    lastLineRow = cur.RowIndex;

                    lastLineCol = cur.ColumnIndex;



                }



            }

            else if (EditLad == EditLadEnum.DeleteLine)

            {

                // DeleteLine deletes the node in every cell the drag passes, with no anchor
                // tracking.
                thisLad.DelLadNode(cur.RowIndex, cur.ColumnIndex, true);

            }





        }





        private void DG_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)

        {

           

        }



        /// <summary>

        /// 在状态栏显示指令表光标所在的行列

        /// </summary>

        void ShowCurrentMsg()

        {

            // The caret's line becomes the status row and its character position the status
            // column.
            Point PT = AppHelper.GetCaretPosition(txtInstList);

            AppHelper.ShowStatusRowCol(PT.Y, PT.X);

        }



        private void LadForm_FormClosed(object sender, FormClosedEventArgs e)

        {

            MonitorTimer.Enabled = false;

        }





        /// <summary>

        /// 监视刷新定时器

        /// </summary>

        /// <param name="sender"></param>

        /// <param name="e"></param>

        private void RefMTimer_Tick(object sender, EventArgs e)

        {



            // While the list is visible, polls for scroll changes; the first tick after it is
            // hidden turns the timer off.
            if (this.txtInstList.Visible)

            {



                UpdateInsList();

            }

            else

            {

                MonitorTimer.Enabled = false;

            }

        }



        //刷新DataGridView界面

        private void mCycle()

        {



            // While monitoring, invalidates each existing node in the visible area so it repaints
            // with fresh values. The register monitor is paused for the pass and resumed after.
            // With monitoring off, mpt is stopped.
            if (this.thisLad.IsMonitor)

            {

                if (DG.FirstDisplayedScrollingRowIndex < 0) return;

                int ColCount, RowCount;

                int FstColIndex = DG.FirstDisplayedScrollingColumnIndex;

                int FstRowIndex = DG.FirstDisplayedScrollingRowIndex;

                ColCount = FstColIndex + DG.DisplayedColumnCount(false);

                // DisplayedRowCount(false) counts only fully shown rows; the +1 takes in the
                // partly shown row below.
                RowCount = FstRowIndex + DG.DisplayedRowCount(false) + 1;

                thisPLC.XCRegMoni.ThreadPause();

                // The row bound is held under the model's row length, and the column bound at 12.
                if (RowCount > thisPLC.XCLad.LadNodes.GetLength(0) - 1) { RowCount = thisPLC.XCLad.LadNodes.GetLength(0) - 1; }

                if (ColCount > 12) { ColCount = 12; }



                for (int i = FstRowIndex; i < RowCount; i++)

                {

                    for (int j = FstColIndex; j < ColCount; j++)

                    {

                        if (thisLad.LadNodes[i, j].IsExistLadNode())

                        {

                            if ((j < DG.ColumnCount) && (i < DG.RowCount))

                            {



                                int c = j, r = i;     // invalidated on the UI thread: under Mono a control touched from this thread can kill the process

                                DG.BeginInvoke((MethodInvoker)(() => DG.InvalidateCell(c, r)));



                            }

                        }





                    }

                    // Sleeps one millisecond per row between batches of invalidations.
                    System.Threading.Thread.Sleep(1);

                }

                thisPLC.XCRegMoni.ThreadResume();

                Debug.Print("DG Refresh");



            }

            else

                mpt.Stop();

        }



        private void timer1_Tick(object sender, EventArgs e)

        {



        }



        private void LadForm_Activated(object sender, EventArgs e)

        {

            // Activating or entering the panel makes its PLC the project's active one, which the
            // tooltip handler and CheckCoil read.
            ELSAREL.LorsaTix.PLCProject.ActivePLC = thisPLC;

        }





        #endregion

#region 快捷菜单



        /// <summary>
        /// Rebuilds the menu for the current cell on each right click. For a node it adds
        /// instruction help, then while monitoring the set, reset or value editors per operand,
        /// then "add to data monitor" per operand, then comment editing. It always adds the comment
        /// toggle, row insert and delete, comment-row insert, the clipboard items and fold
        /// commands.
        /// </summary>
        private void FillContextMenu()

        {

            this.contextMenuStrip1.Items.Clear();

            int n;

            Ladder lad = this.thisLad;

            LadNode curNode = lad.LadNodes[DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex];



            ToolStripItem itm;

            string strResult;

                    if (curNode.IsExistLadNode() )

                    {



                        // The help item appears only when TryBuildInstructionText succeeds, with
                        // its result as the text.
                        if(LadderInstructionHelper.TryBuildInstructionText(curNode,out strResult))

                        {

                            itm = contextMenuStrip1.Items.Add(strResult, null, this.查看使用说明_Click);

                            this.contextMenuStrip1.Items.Add(new ToolStripSeparator());

                        }



                        if ( this.thisLad.IsMonitor )

                        {



                            n = curNode.GetOperandCount();

                            for (int i = 0; i < n; i++)

                            {



                                MonitorCommStruct monicomm;

                                // Only operands that resolve to a register address get monitor
                                // items; others are skipped.
                                if (curNode.OperandCode[i].GetRegAddrAndCount(out monicomm, curNode.GetStrOperand(i)))

                                {

                                    // The float flag comes from the instruction code and the
                                    // operand's position.
                                    monicomm.IsFloat = InstructionHelp.InstFloat((ushort)curNode.InstCode, i);

                                    MonitorEntry mv;

                                    mv.OperandType = curNode.OperandCode[i];

                                    mv.MonitorComm = monicomm;

                                    mv.Label = curNode.GetStrOperand(i);





                                    // Bit operands get an on and an off item. Bit_Word picks the
                                    // label for a bit register or for a bit of a word, and both
                                    // items carry the same MonitorEntry.
                                    if(monicomm.ShowBit_Word)

                                    {

                                        if (monicomm.Bit_Word)

                                        {

                                            this.contextMenuStrip1.Items.Add(langLadForm.SetBitReg + curNode.GetStrOperand(i) + langLadForm.ON, null, this.置真ToolStripMenuItem_Click).Tag = mv;

                                            this.contextMenuStrip1.Items.Add(langLadForm.SetBitReg + curNode.GetStrOperand(i) + langLadForm.Off, null, this.Del_ToolStripMenuItem_Click).Tag = mv;

                                        }

                                        else

                                        {

                                            this.contextMenuStrip1.Items.Add(langLadForm.SetBitOfWord + curNode.GetStrOperand(i) + langLadForm.ON, null, this.置真ToolStripMenuItem_Click).Tag = mv;

                                            this.contextMenuStrip1.Items.Add(langLadForm.SetBitOfWord + curNode.GetStrOperand(i) + langLadForm.Off, null, this.Del_ToolStripMenuItem_Click).Tag = mv;

                                        }



                                    }

                                    else

                                    {



                                        if (monicomm.Bit_Word)

                                        {

                                            // For bit registers, Count 16 picks the EditSWordOfBit
                                            // label and any other count EditDWordOfBit. For words
                                            // below, Count 1 picks EditSWord and any other count
                                            // EditDWord.
                                            if (monicomm.Count == 16)

                                            {

                                                this.contextMenuStrip1.Items.Add(langLadForm.EditSWordOfBit + curNode.GetStrOperand(i) + langLadForm.OfValue, null, this.EditWordOfBit_Click).Tag = mv;

                                            }

                                            else

                                            {

                                                this.contextMenuStrip1.Items.Add(langLadForm.EditDWordOfBit + curNode.GetStrOperand(i) + langLadForm.OfValue, null, this.EditWordOfBit_Click).Tag = mv;

                                            }



                                        }

                                        else

                                        {



                                            if (monicomm.Count == 1)

                                            {

                                                this.contextMenuStrip1.Items.Add(langLadForm.EditSWord + curNode.GetStrOperand(i) + langLadForm.OfValue, null, this.EditWordOfBit_Click).Tag = mv;



                                            }

                                            else

                                            {



                                                this.contextMenuStrip1.Items.Add(langLadForm.EditDWord + curNode.GetStrOperand(i) + langLadForm.OfValue, null, this.EditWordOfBit_Click).Tag = mv;



                                            }



                                        }



                                        // Registers of type D get one more item, handled by
                                        // 数据类型切换_Click.
                                        if (monicomm.RegType == InternalRegTypeEnum.D)

                                        {



                                            itm = this.contextMenuStrip1.Items.Add(curNode.GetStrOperand(i) + "数据类型为16位无符号整数(点击切换)", null, this.数据类型切换_Click);



                                            itm.Tag = mv;



                                        }



                                    }



                                }





                            }

                            // The separator is added only when the node has operands.
                            if (n > 0) this.contextMenuStrip1.Items.Add(new ToolStripSeparator());



                        }





                        n = curNode.GetOperandCount();

                        for (int i = 0; i < n; i++)

                        {

                            MonitorCommStruct monicomm;



                            if (curNode.OperandCode[i].GetRegAddrAndCount(out monicomm ,curNode.GetStrOperand(i)))

                            {

                                RegMoniStruct rms;

                                // Each monitor entry starts in decimal display.
                                rms.RegMoniInfo = monicomm;

                                rms.RegStr =curNode.GetStrOperand(i) ;

                                rms.RegShow = ShowStyleEnum.Decimal;



                                itm = this.contextMenuStrip1.Items.Add(rms.RegStr + "," + langLadForm.AddDataMon, null, this.ToolStripMenuItem_Click);



                                itm.Tag = rms;

                            }





                        }

                        if (n > 0) this.contextMenuStrip1.Items.Add(new ToolStripSeparator());



                        // The comment edit item appears only for a node without errors that has
                        // operands which can take comments.
                        if (curNode.NodeInfo == ErrCodeEnum.OK )

                        if (curNode.GetCommentOperandList().Count > 0)

                        {

                            itm = this.contextMenuStrip1.Items.Add(langLadForm.EditRegComment, null, this.编辑元件信息_Click);

                            itm.Tag = curNode;

                            this.contextMenuStrip1.Items.Add(new ToolStripSeparator());

                        }

                    }



                    itm = this.contextMenuStrip1.Items.Add(langLadForm.ShowRegComment, null, this.显示元件信息_Click);



                    this.contextMenuStrip1.Items.Add(new ToolStripSeparator());



                    this.contextMenuStrip1.Items.Add(langLadForm.Insert, null, this.插入ToolStripMenuItem_Click);



                    this.contextMenuStrip1.Items.Add(langLadForm.Delete, null, this.删除ToolStripMenuItem_Click);



                    this.contextMenuStrip1.Items.Add(langLadForm.InsertStatement, null, this.插入步ToolStripMenuItem_Click);



                    this.contextMenuStrip1.Items.Add(new ToolStripSeparator());



                    this.contextMenuStrip1.Items.Add(langLadForm.Cut, ELSAREL.LorsaTix.Properties.Resources.ResourceBitmap4(), this.剪切ToolStripMenuItem7_Click);

                    this.contextMenuStrip1.Items.Add(langLadForm.Copy, ELSAREL.LorsaTix.Properties.Resources.ResourceBitmap3(), this.复制ToolStripMenuItem7_Click);

                    this.contextMenuStrip1.Items.Add(langLadForm.Paste, ELSAREL.LorsaTix.Properties.Resources.ResourceBitmap6(), this.粘贴ToolStripMenuItem7_Click);





                    // ExpandStatus 1 offers collapse and 2 offers expand for this row; the
                    // expand-all and collapse-all items appear whenever LadExp has any tag nodes.
                    n = this.LadExp.ExpandStatus(DG.CurrentCell.RowIndex);

                    if (n != 0 || this.LadExp.RootTreeNode.Nodes.Count > 0) this.contextMenuStrip1.Items.Add(new ToolStripSeparator());



                    if (n == 1) this.contextMenuStrip1.Items.Add(langLadForm.CollapseCurrent, null, this.收缩该节点标记块_Click);

                    else if (n == 2) this.contextMenuStrip1.Items.Add(langLadForm.ExpandCurrent, null, this.展开该节点标记块_Click);



                    if (this.LadExp.RootTreeNode.Nodes.Count > 0)

                    {



                        this.contextMenuStrip1.Items.Add(langLadForm.ExpandAll, null, this.展开所有节点标记块_Click);

                        this.contextMenuStrip1.Items.Add(langLadForm.CollapseAll, null, this.收缩所有节点标记块_Click);

                    }



        }



        private void ToolStripMenuItem_Click(object sender, EventArgs e)

        {

            // Adds the register to the PLC's free monitor form, creating the form first when it is
            // missing or disposed. The form is not shown here.
            RegMoniStruct rms = (RegMoniStruct)((ToolStripItem)sender).Tag;



            if(((ELSAREL.LorsaTix.PLCforms.PLC)(this.thisPLC)).FreeMoniFrm==null || this.thisPLC.FreeMoniFrm.IsDisposed)



            {

                this.thisPLC.FreeMoniFrm = new FreeMonitorForm(this.thisPLC );



                this.thisPLC.FreeMoniFrm.UpdateMoniList(rms);



            }

            else

            {

                this.thisPLC.FreeMoniFrm.UpdateMoniList (rms);

            }



        }









        #region contextMenu Function



        private void 剪切ToolStripMenuItem7_Click(object sender, EventArgs e)

        {

            EditLad_Inst(EditOptEnum.Cut);

        }



        private void 复制ToolStripMenuItem7_Click(object sender, EventArgs e)

        {

            EditLad_Inst(EditOptEnum.Copy);

        }



        private void 粘贴ToolStripMenuItem7_Click(object sender, EventArgs e)

        {

            EditLad_Inst(EditOptEnum.Paste);

        }



        private void 插入ToolStripMenuItem_Click(object sender, EventArgs e)

        {



            EditLad_Inst(EditOptEnum.InsertOneRow);

        }



        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)

        {

            EditLad_Inst(EditOptEnum.DelOneRow);



        }



        private void 插入步ToolStripMenuItem_Click(object sender, EventArgs e)

        {



            // After OK in the comment dialog, a row is inserted at the current row and the text
            // goes into column 0 as a comment. The fold tags are then rebuilt.
            ELSAREL.LorsaTix.EditCommentForm frm = new ELSAREL.LorsaTix.EditCommentForm();

            if (DialogResult.OK == frm.ShowDialog())

            {

                EditLad_Inst(EditOptEnum.InsertOneRow);

                thisLad.LadNodes[DG.CurrentCell.RowIndex, 0].AddComment(ELSAREL.LorsaTix.EditCommentForm.CommentText);

                DG.Refresh();

                InitLadExpand();

            }

        }



        private void 展开该节点标记块_Click(object sender, EventArgs e)

        {

            this.LadExp.ExpandCurrentTag(DG.CurrentCell.RowIndex, true);



        }



        private void 收缩该节点标记块_Click(object sender, EventArgs e)

        {

            this.LadExp.ExpandCurrentTag(DG.CurrentCell.RowIndex, false);

        }



        private void 展开所有节点标记块_Click(object sender, EventArgs e)

        {

            LadExp.ExpandAll(true);

        }



        private void 收缩所有节点标记块_Click(object sender, EventArgs e)

        {

            LadExp.ExpandAll(false);

        }



        private void 置真ToolStripMenuItem_Click(object sender, EventArgs e)

        {

            MonitorEntry mv = (MonitorEntry)((ToolStripItem)sender).Tag;



            // Writes the bit or coil as on through the register monitor, then repaints so the cell
            // shows the change.
            thisPLC.XCRegMoni.SetBitOfReg_Coil (mv.MonitorComm, true);

            DG.Refresh();

        }



        private void DrawReg(string opera, bool turnOn, LadNode node)

        {

            // Only while monitoring. Reads the register for opera and colors the matching tree
            // nodes in LadExp: LightSteelBlue if the value equals 1, white otherwise. The turnOn
            // argument is overwritten by this reading.
            if (!thisLad.IsMonitor) return;



            MonitorCommStruct moni;

            int m;

            if (node.OperandCode[0].GetRegAddrAndCount(out moni, node, opera))

            {

                // Any value other than 1 counts as off.
                m = (int)thisPLC.XCRegMoni.GetValFromPLCMem(moni);

                if (m == 1)

                {

                    turnOn = true;

                }

                else

                {

                    turnOn = false;

                }



            }

            else

            {

                return;

            }



            

            if (LadExp.RootTreeNode == null) return;

            if (LadExp.RootTreeNode.Nodes != null)

            {

                // Checks top-level tag nodes and their direct children. A top-level match ends the
                // whole search; a child match ends only that group's search.
                for(int i =0 ;i< LadExp.RootTreeNode.Nodes.Count; i++)

                {





                    TreeNode thisNode1 = LadExp.RootTreeNode.Nodes[i];

                    if (((NodeInfoStruct)thisNode1.Tag).thisExpandNode.Operand == opera)

                    {



                        if (turnOn)

                        {

                            thisNode1.BackColor = Color.LightSteelBlue;

                        }

                        else

                        {

                            thisNode1.BackColor = Color.White;

                        }



                        break;



                    }

                    else

                    {

                        TreeNode n;

                        for (int j = 0; j < thisNode1.Nodes.Count; j++)

                        {

                            n = thisNode1.Nodes[j];

                            if (((NodeInfoStruct)n.Tag).thisExpandNode.Operand == opera)

                            {

                                if (turnOn)

                                {

                                    n.BackColor = Color.LightSteelBlue;

                                }

                                else

                                {

                                    n.BackColor = Color.White;

                                }



                                break;



                            }

                        }



                    }



                }

               



            }

        }







        private void Del_ToolStripMenuItem_Click(object sender, EventArgs e)

        {

            MonitorEntry mv = (MonitorEntry)((ToolStripItem)sender).Tag;



            // Writes the bit or coil as off through the register monitor, then repaints.
            thisPLC.XCRegMoni.SetBitOfReg_Coil (mv.MonitorComm, false);

            DG.Refresh();

        }



        private void EditWordOfBit_Click(object sender, EventArgs e)

        {

            MonitorEntry mv = (MonitorEntry)((ToolStripItem)sender).Tag;



            // The form from GetInstance gets the operand, monitor info and caption before being
            // shown modally; the grid repaints only on OK.
            EditOperandValForm frm = EditOperandValForm.GetInstance();



            frm.Operand = mv.OperandType;

            frm.MoniComm = mv.MonitorComm;

            frm.Caption = mv.Label;



            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) DG.Refresh();



        }





        private void 数据类型切换_Click(object sender, EventArgs e)

        {

            MonitorEntry mv = (MonitorEntry)((ToolStripItem)sender).Tag;





            // Toggles the stored data type of the register between 0 and 1. A result of -1 falls
            // back to the operand's float flag, float counting as 1. Example: a stored 0 becomes
            // 1; with nothing stored, a non-float operand also becomes 1.
            int n = thisPLC.XCRegInfo.GetComment_DataType(mv.OperandType.Code.RegType,mv.OperandType.Code.RegNo );



            if(n==-1)

            {

                n = mv.MonitorComm.IsFloat ? 1 : 0;

            }



            if(n==0)

            {

                 thisPLC.XCRegInfo.SetComment_DataType(mv.OperandType.Code.RegType,mv.OperandType.Code.RegNo,1);

            }

            else

            {

                 thisPLC.XCRegInfo.SetComment_DataType(mv.OperandType.Code.RegType,mv.OperandType.Code.RegNo,0);

            }

            

            DG.Refresh();



        }



#endregion



        private void 显示元件信息_Click(object sender, EventArgs e)

        {

            // Toggles comment display for the PLC; the main form then updates its menu and toolbar
            // states.
            this.thisPLC.Info.IsShowComment = !this.thisPLC.Info.IsShowComment;

            MainForm.GetInstance().Menu_ToolBarEnable_Check();

        }



        private void 编辑元件信息_Click(object sender, EventArgs e)

        {

            // Opens the register comment dialog at the mouse position for the node stored in the
            // item's Tag.
            using (global::RegCommentForm ladIIFrm = new global::RegCommentForm(thisPLC, (LadNode)((ToolStripItem)sender).Tag))

            {

                Point p = Control.MousePosition;

                ladIIFrm.Location = p;

                ladIIFrm.ShowDialog();

            }

        }



        #endregion



        private void 查看使用说明_Click(object sender, EventArgs e)

        {

            // Opens the instruction configuration for the current cell through
            // LadderInstructionHelper.
            LadderInstructionHelper.OpenInstructionConfig(thisLad, DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex);

        }



        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)

        {

        }



        private void DG_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)

        {

            // A right click on a cell makes it current unless several cells are selected, which
            // keeps a multi-selection for the menu, then fills the menu before it opens.
            if (e.Button == MouseButtons.Right)

            {

                if (e.ColumnIndex > -1 && e.RowIndex > -1)

                {

                    if (!(DG.SelectedCells.Count > 1)) DG.CurrentCell = DG[e.ColumnIndex, e.RowIndex];

                    FillContextMenu();

                }

            }

        }







        /// <summary>

        /// 启动或停止梯形图监视刷新线程

        /// </summary>

        /// <param name="val"></param>

        public void SetThreadDG(bool val)

        {

            // Starts or stops mpt and invalidates the grid, so every cell repaints for the new
            // monitoring state.
            if (val) mpt.Start(); else mpt.Stop();

            this.DG.Invalidate();



        }



        private void LadForm_FormClosing(object sender, FormClosingEventArgs e)

        {

        }



        private void LadForm_VisibleChanged(object sender, EventArgs e)

        {

            // Tells the ladder whether the panel is visible.
            this.thisLad.SetFormHideMoniVal(this.Visible);

        } private void Panel2_VisibleChanged(object sender, EventArgs e)

        {

        }



        /// <summary>

        /// 据步号跳转到指定位置

        /// </summary>

        /// <param name="Steps"></param>

        public void GotoSteps(int Steps)

        {

            // Jumps in whichever view is shown.
            if (CurDGVisible )GotoStepsDG(Steps);

            else

                GotoStepsList(Steps);

        }



        private void GotoStepsDG(int Step)

        {

            // Walks cells row by row, adding each existing node's Step to ml. When ml reaches or
            // passes the target at a later cell, the cursor goes to the last node counted.
            // Example: nodes of 1, 3 and 2 steps give totals 1, 4 and 6, so step 5 goes to the
            // third node. Targets beyond the total from LadNodesStep are ignored.
            int ml = 0;

            int curRow=0, curColumn=0;

            if (Step < 0 || Step > thisLad.LadNodesStep[(int)thisLad.LadNodesStep.Count - 2].AccSteps) return; //'超出了范围

            for (int i = 0; i < thisLad.RowCount; i++)

            {

                for (int j = 0; j < thisLad.ColCount; j++)

                {

                    if (Step > ml)

                    {

                        if (thisLad[i, j].IsExistLadNode())

                        {

                            ml += thisLad[i, j].Step;

                            curRow = i;

                            curColumn = j;

                        }



                    }

                    else if (Step < ml)

                    {



                        DG.CurrentCell = DG[curColumn, curRow];

                        return;

                    }

                    else if (Step == ml)

                    {

                        DG.CurrentCell = DG[curColumn, curRow];

                        return;

                    }

                }

            }



        }



        //定位函数,实现指令清单定位

        private void GotoStepsList(int stp)

        {

            int calc;

            calc = 0;



            if (stp < 0 || stp > this.thisInstList.ArrInst[(int)thisInstList.ArrInst.Count - 1].AccSteps) return;



            for (int i = 0; i < thisInstList.ArrInst.Count; i++)

            {



                calc = thisInstList.ArrInst[i].AccSteps;



                if (stp > calc)

                {

                }

                else if (stp < calc)

                {



                    if (i > 0) AppHelper.ScrollToLine(txtInstList, i - 1); else AppHelper.ScrollToLine(txtInstList, i);

                    return;



                }

                else if (stp == calc)

                {

                    AppHelper.ScrollToLine(txtInstList, i);

                    return;

                }

            }

        }



        private void LadForm_Enter(object sender, EventArgs e)

        {

            ELSAREL.LorsaTix.PLCProject.ActivePLC = thisPLC;

        }



        private void DG_MouseDoubleClick(object sender, MouseEventArgs e)

        {

            // A double click past the row header, on a valid current cell, opens that cell's
            // instruction text in the entry box.
            if (DG.CurrentCell != null)

                if (DG.CurrentCell.RowIndex >= 0 && DG.CurrentCell.RowIndex < DG.RowCount

                    && DG.CurrentCell.ColumnIndex >= 0 && DG.CurrentCell.ColumnIndex < DG.ColumnCount

                     && e.X > DG.RowHeadersWidth

                    )

                    ShowListInst(thisLad.LadNodes[DG.CurrentCell.RowIndex, DG.CurrentCell.ColumnIndex].GetStrInstList());

        }



        private void txtInst_KeyUp(object sender, KeyEventArgs e)

        {

            // Resizes the entry box after each key so it keeps fitting its text.
            this.ReSizetxtInst();

        }



        private void DG_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)

        {

            // Any cell click ends find highlighting.
            IsFind = false;




        }



        public void InitLadExpand()

        {

            LadExp.InitLadExpand();

        }

        public void InitLadExpand(TreeNode Node)

        {

            // Null keeps the current root; the tags are rebuilt either way.
            if (Node != null) LadExp.RootTreeNode = Node;

            InitLadExpand();

            



        }



        public void GotoTag(LadExpand.ExpandNode mExpNode)

        {

            LadExp.GotoTag(mExpNode);

        }

        public void GotoTag(int RowIndex)

        {

            LadExp.GotoTag(RowIndex);

        }



        private void DG_Scroll(object sender, ScrollEventArgs e)

        {

            // On vertical scroll, rows from 30 before to 30 after the new value get the ladder row
            // height; es is clamped to the last row and not itself reached. Example: NewValue 10
            // on 100 rows covers rows 0 to 39.
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)

            {

                int ss, es;

                ss = e.NewValue - 30;

                es = e.NewValue + 30;



                if (ss < 0) ss = 0;

                if (es >= DG.RowCount) es=DG.RowCount-1;



                for (int i = ss; i < es; i++)

                    if (DG.Rows[i].Height!=thisLad.DGRowHeight)

                        DG.Rows[i].Height = thisLad.DGRowHeight;

                

            }

            

        }

        private void DG_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)

        {



            // Each row gets the ladder's row height just before it paints, so rows never show at a
            // stale height.
            if(DG.Rows[e.RowIndex].Height!=thisLad.DGRowHeight)

            DG.Rows[e.RowIndex].Height = thisLad.DGRowHeight;

                

        }

        private void DG_KeyUp(object sender, KeyEventArgs e)

        {

        }



        private void DG_MouseDown(object sender, MouseEventArgs e)

        {
            DG.Focus();     // Mono focuses a clicked control only while its window holds focus, lost after a dialog without a window manager



            // Starting a drag in a drawing mode resets the anchor and turns on line drawing for
            // DG_SelectionChanged.
            if ((EditLad != EditLadEnum.None  ))

            {

                this.lastLineRow = -1;



                this.lastLineCol = -1;

                this.isLineDrawing = true;

           }



        }



        private void DG_MouseUp(object sender, MouseEventArgs e)

        {

            DataGridView.HitTestInfo tag = DG.HitTest(e.X, e.Y);     // the fold tag of a row header: Mono raises no CellMouseClick for a header cell

            // A click on a row header toggles that row's fold tag.
            if (tag.Type == DataGridViewHitTestType.RowHeader && tag.RowIndex > -1) LadExp.ExpandTag(tag.RowIndex);



            // While CurrCFun is set, the click puts a PLSY_Vel instruction in column 11 of the row
            // under the pointer. The pending state is then cleared and the arrow cursor restored,
            // whether or not a row was hit.
            if (ELSAREL.LorsaTix.CFunCaseForm.CurrCFun >0)

                {



                    int curRow=DG.HitTest(e.X,e.Y).RowIndex;

                    if(curRow>-1)

                    {

                        DG.CurrentCell=DG[11,curRow];

                        EditOneInst("PLSY_Vel");

                    }



                    ELSAREL.LorsaTix.CFunCaseForm.Thread1num=0;

                    ELSAREL.LorsaTix.CFunCaseForm.CurrCFun=0;

                    DG.Cursor=System.Windows.Forms.Cursors.Arrow;

                }

           else if ((EditLad != EditLadEnum.None))

            {

                // Ending a drawing drag records one undo point and the save flag for the whole
                // drag and clears its selection.
                isLineDrawing = false;

                DG.ClearSelection();

                ReUndo.NewChange();

                PLCProject.SetNeedSave_Backup(PrjChangeEnum.ProgramEdit, true);

            }

            





        }



        #region 检查线圈功能



        /// <summary>

        /// 检查梯形线圈重复

        /// </summary>

        /// <returns></returns>



        public ErrCodeEnum CheckCoil()

        { 

            // Runs PlcNativeMethods.CheckCoil over the ladder nodes. nCount goes in as the row
            // count and comes back as the number of findings, and errArr takes up to 100 entries.
            // Entries are read until the first one with empty Info, each becoming a find-list
            // message. The find list is then shown with or without results.
            ErrCodeEnum retErrCode = ErrCodeEnum.OK;

            

            int nCount = 0 ;



            Common.InfoStruct[] errArr = new Common.InfoStruct[100];

            



               nCount=PLCProject.ActivePLC.XCLad.LadNodes.GetLength(0);



               PlcNativeMethods.CheckCoil(this.thisLad.LadNodes, nCount, out nCount, errArr);



            OutPutForm.FindMsgArr.Clear();

            ErrMsgStruct ar;



            if (nCount > 0)

                {

                    retErrCode = ErrCodeEnum.CheckCoil;

                    for (int i = 0; i < errArr.Length; i++)

                    {

                        if (errArr[i].Info == "")

                        {

                            break;

                        }

                        if (ErrMsgStruct.InitErrMsg(out ar, ErrRankEnum.CommonErr, Common.MultiLanguage.ErrString(retErrCode)+" "+errArr[i].Info , thisPLC.thisLadFrm.Text, 0,(int) errArr[i].RowIndex, (int)errArr[i].ColIndex, thisPLC.XCLad)) OutPutForm.FindMsgArr.Add(ar);

                    }





                    OutPutForm.GetInstance().ShowFindList(true);

                }

                else

                {

                    OutPutForm.GetInstance().ShowFindList(false);

                }

                return retErrCode;



            

        }





        public ErrCodeEnum CheckCoilList()

        {

            // List version of CheckCoil. The check runs on the project folder, and messages carry
            // the list's line form (1, with XCList) instead of ladder coordinates.
            ErrCodeEnum retErrCode = ErrCodeEnum.OK;



            int nCount;



            Common.InfoStruct[] errArr = new Common.InfoStruct[100];



            PlcNativeMethods.CheckCoilList(AppHelper.ProjectFolder, out nCount, errArr);

            OutPutForm.FindMsgArr.Clear();

            ErrMsgStruct ar;



            if (nCount > 0)

            {

                retErrCode = ErrCodeEnum.CheckCoil;

                for (int i = 0; i < errArr.Length; i++)

                {

                    if (errArr[i].Info == "")

                    {

                        break;

                    }



                    if (ErrMsgStruct.InitErrMsg(out ar, ErrRankEnum.CommonErr, Common.MultiLanguage.ErrString(retErrCode) + " " + errArr[i].Info, thisPLC.thisLadFrm.Text, 1,(int) errArr[i].RowIndex, (int)errArr[i].ColIndex, thisPLC.XCList)) OutPutForm.FindMsgArr.Add(ar);

                }

                OutPutForm.GetInstance().ShowFindList(true);

            }

            else

            {

                OutPutForm.GetInstance().ShowFindList(false);

            }

            return retErrCode;



        }

        #endregion



        private void DG_MouseEnter(object sender, EventArgs e)

        {

            // With Thread1num above 0, entering the grid sets it to 2 and shows the PanSE cursor.
            // Otherwise a pending CurrCFun is dropped and the arrow cursor restored.
            if (ELSAREL.LorsaTix.CFunCaseForm.Thread1num > 0)

            {

                ELSAREL.LorsaTix.CFunCaseForm.Thread1num = 2;

                DG.Cursor = System.Windows.Forms.Cursors.PanSE;



                Debug.Write( this.Cursor,"当前游标" + cube);

            }

            else

            {

                ELSAREL.LorsaTix.CFunCaseForm.CurrCFun = 0;

                DG.Cursor = System.Windows.Forms.Cursors.Arrow;



                Debug.Write(this.Cursor, "当前游标" + cube);



            }



        }



        private void DG_MouseMove(object sender, MouseEventArgs e)

        {

            if (isLineDrawing && e.Button == MouseButtons.Left)     // Mono's DataGridView extends the selection but leaves CurrentCell, which DG_SelectionChanged follows

            {

                DataGridView.HitTestInfo hit = DG.HitTest(e.X, e.Y);

                // Setting CurrentCell raises SelectionChanged, which draws the segment. It is set
                // only when the cell under the pointer differs, so each cell change draws once.
                if (hit.RowIndex > -1 && hit.ColumnIndex > -1 && DG.CurrentCell != DG[hit.ColumnIndex, hit.RowIndex]) DG.CurrentCell = DG[hit.ColumnIndex, hit.RowIndex];

            }

        }



    }

}
