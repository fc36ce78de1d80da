/*
 * Turns one operand's type details into a monitor request. GetRegAddrAndCount looks up the
 * register type's info, then works out the first address, index offset, bit offset, register count
 * and inclusive end address for the operand kind. The overload that takes a LadNode also sets the
 * float flag from the operand's position in the node's instruction.
 */
using System;
using ELSAREL.LorsaTix.Common;

namespace ELSAREL.LorsaTix.PLCforms
{
    // 操作数的代码：由 Variety.dll 的 CheckNode 填写，作为 LadNode.OperandCode 的元素按顺序封送（16字节）
    [Serializable]
    public struct OperandCodeType
    {
        public const int SpecialRegStart = 8000; // SM、SD 的用户编号从8000开始，内部编号从0开始
        public OperandCodeDetailType Code; // 操作数值的具体类型
        public int isWord; // 1为字操作数，0为位操作数
        public int WordNum; // 占用的字数（32位为2）

        // 得到操作数对应的监控地址和个数
        public bool GetRegAddrAndCount(out MonitorCommStruct Moni, string Operand)
        {
            Moni = new MonitorCommStruct();
            // Operands with no register type, labels, and kinds ordered before BitReg in the enum
            // get no monitor address.
            if (Code.RegType == InternalRegTypeEnum.None || Code.OperandType < NodeOperandTypeEnum.BitReg
                || Code.OperandType == NodeOperandTypeEnum.LabelKind)
                return false;
            // Register type values are shifted down by one to index InterRegInfo, so type value 1
            // reads entry 0.
            InternalRegInfoStruct Info = RegInfo.InterRegInfo[(byte)Code.RegType - 1];
            Moni.OperandString = Operand;
            Moni.RegType = Code.RegType;
            Moni.Bit_Word = Info.Bit_Word;
            // RegNo is relative to the type's start address; for example, StartAddr 1000 and RegNo
            // 5 give FirstAddr 1005.
            Moni.FirstAddr = Info.StartAddr + Code.RegNo;
            // -1 means no index offset and no bit offset; the switches below set these only for
            // the kinds that use them.
            Moni.OffSet = -1;
            Moni.BitOffSet = -1;
            Moni.Count = 1;
            switch (Code.OperandType)
            {
                case NodeOperandTypeEnum.ShiftBitReg:
                case NodeOperandTypeEnum.ShiftWordReg:
                case NodeOperandTypeEnum.BitofShiftWordReg:
                case NodeOperandTypeEnum.WordRegbyShiftBit:
                    // Only the indexed (shift) kinds pass OffsetNo on to the monitor.
                    Moni.OffSet = Code.OffsetNo;
                    break;
            }
            switch (Code.OperandType)
            {
                case NodeOperandTypeEnum.BitReg:
                case NodeOperandTypeEnum.ShiftBitReg:
                    Moni.ShowBit_Word = true;
                    break;
                case NodeOperandTypeEnum.BitofWordReg:
                case NodeOperandTypeEnum.BitofShiftWordReg:
                    Moni.ShowBit_Word = true;
                    Moni.BitOffSet = Code.BitOffset;
                    break;
                case NodeOperandTypeEnum.WordRegbyBit:
                case NodeOperandTypeEnum.WordRegbyShiftBit:
                    // Here BitOffset is taken as a count and multiplied by four, so BitOffset 2
                    // gives Count 8.
                    Moni.Count = Code.BitOffset * 4;
                    break;
                default:
                    // Other operands read WordNum registers, so a 32-bit operand (WordNum 2) gives
                    // Count 2; otherwise Count stays 1.
                    if (WordNum > 1) Moni.Count = WordNum;
                    break;
            }
            // The end is inclusive: FirstAddr 1005 with Count 2 gives EndAddr 1006.
            Moni.EndAddr = Moni.FirstAddr + Moni.Count - 1;
            return true;
        }

        // 同上，并按节点的指令确定是否为浮点数
        public bool GetRegAddrAndCount(out MonitorCommStruct Moni, LadNode Node, string Operand)
        {
            if (!GetRegAddrAndCount(out Moni, Operand))
                return false;
            // The first operand string that matches decides the float flag. If no operand matches,
            // IsFloat stays as the first overload left it.
            for (int i = 0; i < Node.OperandCodeNum; i++)
                if (Node.GetStrOperand(i) == Operand)
                {
                    Moni.IsFloat = InstructionHelp.InstFloat((ushort)Node.InstCode, i);
                    break;
                }
            return true;
        }
    }
}
