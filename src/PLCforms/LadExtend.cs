/*
 * Defines the per-instruction extension data that the ladder stores and transfers.
 * LadNodeExtendData holds an instruction's text, derives its operator from it and reparses it into
 * a LadNode on demand. InstConfigData adds a list of per-operand values and normalizes its text
 * through a LadNode parse, so equal instructions get equal keys. LadNodeOpdExpandData keeps one
 * operand's register words or coil bits, and has helpers to resize and deep-copy those arrays.
 */
using ELSAREL.LorsaTix.Common;
using LadderInstructions;
using System;
using System.Collections.Generic;

namespace ELSAREL.LorsaTix.PLCforms
{
    [Serializable]
    public class LadNodeExtendData
    {
        public String ConfigInstruction = ""; //指令原本。如：SET Y000
        /// <summary>
        /// The text is cut at the first space, or if there is none, the first tab, or else the
        /// first comma. "SET Y000" and "SET,Y000" both give "SET", and "NOP" is returned whole.
        /// Text that begins with a space gives "".
        /// </summary>
        public String Operator
        {
            get
            { 
                int CommandIndex = ConfigInstruction.IndexOf(' ');
                if (CommandIndex < 0)
                {
                    CommandIndex = ConfigInstruction.IndexOf('\t');
                }
                if (CommandIndex < 0)
                {
                    CommandIndex = ConfigInstruction.IndexOf(','); // GetStrInstList: SET,Y000
                }
                if (CommandIndex > -1)
                    return ConfigInstruction.Substring(0, CommandIndex); //取得运算功能部分 如：SET
                else
                    return ConfigInstruction;
            }
        }
        /// <summary>
        /// 根据自己的指令字符串，转换为梯形图节点
        /// </summary>
        /// <returns>梯形图节点</returns>
        public LadNode GetLadNode()
        {
            // Parses into a new node on every call. The error code from EditLadNode is not looked
            // at here; IsError returns it.
            LadNode retval = new LadNode("");
            retval.EditLadNode(ConfigInstruction);
            return retval;
        }
        /// <summary>
        /// 检查指令字符串是否有错误
        /// </summary>
        /// <returns>错误码</returns>
        public ErrCodeEnum IsError()
        {
            LadNode CheckLadNode = new LadNode("");
            return CheckLadNode.EditLadNode(ConfigInstruction);
        }

        /// <summary>
        /// 取得自定义设置界面的运算数类型散列码
        /// </summary>
        /// <returns>运算数类型散列码</returns>
        public String GetInstOpdType()
        {
            // Concatenates each operand's isWord value in order into one string; an instruction
            // with no operands gives "".
            LadNode Ins = GetLadNode();
            String opdType = "";
            for (int i = 0; i < Ins.OperandCodeNum; i++)
                opdType = opdType + Ins.OperandCode[i].isWord;
            return opdType;
        }
    }

    /// <summary>
    /// 指令自定义类，包括以下属性：运算符字符串（取指令本身）；自定义数据类型列表
    /// </summary>
    [Serializable]
    public class InstConfigData : LadNodeExtendData
    {                                           //比如：SET Y000           那么母字符串 = "SET Y000",运算符字符串就是“SET”
        public List<LadNodeOpdExpandData> OperandExpandList;

        public InstConfigData(String mInstStr)
        {
            EditInsExtendData(mInstStr);
        }
        public InstConfigData()
        {
            EditInsExtendData("");
        }

        /// <summary>
        /// Normalizes the text through a parse and GetStrInstList, then gives a fresh empty operand
        /// list to ApplyDefaultOperands.
        /// </summary>
        private void EditInsExtendData(String val)
        {
            LadNode OneLadNode = new LadNode("");
            OneLadNode.EditLadNode(val);
            ConfigInstruction = OneLadNode.GetStrInstList();
            OperandExpandList = new List<LadNodeOpdExpandData>();
            LadderInstructionHelper.ApplyDefaultOperands(this);
        }
        /// <summary>
        /// 复制函数
        /// </summary>
        public InstConfigData Clone()
        {
            // The constructor re-normalizes the text and applies defaults, but the list is then
            // replaced at once by deep copies of this instance's operands.
            InstConfigData tmp = new InstConfigData(this.ConfigInstruction);
            tmp.OperandExpandList = new List<LadNodeOpdExpandData>();
            foreach (var tmp1 in this.OperandExpandList)
            {
                // Copy gives new arrays, so the clone never shares buffers with the original.
                tmp.OperandExpandList.Add(tmp1.Copy());
            }
            return tmp;
        }
    }
    /// <summary>
    /// 将指令的单个运算数扩展数据写入PLC时
    /// </summary>
    [Serializable]
    public struct LadNodeOpdExpandData
    {
        /// <summary>
        /// The operand's number inside the node; GetExpandRegAddr uses it to build the address.
        /// </summary>
        public int OperandNo;       //它是用来指示运算数在梯形图节点中的序号
        public short[] CnfRegVal;   //输出寄存器的值 CnfRegVal[]主要是因为有16寄存器来表达 如K2000Y000
        public bool[] CnfRegBVal;   //输出线圈的值
        /// <summary>
        /// A count of 0 leaves that array null, and the PLC read and write paths then skip that
        /// kind. For example, (0, 2, 0) gives a register array of length 2 and a null coil array.
        /// </summary>
        public LadNodeOpdExpandData(int Index,int RegNum,int CoilNum)
        {
            OperandNo = Index;
            if (RegNum == 0)
                CnfRegVal = null;
            else
                CnfRegVal = new short[RegNum];
            if (CoilNum == 0)
                CnfRegBVal = null;
            else
                CnfRegBVal = new bool[CoilNum];
        }
        /// <summary>
        /// 调节运算数寄存器的个数
        /// </summary>
        static public LadNodeOpdExpandData NewSize(LadNodeOpdExpandData tmp, int Num)
        {   //在某些情况下，需要调节运算数寄存器的个数
            int tmpMinSize;
            if (tmp.CnfRegBVal != null)
            {
                bool[] Temp = new bool[Num];
                if (tmp.CnfRegBVal.Length < Num)
                    tmpMinSize = tmp.CnfRegBVal.Length;
                else
                    tmpMinSize = Num;
                Array.Copy(tmp.CnfRegBVal, Temp, tmpMinSize);
                tmp.CnfRegBVal = Temp;
            }
            else if (tmp.CnfRegVal != null)
            {
                short[] Temp = new short[Num];
                if (tmp.CnfRegVal.Length < Num)
                    tmpMinSize = tmp.CnfRegVal.Length;
                else
                    tmpMinSize = Num;
                Array.Copy(tmp.CnfRegVal, Temp, tmpMinSize);
                tmp.CnfRegVal = Temp;
            }
            return tmp;
        }
        /// <summary>
        /// Array fields are allocated afresh and filled, so the copy and the source can be changed
        /// independently; a null array stays null.
        /// </summary>
        public LadNodeOpdExpandData Copy()
        {   //两个LadNodeOpdExpandData类型的数组，不可以直接数组赋值，否则不能完成CnfRegVal和CnfRegBVal的复制
            LadNodeOpdExpandData retval = new LadNodeOpdExpandData();
            retval.OperandNo = this.OperandNo;
            if (this.CnfRegVal != null)
            {
                retval.CnfRegVal = new short[this.CnfRegVal.Length];
                Array.Copy(this.CnfRegVal, retval.CnfRegVal, this.CnfRegVal.Length);
            }
            if (this.CnfRegBVal != null)
            {
                retval.CnfRegBVal = new bool[this.CnfRegBVal.Length];
                Array.Copy(this.CnfRegBVal, retval.CnfRegBVal, this.CnfRegBVal.Length);
            }
            return retval;
        }
    }
}
