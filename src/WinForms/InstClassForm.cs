/*
 * Provides a dockable panel that lists PLC instructions in a tree, with a search box and help
 * tooltips. GetInstance keeps one panel, which hides rather than disposes when closed. Loading
 * fills the tree once from InstructionHelp. Clicking a leaf shows its description and operand
 * rules in a tooltip. Typing in the box selects the first matching leaf, and Enter or a
 * double-click passes the leaf to the active PLC's ladder form. Search assumes the tree has three
 * levels: a root, then class nodes, then instruction leaves whose Tag holds an InstInfoStruct.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI;

namespace ELSAREL.LorsaTix.WinForms
{
    public class InstClassForm : DockContent
    {
        private IContainer components;
        private ToolTip InstClass_ToolTip;
        private Panel pnlSearch;
        private TextBox txtInst;
        private Label label1;
        private TreeView treeViewInstClass;
        private ImageList iL16;
        private RadioButton rdBtn16BitMode;
        private RadioButton rdBtn32BitMode;
        private Panel panOut;
        private Panel panel;

        /// <summary>
        /// Shared panel returned by GetInstance; a new one is built only after this one is
        /// disposed.
        /// </summary>
        private static InstClassForm instClassForm = null;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The components container owns the ToolTip and ImageList, so Dispose frees them with the
        /// form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstClassForm));
            this.InstClass_ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.treeViewInstClass = new System.Windows.Forms.TreeView();
            this.iL16 = new System.Windows.Forms.ImageList(this.components);
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.rdBtn32BitMode = new System.Windows.Forms.RadioButton();
            this.rdBtn16BitMode = new System.Windows.Forms.RadioButton();
            this.txtInst = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel = new System.Windows.Forms.Panel();
            this.panOut = new System.Windows.Forms.Panel();
            this.pnlSearch.SuspendLayout();
            this.panel.SuspendLayout();
            this.panOut.SuspendLayout();
            this.SuspendLayout();
            // 
            // InstClass_ToolTip
            // 
            this.InstClass_ToolTip.AutoPopDelay = 5000;
            this.InstClass_ToolTip.InitialDelay = 1000;
            this.InstClass_ToolTip.ReshowDelay = 100;
            this.InstClass_ToolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // treeViewInstClass
            // 
            resources.ApplyResources(this.treeViewInstClass, "treeViewInstClass");
            this.treeViewInstClass.HideSelection = false;
            this.treeViewInstClass.ImageList = this.iL16;
            this.treeViewInstClass.Name = "treeViewInstClass";
            this.treeViewInstClass.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewInstClass_NodeMouseClick);
            this.treeViewInstClass.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewInstClass_NodeMouseDoubleClick);
            this.treeViewInstClass.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeViewInstClass_MouseMove);
            // 
            // iL16
            // 
            this.iL16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iL16.ImageStream")));
            this.iL16.TransparentColor = System.Drawing.Color.Transparent;
            this.iL16.Images.SetKeyName(0, "p7_8.bmp");
            this.iL16.Images.SetKeyName(1, "n7_8.bmp");
            // 
            // pnlSearch
            // 
            this.pnlSearch.BackColor = System.Drawing.SystemColors.Control;
            this.pnlSearch.Controls.Add(this.rdBtn32BitMode);
            this.pnlSearch.Controls.Add(this.rdBtn16BitMode);
            this.pnlSearch.Controls.Add(this.txtInst);
            this.pnlSearch.Controls.Add(this.label1);
            resources.ApplyResources(this.pnlSearch, "pnlSearch");
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlSearch_Paint);
            // 
            // rdBtn32BitMode
            // 
            resources.ApplyResources(this.rdBtn32BitMode, "rdBtn32BitMode");
            this.rdBtn32BitMode.BackColor = System.Drawing.SystemColors.Control;
            this.rdBtn32BitMode.Name = "rdBtn32BitMode";
            this.rdBtn32BitMode.UseVisualStyleBackColor = false;
            // 
            // rdBtn16BitMode
            // 
            resources.ApplyResources(this.rdBtn16BitMode, "rdBtn16BitMode");
            this.rdBtn16BitMode.BackColor = System.Drawing.SystemColors.Control;
            this.rdBtn16BitMode.Checked = true;
            this.rdBtn16BitMode.Name = "rdBtn16BitMode";
            this.rdBtn16BitMode.TabStop = true;
            this.rdBtn16BitMode.UseVisualStyleBackColor = false;
            // 
            // txtInst
            // 
            this.txtInst.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtInst, "txtInst");
            this.txtInst.Name = "txtInst";
            this.txtInst.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtInst_KeyUp);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Name = "label1";
            // 
            // panel
            // 
            this.panel.Controls.Add(this.panOut);
            this.panel.Controls.Add(this.pnlSearch);
            resources.ApplyResources(this.panel, "panel");
            this.panel.Name = "panel";
            // 
            // panOut
            // 
            this.panOut.Controls.Add(this.treeViewInstClass);
            resources.ApplyResources(this.panOut, "panOut");
            this.panOut.Name = "panOut";
            // 
            // InstClassForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.HideOnClose = true;
            this.Name = "InstClassForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.InstClassForm_Load);
            this.Enter += new System.EventHandler(this.InstClassForm_Enter);
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            this.panel.ResumeLayout(false);
            this.panOut.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static InstClassForm GetInstance()
        {
            if (instClassForm == null || instClassForm.IsDisposed)
            {
                instClassForm = new InstClassForm();
            }
            return instClassForm;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InstClassForm()
        {
            this.components = null;
            this.InitializeComponent();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InstClassForm_Load(object sender, EventArgs e)
        {
            // Adds the tree only when it is empty, so a second Load does not duplicate the root.
            if (this.treeViewInstClass.Nodes.Count == 0)
                this.treeViewInstClass.Nodes.Add(PLCforms.InstructionHelp.GetInstClassTreeNode());
            this.InstClass_ToolTip.SetToolTip(this.treeViewInstClass, "");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void treeViewInstClass_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode mNode = e.Node;
            if (mNode != null)
            {
                // Only leaves carry an InstInfoStruct Tag; group nodes clear the tooltip instead.
                // The tip reads: description, a blank line, then one line per operand, from
                // GetOperandAllowInfo.
                if (mNode.Nodes.Count == 0)
                {
                    string s = "";
                    PLCforms.InstructionHelp.InstInfoStruct InstItem = (PLCforms.InstructionHelp.InstInfoStruct)mNode.Tag;
                    for (int i = 0; i < InstItem.Operand.Length; i++)
                        s += (InstItem.GetOperandAllowInfo(i) + "\n");
                    this.InstClass_ToolTip.ToolTipTitle = InstItem.GetInstName();
                    this.InstClass_ToolTip.SetToolTip(this.treeViewInstClass, InstItem.Description + "\n\n" + s);
                }
                else
                {
                    this.InstClass_ToolTip.SetToolTip(this.treeViewInstClass, "");
                }
            }
            else
            {
                this.InstClass_ToolTip.SetToolTip(this.treeViewInstClass, "");
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void treeViewInstClass_MouseMove(object sender, MouseEventArgs e)
        {
            // Over empty space or a group node, the tip is cleared. Over a leaf it is left as set
            // by the last click, because moving alone never sets new text.
            TreeNode mNode = this.treeViewInstClass.GetNodeAt(e.X, e.Y);
            if (mNode == null || mNode.Nodes.Count != 0)
                this.InstClass_ToolTip.SetToolTip(this.treeViewInstClass, "");
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void pnlSearch_Paint(object sender, PaintEventArgs e)
        {

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void searchInstruction(string InstName)
        {
            // Needs the root added on Load. It compares each leaf's trimmed UserOperatorStr with
            // the trimmed, upper-cased input and selects the first exact match. Typing "ld"
            // matches a leaf whose operator is "LD"; no match leaves the selection as it was.
            TreeNode tn = treeViewInstClass.Nodes[0];
            TreeNode InsNode;
            for (int i = 0; i < tn.Nodes.Count; i++)
            {
                InsNode = tn.Nodes[i];
                for (int j = 0; j < InsNode.Nodes.Count; j++)
                {
                    if (((PLCforms.InstructionHelp.InstInfoStruct)InsNode.Nodes[j].Tag).UserOperatorStr.Trim() == InstName.Trim().ToUpper())
                    {
                        treeViewInstClass.SelectedNode = InsNode.Nodes[j];
                        return;
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void txtInst_KeyUp(object sender, KeyEventArgs e)
        {
            // Every key release except Enter searches again. Enter instead uses whatever node is
            // currently selected.
            if (e.KeyCode == Keys.Return)
            {
                usingInstruction(this.treeViewInstClass.SelectedNode);
                return;
            }
            else
                searchInstruction(this.txtInst.Text);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void treeViewInstClass_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            usingInstruction(e.Node);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void usingInstruction(TreeNode mNode)
        {
            // Nothing happens without an active PLC, and group nodes or a null node are ignored.
            if (PLCProject.ActivePLC == null)
                return;

            if (mNode != null && mNode.Nodes.Count == 0)
            {
                this.InstClass_ToolTip.SetToolTip(this.treeViewInstClass, "");

                PLCforms.InstructionHelp.InstInfoStruct InstItem = (PLCforms.InstructionHelp.InstInfoStruct)mNode.Tag;
                // Passes the operator text and that struct's position in InstInfoList to the
                // ladder form's instruction list.
                PLCProject.ActivePLC.thisLadFrm.ShowListInst(InstItem.UserOperatorStr, PLCforms.InstructionHelp.InstInfoList.IndexOf(InstItem));
                // Sends two Tab keystrokes to the focused control, waiting for each to be
                // processed.
                System.Windows.Forms.SendKeys.SendWait("{TAB}");
                System.Windows.Forms.SendKeys.SendWait("{TAB}");
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InstClassForm_Enter(object sender, EventArgs e)
        {
            // Whenever the panel gains focus, the search box takes it with its text selected, so
            // typing replaces the previous query.
            this.txtInst.Focus();
            this.txtInst.SelectAll();
        }
    }
}
