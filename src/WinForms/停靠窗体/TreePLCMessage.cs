/*
 * Dockable panel that shows a project tree in a single shared instance. GetInstance creates the
 * panel if it is missing or disposed, replaces its nodes with the supplied root, and expands every
 * node. The static constructor loads localized project-tree text once, before the type is first
 * used.
 */
using System.Windows.Forms;
using WeifenLuo.WinFormsUI;
using ELSAREL.LorsaTix.PLCforms;

namespace ELSAREL.LorsaTix.WinForms.停靠窗体
{
    public class TreePLCMessage : DockContent
    {
        /// <summary>
        /// Localized strings read once in the static constructor. _FBtype takes its FuncBlock
        /// entry.
        /// </summary>
        private static Common.MultiLanguage.LangPrjTreeFormStruct myLangPrjTree;
        private static string _FBtype;
        private static TreePLCMessage instance;
        private System.ComponentModel.IContainer components;
        private TreeView treeView;

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TreePLCMessage()
        {
            components = null;
            InitializeComponent();
        }

        /// <summary>
        /// Returns the shared panel with its tree replaced by root and fully expanded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static TreePLCMessage GetInstance(bool New, TreeNode root)
        {
            //因为创建TreePLCMessage是一直存在的，一直guanl，有了新的工程要重新创建才行。
            //也就是说每次都要重新创建一个TreePLCMessage。这时只有dlgtreePLCMessage的Disposed起作用，才能每次都创建新的窗口。
            if (instance == null || instance.IsDisposed)
            {
                instance = new TreePLCMessage();
            }
            instance.treeView.Nodes.Clear();
            // A TreeNode can belong to only one TreeView. The root must therefore not already be
            // attached to another tree.
            instance.treeView.Nodes.Add(root);
            // Expands the whole tree, including nodes nested below the root.
            instance.treeView.ExpandAll();
            return instance;
        }

        #region Dispose

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.treeView = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treePLCMessage";
            this.treeView.Size = new System.Drawing.Size(223, 464);
            this.treeView.TabIndex = 0;
            // 
            // dlgtreePLCMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(223, 464);
            this.Controls.Add(this.treeView);
            this.Name = "dlgtreePLCMessage";
            this.Text = "dlgtreePLCMessage";
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Runs once before the type is first used. It loads the language strings and starts with
        /// no shared instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static TreePLCMessage()
        {
            myLangPrjTree = Common.MultiLanguage.LangPrjTreeForm;
            _FBtype = myLangPrjTree.FuncBlock;
            instance = null;
        }
    }
}
