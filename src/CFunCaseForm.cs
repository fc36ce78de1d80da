/*
 * Shows a dockable panel whose tree lists three items tagged 1 to 3, and records which item the
 * user presses. Pressing the mouse on a tagged node stores its tag in the shared static CurrCFun,
 * switches the tree to a pan cursor and sets Thread1num to 1. Releasing the button puts CurrCFun
 * back to 0. Leaving the tree while Thread1num is set starts a background thread that clears it
 * after 300 ms, and entering the tree picks the cursor from Thread1num.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI;

using ELSAREL.LorsaTix.Common;


namespace ELSAREL.LorsaTix
{
    public class CFunCaseForm : DockContent
    {
        public CFunCaseForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both fields are static, so every instance of the form shares them; CurrCFun holds the
        /// pressed node's tag or 0, and Thread1num is 1 after a press until the idle thread clears
        /// it.
        /// </summary>
        public static int CurrCFun = 0, Thread1num=0 ;
        Thread Thread1;
        private void CFunCaseForm_Load(object sender, EventArgs e)
        {
            Thread1 = new Thread(new ThreadStart(IdleThread));
            // Only the three child nodes get a Tag; the root's Tag stays null, so pressing the
            // root changes nothing in MouseDown.
            TreeNode root = new TreeNode(Common.MultiLanguage.SACPano.Title);
            TreeNode subnode = root.Nodes.Add(Common.MultiLanguage.SACPano.ParaEdit);
            subnode.Tag = 1;
            subnode = root.Nodes.Add(Common.MultiLanguage.SACPano.Wave);
            subnode.Tag = 2;
            subnode = root.Nodes.Add(Common.MultiLanguage.SACPano.DummyStep);
            subnode.Tag = 3;
            treeView_Source.Nodes.Add(root);
        }

        private void treeView_Source_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // 为被单击的给定的节点指定一个临时对象

            TreeNode tmpNode = treeView_Source.GetNodeAt(e.X, e.Y);
            treeView_Source.SelectedNode = tmpNode;
            if(tmpNode!=null && tmpNode.Tag != null)
            {
                // The unboxing cast to int holds for the nodes built in Load, which store int
                // values in every Tag they set.
                CurrCFun = (int)tmpNode.Tag;
                treeView_Source.Cursor = Cursors.PanSE;
                Thread1num = 1;
            }
        }

        private void treeView_Source_MouseUp(object sender, MouseEventArgs e)
        {
            // CurrCFun returns to 0 on release, but Thread1num is left for the leave and idle
            // logic to clear.
            CurrCFun = 0;
            treeView_Source.Cursor = Cursors.Arrow;
        }

        private void treeView_Source_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void treeView_Source_MouseEnter(object sender, EventArgs e)
        {
            // Leaving and re-entering within 300 ms of a press keeps the pan cursor; once the idle
            // thread has cleared Thread1num, the arrow comes back.
            if (Thread1num > 0) treeView_Source.Cursor = Cursors.PanSE;
            else treeView_Source.Cursor = Cursors.Arrow;
        }

        private void CFunCaseForm_MouseLeave(object sender, EventArgs e)
        {
        }

        private void treeView_Source_MouseLeave(object sender, EventArgs e)
        {
            if (Thread1num > 0)
            {
                Thread idleThread = new Thread(new ThreadStart(IdleThread));
                idleThread.Start();
            }
        }
        //空闲线程函数
        private void IdleThread()
        {
            Thread.Sleep(300);
            // Any value below 2 is reset, so a press that sets Thread1num to 1 during the 300 ms
            // wait is cleared as well.
            if (Thread1num < 2) Thread1num = 0;  
        }

        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private TreeView treeView_Source;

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
            this.panel1 = new System.Windows.Forms.Panel();
            this.treeView_Source = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(238, 99);
            this.panel1.TabIndex = 0;
            // 
            // treeView_Source
            // 
            this.treeView_Source.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView_Source.Location = new System.Drawing.Point(0, 99);
            this.treeView_Source.Name = "treeView_Source";
            this.treeView_Source.Size = new System.Drawing.Size(238, 357);
            this.treeView_Source.TabIndex = 1;
            this.treeView_Source.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView_Source_MouseDown);
            this.treeView_Source.MouseEnter += new System.EventHandler(this.treeView_Source_MouseEnter);
            this.treeView_Source.MouseLeave += new System.EventHandler(this.treeView_Source_MouseLeave);
            this.treeView_Source.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeView_Source_MouseMove);
            this.treeView_Source.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView_Source_MouseUp);
            // 
            // CFunCaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(238, 456);
            this.Controls.Add(this.treeView_Source);
            this.Controls.Add(this.panel1);
            this.Name = "CFunCaseForm";
            this.TabText = "CFunCaseForm";
            this.Text = "CFunCaseForm";
            this.Load += new System.EventHandler(this.CFunCaseForm_Load);
            this.MouseLeave += new System.EventHandler(this.CFunCaseForm_MouseLeave);
            this.ResumeLayout(false);
        }
    }
}
