/*
 * Represents one ladder-diagram cell whose fields follow a fixed native layout, so the native
 * checker can fill it by reference from an instruction's text. Operands sit in one 198-character
 * buffer split into six 33-character slots, each ended by a zero character, together with a count
 * and per-operand codes. The string helpers walk that buffer to rebuild operand and instruction
 * text, and the display helpers add register comments taken from the PLC. The compare, label and
 * comment tests also require NodeInfo to be OK, so error nodes never match them. OldLadNode25
 * reads the earlier five-operand layout and copies it into a six-operand LadNode.
 */
using System.Text;
using System.Runtime.InteropServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ELSAREL.LorsaTix.Common;
using Firmware;

namespace ELSAREL.LorsaTix.PLCforms
{
    /// <summary>
    /// Field order and MarshalAs sizes give the layout passed by ref to PlcNativeMethods.CheckNode.
    /// InitLadNode and UpdateLadNodeOptCount size the arrays to exactly those counts; a
    /// default-constructed value has both arrays null.
    /// </summary>
    [Serializable]
    public struct LadNode
    {
        /// <summary>
        /// Slot count behind every 6 * 33 buffer size below, where 33 is the width of one operand
        /// slot.
        /// </summary>
        public const int MaxOperandCount = 6;
        // 脉冲指令的操作符（含分隔空格，PLSRCForm 直接接上操作数）；Str_PULSE 为 PLSRCForm 的默认指令
        public const string Str_PLSY = "PLSY ", Str_PWM = "PWM ", Str_PLSR = "PLSRA ", Str_PLSRC = "DPLSRA ", Str_PULSE = "DPLSRA D0 Y0 M0";
        public NodeTypeEnum NodeType; // 结点类型
        public ConnectLineTypeEnum ConnectLineType; // 竖线的类型
        public byte Step; // 步数。是输出和输出累积步数，计算地址使用。
        public ErrCodeEnum NodeInfo; // 节点的信息
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
        public string Operator; // 操作符
        /// <summary>
        /// Six slots of 33 chars each; text in a slot ends at its first zero char, and unused slots
        /// stay all zeros.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 198)]
        public char[] Operand; // 操作数
        public short InstCode; // 指令码
        /// <summary>
        /// Number of slots in use; the per-operand loops stop here rather than at the array length,
        /// so it must stay at most 6 or OperandCode indexing throws.
        /// </summary>
        public byte OperandCodeNum; // 操作数个数
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public OperandCodeType[] OperandCode; // 操作数的代码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string Comment; // 注释
        [MarshalAs(UnmanagedType.IUnknown)] public ArrayList obj;

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InitLadNode()
        {
            OperandCode = new OperandCodeType[MaxOperandCount];
            Operand = new char[6 * 33];
        }

        /// <summary>
        /// The string argument is never read; the parameter only gives the struct a constructor
        /// that zeroes every field and then allocates both operand arrays.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LadNode(string CallMeInit)
        {
            // 构造函数需要初始化所有成员参数，并要求所有成员都被初始化
            this = new LadNode();

            InitLadNode();
        }

        // 根据操作数数量更新节点存储空间大小
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateLadNodeOptCount()
        {
            // Resizes only when the code array is not already six long; the smaller of the old
            // length and six decides how many codes and 33-char slots are copied. Example: a
            // five-code node keeps codes 0-4 and chars 0-164, leaving slot 5 empty. The old char
            // buffer must hold at least that many chars or Array.Copy throws.
            if (OperandCode.Length != 6)
            {
                OperandCodeType[] tempOperandCode = OperandCode;
                char[] tempOperand = Operand;
                // 创建新结构成员数组
                OperandCode = new OperandCodeType[MaxOperandCount];
                Operand = new char[6 * 33];
                int cout;
                // 进行旧数组到新数组的拷贝
                if (tempOperandCode.Length >= MaxOperandCount)
                {
                    cout = MaxOperandCount;
                }
                else
                {
                    cout = tempOperandCode.Length;
                }
                Array.Copy(tempOperandCode, OperandCode, cout);
                Array.Copy(tempOperand, Operand, cout * 33);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<int> GetCommentOperandList()
        {
            List<string> strList = new List<string>();
            List<int> commentOptList = new List<int>();

            // A node that does not exist returns an empty list.
            if (NodeType > NodeTypeEnum.ND_NONE)
            {
                int oCount = GetOperandCount();
                for (int dwOperand = 0; dwOperand < oCount; dwOperand++)
                {
                    // Only register-like operands qualify: types above KValue in
                    // NodeOperandTypeEnum order, excluding labels.
                    if (OperandCode[dwOperand].Code.OperandType > NodeOperandTypeEnum.KValue
                        && OperandCode[dwOperand].Code.OperandType != NodeOperandTypeEnum.LabelKind)
                    {
                        string tmpStr = GetStrOperand(dwOperand);
                        // For C or T word operands the key is built from RegType and RegNo instead
                        // of the operand text.
                        if (OperandCode[dwOperand].Code.OperandType == NodeOperandTypeEnum.WordReg
                            && (tmpStr[0] == 'C' || tmpStr[0] == 'T'))
                        {
                            tmpStr = OperandCode[dwOperand].Code.RegType + OperandCode[dwOperand].Code.RegNo.ToString();
                        }
                        // Keeps the first index for each distinct key, so operands D0 and D0 give
                        // [0].
                        if (strList.IndexOf(tmpStr) == -1)
                        {
                            strList.Add(tmpStr);
                            commentOptList.Add(dwOperand);
                        }
                    }
                }
            }
            return commentOptList;
        }

        // 得到操作数数量
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetOperandCount()
        {
            return OperandCodeNum;
        }

        // 得到第Index个操作数的字符串格式
        // Index为-1的时候取得所有操作数，为其他编号的时候只得到指定编号的操作数
        // 指定操作数时候不会自动添加逗号”,”来分割，需要在程序中添加。
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetStrOperand(int Index)
        {
            StringBuilder builder = new StringBuilder();
            int index;
            int num2 = 0;
            // Index -1 starts at slot 0 and continues across all slots; a specific Index starts at
            // Index * 33 and stops at the first zero char, and an Index of 6 or more yields an
            // empty string.
            if (Index == -1)
            {
                index = 0;
            }
            else
            {
                index = Index * 33;
            }
            while (index < 33 * 6)
            {
                if (Operand[index] != '\0')
                {
                    builder.Append(Operand[index]);
                }
                else
                {
                    if (Index != -1)
                    {
                        break;
                    }
                    num2++;
                    // Jumps to just before the next slot so the increment below lands on its
                    // start, adding a comma per slot end. Example: slots "D0" and "Y0" with four
                    // empty ones give "D0,Y0,,,,," and the trim leaves "D0,Y0"; an empty slot
                    // between used ones would leave ",," inside.
                    index = (num2 * 33) - 1;
                    builder.Append(",");
                }
                index++;
            }
            return builder.ToString().TrimEnd(new char[] { '\t', ',' });
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetStrOperandBase(int index)
        {
            string str = GetStrOperand(index);
            // Cuts at the first '[' if there is one, otherwise at the first '.'; e.g. "D10[D0]"
            // gives "D10". GetNodeRegComment looks up register comments by this base text.
            int num = str.IndexOf('[');
            if (num > -1)
            {
                return str.Substring(0, num);
            }
            num = str.IndexOf('.');
            if (num > -1)
            {
                return str.Substring(0, num);
            }
            return str;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetStrOperand()
        {
            return GetStrOperand(-1);
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetStrOperandType()
        {
            string operandType = "";

            // One character per operand in use: 字 where isWord is 1 and 位 otherwise, so a word
            // operand followed by a bit operand gives "字位".
            for (int i = 0; i < OperandCodeNum; i++)
            {
                if (OperandCode[i].isWord == 1)
                {
                    operandType += "字";
                }
                else
                {
                    operandType += "位";
                }
            }
            return operandType;
        }

        // 得到指令表的字符串格式
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetStrInstList()
        {
            StringBuilder str = new StringBuilder();
            string strTemp;
            // 如果为注释结点
            if (NodeType == NodeTypeEnum.ND_COMMENT)
                return ";" + Comment;
            // 如果不为注释结点
            else
            {
                // The operator, then a comma and the joined operands if any, e.g. "MOV" with D0
                // and D1 gives "MOV,D0,D1"; an empty operator gives an empty string. InstList
                // passes text through EditLadNode and this method to bring lines into one format.
                if (Operator != "")
                {
                    str.Append(this.Operator);

                    strTemp = GetStrOperand();
                    if (strTemp != "")
                    {
                        str.Append(",");
                        str.Append(strTemp);
                    }
                }
                return str.ToString();
            }
        }

        // 设置梯形节点为错误节点，即红色方框结点
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetLadNodeErr()
        {
            NodeInfo = ErrCodeEnum.InstPosErr;
            NodeType = NodeTypeEnum.ND_BOX;
        }

        // 判断当前结点是否位比较结点
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsCompareLadNode()
        {
            // Each group is tested as a contiguous range of NodeTypeEnum values, so the result
            // depends on that enum's declaration order.
            if (NodeInfo == ErrCodeEnum.OK &&
                ((NodeType >= NodeTypeEnum.ND_EQ_Left && NodeType <= NodeTypeEnum.ND_NGE_Right)
                    || (NodeType >= NodeTypeEnum.ND_G_Left && NodeType <= NodeTypeEnum.ND_LE_Right)
                    || (NodeType >= NodeTypeEnum.ND_DW_EQ_Left && NodeType <= NodeTypeEnum.ND_DW_LE_Right)))
                return true;
            else
                return false;
        }

        // 判断当前结点是否比较左侧结点
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsLeftCompareLadNode()
        {
            // Matches only the twelve _Left types named here, byte and DW variants alike, and only
            // on a node with no error.
            if (NodeInfo == ErrCodeEnum.OK &&
                (NodeType == NodeTypeEnum.ND_EQ_Left || NodeType == NodeTypeEnum.ND_GE_Left ||
                 NodeType == NodeTypeEnum.ND_NEQ_Left || NodeType == NodeTypeEnum.ND_NGE_Left ||
                 NodeType == NodeTypeEnum.ND_G_Left || NodeType == NodeTypeEnum.ND_LE_Left ||
                 NodeType == NodeTypeEnum.ND_DW_EQ_Left || NodeType == NodeTypeEnum.ND_DW_GE_Left ||
                 NodeType == NodeTypeEnum.ND_DW_NEQ_Left || NodeType == NodeTypeEnum.ND_DW_NGE_Left ||
                 NodeType == NodeTypeEnum.ND_DW_G_Left || NodeType == NodeTypeEnum.ND_DW_LE_Left))
                return true;
            else
                return false;
        }

        // 判断当前结点是否比较右侧结点
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsRightCompareLadNode()
        {
            // Same test as IsLeftCompareLadNode for the twelve matching _Right types.
            if (NodeInfo == ErrCodeEnum.OK &&
                (NodeType == NodeTypeEnum.ND_EQ_Right || NodeType == NodeTypeEnum.ND_GE_Right ||
                 NodeType == NodeTypeEnum.ND_NEQ_Right || NodeType == NodeTypeEnum.ND_NGE_Right ||
                 NodeType == NodeTypeEnum.ND_G_Right || NodeType == NodeTypeEnum.ND_LE_Right ||
                 NodeType == NodeTypeEnum.ND_DW_EQ_Right || NodeType == NodeTypeEnum.ND_DW_GE_Right ||
                 NodeType == NodeTypeEnum.ND_DW_NEQ_Right || NodeType == NodeTypeEnum.ND_DW_NGE_Right ||
                 NodeType == NodeTypeEnum.ND_DW_G_Right || NodeType == NodeTypeEnum.ND_DW_LE_Right))
                return true;
            else
                return false;
        }

        // 判断当前结点是否标签或注释结点
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsLabel_Comment()
        {
            if (NodeInfo == ErrCodeEnum.OK &&
                (NodeType == NodeTypeEnum.ND_LABEL || NodeType == NodeTypeEnum.ND_COMMENT))
                return true;
            else
                return false;
        }

        // 是否是一个存在的梯形节点
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsExistLadNode()
        {
            // Any NodeType value above ND_NONE counts, whatever NodeInfo holds.
            if (NodeType > NodeTypeEnum.ND_NONE)
                return true;
            else
                return false;
        }

        // 是否是右侧函数块映射结点
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsCFuncNode(PLC mPLC)
        {
            if (OperandCodeNum == 2)
            {	// 函数映射指令 FUN 有2个操作数
                // Linear scan comparing each function block's name with Operator exactly; the
                // first match returns true.
                for (int i = 0; i < mPLC.FuncBlocks.Count; i++)
                    if (mPLC.FuncBlocks.FuncBlocks[i].Info.FunName == Operator)
                        return true;
            }
            return false;
        }

        // 编辑指令表得到梯形图节点
        // 当 List值为空 或者 Error时,设节点为NODE_BOX类型
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ErrCodeEnum EditLadNode(string List)
        {
            // CheckNode parses List and fills this node by reference, including NodeType and
            // NodeInfo; the (byte) cast keeps only the low 8 bits of its step count.
            Step = (byte)PlcNativeMethods.CheckNode(List, ref this);
            // On error every node except a comment becomes a box, so the ladder marks the spot;
            // comment nodes keep their type.
            if (NodeInfo != ErrCodeEnum.OK)
            {
                // 指令表中出现一个错误以后，需要梯形位置出现错误
                if (NodeType != NodeTypeEnum.ND_COMMENT)
                    NodeType = NodeTypeEnum.ND_BOX;
                return NodeInfo;
            }

            if (NodeType == NodeTypeEnum.ND_COMMENT)
            {
                // Drops the leading marker, matching the ';' that GetStrInstList puts back in
                // front.
                Comment = List.Substring(1);		// 如果为注释结点
            }
            return ErrCodeEnum.OK;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SetStepFromDllFunc()
        {
            int err;

            // Recomputes Step from the node's own rebuilt text through CheckList; any error leaves
            // Step 0 and returns false.
            string strInst = GetStrInstList();
            Step = (byte)PlcNativeMethods.CheckList(ref strInst, out err);
            if (err != (int)ErrCodeEnum.OK)
            {
                Step = 0;
                return false;
            }
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        // 添加横线
        public void AddHLine()
        {
            NodeInfo = ErrCodeEnum.OK;
            NodeType = NodeTypeEnum.ND_LIN;
        }

        // 添加注释行
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddComment(string mComment)
        {
            NodeInfo = ErrCodeEnum.OK;
            NodeType = NodeTypeEnum.ND_COMMENT;
            Comment = mComment;
        }

        // 清空梯形结点
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetNodeNull(bool IsDelVLine)
        {
            // Clears type, operator, count and step but leaves the operand buffer, codes and
            // comment in place; with OperandCodeNum 0 the count-based loops read none of it. The
            // vertical connection survives unless IsDelVLine is true.
            NodeInfo = ErrCodeEnum.OK;
            NodeType = NodeTypeEnum.ND_NONE;
            Operator = "";
            OperandCodeNum = 0;
            Step = 0;
            if (IsDelVLine)
                ConnectLineType = ConnectLineTypeEnum.NONE;
        }

        // 当前结点的消息显示
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ShowNodeMsg(PLC mPLC)
        {
            string strMsg = "";

            // Empty for a node that does not exist; otherwise an instruction line, one line per
            // commented register and, when NodeInfo is not OK, an error line.
            if (IsExistLadNode())
            {
                strMsg = MultiLanguage.LangLadNode.InstName + "  " + GetStrInstList() + "\n";
                // 获取寄存器的注释				
                strMsg += GetNodeRegComment(mPLC);

                if (NodeInfo != ErrCodeEnum.OK)
                    strMsg += MultiLanguage.LangLadNode.NodeErrInfo + ":" + MultiLanguage.ErrString(NodeInfo);
            }
            return strMsg;
        }

        // 获取结点各操作数对应寄存器的注释
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetNodeRegComment(PLC mPLC)
        {
            int i;

            // 获取操作数个数
            int num = GetOperandCount();
            string str = "";
            for (int index = 0; index < num; index++)
            {
                // 得到第Index操作数的实际操作数（不含索引）
                string strTemp = GetStrOperandBase(index);

                // 查找实际操作数(不含索引)的注释
                i = 0;
                // Linear search where the first matching ShowRegName wins; each hit adds "name
                // comment" and a newline, and operands without a comment add nothing.
                for (; i < mPLC.XCRegInfo.RegComment.Count; i++)
                {
                    if (mPLC.XCRegInfo.RegComment[i].ShowRegName == strTemp)
                    {
                        break;
                    }
                }
                if (i != mPLC.XCRegInfo.RegComment.Count)
                {
                    str += strTemp + "  " + mPLC.XCRegInfo.RegComment[i].Comment + "\n";
                }
            }
            return str;
        }

        /*/////////////////////////////////////////////////////////////////////////////
		        功能：输入P寄存器个数及其编号，P寄存器分别为1位，与CPU连接后
		              适用于梯形图显示比较结果。与watch寄存器有区别
		              watch寄存器为节点一次返回所有操作数信息，返回数值为地址和个数
		              返回时调用者已知道第几个操作数，不用再次比较，并可用于数模转变
		  输入值：Index 为第Index个操作数
				  IsBitAddr为true，表示位寄存器。为false表示字寄存器
		  返回值：寄存器地址
		/////////////////////////////////////////////////////////////////////////////*/
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetOperandRegAddr(PLC mPLC, int Index, out bool IsBitAddr)
        {
            MonitorCommStruct Watch;

            // 获取第 Index 操作数的寄存器地址和个数
            if (OperandCode[Index].GetRegAddrAndCount(out Watch, GetStrOperand(Index)))
            {
                ushort offsetData = 0;
                // An OffSet other than -1 is passed to ReadPLCReg and the value read is added,
                // e.g. FirstAddr 100 with 5 read back returns 105.
                if (Watch.OffSet != -1)		// 含字寄存器偏移
                    mPLC.Comms.ReadPLCReg(Watch.OffSet, out offsetData);

                IsBitAddr = Watch.Bit_Word;
                return Watch.FirstAddr + offsetData;
            }
            else
            {
                // Failure returns -1 but still passes back the bit/word flag.
                IsBitAddr = Watch.Bit_Word;
                return -1;
            }
        }
    }
    //用于打开老版本的项目
    // Lad格式改变14x5->16x6 为适应格式变化增添的新类型

    [Serializable]
    public struct OldLadNode25
    {
        public NodeTypeEnum NodeType; // 结点类型
        public ConnectLineTypeEnum ConnectLineType; // 竖线的类型
        public byte Step;	// 步数
        public ErrCodeEnum NodeInfo;	// 节点的信息
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
        public string Operator; // 操作符
        /// <summary>
        /// Five slots of 33 chars, one fewer than LadNode, matching the five operand codes below;
        /// this layout has no obj field.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 165)]
        public char[] Operand; // 操作数
        public short InstCode;	// 指令码
        public byte OperandCodeNum;	// 操作数个数
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public OperandCodeType[] OperandCode;	// 操作数的代码
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string Comment; // 注释

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InitLadNode()
        {
            OperandCode = new OperandCodeType[5];
            Operand = new char[5 * 33];
        }

        //修改为指定操作数0-5，用于打开旧项目
        // 将P14x5 格式更改为 P16x6格式
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LadNode UpdateLadNode()
        {
            // Starts from a fresh six-slot node and copies the five-slot buffer and codes into its
            // front, so slot 5 and the sixth code stay empty. Both arrays here must be non-null
            // and no longer than the target arrays, or Array.Copy throws.
            LadNode destLadNode = new LadNode();
            destLadNode.InitLadNode();
            destLadNode.NodeType = NodeType;
            destLadNode.ConnectLineType = ConnectLineType;
            destLadNode.Step = Step;
            destLadNode.NodeInfo = NodeInfo;
            destLadNode.Operator = Operator;
            Array.Copy(Operand, destLadNode.Operand, Operand.Length);
            destLadNode.InstCode = InstCode;
            destLadNode.OperandCodeNum = OperandCodeNum;
            Array.Copy(OperandCode, destLadNode.OperandCode, OperandCode.Length);
            destLadNode.Comment = Comment;

            return destLadNode;
        }
    }//
}
