/*
 * Holds the PLC instruction catalogue and answers lookups against it. Init loads the instruction
 * records from a serialized file and fills their numeric codes and descriptions from INI files. It
 * then builds the fixed-size arrays handed to the native layer, collects the floating-point
 * instructions, and sorts the list by user operator. GetInstIndex, GetInstClassTreeNode and
 * InstFloat all read this shared static state, so Init must run before any of them. The nested
 * structs describe each instruction and its operands and can trim or pad their arrays to the fixed
 * sizes that marshaling needs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using ELSAREL.LorsaTix.Common;
using System.Runtime.InteropServices;
using App.Logging;
using Resources2;

namespace ELSAREL.LorsaTix.PLCforms
{
    public class InstructionHelp
    {
        #region 变量
        /// <summary>
        /// Supplies the localized labels used for the class tree, the operand headers and the
        /// allowed-operand text built by GetAllowInfo.
        /// </summary>
        static MultiLanguage.LangInstHelpStruct LangStr = MultiLanguage.LangInstHelp;

        //寄存器对象名称,按RegObjectEnum索引
        static string[] RegObjMaxNumStr = new string[]{"", ActivationGuard.GetProtectedString(15106), ActivationGuard.GetProtectedString(19936),
            ActivationGuard.GetProtectedString(13720), ActivationGuard.GetProtectedString(19942), ActivationGuard.GetProtectedString(19948),
            "OBJ", "OBJ", "OBJ", ActivationGuard.GetProtectedString(13706), ActivationGuard.GetProtectedString(686),
            ActivationGuard.GetProtectedString(7392), ActivationGuard.GetProtectedString(20028), "WOBJ", "WOBJ", "WOBJ",
            ActivationGuard.GetProtectedString(13726), ActivationGuard.GetProtectedString(48454), "", "", "", "",
            ActivationGuard.GetProtectedString(19954), ActivationGuard.GetProtectedString(19962), ActivationGuard.GetProtectedString(19970),
            ActivationGuard.GetProtectedString(686), ActivationGuard.GetProtectedString(19978), ActivationGuard.GetProtectedString(19984)};


        /// <summary>
        /// Init replaces this list with the deserialized one and then sorts it by UserOperatorStr,
        /// which GetInstIndex's binary search relies on.
        /// </summary>
        public static List<InstInfoStruct> InstInfoList = new List<InstInfoStruct>();            //指令信息列表     

        /// <summary>
        /// Filled by InitInstIndex before the sort, so slot a follows the file's load order and
        /// generally does not match InstInfoList[a] after Init returns.
        /// </summary>
        public static Dll_InstInfoStruct[] Dll_InstInfoList;                 //传输给dll中的指令信息列表
        public static Dll_InstCodeStrStruct[] Dll_InstCodeStrList;
        /// <summary>
        /// Holds every loaded instruction whose InstClass is 8, and InstFloat checks it for opcodes
        /// outside the two hard-coded ranges.
        /// </summary>
        public static List<InstInfoStruct> InstInfoList_Float = new List<InstInfoStruct>();      //浮点指令列表
        #endregion

        #region 该指令是否是浮点指令
        /// <summary>
        /// pOperandNum is compared as the position of an operand. For example, opcode 601 with
        /// pOperandNum 1 returns true and with 0 returns false, while opcode 607 is true only for
        /// operand 0.
        /// </summary>
        public static bool InstFloat(ushort pOperatorCodeNum, int pOperandNum)
        {
            if (pOperatorCodeNum >= 600 && pOperatorCodeNum <= 603)
            {
                if (pOperandNum == 1) return true;
                else return false;
            }
            else if (pOperatorCodeNum >= 606 && pOperatorCodeNum <= 609)
            {
                if (pOperandNum == 0) return true;
                else return false;
            }
            else
            {
                // For all other opcodes, any operand counts as floating point when the opcode
                // appears in the float list, so the result depends on Init having run.
                for (int a = 0; a < InstInfoList_Float.Count; a++)
                {
                    if (InstInfoList_Float[a].OperatorCodeNum == pOperatorCodeNum) return true;
                }

                return false;
            }
        } 
        #endregion

        #region 初始化
        /// <summary>
        /// 从文件读取指令信息
        /// </summary>
        public static void Init()
        {
            // Once the list has content Init returns at once, so the files are read and the float
            // list is filled only on the first successful load.
            if (InstInfoList.Count > 0) return;

            // Both INI files are read with code page 936 (Simplified Chinese GBK).
            IniClass IniFile = new IniClass(AppHelper.ScriptsFolder, System.Text.Encoding.GetEncoding(936));
            IniClass IniLangFile = new IniClass(MultiLanguage.IniFilePath, System.Text.Encoding.GetEncoding(936));

            //读取指令表
            object InstInfoObj = InstInfoList;
            // The helper takes the list as an object by ref and may hand back a new instance, so
            // the result is cast back and stored in place of the old list.
            AppHelper.DeserializeFromFile(ref InstInfoObj, AppHelper.SamplesFolder, false);
            InstInfoList = (List<InstInfoStruct>)InstInfoObj;

            InstInfoStruct _InstInfo;
            for(int Index = 0; Index < InstInfoList.Count; Index++)
            {
                _InstInfo = InstInfoList[Index];

                // OperatorCodeNum and Description are marked NonSerialized, so they are empty
                // after deserialization and are looked up here in the INI sections, keyed by the
                // OperatorCode string.
                _InstInfo.OperatorCodeNum = (ushort)IniFile.ReadIntValue("Object_CodeNum", InstInfoList[Index].OperatorCode);
                _InstInfo.Description = IniLangFile.ReadLangStrValue("Object_Description", InstInfoList[Index].OperatorCode);

                // InstInfoStruct is a value type, so the edited copy must be written back or the
                // list would keep the unfilled entry.
                InstInfoList[Index] = _InstInfo;

                // The float list gets the entry only after its code number has been filled in,
                // because InstFloat matches on OperatorCodeNum.
                if (_InstInfo.InstClass == 8) InstInfoList_Float.Add(_InstInfo);
            }

            // Runs before the sort, so the native arrays keep the load order.
            InitInstIndex();

            //排序,再按用户运算符排序
            InstInfoNameComparer mInstInfoCompare = new InstInfoNameComparer();
            // Must come after the loop. The same comparer is used by the binary search in
            // GetInstIndex, and entries need a non-null UserOperatorStr for CompareTo.
            InstInfoList.Sort(mInstInfoCompare);
        }

        /// <summary>
        /// 初始化指令列表索引
        /// </summary>
        static private void InitInstIndex()
        {
            // The capacity is fixed at 400 entries, so the loaded list must not exceed that.
            // Unused slots stay default-initialised.
            Dll_InstInfoList = new Dll_InstInfoStruct[400];
            Dll_InstCodeStrList = new Dll_InstCodeStrStruct[400];

            for (int a = 0; a < InstInfoList.Count; a++)
            {
                // A ref local writes the converted struct straight into the array slot, with no
                // copy to store back.
                ref Dll_InstInfoStruct _DllInstInfoStruct = ref Dll_InstInfoList[a];
                _DllInstInfoStruct = InstInfoList[a].GetDll_InstInfoStruct();

                // Array elements are variables, so setting fields on Dll_InstCodeStrList[a]
                // changes the stored struct directly.
                Dll_InstCodeStrList[a].InstStr = InstInfoList[a].OperatorCode;
                Dll_InstCodeStrList[a].InstCodeNo = InstInfoList[a].OperatorCodeNum;
            }
        }
        #endregion

        #region 在指令列表中查找用户运算符或用户运算符
        /// <summary>
        /// 从指令列表中查找指定用户运算符或运算符所在的位置
        /// </summary>
        /// <param name="InstName">用户指令或兼容指令</param>
        public static int GetInstIndex(string InstName)
        {
            // Stays -1 when text parsed as a ladder node finds no entry with the same operator and
            // operand-type pattern.
            int InstIndex = -1;          //指令列表中该指令的索引
            LadNode mLadNode = new LadNode("");

            // When the text parses, it is matched by both operator and operand-type string such as
            // "011". Instructions that share an operator but differ in operand widths therefore
            // resolve to different entries.
            if (mLadNode.EditLadNode(InstName) == ErrCodeEnum.OK)
            {
                //如果是兼容指令,找到了
                for (int a = 0; a < InstInfoList.Count; a++)
                {
                    if (mLadNode.Operator == InstInfoList[a].UserOperatorStr)
                    {
                        if (mLadNode.GetStrOperandType() == InstInfoList[a].GetStrOperandType())
                        {
                            InstIndex = a;
                            break;
                        }
                    }
                }
            }
            else
            {
                //如果是用户指令,查好了
                InstInfoStruct KeyInstInfo = new InstInfoStruct();
                // Only UserOperatorStr is set on the key, because the comparer looks at that field
                // alone.
                KeyInstInfo.UserOperatorStr = InstName;
                InstInfoNameComparer mInstInfoCompare = new InstInfoNameComparer();
                // List.BinarySearch returns the bitwise complement of the insertion point when
                // there is no match, so any negative value means not found. It is only valid
                // because Init sorted the list with the same comparer.
                InstIndex = InstInfoList.BinarySearch(KeyInstInfo, mInstInfoCompare);
            }
            return InstIndex;
        } 
        #endregion

        #region 获取指令类别树
        /// <summary>
        /// 获取指令类别树
        /// </summary>
        public static TreeNode GetInstClassTreeNode()
        {
            TreeNode FatherNode, ChildNode;
            TreeNode RootNode = new TreeNode(LangStr.Class);

            // Starts at 1, so instructions of class 0 (special) and any class without a label get
            // no folder and do not appear in the tree.
            for (int a = 1; a < LangStr.InstClass.Length; a++)
            {
                FatherNode = RootNode.Nodes.Add(LangStr.InstClass[a]);
                // Folder nodes carry their class number in Tag, while leaf nodes carry the
                // InstInfoStruct, so a handler can tell the two apart by Tag's type.
                FatherNode.Tag = a;
                FatherNode.ImageIndex = 0;
                for (int b = 0; b < InstInfoList.Count; b++)
                {
                    // Each class scans the whole list. Because Init sorted it, leaves within a
                    // folder appear in user-operator order.
                    if (InstInfoList[b].InstClass == a)
                    {
                        ChildNode = FatherNode.Nodes.Add(InstInfoList[b].UserOperatorStr);
                        ChildNode.ToolTipText = InstInfoList[b].Description;
                        ChildNode.Tag = InstInfoList[b];
                        ChildNode.ImageIndex = 1;
                    }
                }
            }
            RootNode.Expand();

            return RootNode;
        } 
        #endregion     

        #region Object_InfoStruct结构,描述一个PLC对象所支持的类别,解析指针指向的数据段.--New
        /// <summary>
        /// Object_InfoStruct结构,描述一个PLC对象所支持的类别,解析指针指向的数据段.--New
        /// </summary>
        [Serializable]
        public struct Object_InfoStruct
        {
            /// <summary>
            /// 数据类型对象
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public OperandTypeEnum[] OperandType;

            /// <summary>
            /// 位对象标识列表(0结尾)
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public RegObjectEnum[] BitObjType;

            /// <summary>
            /// 寄存器对象标识列表(0结尾)
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public RegObjectEnum[] WordObjType;

            /// <summary>
            /// 缩小
            /// </summary>
            public Object_InfoStruct Smaller()
            {
                // Each list is cut just before its first terminator (不支持 or None). A list with no
                // terminator keeps all 30 slots, and one that starts with a terminator becomes
                // empty.
                for (int Index = 0; Index < 30; Index++)
                    if (OperandType[Index] == OperandTypeEnum.不支持)
                    {
                        Array.Resize(ref OperandType, Index);
                        break;
                    }

                for (int Index = 0; Index < 30; Index++)
                    if (BitObjType[Index] == RegObjectEnum.None)
                    {
                        Array.Resize(ref BitObjType, Index);
                        break;
                    }

                for (int Index = 0; Index < 30; Index++)
                    if (WordObjType[Index] == RegObjectEnum.None)
                    {
                        Array.Resize(ref WordObjType, Index);
                        break;
                    }

                // The method changes the fields of the variable it is called on and also returns a
                // copy, so callers must call it on a variable, not a temporary, for the change to
                // stick.
                return this;
            }

            /// <summary>
            /// Pads the three arrays back to the 30 elements declared by SizeConst. The new tail
            /// slots are 0, which reads as 不支持 or None.
            /// </summary>
            public Object_InfoStruct Restore()
            {
                Array.Resize(ref OperandType, 30);
                Array.Resize(ref BitObjType, 30);
                Array.Resize(ref WordObjType, 30);

                return this;
            }
        } 
        #endregion

        #region Operand_InfoStruct操作数信息结构
        [Serializable]
        public struct Operand_InfoStruct
        {
            /// <summary>
            /// 支持位操作数
            /// </summary>
            public byte BitNotWord;

            /// <summary>
            /// 支持字操作数
            /// </summary>
            public byte WordNotDWord;

            /// <summary>
            /// 常数类型
            /// </summary>
            public byte ConstantType;

            public Object_InfoStruct Object;

            /// <summary>
            /// 标号类型
            /// </summary>
            public byte LabelType;

            /// <summary>
            /// Builds up to five sections: width or label kind, constant allowed, data types, bit
            /// objects and word objects. Only the non-empty sections are numbered, consecutively,
            /// each ending with ";\r\n". So an operand with only a word width and constants yields
            /// "1.&lt;word&gt;;\r\n2.&lt;constant&gt;;\r\n".
            /// </summary>
            public string GetAllowInfo()
            {
                string AllowInfo = "";
                string[] TmpStr = new string[5];
                for (int b = 0; b < TmpStr.Length; b++) TmpStr[b] = "";

                if (BitNotWord == 1) TmpStr[0] = LangStr.BitOperator;
                else
                {
                    if (WordNotDWord == 1) TmpStr[0] = LangStr.WordOperator;
                    else TmpStr[0] = LangStr.DWordOperator;
                }
                // A LabelType of 10 or 11 replaces the width text, matching the 普通标号 and 中断标号
                // values of OperandTypeEnum.
                if (LabelType > 0)
                {
                    if(LabelType==10)    TmpStr[0] = LangStr.AllowPLabel;
                    else  if (LabelType == 11) TmpStr[0] = LangStr.AllowILabel;
                }
                if (ConstantType == 1) TmpStr[1] = LangStr.AllowConstant;

                //--------------------------------
                for (int a = 0; a < Object.OperandType.Length; a++)
                {
                    if (Object.OperandType[a] != OperandTypeEnum.不支持)
                    {
                        // The header is added only when the first supported type is found, so an
                        // operand with no supported types leaves this section empty and
                        // unnumbered.
                        if (TmpStr[2] == "") TmpStr[2] = LangStr.OperatorType + "：";
                        TmpStr[2] += LangStr.OperandType.Type[(byte)Object.OperandType[a]] + ",";
                    }
                }
                // Drops the trailing comma left by the last appended entry.
                if (TmpStr[2].Length > 0) TmpStr[2] = TmpStr[2].Substring(0, TmpStr[2].Length - 1);

                //--------------------------------
                string LastObjType = "";
                for (int a = 0; a < Object.BitObjType.Length; a++)
                {
                    if (Object.BitObjType[a] != RegObjectEnum.None)
                    {
                        if (TmpStr[3] == "") TmpStr[3] = LangStr.BitOperator + "：";
                        // In RegObjMaxNumStr, indexes 6 to 8 (C_16, C_32, C_H) all map to "OBJ".
                        // Once one has been printed, later ones anywhere in the list are skipped,
                        // so [X, C_16, C_32] lists X's name and a single "OBJ". The word list does
                        // the same for "WOBJ" at indexes 13 to 15.
                        if (LastObjType == "OBJ" && RegObjMaxNumStr[(byte)Object.BitObjType[a]] == "OBJ") continue;
                        if (RegObjMaxNumStr[(byte)Object.BitObjType[a]] == "OBJ") LastObjType = "OBJ";
                        TmpStr[3] += RegObjMaxNumStr[(byte)Object.BitObjType[a]] + ",";
                    }
                }
                if (TmpStr[3].Length > 0) TmpStr[3] = TmpStr[3].Substring(0, TmpStr[3].Length - 1);

                //--------------------------------
                LastObjType = "";
                for (int a = 0; a < Object.WordObjType.Length; a++)
                {
                    if (Object.WordObjType[a] != RegObjectEnum.None)
                    {
                        if (TmpStr[4] == "") TmpStr[4] = LangStr.WordOperator + "：";
                        if (LastObjType == "WOBJ" && RegObjMaxNumStr[(byte)Object.WordObjType[a]] == "WOBJ") continue;
                        if (RegObjMaxNumStr[(byte)Object.WordObjType[a]] == "WOBJ") LastObjType = "WOBJ";
                        TmpStr[4] += RegObjMaxNumStr[(byte)Object.WordObjType[a]] + ",";
                    }
                }
                if (TmpStr[4].Length > 0) TmpStr[4] = TmpStr[4].Substring(0, TmpStr[4].Length - 1);
                //---------------------------------

                int OperatorIndex = 0;
                // Numbering counts only filled sections. If sections 0, 2 and 4 are filled, they
                // print as 1, 2 and 3.
                for (int b = 0; b < TmpStr.Length; b++)
                {
                    if (TmpStr[b] != "")
                    {
                        OperatorIndex += 1;
                        AllowInfo += OperatorIndex + "." + TmpStr[b] + ";\r\n";
                    }
                }


                return AllowInfo;
            }
        }
        #endregion

        #region Dll_InstInfoStruct该结构原来名称InstInfoStruct2四个字段为4+10+4+4=22字节
        [Serializable]
        public struct Dll_InstInfoStruct
        {
            /// <summary>
            /// 2字节,保存操作码的值
            /// </summary>
            public UInt16 OperatorCode;

            /// <summary>
            /// 10字节,保存用户运算符字符串
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public string UserOperatorStr;

            /// <summary>
            /// 指令用来指明指令所属的类别
            /// </summary>
            public OperatorClassEnum OperatorClass;

            /// <summary>
            /// 指令类型
            /// </summary>
            public InstTypeEnum InstType;		//指令类型

            /// <summary>
            /// 指令输入类型
            /// </summary>
            public InputTypeEnum InputType;	//指令输入类型

            /// <summary>
            /// 指令触发类型
            /// </summary>
            public TriggerTypeEnum TriggerType;	//指令触发类型

            /// <summary>
            /// 指令最大条件数
            /// </summary>
            public byte ConditionNum; 		//最大条件数

            /// <summary>
            /// 指令操作数的个数
            /// </summary>
            public byte OperandNum;			//操作数的个数

            /// <summary>
            /// 指令的第个操作数信息
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public Operand_InfoStruct[] Operand; //第个操作数的信息

            /// <summary>
            /// Trims Operand to OperandNum entries and each operand's object lists to their
            /// terminators. Restore reverses the padding but not lost data beyond the terminators.
            /// </summary>
            public Dll_InstInfoStruct Smaller()
            {
                // OperandNum must not exceed the current array length, or the resize would add
                // default operands with null object arrays.
                Array.Resize(ref Operand, OperandNum);
                for (int a = 0; a < OperandNum; a++)
                {
                    Operand[a].Object = Operand[a].Object.Smaller();
                }
                return this;
            }

            /// <summary>
            /// Pads to the 6 operands and 30-element lists declared by the MarshalAs attributes.
            /// New operand slots get fresh zero-filled object arrays, because Array.Resize creates
            /// one when the reference is null.
            /// </summary>
            public Dll_InstInfoStruct Restore()
            {
                Array.Resize(ref Operand, 6);
                for (int a = 0; a < 6; a++)
                {
                    Operand[a].Object = Operand[a].Object.Restore();
                }
                return this;
            }
        }
        #endregion

        #region 指令信息结构size=100字节.stAPIinstruction
        [Serializable]
        public struct InstInfoStruct
        {
            //------16字节-----
            /// <summary>
            /// 操作码字符串
            /// </summary>
            public string OperatorCode;

            /// <summary>
            /// 操作码枚举
            /// </summary>

            [NonSerialized]
            public UInt16 OperatorCodeNum;

            //--------------------------------
            //------16+10字节---------
            /// <summary>
            /// 用户运算符
            /// </summary>
            public string UserOperatorStr;

            /// <summary>
            ///0特殊,1-8分类
            /// </summary>
            public int InstClass;

            //中文解释
            [NonSerialized]
            public string Description;//中文解释

            //--------------------------------
            //------4字节---------

            /// <summary>
            /// 指令用来指明指令所属的类别
            /// </summary>
            public OperatorClassEnum OperatorClass;

            /// <summary>
            /// 指令类型
            /// </summary>
            public InstTypeEnum InstType;		//指令类型

            /// <summary>
            /// 指令输入类型
            /// </summary>
            public InputTypeEnum InputType;	//指令输入类型

            /// <summary>
            /// 指令触发类型
            /// </summary>
            public TriggerTypeEnum TriggerType;	//指令触发类型

            /// <summary>
            /// 指令最大条件数
            /// </summary>
            public byte ConditionNum; 		//最大条件数

            //------6*13=78字节---------
            /// <summary>
            /// 指令的第个操作数信息
            /// </summary>
            public Operand_InfoStruct[] Operand; //第个操作数的信息

            /// <summary>
            /// 得到指令的某个表达式的允许操作数描述,操作数索引从0开始
            /// </summary>
            public string GetOperandAllowInfo(int Index)
            {
                // Index is zero-based but shown one-based: Index 0 gives the header "#1".
                // Out-of-range indexes return an empty string rather than throwing.
                if (Index < Operand.Length && Index >= 0)
                {
                    return LangStr.Operand + "#" + (Index + 1) + "：\r\n" + Operand[Index].GetAllowInfo() + "\r\n\r\n";
                }
                else return "";
            }

            //得到指令列表中显示的带操作数的指令名称,例如:AND X X X
            public string GetInstName()
            {
                // Each operand adds X for bit, W for word or D for double word, joined by '#'. AND
                // with three bit operands gives "AND#X#X#X".
                string InstName = UserOperatorStr + "#";
                string s;
                for (int a = 0; a < Operand.Length; a++)
                {
                    if (Operand[a].BitNotWord == 1) s = "X";
                    else if (Operand[a].WordNotDWord == 1) s = "W";
                    else s = "D";

                    if (a < Operand.Length - 1) s += "#";
                    InstName += s;
                }
                return InstName;
            }

            //将有用信息封装到200字节的结构中,用于传递给dll
            public Dll_InstInfoStruct GetDll_InstInfoStruct()
            {
                // OperandNum is taken from the real operand count before padding, so the native
                // side can still tell how many of the six slots are used.
                Dll_InstInfoStruct InstStru = new Dll_InstInfoStruct();
                InstStru.ConditionNum = ConditionNum;
                InstStru.InputType = InputType;
                InstStru.InstType = InstType;
                InstStru.Operand = Operand;
                InstStru.OperandNum = (byte)Operand.Length;
                InstStru.OperatorClass = OperatorClass;
                InstStru.OperatorCode = OperatorCodeNum;
                InstStru.TriggerType = TriggerType;
                InstStru.UserOperatorStr = UserOperatorStr;

                // Called on the local variable, so it pads InstStru's own arrays in place before
                // the copy is returned.
                InstStru.Restore();

                return InstStru;
            }

            //得到指令表达式类型字符串
            public string GetStrOperandType()
            {
                // Bit operands give '0' and all others '1'. For example, bit, word and dword
                // operands give "011", the pattern GetInstIndex compares.
                string OperandType = "";
                for (int a = 0; a < Operand.Length; a++)
                {
                    if (Operand[a].BitNotWord == 1) OperandType += '0';	//位操作数为0.
                    else OperandType += '1';//字操作数为1
                }
                return OperandType;
            }
        }
        #endregion

        #region 传输出去的指令编号
        /// <summary>
        /// 传输出去的指令编号
        /// </summary>
        public struct Dll_InstCodeStrStruct
        {
            /// <summary>
            /// 用户输入的指令字符串
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
            public string InstStr;

            /// <summary>
            /// 指令的编码数值
            /// </summary>
            public UInt16 InstCodeNo;
        }
        #endregion

        #region 比较指令结构
        /// <summary>
        /// Orders entries by UserOperatorStr with String.CompareTo, which is culture-sensitive.
        /// Sort and BinarySearch must both use it.
        /// </summary>
        class InstInfoNameComparer : System.Collections.Generic.IComparer<InstructionHelp.InstInfoStruct>
        {
            public int Compare(InstInfoStruct a, InstInfoStruct b)
            {
                return a.UserOperatorStr.CompareTo(b.UserOperatorStr);
            }
        }
        #endregion

        #region 指令信息相关枚举

        /// <summary>
        /// Stored in both InstInfoStruct and Dll_InstInfoStruct, so its underlying int values form
        /// part of the layout passed to the native side.
        /// </summary>
        public enum InstTypeEnum:int
        {
            None = 0,
            Input = 1,
            Output = 2,
            Label = 3,
            Descrip = 4,
        };
        public enum OperatorClassEnum : int
        {
            None = 0,		//其他类
            LD = 1,			//LD类
            AND = 2,		//AND类
            OR = 3,			//OR类
            ANDLD = 4,		//ANDLD类
            ORLD = 5,		//ORLD类
            MCS = 6,      //主控起始,不包括MECON/MEDOF
            MCR = 7,      //主控结束,不包括MECON/MEDOF
            Other = 8,    //浮点指令
            Out= 9,       //OUT
        };
        public enum InputTypeEnum : int
        {
            None = 0,		//非输入类指令头
            NormalON = 1,	//"="
            NormalOFF = 2,	//"="
            Equal = 3,
            NotEqual = 4,
            Little = 5,
            Great = 6,
            GreatEqual = 7,
            LittleEqual = 8,
            DirectON = 9,	//"="
            DirectOFF = 10,	//"="
            UpPulse = 11,
            DownPulse = 12,
            DWEqual = 13,
            DWNotEqual = 14,
            DWLittle = 15,
            DWGreat = 16,
            DWGreatEqual = 17,
            DWLittleEqual = 18,
            SetON = 19,
            ResetOFF = 20,
            Inv = 21,


        };
        /// <summary>
        /// Like the other enums here it is declared as int, so each field takes four bytes in the
        /// marshaled struct.
        /// </summary>
        public enum TriggerTypeEnum : int
        {
            None = 0,		   //非输入
            HIGHLEVEL = 1,	//=ON
            LOWLEVEL = 2,	//=OFF
            RISING = 3,		//=上升边
            FALLING = 4,	//=下降边
        };

        /// <summary>
        /// 数据类型(统一的返回类型定义)
        /// </summary>
        public enum OperandTypeEnum : byte
        {
            /// <summary>
            /// 不支持
            /// </summary>
            不支持 = 0,

            /// <summary>
            /// 整数16位
            /// </summary>
            整数16位 = 1,

            /// <summary>
            /// 整数32位
            /// </summary>
            整数32位 = 2,

            /// <summary>
            /// 浮点32位
            /// </summary>
            浮点32位 = 3,

            /// <summary>
            /// 对象
            /// </summary>
            对象 = 4,

            /// <summary>
            /// 带偏移的对象
            /// </summary>
            带偏移的对象 = 5,

            /// <summary>
            /// 字对象的位
            /// </summary>
            字对象的位 = 6,

            /// <summary>
            /// 位对象合成的字
            /// </summary>
            位对象合成的字 = 7,

            /// <summary>
            /// 带偏移的字对象的位
            /// </summary>
            带偏移的字对象的位 = 8,

            /// <summary>
            /// 带偏移的位对象合成的字
            /// </summary>
            带偏移的位对象合成的字 = 9,

            /// <summary>
            /// 普通标号
            /// </summary>
            普通标号 = 10,

            /// <summary>
            /// 中断标号
            /// </summary>
            中断标号 = 11,
        };

        /// <summary>
        /// 资源(寄存器)对象类型
        /// </summary>
        public enum RegObjectEnum : byte
        {
            /// <summary>
            /// 不支持
            /// </summary>
            None = 0,
            /// <summary>
            /// Each value is also an index into RegObjMaxNumStr, so entries there must stay aligned
            /// with these numbers.
            /// </summary>
            X = 1,
            Y = 2,
            M = 3,
            S = 4,
            T = 5,
            /// <summary>
            /// 16位计数器
            /// </summary>
            C_16 = 6,
            /// <summary>
            /// 32位计数器
            /// </summary>
            C_32 = 7,
            /// <summary>
            /// 32位计数器
            /// </summary>
            C_H = 8,
            SM = 9,
            /// <summary>
            /// 16位数据
            /// </summary>
            D = 10,
            /// <summary>
            /// 浮点数据
            /// </summary>
            FD = 11,
            /// <summary>
            /// 定时器当前值
            /// </summary>
            TD = 12,
            /// <summary>
            /// 16位计数器当前值
            /// </summary>
            CD_16 = 13,
            /// <summary>
            /// 32位计数器当前值
            /// </summary>
            CD_32 = 14,
            /// <summary>
            /// 32位高速计数器当前值
            /// </summary>
            CD_H = 15,
            SD = 16,
            SFD = 17,
            /// <summary>
            /// Values 18 to 21 and 25 are unused. The matching RegObjMaxNumStr slots for 18 to 21
            /// are empty strings.
            /// </summary>
            ID = 22,
            QD = 23,
            ED = 24,
            Z = 26,
            V = 27,
        };
        #endregion
    }
}
