/*
 * Carries the data behind one project tree node: its type, the TreeNode itself, and references to
 * whichever PLC, device, function block, expansion node, user info or G-code block it stands for.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI;
using ELSAREL.LorsaTix.PLCforms;
using static ELSAREL.LorsaTix.PLCforms.LadExpand;
using ELSAREL.LorsaTix.PLCforms.FuncB;

namespace ELSAREL.LorsaTix.WinForms
{
    public struct NodeInfoStruct
    {
        public String Name;

        public TreeNodeEnum NodeType;
        /// <summary>
        /// 标识PLC项目中节点类型的树节点
        /// </summary>
        public TreeNode TreeNode;
        public PLC thisPLC;
        public IPDeviceBase thisIPDevice;
        public FuncBlock thisFuncBlock;
        public ExpandNode thisExpandNode;
        public ELSAREL.LorsaTix.Communication.sninfo UserSNInfo;
        public int RemoteFile_i, RemoteFile_j;
        public GcodeBlock GBlock;

        public override string ToString() => Name;
        /// <summary>
        /// Clears the node type and every reference and sets both remote file indices to -1 as the
        /// unset marker; Name is left unchanged, so ToString still returns it.
        /// </summary>
        public void Init()
        {
            NodeType = TreeNodeEnum.NoUse;
            TreeNode = null;
            thisPLC = null;
            thisIPDevice = null;
            thisFuncBlock = null;
            thisExpandNode= null;
            UserSNInfo = null;
            RemoteFile_i = -1;
            RemoteFile_j = -1;
            GBlock = null;
        }
    }
}
