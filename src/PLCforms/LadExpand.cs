/*
 * Groups the rows of a ladder grid into nested, collapsible blocks and draws the expand/collapse
 * marks in the row headers. InitLadExpand scans the rows from top to bottom and asks GetTagProID
 * whether each row opens a block (Head), closes one (Tail) or sits inside one (Body). From that it
 * builds three linked structures: ListExpandNode in head-row order, an ExpandNode parent/child
 * tree under RootExpandNode, and a TreeNode tree under RootTreeNode whose Tags point back at the
 * ExpandNodes. ListTag holds one TagStruct per grid row linking the row to its block. Visibility,
 * drawing, navigation and lock checks all read ListTag, and only InitLadExpand resizes it, so it
 * has to run again after the rows change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using System.Text.RegularExpressions;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.WinForms;
using App.Logging;

namespace ELSAREL.LorsaTix.PLCforms
{
    public class LadExpand
    {
        /// <summary>
        /// One config per block kind, indexed by (int)ExpandTypeEnum, so the order must follow the
        /// enum values 0 to 5. Every entry here is a white brush with no lock.
        /// </summary>
        private static ExpandNodeConfig[] ExpandNodeConfigArr = {
            new ExpandNodeConfig(Brushes.White, false),  //root
            new ExpandNodeConfig(Brushes.White, false),    //UserDefine
            new ExpandNodeConfig(Brushes.White, false),      //For_Next
            new ExpandNodeConfig(Brushes.White, false),    //STL
            new ExpandNodeConfig(Brushes.White, false),  //Interrupt
            new ExpandNodeConfig(Brushes.White, false)}; //Func
        /// <summary>
        /// Display and edit-lock settings for a block; IsLock is the flag CheckEditLockValid tests.
        /// </summary>
        public struct ExpandNodeConfig
        {
            public Brush NodeBrush;
            public Boolean IsLock;
            /// <summary>
            /// Creates its own SolidBrush from the colour.
            /// </summary>
            public ExpandNodeConfig(Color mBackColor, Boolean mIsLock) 
            {
                NodeBrush = new SolidBrush(mBackColor);
                IsLock = mIsLock;
            }
            /// <summary>
            /// Keeps the given brush object, so configs built from a shared brush such as
            /// Brushes.White refer to that same instance.
            /// </summary>
            public ExpandNodeConfig(Brush mBrush, Boolean mIsLock)
            {
                NodeBrush = mBrush;
                IsLock = mIsLock;
            }
        }
        /// <summary>
        /// One block of rows, from its head row RowBegin to its tail row RowEnd. A new node keeps
        /// RowEnd at 0 until a tail row closes it, and the tail search in InitLadExpand treats
        /// RowEnd == 0 as still open. Parent and Childs form the nesting tree,
        /// PreExpandNode/NextExpandNode link siblings in tree-view order, and IsBody/RowCur mark
        /// comment-row nodes that point at one row instead of a block.
        /// </summary>
        public class ExpandNode
        {
            public int RowBegin;
            public int RowEnd;
            public ExpandTypeEnum ExpandType;
            public bool IsExpand;
            public int Layer;
            public int Index;
            public ExpandNode Parent;
            public List<ExpandNode> Childs;
            public ExpandNode PreExpandNode;  //上一个语法块
            public ExpandNode NextExpandNode; //下一个语法块
            public ExpandNodeConfig Config;
            public string Operand;
            public int RowCur;
            public Boolean IsBody;
            public ExpandNode() 
            {
                Childs = new List<ExpandNode>();
            }
            /// <summary>
            /// Forces the node back to expanded. InitLadExpand calls this on a row's old HeadNode
            /// before pointing the row at a newly built node, so a node left from an earlier scan
            /// no longer reports a collapsed state.
            /// </summary>
            public void UnUse()
            {
                IsExpand = true;
            }
            /// <summary>初始化默认节点</summary>
            public static ExpandNode InitDefaultExpandNode()
            {
                // RowBegin and RowEnd both -1 make IsHeadNodeValid false for this node. The
                // unlocked config lets callers of GetHeadNode read Config without a null check.
                ExpandNode DefaultNode = new ExpandNode();
                DefaultNode.RowBegin = -1;
                DefaultNode.RowEnd = -1;
                DefaultNode.Layer = 0;
                DefaultNode.Index = -1;
                DefaultNode.IsExpand = true;
                DefaultNode.Config.IsLock = false;
                DefaultNode.Config.NodeBrush = Brushes.White;
                return DefaultNode;
            }
        }
        /// <summary>
        /// Node returned by GetHeadNode for rows without a valid block. It is static, so every
        /// constructor call replaces it with a fresh node.
        /// </summary>
        public static ExpandNode DefaultHeadNode;

        /// <summary>
        /// Values double as indexes into ExpandNodeConfigArr.
        /// </summary>
        public enum ExpandTypeEnum 
        { 
            Root = 0,           //语法根结点
            UserDefine = 1,     //自定义，例如COMMENT注释，
            For_Next = 2,
            STL = 3,
            Interrupt = 4,      //中断语法块
            Func = 5            //功能块
        }

        /// <summary>
        /// Role of a row in its block. The default value 0 is Head, so a fresh TagStruct added by
        /// InitListTag reads as a head row until a scan sets its type.
        /// </summary>
        public enum TagTypeEnum
        {
            Head = 0,
            Body,
            Tail
        }
        /// <summary>
        /// Per-row record kept in ListTag. Because it is a struct, changing a field on a value read
        /// from the list has no effect until the copy is written back. The IsExpand setter is
        /// different: it writes straight into the shared HeadNode.
        /// </summary>
        public struct TagStruct
        {
            public int RowIndex;                //行索引
            public TagTypeEnum TagType;               //语法标识的类型
            public ExpandNode HeadNode;         //所属语法结点
            public bool IsHeadNodeValid
            {
                // A head whose tail was never found keeps RowEnd 0. For example, RowBegin 5 and
                // RowEnd 0 gives 5 >= 0, so the node counts as invalid. DefaultHeadNode (-1, -1)
                // is invalid too.
                get
                {
                    if (HeadNode == null || HeadNode.RowBegin >= HeadNode.RowEnd) return false;
                    else return true;
                }
            }
            /// <summary>
            /// Rows outside any block count as expanded. Setting the value changes the ExpandNode
            /// itself, so every row sharing that node sees the new state at once.
            /// </summary>
            public bool IsExpand
            {
                get
                {
                    if (HeadNode == null) return true;
                    return HeadNode.IsExpand;
                }
                set
                {
                    if (HeadNode != null)
                    {
                        HeadNode.IsExpand = value;
                    }
                }
            }
            public bool Visible     //当前行是否隐藏，显示区分是否显示语法块内容
            {
                get
                {
                    if (HeadNode == null) return true;  //在根节点中
                    if (RowIndex == HeadNode.RowBegin) return true;   //语法头必须显示
                    if (!IsExpand) return false;
                    // Reached only when the row's own node is expanded, so this reduces to whether
                    // the parent block is expanded. InitLadExpand sets Parent on each node it adds
                    // to ListExpandNode.
                    if (HeadNode.Parent.IsExpand && (HeadNode.IsExpand || TagType == TagTypeEnum.Head)) return true;
                    else return false;
                }
            }
        }

        /// <summary>
        /// Root of the block tree. InitLadExpand builds nothing under it until a caller has set its
        /// Tag.
        /// </summary>
        public TreeNode RootTreeNode;
        
        /// <summary>
        /// The ladder's grid. Its row count sizes ListTag, and its rows' Visible flags are what
        /// collapsing and expanding change.
        /// </summary>
        private DataGridView DG;
        /// <summary>
        /// One TagStruct per grid row; the list index is the row index.
        /// </summary>
        private List<TagStruct> ListTag;
        /// <summary>
        /// Every block found by the last scan, in head-row order. The tail search scans it from the
        /// end for open nodes, and GotoTag walks it backward to the top-level block.
        /// </summary>
        private List<ExpandNode> ListExpandNode;
        private Ladder mLad;
        private PLC mPLC;
        /// <summary>
        /// Spans row -1 to RowCount, so every top-level block hangs below it. Nothing in this class
        /// collapses it, which keeps top-level rows visible.
        /// </summary>
        private ExpandNode RootExpandNode;

        private static Pen RectanglePen=new Pen(Color.Black);
        private static Font HeadNumberFont=new Font("微软雅黑", 8, FontStyle.Regular);
        /// <summary>
        /// Static yet reassigned from each new instance's grid header colour, so all instances
        /// paint with the colour of the most recently constructed one.
        /// </summary>
        private static SolidBrush HeadBrush;

        /// <summary>
        /// The grid is taken from the ladder, so the ladder's DG must exist before construction.
        /// </summary>
        public LadExpand(Ladder mLad, PLC mPLC) 
        {
            RootTreeNode = new TreeNode("语法块选项卡");
            ListTag = new List<TagStruct>();
            ListExpandNode = new List<ExpandNode>();
            this.mLad = mLad;
            DG = this.mLad.DG;
            this.mPLC = mPLC;
            HeadBrush = new SolidBrush(DG.ColumnHeadersDefaultCellStyle.BackColor);
            DefaultHeadNode = ExpandNode.InitDefaultExpandNode();
            // The new RootTreeNode has no Tag, so this call stops after resizing ListTag and
            // resetting the root. Blocks are built only once a caller sets RootTreeNode.Tag and
            // calls InitLadExpand again.
            InitLadExpand();
        }

        #region InitLadExpand私有方法
        /// <summary>
        /// RowEnd is read at call time, so the root always spans the current row count.
        /// </summary>
        private void InitRootExpandNode()
        {
            RootExpandNode = new ExpandNode();
            RootExpandNode.RowBegin = -1;
            RootExpandNode.RowEnd = mLad.RowCount;
            RootExpandNode.ExpandType = ExpandTypeEnum.Root;
            RootExpandNode.Parent = null;
            RootExpandNode.IsExpand = true;
            RootExpandNode.Layer = 0;
            RootExpandNode.PreExpandNode = null;
            RootExpandNode.NextExpandNode = null;
            RootExpandNode.RowCur = -1;
            RootExpandNode.IsBody = false;
        }
        /// <summary>
        /// Grows or shrinks ListTag to Count entries while keeping existing ones, so surviving rows
        /// still carry their old HeadNode until the scan replaces it. For example, 10 tags and
        /// Count 7 removes indexes 9, 8 and 7.
        /// </summary>
        private void InitListTag(int Count)
        {
            TagStruct tagDefault = new TagStruct();
            for (int i = ListTag.Count; i < Count; i++) ListTag.Add(tagDefault);
            for (int i = ListTag.Count - 1; i >= Count; i--) ListTag.RemoveAt(i);
        }

        /// <summary>
        /// Only turns hidden rows visible and never hides one. A hidden row stays hidden only when
        /// it has a tag, its block is collapsed, and it is not a head row whose parent block is
        /// expanded.
        /// </summary>
        private void SetRowInvisible()
        {
            for (int i = 0; i < DG.RowCount; i++)
            {
                if (!DG.Rows[i].Visible)
                {
                    // IsExpand is false only when HeadNode is non-null, so HeadNode.Parent is read
                    // only for rows inside a block.
                    if (!(i<ListTag.Count &&
                            !ListTag[i].IsExpand &&
                            (!(ListTag[i].TagType == TagTypeEnum.Head && ListTag[i].HeadNode.Parent.IsExpand))))
                    {
                        DG.Rows[i].Visible = true;   
                    }
                }
            }
        }

        /// <summary>
        /// Scans upward from the row above. It returns true when a FUNCTION row comes before any
        /// FEND, meaning the FEND at RowIndex closes that FUNCTION. Example: FUNCTION at row 3 and
        /// FEND at row 8 gives true for row 8; a FEND with only another FEND above it gives false.
        /// </summary>
        private bool IsFuncEnd(int RowIndex)
        {
            for (int i = RowIndex - 1; i >= 0; i--)
            {
                string s = mLad[i, 0].Operator;
                if (s == "FEND") return false;
                // The anchored pattern matches only the exact text FUNCTION.
                if (s != null && Regex.Match(s, @"^(FUNCTION)$").Length > 0) return true;
            }
            return false;
        }

        /// <summary>
        /// Classifies one row and returns the text for its tree node. The text comes from a comment
        /// row directly above (or else directly below), minus its first character; failing that, a
        /// register comment of an operand; failing that, the instruction text. FirstOperator and
        /// FirstOperand are written only when the last column holds neither END nor NEXT. For such
        /// rows the caller's FName keeps the last operand seen.
        /// </summary>
        private string GetTagProID(int RowIndex,out TagTypeEnum TagType, out ExpandTypeEnum ExpType,ref string FirstOperator,ref string FirstOperand)
        {
            string rStr = "";
            string COMMENT = "";
            //先找一遍COMMENT注释
            if (RowIndex > 0 && mLad[RowIndex - 1, 0].NodeType == NodeTypeEnum.ND_COMMENT) COMMENT = mLad[RowIndex - 1, 0].GetStrInstList().Substring(1);
            else if (RowIndex < mLad.RowCount-1 && mLad[RowIndex + 1, 0].NodeType == NodeTypeEnum.ND_COMMENT) COMMENT = mLad[RowIndex + 1, 0].GetStrInstList().Substring(1);

            //先判断行最后一列是否有END、NEXT
            string OpratorStr = mLad[RowIndex, mLad.ColCount - 1].Operator;
            // A register comment for the last column's first operand is tried first; an empty
            // result falls back to that cell's instruction text.
            if (mLad.LadNodes[RowIndex, mLad.ColCount-1].OperandCodeNum > 0)
            {
                OperandCodeDetailType mOperandCodeDetail = mLad.LadNodes[RowIndex, mLad.ColCount - 1].OperandCode[0].Code;
                rStr = mPLC.XCRegInfo.GetComment(mOperandCodeDetail.RegType, (int)mOperandCodeDetail.RegNo);
            }
            if (rStr == "") rStr = mLad[RowIndex, mLad.ColCount - 1].GetStrInstList();
            // The last column is checked before the first: END opens and NEXT closes a For_Next
            // block, whatever the first column holds.
            if (OpratorStr == "END")
            {
                TagType = TagTypeEnum.Head;
                ExpType = ExpandTypeEnum.For_Next;
            }
            else if (OpratorStr == "NEXT")
            {
                TagType = TagTypeEnum.Tail;
                ExpType = ExpandTypeEnum.For_Next;
            }
            else
            {
                OpratorStr = mLad[RowIndex, 0].Operator;
                FirstOperator = OpratorStr;
                FirstOperand = mLad[RowIndex, 0].GetStrOperandBase(0);
                // For a non-label operand, the first column's register comment replaces rStr even
                // when it is empty. The first column's instruction text is used only when rStr is
                // still empty.
                if (mLad.LadNodes[RowIndex, 0].OperandCodeNum > 0)
                {
                    OperandCodeDetailType mOperandCodeDetail = mLad.LadNodes[RowIndex, 0].OperandCode[0].Code;
                    if (mOperandCodeDetail.OperandType != NodeOperandTypeEnum.LabelKind)
                        rStr = mPLC.XCRegInfo.GetComment(mOperandCodeDetail.RegType, (int)mOperandCodeDetail.RegNo);
                }
                if (rStr == "") rStr = mLad[RowIndex, 0].GetStrInstList();

                //其他类型的语法块，和function相关
                NodeTypeEnum NType = mLad[RowIndex, 0].NodeType;
                // Only label and box cells can open or close a block; any other row is a
                // UserDefine Body row.
                if (NType == NodeTypeEnum.ND_LABEL || NType == NodeTypeEnum.ND_BOX)
                {   /************************************************标签语句特别判定***************************************/
                    if (OpratorStr == "LD")   //如果标签跟着LD指令，则识别为STL语句块
                    {
                        TagType = TagTypeEnum.Head;
                        ExpType = ExpandTypeEnum.STL;
                    }
                    else if (OpratorStr == "POP")
                    {
                        TagType = TagTypeEnum.Tail;
                        ExpType = ExpandTypeEnum.STL;
                    }
                    else if (OpratorStr == "FEND" && !IsFuncEnd(RowIndex))
                    {
                        TagType = TagTypeEnum.Head;
                        ExpType = ExpandTypeEnum.UserDefine;
                    }
                    else if (OpratorStr == "SRET")
                    {
                        TagType = TagTypeEnum.Tail;
                        ExpType = ExpandTypeEnum.UserDefine;
                    }

                    else if (mLad[RowIndex, 0].Operator != null && Regex.Match(mLad[RowIndex, 0].Operator, @"^(I\d+)$").Length > 0)
                    {
                        TagType = TagTypeEnum.Head;
                        ExpType = ExpandTypeEnum.Interrupt;
                    }
                    else if (OpratorStr == "IRET")
                    {
                        TagType = TagTypeEnum.Tail;
                        ExpType = ExpandTypeEnum.Interrupt;
                    }
                    /*********FUNCTION语句特别判定***********/
                    else if (mLad[RowIndex, 0].Operator != null && Regex.Match(mLad[RowIndex, 0].Operator, @"^(FUNCTION)$").Length > 0)
                    {
                        TagType = TagTypeEnum.Body;
                        ExpType = ExpandTypeEnum.UserDefine;
                        for (int i = RowIndex + 1; i < mLad.RowCount; i++)  //判定下面是否有FEND
                        {
                            string Str_Next = mLad[i, 0].Operator;
                            if (Str_Next == "FEND")
                            {
                                TagType = TagTypeEnum.Head;
                                ExpType = ExpandTypeEnum.Func;
                                break;
                            }
                            else if (Str_Next != null && Regex.Match(Str_Next, @"^(FUNCTION)$").Length > 0)
                            {
                                break;
                            }
                        }
                    }
                    else if (OpratorStr == "FEND")  //末尾语句FEND，
                    {
                        TagType = TagTypeEnum.Tail;
                        ExpType = ExpandTypeEnum.Func;
                    }
                    /************************************************其他标签语法块类型***************************************/
                    else
                    {
                        TagType = TagTypeEnum.Body;
                        ExpType = ExpandTypeEnum.UserDefine;
                    }
                }
                else
                {
                    TagType = TagTypeEnum.Body;
                    ExpType = ExpandTypeEnum.UserDefine;
                }
            }
            // An adjacent comment row's text wins over every other name source.
            if (COMMENT != "") return COMMENT;
            return rStr;
        }

        /// <summary>
        /// Rebuilds all blocks from scratch. Layer is the current nesting depth, and MaxLayer
        /// tracks the tree-view depth of curNode so that a deeper head descends one level.
        /// parentExpNode follows the same path in the ExpandNode tree, and curExpIndex indexes the
        /// innermost open block, which Body rows attach to. A tail closes the newest block still
        /// open. An unmatched or mismatched tail logs its row and stops the scan, so that row and
        /// the ones after it keep their previous tags.
        /// </summary>
        public void InitLadExpand()
        {
            InitRootExpandNode();
            InitListTag(DG.RowCount);
            //初始化语法块选项卡
            RootTreeNode.Collapse();
            RootTreeNode.Nodes.Clear();
            ListExpandNode.Clear();    //清空语法块列表
            int Layer = 0;		//为0时，当前扫描处在根目录中
            int MaxLayer = 1;	//出现过的最大层数
            TreeNode curNode = RootTreeNode;
            // Returning here comes after the list and tree were already cleared, leaving no
            // blocks.
            if (RootTreeNode.Tag == null) return;
            NodeInfoStruct t_NodeInfo = (NodeInfoStruct)RootTreeNode.Tag;
            t_NodeInfo.NodeType = TreeNodeEnum.LadExpand;
            TreeNode nextNode;
            ExpandNode parentExpNode = RootExpandNode;
            ExpandNode curExpNode;
            TagStruct curTag;
            int curExpIndex = 0;
            // STLFlag is set by the first LD head and InnerSTLFlag by the second. InnerSTLIndex
            // holds the ListExpandNode index of the inner LD block still open.
            bool STLFlag = false;
            bool InnerSTLFlag = false;
            int InnerSTLIndex = 0;
            TreeNode STLNode = null;
            // Filled with each row's first operand via GetTagProID and kept across rows. A block's
            // Operand is therefore the operand of its head row, or of the last row that reported
            // one.
            string FName = "";
            TreeNode StatementNode, CommentNode;
            NodeInfoStruct s_NodeInfo = t_NodeInfo;
            s_NodeInfo.NodeType = TreeNodeEnum.NoUse;

            // Node behind the tree entry that gathers comment rows; StatementNode is attached to
            // the tree only after the loop.
            curExpNode = new ExpandNode();
            curExpNode.RowBegin = 0;
            curExpNode.IsExpand = true;
            curExpNode.ExpandType = ExpandTypeEnum.UserDefine;
            curExpNode.Config = ExpandNodeConfigArr[1];
            curExpNode.Layer = Layer;
            curExpNode.Operand = FName;
            StatementNode = new TreeNode(MultiLanguage.LangPrjTreeForm.StatementLine);
            s_NodeInfo.thisExpandNode = curExpNode;
            StatementNode.Tag = s_NodeInfo;
            StatementNode.ImageKey = PrjTreeForm.ImageKeyEnum.Expand.ToString();
            StatementNode.ImageKey = "EXPAND";
            StatementNode.SelectedImageKey = StatementNode.ImageKey;

            for (int i = 0; i < DG.RowCount; i++)
            {
                // ListTag[i] yields a copy of the struct, which is written back at the end of the
                // iteration.
                curTag = ListTag[i];
                curTag.RowIndex = i;
                string FirstOperator="";
                string tName = GetTagProID(i, out curTag.TagType, out ExpandTypeEnum ExpType,ref FirstOperator,ref FName);
                if (curTag.TagType == TagTypeEnum.Head)
                {
                    // Only the first LD raises Layer; later LD heads stay on the same Layer as
                    // siblings inside it. Example: LD heads at rows 10, 12 and 15 under the root
                    // all get Layer 1. At row 15 the block from row 12 is closed at row 14 and set
                    // to Layer 2.
                    if (FirstOperator == "LD") //////////////////////////////////////////////////////////为STL语法块特化处理
                    {
                        if (!STLFlag)
                        {
                            Layer++;
                            STLFlag = true;
                        }
                        else if (!InnerSTLFlag)
                        {
                            InnerSTLFlag = true;
                            // Taken before Add, so this is the index the row's new node is about
                            // to get.
                            InnerSTLIndex = ListExpandNode.Count;
                        }
                        else  //设定第二个语法块开始
                        {
                            // Giving the previous inner block a non-zero RowEnd takes it out of
                            // the open-node search, so a later POP cannot match it.
                            ExpandNode tExpNode1 = ListExpandNode[ListExpandNode.Count - 1];
                            tExpNode1.RowEnd = i - 1;
                            tExpNode1.Layer = 2;
                            ListExpandNode[ListExpandNode.Count - 1] = tExpNode1;
                            InnerSTLIndex = ListExpandNode.Count;
                        }
                    }
                    else
                    {
                        Layer++;
                    }
                    ExpandNode ExpNode = new ExpandNode();
                    ExpNode.RowBegin = i;
                    ExpNode.IsExpand = true;
                    ExpNode.ExpandType = ExpType;
                    // The block kind indexes the config array directly, relying on the enum
                    // values.
                    ExpNode.Config = ExpandNodeConfigArr[(int)ExpType];
                    ExpNode.Layer = Layer;
                    ListExpandNode.Add(ExpNode);
                    curExpIndex = ListExpandNode.Count - 1;
                    ExpNode.Operand = FName;
                    // The new node starts collapsed when the row below is currently hidden, so a
                    // rescan keeps blocks that were collapsed before. This reads row i + 1, so a
                    // head row needs a row after it.
                    ExpNode.IsExpand = DG.Rows[i + 1].Visible;
                    if (curTag.HeadNode != null) curTag.HeadNode.UnUse(); // 解除先前的建立
                    curTag.HeadNode = ExpNode;
                    // A head deeper than the current tree level descends: curNode and
                    // parentExpNode each move to their last child, the entries of the enclosing
                    // block. Example: a FUNCTION head at Layer 1 followed by an I0 head at Layer 2
                    // > MaxLayer 1 puts the interrupt under the FUNCTION's tree node.
                    if (Layer > MaxLayer)	//若最大层数增加
                    {
                        MaxLayer = Layer;
                        curNode = curNode.Nodes[curNode.Nodes.Count - 1];
                        nextNode = new TreeNode(tName);
                        t_NodeInfo.thisExpandNode = ExpNode;
                        nextNode.Tag = t_NodeInfo;
                        nextNode.ImageKey = PrjTreeForm.ImageKeyEnum.Expand.ToString();
                        nextNode.ImageKey = "EXPAND";
                        nextNode.SelectedImageKey = nextNode.ImageKey;
                        curNode.Nodes.Add(nextNode);
                        parentExpNode = parentExpNode.Childs[parentExpNode.Childs.Count - 1];
                        parentExpNode.Childs.Add(ExpNode);
                        ExpNode.Parent = parentExpNode;
                        // Siblings are chained through the tree view: the previous sibling's Tag
                        // supplies its ExpandNode, and both are linked to each other.
                        if (nextNode.PrevNode != null)
                        {
                            ExpNode.PreExpandNode = ((NodeInfoStruct)nextNode.PrevNode.Tag).thisExpandNode;
                            ExpandNode tNode = ExpNode.PreExpandNode;
                            tNode.NextExpandNode = ExpNode;
                        }
                    }
                    else if (STLFlag && InnerSTLFlag)  //STL语法块，将其挂载为最后一个STL语法块的子节点
                    {
                        nextNode = new TreeNode(tName);
                        t_NodeInfo.thisExpandNode = ExpNode;
                        nextNode.Tag = t_NodeInfo;
                        nextNode.ImageKey = PrjTreeForm.ImageKeyEnum.Expand.ToString();
                        nextNode.ImageKey = "EXPAND";
                        nextNode.SelectedImageKey = nextNode.ImageKey;
                        // Inner LD blocks go under the tree node of the outer LD block, kept in
                        // STLNode.
                        STLNode.Nodes.Add(nextNode);
                        parentExpNode = parentExpNode.Childs[parentExpNode.Childs.Count - 1];
                        parentExpNode.Childs.Add(ExpNode);
                        ExpNode.Parent = parentExpNode;
                        if (nextNode.PrevNode != null)
                        {
                            ExpNode.PreExpandNode = ((NodeInfoStruct)nextNode.PrevNode.Tag).thisExpandNode;
                            ExpandNode tNode = ExpNode.PreExpandNode;
                            tNode.NextExpandNode = ExpNode;
                        }
                    }
                    else
                    {
                        nextNode = new TreeNode(tName);
                        t_NodeInfo.thisExpandNode = ExpNode;
                        nextNode.Tag = t_NodeInfo;
                        nextNode.ImageKey = PrjTreeForm.ImageKeyEnum.Expand.ToString();
                        nextNode.ImageKey = "EXPAND";
                        nextNode.SelectedImageKey = nextNode.ImageKey;
                        curNode.Nodes.Add(nextNode);
                        // Remembers the outer LD block's tree node for the inner LD blocks that
                        // follow.
                        if (FirstOperator == "LD")  //不属于两者情况，则直接在当前结点新建子节点
                        {
                            STLNode = nextNode;
                        }
                        parentExpNode.Childs.Add(ExpNode);
                        ExpNode.Parent = parentExpNode;
                        if (nextNode.PrevNode != null)
                        {
                            ExpNode.PreExpandNode = ((NodeInfoStruct)nextNode.PrevNode.Tag).thisExpandNode;
                            ExpandNode tNode = ExpNode.PreExpandNode;
                            tNode.NextExpandNode = ExpNode;
                        }
                    }
                }
                else if (curTag.TagType == TagTypeEnum.Tail)	//找到语法块的尾部
                {
                    // Every tail lowers Layer, and POP lowers it once for the single raise the
                    // first LD made.
                    Layer--;
                    if (!STLFlag)
                    {
                    }
                    else if (STLFlag && FirstOperator == "POP")
                    {
                        // At POP the still-open inner LD block ends on the row before, so the
                        // search below closes the outer block. Example: LD at 10, 12 and 15 with
                        // POP at 20 gives block 15 RowEnd 19; the search then finds block 10 open
                        // and sets its RowEnd to 20.
                        STLFlag = false;
                        if (!InnerSTLFlag)
                        {
                        }
                        else
                        {
                            InnerSTLFlag = false;
                            ExpandNode tExpNode = ListExpandNode[InnerSTLIndex];
                            tExpNode.RowEnd = i - 1;
                            tExpNode.Layer = 2; //普通内部STL语法块必然是2层（套在POP-LD语法块ID之内）
                            ListExpandNode[InnerSTLIndex] = tExpNode;
                        }
                    }
                    // -10 marks that no open block was found.
                    curExpIndex = -10;
                    // Closes the newest block whose RowEnd is still 0 and points this tail row at
                    // it.
                    for(int j=ListExpandNode.Count-1;j>=0;j--)
                        if (ListExpandNode[j].RowEnd == 0)
                        {
                            ListExpandNode[j].RowEnd = i;
                            if (curTag.HeadNode != null) curTag.HeadNode.UnUse(); // 解除先前的建立
                            curTag.HeadNode = ListExpandNode[j];
                            curExpIndex = j - 1;
                            break;
                        }
                    // A tail with no open block logs the row index, unhides rows and stops;
                    // StatementNode is then never attached.
                    if (curExpIndex == -10)
                    {
                        AppHelper.LogMessage(MultiLanguage.ErrString(ErrCodeEnum.Expand_Collapse) + i);
                        SetRowInvisible();
                        return;
                    }
                    // Looks further back for the next still-open block, which following Body rows
                    // attach to. If none is open, curExpIndex stays at j - 1.
                    for(int j=curExpIndex;j>=0;j--)
                        if (ListExpandNode[j].RowEnd == 0)
                        {
                            curExpIndex = j;
                            break;
                        }
                    // The tail's kind must match the block it closed; for example, an IRET closing
                    // a For_Next block stops the scan the same way.
                    if (curTag.HeadNode.ExpandType != ExpType)
                    {
                        AppHelper.LogMessage(MultiLanguage.ErrString(ErrCodeEnum.Expand_Collapse) + i);
                        SetRowInvisible();
                        return;
                    }
                    if (curNode != RootTreeNode)	// 当当前节点不是根节点时，退回到上一级节点			
                    {
                        curNode = curNode.Parent;
                        parentExpNode = parentExpNode.Parent;
                        // MaxLayer follows curNode back up, so the next deeper head descends
                        // again.
                        MaxLayer--;
                    }
                }
                else
                {
                    if (curTag.HeadNode != null) curTag.HeadNode.UnUse(); // 解除先前的建立
                    // Body rows point at the innermost open block. At Layer 0 they point at none,
                    // so Visible reports true for them.
                    if(Layer>0&&curExpIndex>=0) curTag.HeadNode = ListExpandNode[curExpIndex];
                    else curTag.HeadNode = null;
                    if (mLad[i, 0].NodeType == NodeTypeEnum.ND_COMMENT)    //注释行挂载到语句行节点下
                    {
                        // Comment rows get their own body node. GotoTag uses RowCur to select the
                        // row and NextExpandNode to expand the enclosing block first.
                        curExpNode = new ExpandNode();
                        curExpNode.RowBegin = i;
                        curExpNode.IsExpand = true;
                        curExpNode.ExpandType = ExpandTypeEnum.Func;
                        curExpNode.Config = ExpandNodeConfigArr[1];
                        curExpNode.Layer = Layer;
                        curExpNode.Operand = FName;
                        curExpNode.RowCur = i;
                        curExpNode.IsBody = true;
                        if (curTag.HeadNode != null) curExpNode.NextExpandNode = curTag.HeadNode;
                        t_NodeInfo.thisExpandNode = curExpNode;
                        string CommentStr = mLad[i, 0].Comment;
                        // The tree text keeps the first 10 characters, so "Motor start sequence"
                        // becomes "Motor star".
                        if (CommentStr.Length > 10) CommentStr = CommentStr.Substring(0, 10);
                        CommentNode = new TreeNode(CommentStr);
                        CommentNode.Tag = t_NodeInfo;
                        CommentNode.ImageKey = PrjTreeForm.ImageKeyEnum.Expand.ToString();
                        CommentNode.ImageKey = "EXPAND";
                        CommentNode.SelectedImageKey = CommentNode.ImageKey;
                        StatementNode.Nodes.Add(CommentNode);
                    }
                }
                ListTag[i] = curTag;
            }
            // Added under curNode, which is the root when every block was closed.
            curNode.Nodes.Add(StatementNode);
            SetRowInvisible();    //设定行是否隐藏
            DG.Refresh();
        }
       
        /// <summary>
        /// Runs the same scan as InitLadExpand but builds a different tree for comment rows. A
        /// fixed-name node is attached to the root before the loop, and each comment row adds a
        /// child under it. These comment nodes are not marked IsBody and get no RowCur.
        /// </summary>
        public void InitLadExpand_b()
        {
            InitRootExpandNode();
            InitListTag(DG.RowCount);
            //初始化语法块选项卡
            RootTreeNode.Collapse();
            RootTreeNode.Nodes.Clear();
            ListExpandNode.Clear();    //清空语法块列表
            int Layer = 0;		//为0时，当前扫描处在根目录中
            int MaxLayer = 1;	//出现过的最大层数
            TreeNode curNode = RootTreeNode;
            if (RootTreeNode.Tag == null) return;
            NodeInfoStruct t_NodeInfo = (NodeInfoStruct)RootTreeNode.Tag;
            t_NodeInfo.NodeType = TreeNodeEnum.LadExpand;
            TreeNode nextNode;
            ExpandNode parentExpNode = RootExpandNode;
            ExpandNode curExpNode;
            TagStruct curTag;
            int curExpIndex = 0;
            bool STLFlag = false;
            bool InnerSTLFlag = false;
            int InnerSTLIndex = 0;
            TreeNode STLNode = null;
            string FName = "";
            TreeNode CoilNode, CommentNode;
            NodeInfoStruct s_NodeInfo = t_NodeInfo;
            s_NodeInfo.NodeType = TreeNodeEnum.NoUse;

            curExpNode = new ExpandNode();
            curExpNode.RowBegin = 0;
            curExpNode.IsExpand = true;
            curExpNode.ExpandType = ExpandTypeEnum.UserDefine;
            curExpNode.Config = ExpandNodeConfigArr[1];
            curExpNode.Layer = Layer;
            curExpNode.Operand = FName;
            CoilNode = new TreeNode("线圈行");
            s_NodeInfo.thisExpandNode = curExpNode;
            CoilNode.Tag = s_NodeInfo;
            CoilNode.ImageKey = PrjTreeForm.ImageKeyEnum.Expand.ToString();
            CoilNode.ImageKey = "EXPAND";
            CoilNode.SelectedImageKey = CoilNode.ImageKey;
            curNode.Nodes.Add(CoilNode);
            s_NodeInfo.NodeType = TreeNodeEnum.LadExpand;

            for (int i = 0; i < DG.RowCount; i++)
            {
                curTag = ListTag[i];
                curTag.RowIndex = i;
                string FirstOperator = "";
                string tName = GetTagProID(i, out curTag.TagType, out ExpandTypeEnum ExpType, ref FirstOperator,ref FName);

                // Handled before the tag-type check; the row's tag is still processed below like
                // any other row.
                if (mLad[i,0].NodeType == NodeTypeEnum.ND_COMMENT)
                {
                    curExpNode = new ExpandNode();
                    curExpNode.RowBegin = i;
                    curExpNode.IsExpand = true;
                    curExpNode.ExpandType = ExpandTypeEnum.UserDefine;
                    curExpNode.Config = ExpandNodeConfigArr[1];
                    curExpNode.Layer = Layer;
                    curExpNode.Operand = FName;
                    CommentNode = new TreeNode("注释行");
                    s_NodeInfo.thisExpandNode = curExpNode;
                    CommentNode.Tag = s_NodeInfo;
                    CommentNode.ImageKey = PrjTreeForm.ImageKeyEnum.Expand.ToString();
                    CommentNode.ImageKey = "EXPAND";
                    CommentNode.SelectedImageKey = CommentNode.ImageKey;
                    CoilNode.Nodes.Add(CommentNode);

                }

                if (curTag.TagType == TagTypeEnum.Head)
                {
                    if (FirstOperator == "LD") //////////////////////////////////////////////////////////为STL语法块特化处理
                    {
                        if (!STLFlag)
                        {
                            Layer++;
                            STLFlag = true;
                        }
                        else if (!InnerSTLFlag)
                        {
                            InnerSTLFlag = true;
                            InnerSTLIndex = ListExpandNode.Count;
                        }
                        else  //设定第二个语法块开始
                        {
                            ExpandNode tExpNode1 = ListExpandNode[ListExpandNode.Count - 1];
                            tExpNode1.RowEnd = i - 1;
                            tExpNode1.Layer = 2;
                            ListExpandNode[ListExpandNode.Count - 1] = tExpNode1;
                            InnerSTLIndex = ListExpandNode.Count;
                        }
                    }
                    else
                    {
                        Layer++;
                    }
                    
                    ExpandNode ExpNode = new ExpandNode();
                    ExpNode.RowBegin = i;
                    ExpNode.IsExpand = true;
                    ExpNode.ExpandType = ExpType;
                    ExpNode.Config = ExpandNodeConfigArr[(int)ExpType];
                    ExpNode.Layer = Layer;
                    ListExpandNode.Add(ExpNode);
                    curExpIndex = ListExpandNode.Count - 1;
                    ExpNode.Operand = FName;
                    // As in InitLadExpand, the collapsed state carries over from the visibility of
                    // the row below.
                    ExpNode.IsExpand = DG.Rows[i + 1].Visible;
                    if (curTag.HeadNode != null) curTag.HeadNode.UnUse(); // 解除先前的建立
                    curTag.HeadNode = ExpNode;
                    if (Layer > MaxLayer)	//若最大层数增加
                    {
                        MaxLayer = Layer;
                        curNode = curNode.Nodes[curNode.Nodes.Count - 1];
                        nextNode = new TreeNode(tName);
                        t_NodeInfo.thisExpandNode = ExpNode;
                        nextNode.Tag = t_NodeInfo;
                        nextNode.ImageKey = PrjTreeForm.ImageKeyEnum.Expand.ToString();
                        nextNode.ImageKey = "EXPAND";
                        nextNode.SelectedImageKey = nextNode.ImageKey;
                        curNode.Nodes.Add(nextNode);
                        parentExpNode = parentExpNode.Childs[parentExpNode.Childs.Count - 1];
                        parentExpNode.Childs.Add(ExpNode);
                        ExpNode.Parent = parentExpNode;
                        if (nextNode.PrevNode != null)
                        {
                            ExpNode.PreExpandNode = ((NodeInfoStruct)nextNode.PrevNode.Tag).thisExpandNode;
                            ExpandNode tNode = ExpNode.PreExpandNode;
                            tNode.NextExpandNode = ExpNode;
                        }
                    }
                    else if (STLFlag && InnerSTLFlag)  //STL语法块，将其挂载为最后一个STL语法块的子节点
                    {
                        nextNode = new TreeNode(tName);
                        t_NodeInfo.thisExpandNode = ExpNode;
                        nextNode.Tag = t_NodeInfo;
                        nextNode.ImageKey = PrjTreeForm.ImageKeyEnum.Expand.ToString();
                        nextNode.ImageKey = "EXPAND";
                        nextNode.SelectedImageKey = nextNode.ImageKey;
                        STLNode.Nodes.Add(nextNode);
                        parentExpNode = parentExpNode.Childs[parentExpNode.Childs.Count - 1];
                        parentExpNode.Childs.Add(ExpNode);
                        ExpNode.Parent = parentExpNode;
                        if (nextNode.PrevNode != null)
                        {
                            ExpNode.PreExpandNode = ((NodeInfoStruct)nextNode.PrevNode.Tag).thisExpandNode;
                            ExpandNode tNode = ExpNode.PreExpandNode;
                            tNode.NextExpandNode = ExpNode;
                        }
                    }
                    else
                    {
                        nextNode = new TreeNode(tName);
                        t_NodeInfo.thisExpandNode = ExpNode;
                        nextNode.Tag = t_NodeInfo;
                        nextNode.ImageKey = PrjTreeForm.ImageKeyEnum.Expand.ToString();
                        nextNode.ImageKey = "EXPAND";
                        nextNode.SelectedImageKey = nextNode.ImageKey;
                        curNode.Nodes.Add(nextNode);
                        if (FirstOperator == "LD")  //不属于两者情况，则直接在当前结点新建子节点
                        {
                            STLNode = nextNode;
                        }
                        parentExpNode.Childs.Add(ExpNode);
                        ExpNode.Parent = parentExpNode;
                        if (nextNode.PrevNode != null)
                        {
                            ExpNode.PreExpandNode = ((NodeInfoStruct)nextNode.PrevNode.Tag).thisExpandNode;
                            ExpandNode tNode = ExpNode.PreExpandNode;
                            tNode.NextExpandNode = ExpNode;
                        }
                    }
                }
                else if (curTag.TagType == TagTypeEnum.Tail)	//找到语法块的尾部
                {
                    Layer--;
                    if (!STLFlag)
                    {
                    }
                    else if (STLFlag && FirstOperator == "POP")
                    {
                        STLFlag = false;
                        if (!InnerSTLFlag)
                        {
                        }
                        else
                        {
                            InnerSTLFlag = false;
                            ExpandNode tExpNode = ListExpandNode[InnerSTLIndex];
                            tExpNode.RowEnd = i - 1;
                            tExpNode.Layer = 2; //普通内部STL语法块必然是2层（套在POP-LD语法块ID之内）
                            ListExpandNode[InnerSTLIndex] = tExpNode;
                        }
                    }
                    curExpIndex = -10;
                    for (int j = ListExpandNode.Count - 1; j >= 0; j--)
                        if (ListExpandNode[j].RowEnd == 0)
                        {
                            ListExpandNode[j].RowEnd = i;
                            if (curTag.HeadNode != null) curTag.HeadNode.UnUse(); // 解除先前的建立
                            curTag.HeadNode = ListExpandNode[j];
                            curExpIndex = j - 1;
                            break;
                        }
                    if (curExpIndex == -10)
                    {
                        AppHelper.LogMessage(MultiLanguage.ErrString(ErrCodeEnum.Expand_Collapse) + i);
                        SetRowInvisible();
                        return;
                    }
                    for (int j = curExpIndex; j >= 0; j--)
                        if (ListExpandNode[j].RowEnd == 0)
                        {
                            curExpIndex = j;
                            break;
                        }
                    if (curTag.HeadNode.ExpandType != ExpType)
                    {
                        AppHelper.LogMessage(MultiLanguage.ErrString(ErrCodeEnum.Expand_Collapse) + i);
                        SetRowInvisible();
                        return;
                    }
                    if (curNode != RootTreeNode)	// 当当前节点不是根节点时，退回到上一级节点			
                    {
                        curNode = curNode.Parent;
                        parentExpNode = parentExpNode.Parent;
                        MaxLayer--;
                    }
                }
                else
                {
                    if (curTag.HeadNode != null) curTag.HeadNode.UnUse(); // 解除先前的建立
                    // Unlike InitLadExpand, body rows here create no comment nodes; that was done
                    // above for every comment row.
                    if (Layer > 0 && curExpIndex >= 0) curTag.HeadNode = ListExpandNode[curExpIndex];
                    else curTag.HeadNode = null;
                }
                ListTag[i] = curTag;
            }
            SetRowInvisible();    //设定行是否隐藏
            DG.Refresh();
        }

        #endregion

        #region 语法块格式与显示刷新 公用方法
        /// <summary>
        /// Toggles the block headed at RowIndex; rows that are not head rows are ignored by the
        /// private overload.
        /// </summary>
        public void ExpandTag(int RowIndex)
        {
            if (RowIndex < ListTag.Count)
            {
                ExpandTag(RowIndex, !ListTag[RowIndex].IsExpand);
            }
        }
        /// <summary>
        /// Returns 0 for a row outside any block or past the list, 1 when its block is expanded and
        /// 2 when collapsed. Body and tail rows report the state of their enclosing block.
        /// </summary>
        public int ExpandStatus(int RowIndex)
        {
            if (RowIndex < ListTag.Count)
            {
                if (ListTag[RowIndex].HeadNode != null)
                {
                    if (ListTag[RowIndex].HeadNode.IsExpand) return 1;
                    else return 2;
                }
                else return 0;
            }
            else return 0;
        }
        /// <summary>
        /// Acts on the head row of the block containing the row, so any row of a block collapses or
        /// expands the whole block. The row's HeadNode must be non-null.
        /// </summary>
        public void ExpandCurrentTag(int RowIndex,bool IsExpand)
        {
            if (RowIndex < ListTag.Count) ExpandTag(ListTag[RowIndex].HeadNode.RowBegin, IsExpand);
        }
        /// <summary>
        /// Collapsing hides every row after the head up to RowEnd. Expanding shows a row only if
        /// its block's parent is expanded and its block is expanded or it is a head row, so
        /// collapsed nested blocks stay collapsed. Example: an outer block at 10–30 with a
        /// collapsed inner block at 15–20 shows 11–15 and 21–30, while 16–20 stay hidden.
        /// </summary>
        private void ExpandTag(int RowIndex,bool IsExpand)
        {
            if (ListTag[RowIndex].TagType == TagTypeEnum.Head && ListTag[RowIndex].HeadNode!=null)
            {
                TagStruct tTagHead = ListTag[RowIndex];
                // The setter writes into the shared HeadNode, so every row of the block sees the
                // new state.
                tTagHead.IsExpand = IsExpand;
                ListTag[RowIndex] = tTagHead;
                for (int j = tTagHead.HeadNode.RowBegin + 1; j <= tTagHead.HeadNode.RowEnd; j++)
                    if (!tTagHead.IsExpand) DG.Rows[j].Visible = false;
                    else
                    {
                        if (ListTag[j].HeadNode.Parent.IsExpand && (ListTag[j].IsExpand || ListTag[j].TagType == TagTypeEnum.Head))
                            DG.Rows[j].Visible = true;
                    }
            }
        }
        /// <summary>
        /// Builds an 8×8 box near the right edge of the header cell, centred vertically, or at a
        /// quarter of the height when comments are shown. Example: R = (0, 0, 40, 20) gives centre
        /// (30, 10) and box (26, 6, 8, 8).
        /// </summary>
        private Rectangle GetTagRect(Rectangle rect)
        {
            int rd = 4;
            int delta = 2 * rd;
            Point Cen = new Point();
            Cen.X = rect.Right - delta - 2;
            if(!mLad.IsShowComment)Cen.Y = rect.Top + rect.Height / 2;
            else Cen.Y = rect.Top + rect.Height / 4;
            return new Rectangle(Cen.X - rd, Cen.Y - rd, delta, delta);
        }

       
        /// <summary>
        /// HeadBrush is shared, so its colour is swapped only for this call and restored
        /// afterwards.
        /// </summary>
        public void DrawTagColor(Graphics g, Rectangle R, int RowIndex,Color BackColor)
        {
            Color TempColor = HeadBrush.Color;
            HeadBrush.Color = BackColor;
            DrawTag(g, R, RowIndex);
            HeadBrush.Color = TempColor;
        }
        /// <summary>
        /// Paints the header background, then the header cell text right-aligned 2 pixels left of
        /// the box, then the block glyph for the row's tag type. Rows past ListTag are left
        /// unpainted.
        /// </summary>
        public void DrawTag(Graphics g, Rectangle R, int RowIndex)
        {
            if (RowIndex >= ListTag.Count) return;
            g.FillRectangle(HeadBrush, R);
            Rectangle rect=GetTagRect(R);
            int midx = rect.X + rect.Width / 2;
            int midy = rect.Y + rect.Height / 2;
            if (DG.Rows[RowIndex].HeaderCell.Value != null)
            {
                string rStr=DG.Rows[RowIndex].HeaderCell.Value.ToString();
                SizeF rSizef = g.MeasureString(rStr, HeadNumberFont);
                g.DrawString(rStr, HeadNumberFont, Brushes.Black, rect.X - rSizef.Width - 2, midy - rSizef.Height / 2f);
             }
            TagStruct markT = ListTag[RowIndex];

            //按照类型画出语法块符号
            switch (markT.TagType)
            {   
                // Draws a box with a minus; a collapsed head adds the vertical bar to make a plus.
                // A collapsed nested head continues the enclosing bracket through the cell. An
                // expanded head always draws a line down into its body, and also a line up when
                // nested.
                case TagTypeEnum.Head:
                    #region 语法块头部
                    g.DrawRectangle(RectanglePen, rect);
                    g.DrawLine(RectanglePen, rect.X, midy, rect.Right, midy);
                    if (!markT.IsExpand)
                    {
                        g.DrawLine(RectanglePen, midx, rect.Y, midx, rect.Bottom);
                        if (markT.HeadNode != null && markT.HeadNode.Layer > 1)
                        {
                            g.DrawLine(RectanglePen, midx, R.Y, midx, rect.Y);
                            g.DrawLine(RectanglePen, midx, rect.Bottom, midx, R.Bottom);
                        }
                    }
                    else
                    {
                        if (markT.HeadNode != null && markT.HeadNode.Layer > 1)
                            g.DrawLine(RectanglePen, midx, R.Y, midx, rect.Y);
                        g.DrawLine(RectanglePen, midx, rect.Bottom, midx, R.Bottom);
                    }  
                    #endregion 
                    break;
                // A body row draws the vertical bracket line only while its block is expanded.
                case TagTypeEnum.Body:
                    if (markT.IsExpand && markT.HeadNode != null)
                        g.DrawLine(RectanglePen, midx, R.Y, midx, R.Bottom);
                    break;
                case TagTypeEnum.Tail:  //语法块末尾
                    // Ends the bracket with a stub to the right. A top-level tail stops the
                    // vertical line at mid-height; other tails continue it to the cell bottom.
                    if (markT.IsExpand)
                    {
                        if (markT.HeadNode != null && markT.HeadNode.Layer == 1)
                            g.DrawLine(RectanglePen, midx, R.Y, midx, midy);
                        else g.DrawLine(RectanglePen, midx, R.Y, midx, R.Bottom);
                        g.DrawLine(RectanglePen, midx, midy, rect.Right, midy);
                    }
                    break;
            }
        }
        /// <summary>
        /// A comment node with no enclosing block just selects its row. Otherwise the target (the
        /// comment's enclosing block, or the node itself) is made visible first. From its
        /// ListExpandNode index the walk goes back to the nearest entry at Layer 1 or less and
        /// expands each collapsed block up to the target. Example: list [A layer 1, B layer 2, C
        /// layer 2] with target C expands A, B and C where collapsed.
        /// </summary>
        public void GotoTag(ExpandNode mExpNode)
        {
            if (mExpNode.IsBody && mExpNode.NextExpandNode==null)
            {
                DG.CurrentCell = DG[0, mExpNode.RowCur];
            }
            else
            {
                ExpandNode JumpNode;
                if (mExpNode.IsBody && mExpNode.NextExpandNode!=null)
                {
                    JumpNode = mExpNode.NextExpandNode;
                }
                else
                {
                    JumpNode = mExpNode;
                }
                // The node must belong to the current ListExpandNode.
                int tIndex = ListExpandNode.IndexOf(JumpNode);
                int tt = tIndex;
                while(ListExpandNode[tt].Layer>1) tt--;
                for (int j = tt; j <= tIndex; j++)
                {
                    if (!ListExpandNode[j].IsExpand) ExpandTag(ListExpandNode[j].RowBegin, true);
                }
                if (mExpNode.IsBody)
                {
                    DG.CurrentCell = DG[0, mExpNode.RowCur];
                }
                else
                {
                    // Scrolls the head row to the top before selecting it.
                    DG.FirstDisplayedCell = DG[0, JumpNode.RowBegin];
                    DG.CurrentCell = DG[0, JumpNode.RowBegin];
                }
            }
        }
        /// <summary>
        /// Jumps through the row's block, then scrolls to and selects the row itself. The row's
        /// HeadNode must be non-null.
        /// </summary>
        public void GotoTag(int RowIndex)
        {
            if (RowIndex < ListTag.Count)
            {
                GotoTag(ListTag[RowIndex].HeadNode);
                DG.FirstDisplayedCell = DG[0, RowIndex];
                DG.CurrentCell = DG[0, RowIndex];
            }
        }
        /// <summary>
        /// Sets every block's flag but changes row visibility directly only for top-level blocks,
        /// whose spans cover their nested rows. Expanding also shows every grid row except the
        /// last.
        /// </summary>
        public void ExpandAll(bool IsExpand)
        {
            for (int i = 0; i < ListExpandNode.Count; i++)
            {
                ListExpandNode[i].IsExpand = IsExpand;
                if (ListExpandNode[i].Layer == 1)
                {
                    for (int j = ListExpandNode[i].RowBegin + 1; j <= ListExpandNode[i].RowEnd; j++) DG.Rows[j].Visible = IsExpand;
                }
            }
            if (IsExpand)
            {
                for (int i = 0; i < DG.Rows.Count - 1; i++) if (!DG.Rows[i].Visible) DG.Rows[i].Visible = true;
            }
        }
        /// <summary>取得当前行正在使用的语法块结点</summary>
        public ExpandNode GetHeadNode(int RowIndex)
        {
            // Returns a node only when RowBegin < RowEnd; anything else yields DefaultHeadNode,
            // never null.
            if (RowIndex < ListTag.Count)
            {
                if (ListTag[RowIndex].IsHeadNodeValid) return ListTag[RowIndex].HeadNode;
                else return DefaultHeadNode;
            }
            else return DefaultHeadNode;
        }
        public bool TagVisible(int RowIndex)
        {
            // Rows beyond the list count as visible.
            if (RowIndex < ListTag.Count)
            {
                return ListTag[RowIndex].Visible;
            }
            else return true;
        }
        /// <summary>
        /// Checks that a selection of points never cuts through a locked block; when asked, the
        /// points are first sorted with SortPoint. Inside a locked block the index jumps ahead by
        /// (rows in block × 12) − 1, and the point found there must lie on the block's last row.
        /// Running past the end also fails. Example: locked rows 5–7 at i = 0 gives i = 35, and
        /// pArr[35].Y must be 7.
        /// </summary>
        public bool CheckEditLockValid(Point[] pArr,bool NeedSort)
        {
            if (NeedSort) Array.Sort(pArr, new SortPoint());
            for (int i = 0; i < pArr.Length; i++)
            {
                ExpandNode eNode = GetHeadNode(pArr[i].Y);
                if(eNode.Config.IsLock)
                {
                    i=i + (eNode.RowEnd - eNode.RowBegin + 1) * 12-1;
                    if (i < pArr.Length)
                    {
                        if (pArr[i].Y != eNode.RowEnd) return false;
                    }
                    else return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Converts each cell to a point with X as column index and Y as row index, keeping array
        /// order, then runs the point check.
        /// </summary>
        public bool CheckEditLockValid(DataGridViewCell[] Arr,bool NeedSort)
        {
            Point[] pArr = new Point[Arr.Length];
            int Count = 0;
            foreach (DataGridViewCell arr in Arr)
            {
                pArr[Count].X = arr.ColumnIndex;
                pArr[Count].Y = arr.RowIndex;
                Count++;
            }
            return CheckEditLockValid(pArr,NeedSort);
        }
        #endregion
    }
}
