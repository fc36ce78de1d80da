/*
 * Binds cdecl exports of two native libraries, Variety.dll and Conversion.dll, and wraps some of
 * them in managed helpers. The ladder wrappers repack LadNode data so that native code can fill
 * it, then restore each operand's '\0' terminators before the caller sees the nodes. The sync
 * methods build fixed-width name tables and address entries from a PLC's function blocks and send
 * the same data to matching exports in both libraries. SyncFuncNames then re-runs the open
 * editor's error checks, so those checks see the new names. The parsing methods turn register text
 * into an OperandCodeType, either through native CheckOperand or through a managed character scan.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Firmware
{
    /// <summary>
    /// Only static members: extern bindings, a few managed wrappers around private externs, and the
    /// FuncEntry struct that is marshalled to the address-table exports.
    /// </summary>
    internal class PlcNativeMethods
    {
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CheckCoil")]
        public static extern int CheckCoil(ELSAREL.LorsaTix.PLCforms.LadNode[,] ladNodes, int count, out int errCount, [In, Out] ELSAREL.LorsaTix.Common.InfoStruct[] infos);
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CheckCoilList")]
        public static extern int CheckCoilList(string list, out int errCount, [In, Out] ELSAREL.LorsaTix.Common.InfoStruct[] infos);
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "IniConfigFile")]
        public static extern void IniConfigFile(string filePath, string regSet, string specialSet, int instructionCount, [In, Out] ELSAREL.LorsaTix.PLCforms.InstructionHelp.Dll_InstInfoStruct[] instInfos, [In, Out] ELSAREL.LorsaTix.PLCforms.InstructionHelp.Dll_InstCodeStrStruct[] instCodes, bool option);
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CheckList")]
        public static extern int CheckList([MarshalAs(UnmanagedType.VBByRefStr)] ref string list, out int errCount);
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CheckNode")]
        private static extern int CheckNodeNative(string ins, ref ELSAREL.LorsaTix.PLCforms.LadNode node);
        public static int CheckNode(string ins, ref ELSAREL.LorsaTix.PLCforms.LadNode node)
        {
            // The native result is held until EndOperands has rewritten node.Operand, so the
            // caller gets back both the code and the repaired node.
            int ret = CheckNodeNative(ins, ref node);
            EndOperands(ref node);
            return ret;
        }
        // Mono copies a char[] only up to its first '\0': the stand-in ends each operand with 1, put the '\0' back
        private static void EndOperands(ref ELSAREL.LorsaTix.PLCforms.LadNode node)
        {
            // The null test sits in the loop condition, so a node with no Operand array is left
            // unchanged, and a '\0' already present stays as it is.
            for (int i = 0; node.Operand != null && i < node.Operand.Length; i++)
                if (node.Operand[i] == '\x01') node.Operand[i] = '\0';
        }
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ListToLad")]
        private static extern int ListToLad(string list, [In, Out] ELSAREL.LorsaTix.PLCforms.LadNode[] ladNodes, ref int rowCount, out int colCount, out int errCount);
        // Mono copies a two-dimensional array back from native code no more: go through a one-dimensional copy
        public static int ListToLad(string list, ELSAREL.LorsaTix.PLCforms.LadNode[,] ladNodes, ref int rowCount, out int colCount, out int errCount)
        {
            // The flat buffer has exactly as many elements as the grid, so the native call sees
            // every cell, including unused ones.
            ELSAREL.LorsaTix.PLCforms.LadNode[] nodes = new ELSAREL.LorsaTix.PLCforms.LadNode[ladNodes.Length];
            int cols = ladNodes.GetLength(1), ret;
            // The grid is flattened row by row: flat index i maps to row i / cols and column i %
            // cols. With 3 columns, i = 7 lands at row 2, column 1.
            for (int i = 0; i < nodes.Length; i++) nodes[i] = ladNodes[i / cols, i % cols];
            // rowCount goes in as a ref value and may come back changed; colCount and errCount are
            // set only by native code.
            ret = ListToLad(list, nodes, ref rowCount, out colCount, out errCount);
            // Every cell is copied back, not only the first rowCount rows, and each gets its
            // operand terminators restored on the way.
            for (int i = 0; i < nodes.Length; i++) { EndOperands(ref nodes[i]); ladNodes[i / cols, i % cols] = nodes[i]; }
            return ret;
        }
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ListToExe")]
        public static extern int ListToExe(string list, out int listCount, out int listLength, out int errCount, bool autoRun);
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "LadToList")]
        public static extern int LadToList(string list, ELSAREL.LorsaTix.PLCforms.LadNode[,] ladNodes, int rowCount, out int listCount, out int listLength, out int errCount);
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "LadToInte")]
        public static extern int LadToInte(string list, [In, Out] ELSAREL.LorsaTix.PLCforms.LadNode[,] ladNodes, int rowCount, out int listCount, out int listLength, out int errCount);
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ListToInte")]
        public static extern int ListToInte(string list, out int listCount, out int listLength);
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "InteToList")]
        public static extern int InteToList(string list, out int listCount, out int listLength, out int errCount);
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CheckInte")]
        public static extern bool CheckInte(string list, out int listCount, out int listLength, int lineCount, string funcName);
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "InteToPro")]
        public static extern bool InteToPro(out int codeLength, out int dataLength);
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ProToExe")]
        public static extern int ProToExe(string headerFile, uint headerFileSize, ushort funcPointSize, string funcNameList, string mirrorCode, string valueList, out int crc16);
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SaveHeadFile1")]
        public static extern bool SaveHeadFile1(string headerPassword, string softFlags, string softVersion, string compilerVersion, string compilerNum, string compilerDate, byte[] netPlcFlags, out int crc16);
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SaveHeadFile2")]
        public static extern bool SaveHeadFile2(string pcExeHeadPassword, string dataFlags, string dataFlags2, string description, string machine, byte[] exe, out int crc16);
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "EncryptHeadFile")]
        public static extern bool EncryptHeadFile(byte[] headerFile, string extHeadFile, byte[] xorCode, out int crc16);
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ReadRegAddr")]
        public static extern void ReadRegAddr(string fileName);
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ReadFuncAddr")]
        public static extern void ReadFuncAddr(string fileName);
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FreeSpaceIntePro")]
        public static extern void FreeSpaceIntePro();
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FreeSpaceInteCode")]
        public static extern void FreeSpaceInteCode();
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FreeAuxiliaryTableListReg")]
        public static extern void FreeAuxiliaryTableListReg();
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "RegChange")]
        public static extern void RegChange();
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SaveInte")]
        private static extern int SaveInte(string path, out int errCount);
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ReadInte")]
        public static extern int ReadInte(string path, out int errCount);
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FuncListEdit")]
        private static extern void FuncListEdit(char[,] nameList, int count);
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "C_FuncbAddrEdit")]
        private static extern void FuncAddrEdit(PlcNativeMethods.FuncEntry[] entries, int count);
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SaveFlowCode")]
        public static extern bool SaveFlowCode(string path);
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "OpenFlowCode")]
        public static extern bool OpenFlowCode(string path);
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CheckOperand")]
        public static extern bool CheckOperand(byte[] chars, out byte regType, out byte funcAddrNo, out ushort regNo, out ushort offsetNo, out byte bitOffset);
        [DllImport("Conversion.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Test01")]
        public static extern bool Test01(out int count);
        [DllImport("Conversion.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "EncryptSysFile")]
        public static extern bool EncryptSysFile(string sysFilePath, string customFilePath, byte[] passwordList, out int size);
        [DllImport("Conversion.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "EnSysFile")]
        public static extern bool EnSysFile(byte[] data, int size, out int sign);
        [DllImport("Conversion.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CustomizeFun")]
        public static extern bool CustomizeFun(ELSAREL.LorsaTix.WinForms.CUSTOMCAM preCam, ELSAREL.LorsaTix.WinForms.CUSTOMCAMDATA[] calPara, int dataCount, float runR, [In, Out] float[] result);
        [DllImport("Conversion.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PursueFun")]
        public static extern bool PursueFun(ELSAREL.LorsaTix.WinForms.PURSUE calPara, int dataCount, float runR, [In, Out] float[,] pointResult);
        [DllImport("Conversion.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "RoolcutFun")]
        public static extern bool RoolcutFun(ELSAREL.LorsaTix.WinForms.CAMDATA checkCam, ELSAREL.LorsaTix.WinForms.ROOLCUT inPara, int dataCount, float runR, [In, Out] float[,] pointResult);
        [DllImport("Conversion.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CheckCode")]
        public static extern bool CheckCode([MarshalAs(UnmanagedType.VBByRefStr)] ref string code, [MarshalAs(UnmanagedType.VBByRefStr)] ref string errMessage, out int errLine);
        [DllImport("Conversion.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetGCodePointList")]
        public static extern bool GetGCodePointList(string gcode, [In, Out] CutterData.MotionSettings[] pointList, [In, Out] int[] size);
        [DllImport("Conversion.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SetCurLine")]
        public static extern void SetCurLine(int line);
        [DllImport("Conversion.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GetXYZ")]
        public static extern void GetXYZ(float[] xyz);
        [DllImport("Conversion.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "gCodeExe")]
        public static extern bool gCodeExe(string gcode, string filePath);
        /// <summary>
        /// Both GreateGCodeExe overloads bind to the same export. With Cdecl the caller removes the
        /// arguments, so the overload chosen decides which argument list is pushed.
        /// </summary>
        [DllImport("Conversion.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GreateGCodeExe")]
        public static extern bool GreateGCodeExe(string filePath);
        [DllImport("Conversion.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GreateGCodeExe")]
        public static extern bool GreateGCodeExe(string filePath, char[,] list, int funNum, int[] nameLength);
        [DllImport("Conversion.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "G_C_FuncAddrEdit")]
        private static extern void GFuncAddrEdit(PlcNativeMethods.FuncEntry[] entries, int count);
        [DllImport("Conversion.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "G_FuncListEdit")]
        private static extern void GFuncListEdit(char[,] nameList, int count);
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GCodeAddrEdit")]
        public static extern void GCodeAddrEdit(int[] addrs, int funcCount);
        [DllImport("Variety.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GCodeListEdit")]
        public static extern void GCodeListEdit(char[,] nameList, int count);

        /// <summary>
        /// Saves through native SaveInte into App.Logging.AppHelper.ReportFolder. A zero return
        /// maps to OK; any other return yields the count output cast through ushort to ErrCodeEnum.
        /// Only the low 16 bits are kept, so T = 65537 becomes 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ELSAREL.LorsaTix.Common.ErrCodeEnum SaveInteWithResult()
        {
            int T;
            if (SaveInte(App.Logging.AppHelper.ReportFolder, out T) == 0)
                return ELSAREL.LorsaTix.Common.ErrCodeEnum.OK;
            else
                return (ELSAREL.LorsaTix.Common.ErrCodeEnum)(ushort)T;
        }
        /// <summary>
        /// Builds the function-name table indexed by each block's zero-based function ID and pushes
        /// it to both libraries. It then re-validates the editor's program against the new names. A
        /// null plc does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SyncFuncNames(ELSAREL.LorsaTix.PLCforms.PLC plc)
        {
            int max = 0, temp;
            // The first pass only finds the row count: the highest zero-based ID plus one. IDs 0,
            // 2 and 5 give max = 6, and rows 1, 3 and 4 stay all '\0'.
            if (plc != null)
            {
                for (int i = 0; i < plc.FuncBlocks.Count; i++)
                {
                    temp = plc.FuncBlocks[i].Info.GetFuncIDFromZero() + 1;
                    if (temp > max)
                        max = temp;
                }

                // Each row holds 256 characters and starts zeroed, so a name shorter than 256
                // characters is followed by '\0' in its row.
                char[,] funlist = new char[max, 256];
                // Two separate arrays are built with the same contents, one for each library's
                // table.
                char[,] gfunlist = new char[max, 256];

                for (int i = 0; i < plc.FuncBlocks.Count; i++)
                {
                    char[] Temp_fun = plc.FuncBlocks[i].Info.FunName.ToCharArray();
                    for (int l = 0; l < Temp_fun.Length; l++)
                    {
                        // The row is chosen by function ID, not by list position, so the table's
                        // order follows the IDs whatever order FuncBlocks is in.
                        funlist[plc.FuncBlocks[i].Info.GetFuncIDFromZero(), l] = Temp_fun[l];
                        gfunlist[plc.FuncBlocks[i].Info.GetFuncIDFromZero(), l] = Temp_fun[l];
                    }
                }
                // With no function blocks, max stays 0 and both exports receive empty arrays with
                // a count of 0.
                FuncListEdit(funlist, max);
                GFuncListEdit(gfunlist, max);
                // Re-checking runs after both tables are updated. The ladder view checks every
                // node, and the list view checks every instruction line, so errors tied to
                // function names are re-evaluated.
                if (plc.thisLadFrm != null)
                {
                    if (plc.thisLadFrm.CurDGVisible)
                        plc.thisLadFrm.CheckAllNodesErr();
                    else
                        plc.thisLadFrm.CheckAllInstListErr();
                }


            }
        }
        /// <summary>
        /// Builds one FuncEntry per function slot, holding a 20-character name and an address, and
        /// sends the same array to both libraries' address tables. The array size comes from the
        /// highest function ID, as in SyncFuncNames.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SyncFuncAddrs(ELSAREL.LorsaTix.PLCforms.PLC plc, int[] addr)
        {
            int max = 0,temp;
            if (plc!=null)
            {
                for (int i = 0; i < plc.FuncBlocks.Count; i++)
                {
                    temp = plc.FuncBlocks[i].Info.GetFuncIDFromZero() + 1;
                    if (temp > max)
                        max = temp;
                }
                

                // Entries start as default structs: FuncAddress 0 and FuncName null until
                // AllocateName runs.
                PlcNativeMethods.FuncEntry[] funall = new PlcNativeMethods.FuncEntry[max];
                char[] name;
                for (int i = 0; i < plc.FuncBlocks.Count; i++)
                {
                    // Entries are filled by list position i, not by function ID, and addr[i] is
                    // read for each block. addr must therefore have at least FuncBlocks.Count
                    // elements, in the same order as FuncBlocks.
                    funall[i].AllocateName();
                    name = plc.FuncBlocks[i].Info.FunName.ToCharArray();
                    // Names are cut to the 20 slots of FuncName; shorter names leave the remaining
                    // slots as '\0'.
                    for (int j = 0; j < name.Length && j < funall[i].FuncName.Length; j++)
                        funall[i].FuncName[j] = name[j];
                    funall[i].FuncAddress = addr[i];
                }
                // The count passed is max, the slot count, not the number of blocks; the same
                // array then goes to the Conversion.dll table.
                FuncAddrEdit(funall, max);
                GFuncAddrEdit(funall, max);
            }
        }
        /// <summary>
        /// Parses an operand text with native CheckOperand. It returns true only for register
        /// kinds, filling register number, offset, bit offset, register type, bit or word flag, and
        /// WordNum = 1. Constants, labels, functions and texts the native check rejects return
        /// false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TryParseOperand(string Name, out ELSAREL.LorsaTix.PLCforms.OperandCodeType Code)
        {
            Code = new ELSAREL.LorsaTix.PLCforms.OperandCodeType();

                // Upper-casing happens before the byte conversion, so CheckOperand and
                // GetOperandType both see "d100" as "D100".
                Name = Name.ToUpper();

                byte RType, iFAddrNo1;
                bool isreg;

                // The text is converted with Encoding.Default. CheckOperand writes RegNo, OffsetNo
                // and BitOffset straight into Code.Code and returns the variable kind in RType and
                // the register type in iFAddrNo1.
                if (CheckOperand(System.Text.Encoding.Default.GetBytes(Name), out RType, out iFAddrNo1, out Code.Code.RegNo, out Code.Code.OffsetNo, out Code.Code.BitOffset))
                {
                    // GetOperandType clears isreg for K16 constants, labels, functions and unknown
                    // kinds, so those end the parse with false.
                    Code.Code.OperandType = GetOperandType(RType, Name, out isreg);
                    if (!isreg)
                        return false;

                    // The native register-type byte is cast straight to the enum, so the native
                    // numbering must match InternalRegTypeEnum.
                    Code.Code.RegType = (ELSAREL.LorsaTix.PLCforms.InternalRegTypeEnum)iFAddrNo1;

                    //确定Bit,Word
                    for (int i = 0; i < ELSAREL.LorsaTix.PLCforms.RegInfo.InterRegInfo.Length; i++)
                        if (Code.Code.RegType == ELSAREL.LorsaTix.PLCforms.RegInfo.InterRegInfo[i].InternalRegNo)
                        {
                            // A Bit_Word value of true means a bit register, stored as isWord = 0.
                            // If no InterRegInfo entry matches, isWord keeps its default.
                            if (ELSAREL.LorsaTix.PLCforms.RegInfo.InterRegInfo[i].Bit_Word)
                                Code.isWord = 0;
                            else
                                Code.isWord = 1;
                            break;
                        }
                    Code.WordNum = 1;
                    return true;

                }
            
            return false;
        }
        /// <summary>
        /// Resolves a register name to a monitor address through the managed parser and
        /// OperandCodeType.GetRegAddrAndCount. The else branch gives d a default value so the out
        /// parameter is always set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TryGetMonitorAddress(string Sinput, out ELSAREL.LorsaTix.PLCforms.MonitorCommStruct d)
        {
            ELSAREL.LorsaTix.PLCforms.OperandCodeType code;

            if (TryParseRegister(Sinput, out code))
            {
                return code.GetRegAddrAndCount(out d, Sinput);

            }
            else
            {
                d = new ELSAREL.LorsaTix.PLCforms.MonitorCommStruct();
                return false;
            }
        }
        /// <summary>
        /// Managed register parser. It collects every non-digit into letter and folds every digit
        /// into RegNo, then maps letter to a register type. It returns true on every path, so an
        /// unknown prefix shows only as RegType None with OperandType left at its default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TryParseRegister(string Sinput, out ELSAREL.LorsaTix.PLCforms.OperandCodeType code)
        {
            code = new ELSAREL.LorsaTix.PLCforms.OperandCodeType();

            string letter = null;
            int RegNo = 0;
            int i_Input;
            int i;
            // Letters and digits may be mixed: "D1A2" gives letter "DA" and RegNo 12, which
            // matches no case.
            for (i = 0; i < Sinput.Length; i++)
            {
                i_Input = Sinput[i];
                if (i_Input >= '0' && i_Input <= '9')
                {
                    // Inputs that start with X or Y are read in octal, so "X17" gives 1*8+7 = 15.
                    // All others are decimal, so "D100" gives 100.
                    if (Sinput[0] == 'X' | Sinput[0] == 'Y')
                    {
                        RegNo = (RegNo * 8) + (i_Input - '0');
                    }
                    else
                    {
                        RegNo = (RegNo * 10) + (i_Input - '0');
                    }
                }
                else
                {
                    // An input with no letters leaves letter null. null matches no case string, so
                    // both switches fall to None.
                    letter += (char)i_Input;
                }

            }
            // Numbers at or above SpecialRegStart are taken as special registers and stored
            // relative to it. Only the SM and SD prefixes are accepted there.
            if (RegNo >= ELSAREL.LorsaTix.PLCforms.OperandCodeType.SpecialRegStart)
            {
                code.Code.RegNo = (ushort)(RegNo - ELSAREL.LorsaTix.PLCforms.OperandCodeType.SpecialRegStart);
                switch (letter)
                {
                    case "SM":
                        code.Code.RegType = ELSAREL.LorsaTix.PLCforms.InternalRegTypeEnum.SM;
                        break;
                    case "SD":
                        code.Code.RegType = ELSAREL.LorsaTix.PLCforms.InternalRegTypeEnum.SD;
                        break;
                    default:
                        code.Code.RegType = ELSAREL.LorsaTix.PLCforms.InternalRegTypeEnum.None;
                        break;
                }
            }
            else
            {
                // Below SpecialRegStart the number is kept as is; the cast to ushort keeps only
                // the low 16 bits of larger values.
                code.Code.RegNo = (ushort)RegNo;
                switch (letter)
                {
                    case "X":
                        code.Code.RegType = ELSAREL.LorsaTix.PLCforms.InternalRegTypeEnum.X;

                        break;
                    case "Y":
                        code.Code.RegType = ELSAREL.LorsaTix.PLCforms.InternalRegTypeEnum.Y;

                        break;
                    case "M":
                        code.Code.RegType = ELSAREL.LorsaTix.PLCforms.InternalRegTypeEnum.M;

                        break;
                    case "S":
                        code.Code.RegType = ELSAREL.LorsaTix.PLCforms.InternalRegTypeEnum.S;

                        break;
                    case "T":
                        code.Code.RegType = ELSAREL.LorsaTix.PLCforms.InternalRegTypeEnum.T;

                        break;
                    case "C":
                        code.Code.RegType = ELSAREL.LorsaTix.PLCforms.InternalRegTypeEnum.C;

                        break;
                    case "TD":
                        code.Code.RegType = ELSAREL.LorsaTix.PLCforms.InternalRegTypeEnum.TD;

                        break;
                    case "CD":
                        code.Code.RegType = ELSAREL.LorsaTix.PLCforms.InternalRegTypeEnum.CD;

                        break;
                    case "D":
                        code.Code.RegType = ELSAREL.LorsaTix.PLCforms.InternalRegTypeEnum.D;

                        break;
                    case "Z":
                        code.Code.RegType = ELSAREL.LorsaTix.PLCforms.InternalRegTypeEnum.Z;

                        break;
                    case "V":
                        code.Code.RegType = ELSAREL.LorsaTix.PLCforms.InternalRegTypeEnum.V;

                        break;
                    default:
                        code.Code.RegType = ELSAREL.LorsaTix.PLCforms.InternalRegTypeEnum.None;
                        break;
                }
            }
            // InterRegInfo is indexed by the enum value minus one, so its entries must be in enum
            // order starting at value 1. Bit_Word true gives BitReg and false gives WordReg.
            if (code.Code.RegType != ELSAREL.LorsaTix.PLCforms.InternalRegTypeEnum.None)
                code.Code.OperandType = ELSAREL.LorsaTix.PLCforms.RegInfo.InterRegInfo[(byte)code.Code.RegType - 1].Bit_Word ? ELSAREL.LorsaTix.PLCforms.NodeOperandTypeEnum.BitReg : ELSAREL.LorsaTix.PLCforms.NodeOperandTypeEnum.WordReg;

            return true;
        }
        /// <summary>
        /// Maps the native variable kind to a node operand type and reports through isReg whether
        /// it names a register. For address kinds the first letters of the name decide between bit
        /// and word.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ELSAREL.LorsaTix.PLCforms.NodeOperandTypeEnum GetOperandType(byte varType, string name, out bool isReg)
        {
            isReg = true;
            switch (varType)
            {
                case (byte)ELSAREL.LorsaTix.Common.VarType.K16:
                    isReg = false;
                    return ELSAREL.LorsaTix.PLCforms.NodeOperandTypeEnum.K16;
                // For a plain address, M, S, X and Y are bit registers. C and T are bit registers
                // unless the second character is 'D' (CD, TD), and every other prefix is a word
                // register.
                case (byte)ELSAREL.LorsaTix.Common.VarType.ADDR:
                    switch (name[0])
                    {
                        case 'M':
                        case 'S':
                        case 'X':
                        case 'Y':
                            return ELSAREL.LorsaTix.PLCforms.NodeOperandTypeEnum.BitReg;

                        case 'C':
                        case 'T':
                            if (name[1] == 'D')
                                return ELSAREL.LorsaTix.PLCforms.NodeOperandTypeEnum.WordReg;
                            else
                                return ELSAREL.LorsaTix.PLCforms.NodeOperandTypeEnum.BitReg;

                        default:
                            return ELSAREL.LorsaTix.PLCforms.NodeOperandTypeEnum.WordReg;
                    }
                // AddrEx follows the same letter rules as ADDR but returns the shifted variants.
                case (byte)ELSAREL.LorsaTix.Common.VarType.AddrEx:
                    switch (name[0])
                    {
                        case 'M':
                        case 'S':
                        case 'X':
                        case 'Y':
                            return ELSAREL.LorsaTix.PLCforms.NodeOperandTypeEnum.ShiftBitReg;

                        case 'C':
                        case 'T':
                            if (name[1] == 'D')
                                return ELSAREL.LorsaTix.PLCforms.NodeOperandTypeEnum.ShiftWordReg;
                            else
                                return ELSAREL.LorsaTix.PLCforms.NodeOperandTypeEnum.ShiftBitReg;

                        default:
                            return ELSAREL.LorsaTix.PLCforms.NodeOperandTypeEnum.ShiftWordReg;
                    }
                // The four bit-within-word kinds are returned without looking at the name.
                case (byte)ELSAREL.LorsaTix.Common.VarType.AddrK:
                    return ELSAREL.LorsaTix.PLCforms.NodeOperandTypeEnum.BitofWordReg;
                case (byte)ELSAREL.LorsaTix.Common.VarType.AddrIK:
                    return ELSAREL.LorsaTix.PLCforms.NodeOperandTypeEnum.WordRegbyBit;

                case (byte)ELSAREL.LorsaTix.Common.VarType.AddrKEx:
                    return ELSAREL.LorsaTix.PLCforms.NodeOperandTypeEnum.BitofShiftWordReg;

                case (byte)ELSAREL.LorsaTix.Common.VarType.AddrIKEx:
                    return ELSAREL.LorsaTix.PLCforms.NodeOperandTypeEnum.WordRegbyShiftBit;

                // Function and label operands, like K16 constants, are reported as non-registers,
                // so TryParseOperand returns false for them.
                case (byte)ELSAREL.LorsaTix.Common.VarType.Fun:
                case (byte)ELSAREL.LorsaTix.Common.VarType.Label:
                    isReg = false;
                    return ELSAREL.LorsaTix.PLCforms.NodeOperandTypeEnum.LabelKind;

                // Any variable kind not listed falls back to K16 with isReg false.
                default:
                    isReg = false;
                    return ELSAREL.LorsaTix.PLCforms.NodeOperandTypeEnum.K16;
            }
        }

        /// <summary>
        /// Marshalled to the address-table exports: a 4-byte address followed by a 20-character
        /// name stored inline.
        /// </summary>
        public struct FuncEntry
        {
            public int FuncAddress;
            /// <summary>
            /// SizeConst fixes the inline name at 20 characters; SyncFuncAddrs never copies more
            /// than FuncName.Length.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] FuncName;

            /// <summary>
            /// Gives FuncName its 20 slots; SyncFuncAddrs calls it before writing any name
            /// characters, and entries it never reaches keep a null name.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void AllocateName()
            {
                this.FuncName = new char[20];
            }
        }
    }
}
