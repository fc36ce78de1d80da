/*
 * Loads and serves register metadata for a PLC model. The static InitRegInfo fills three shared
 * tables: user register types read from an ini file, a fixed table of internal register types with
 * base addresses and number ranges, and display groups for the monitor. It also refills the shared
 * SM/SD description list from the language file. Each instance loads per-model number sections
 * from its own ini file and keeps its own list of register comments and display data types.
 * InitRegInfo must have run before IsValid or the indexers are used, because they read the static
 * tables.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ELSAREL.LorsaTix.Common;

namespace ELSAREL.LorsaTix.PLCforms
{
    public class RegInfo
    {
        /// <summary>
        /// Filled by InitRegInfo from the IoRegDefined sections; entry i has UserRegNo i + 1, which
        /// the enum indexer relies on.
        /// </summary>
        public static UserRegInfoStruct[] UserRegInfo;/*用户寄存器信息*/
        /// <summary>
        /// Fixed table of 21 internal register types, built in code by InitRegInfo; user types copy
        /// their StartAddr from the first entry of matching type.
        /// </summary>
        public static InternalRegInfoStruct[] InterRegInfo;/*内部寄存器信息*/
        /// <summary>
        /// Sixteen display groups built by InitRegInfo, each giving a shown name, first shown
        /// number, count and the internal type with its start offset.
        /// </summary>
        public static ShowRegStruct[] ShowRegInfo;/*需要显示的寄存器分组信息，比如X0-X7 X10-X17*/
        /// <summary>
        /// Per-instance comments; lookups match on InternalRegType plus StartAddr, and entries are
        /// structs, so a change must be written back by index.
        /// </summary>
        public List<RegCommentStruct> RegComment;/*注释信息*/

        /// <summary>
        /// One entry per register type, filled by InitRegAssistInfo in a fixed order; IsValid
        /// searches it by InternalRegNo.
        /// </summary>
        public RegSectionStruct[] RegSectionInfo;/*寄存器分布信息*/

        /// <summary>
        /// Its VerInfo.SelInfo names pick the folder that holds the section ini file.
        /// </summary>
        PLC mPLC = null;
        /// <summary>
        /// mPLC must be non-null with its selection info set, because InitReg builds the ini path
        /// outside its try block, so a failure there escapes the constructor.
        /// </summary>
        public RegInfo(PLC mPLC)
        {
            RegComment = new List<RegCommentStruct>();
            this.mPLC = mPLC;
            InitRegAssistInfo();
        }

        /// <summary>
        /// Moves the comment of the entry named strold onto the entry named strnew, creating that
        /// entry if needed, and leaves the old entry in place with an empty comment; nothing
        /// happens when strold has no entry.
        /// </summary>
        public void UpdataComment(string strold, string strnew)
        {//修改D8000的点，变成ET0的点
            int nOld = -1, nNew = -1;
            for (int i = 0; i < this.RegComment.Count; i++)
            {
                // The scan stops at the start of the next pass once both indices are known; until
                // then a later match replaces an earlier one.
                if (-1 != nOld && -1 != nNew)
                {
                    break;
                }
                if (this.RegComment[i].ShowRegName == strold)
                {
                    nOld = i;
                }
                if (this.RegComment[i].ShowRegName == strnew)
                {
                    nNew = i;
                }
            }

            RegCommentStruct structTmp;

            if (-1 != nOld)
            {
                // Both entries exist: copy the text across, then blank the old one; each struct is
                // read out, changed and stored back.
                if (-1 != nNew)
                {
                    //把注释移到新条目
                    structTmp = this.RegComment[nNew];
                    structTmp.Comment = this.RegComment[nOld].Comment;
                    this.RegComment[nNew] = structTmp;

                    structTmp = this.RegComment[nOld];
                    structTmp.Comment = "";
                    this.RegComment[nOld] = structTmp;
                }
                else
                {
                    // No entry for the new name yet, so a new one is built; its type and number
                    // come from parsing the name, e.g. a name like "D100" gives the D type and
                    // number 100.
                    structTmp.ShowRegName = strnew;
                    structTmp.Comment = this.RegComment[nOld].Comment;
                    structTmp.ShowDataType = -1;
                    OperandCodeType structOut;
                    // The parse result is not checked; whatever structOut holds is used for the
                    // type and address.
                    Firmware.PlcNativeMethods.TryParseRegister(structTmp.ShowRegName, out structOut);
                    structTmp.InternalRegType = structOut.Code.RegType;
                    structTmp.StartAddr = structOut.Code.RegNo;
                    this.RegComment.Add(structTmp);

                    // The old entry is kept but its comment is cleared, so lookups for it return
                    // "".
                    structTmp = this.RegComment[nOld];
                    structTmp.Comment = "";
                    this.RegComment[nOld] = structTmp;
                }
            }
        }

        /// <summary>
        /// 初始化软元件分布信息
        /// </summary>
        public void InitRegAssistInfo()
        {
            // Sixteen slots, filled in the order X, Y, M, S, T, C, SM, D, FD, TD, CD, SD, SFD, ED,
            // Z, V.
            RegSectionInfo = new RegSectionStruct[16];

            // The chain stops at the first failure; later slots keep their default value, with a
            // null SecDetail.
            ErrCodeEnum retCode = InitReg(InternalRegTypeEnum.X, out RegSectionInfo[0]);
            if (ErrCodeEnum.OK == retCode) retCode = InitReg(InternalRegTypeEnum.Y, out RegSectionInfo[1]);
            if (ErrCodeEnum.OK == retCode) retCode = InitReg(InternalRegTypeEnum.M, out RegSectionInfo[2]);
            if (ErrCodeEnum.OK == retCode) retCode = InitReg(InternalRegTypeEnum.S, out RegSectionInfo[3]);
            if (ErrCodeEnum.OK == retCode) retCode = InitReg(InternalRegTypeEnum.T, out RegSectionInfo[4]);
            if (ErrCodeEnum.OK == retCode) retCode = InitReg(InternalRegTypeEnum.C, out RegSectionInfo[5]);
            if (ErrCodeEnum.OK == retCode) retCode = InitReg(InternalRegTypeEnum.SM, out RegSectionInfo[6]);
            if (ErrCodeEnum.OK == retCode) retCode = InitReg(InternalRegTypeEnum.D, out RegSectionInfo[7]);
            if (ErrCodeEnum.OK == retCode) retCode = InitReg(InternalRegTypeEnum.FD, out RegSectionInfo[8]);
            if (ErrCodeEnum.OK == retCode) retCode = InitReg(InternalRegTypeEnum.TD, out RegSectionInfo[9]);
            if (ErrCodeEnum.OK == retCode) retCode = InitReg(InternalRegTypeEnum.CD, out RegSectionInfo[10]);
            if (ErrCodeEnum.OK == retCode) retCode = InitReg(InternalRegTypeEnum.SD, out RegSectionInfo[11]);
            if (ErrCodeEnum.OK == retCode) retCode = InitReg(InternalRegTypeEnum.SFD, out RegSectionInfo[12]);
            if (ErrCodeEnum.OK == retCode) retCode = InitReg(InternalRegTypeEnum.ED, out RegSectionInfo[13]);
            if (ErrCodeEnum.OK == retCode) retCode = InitReg(InternalRegTypeEnum.Z, out RegSectionInfo[14]);
            if (ErrCodeEnum.OK == retCode) retCode = InitReg(InternalRegTypeEnum.V, out RegSectionInfo[15]);

            // The final code is passed to the logger whether it is OK or RegInit.
            App.Logging.AppHelper.LogError(retCode);
        }

        /// <summary>
        /// Reads the number sections of one register type from the model's RegInfoassist.ini,
        /// decoded as GB2312, and returns RegInit if any read throws.
        /// </summary>
        private ErrCodeEnum InitReg(InternalRegTypeEnum regType, out RegSectionStruct regInfo)
        {
            int nSecCount = 0;
            string name = regType.ToString();
            // The file lives under the runtime folder, in a subfolder named by the selected series
            // and then one named by the selected model.
            string path = App.Logging.AppHelper.RuntimeFolder + mPLC.VerInfo.SelInfo.HXSrlName + "\\" + mPLC.VerInfo.SelInfo.HXModName + "\\" + "RegInfoassist.ini";
            ELSAREL.LorsaTix.Common.IniClass file = new ELSAREL.LorsaTix.Common.IniClass(path, System.Text.Encoding.GetEncoding("GB2312"));
            // regInfo is assigned before the try, so on failure the caller still gets the type
            // set; SecDetail is null if the failure came before it was allocated.
            regInfo = new RegSectionStruct();
            regInfo.InternalRegNo = regType;
            try
            {
                // The section count sits in a section named after the enum, e.g. [X] SectionCount;
                // a count of 0 gives an empty array and still returns OK.
                nSecCount = file.ReadIntValue(name, "SectionCount");
                regInfo.SecDetail = new RegSectionDetailStruct[nSecCount];
                // Sections are numbered from 1 in the file, e.g. with a count of 2 the method
                // reads [X1] and [X2] into SecDetail[0] and SecDetail[1].
                for (int i = 1; i <= nSecCount; i++)
                {
                    regInfo.SecDetail[i - 1].NumMin = file.ReadIntValue(name + i.ToString(), "NumMin");
                    regInfo.SecDetail[i - 1].NumMax = file.ReadIntValue(name + i.ToString(), "NumMax");
                    regInfo.SecDetail[i - 1].UserNumStart = file.ReadIntValue(name + i.ToString(), "UserNumStart");
                }
                return ErrCodeEnum.OK;
            }
            catch (Exception) { return ErrCodeEnum.RegInit; }
        }

        /// <summary>
        /// 初始化用户寄存器信息
        /// </summary>
        /// <returns>ErrCodeEnum</returns>
        public static ErrCodeEnum InitRegInfo()
        {
            string name;
            int i, j;
            int nTypeCount = 0;
            // The library file path is passed straight to IniClass; every read below is inside the
            // try, so any exception returns RegInit and leaves the tables as far as they were
            // built.
            ELSAREL.LorsaTix.Common.IniClass file = new ELSAREL.LorsaTix.Common.IniClass(App.Logging.AppHelper.RuntimeLibFolder, System.Text.Encoding.GetEncoding("GB2312"));
            //读取寄存器总数
            try
            {
                nTypeCount = file.ReadValue("IoRegDefined", "Count", nTypeCount);
                // A missing or zero Count ends initialisation before any table is allocated.
                if (0 == nTypeCount) return ErrCodeEnum.RegInit;
                //分配内存
                UserRegInfo = new UserRegInfoStruct[nTypeCount];
                //赋值
                for (i = 0; i < nTypeCount; i++)
                {
                    // Type sections are numbered from 1, e.g. the first user type comes from
                    // [IoRegDefined1].
                    name = "IoRegDefined" + (i + 1).ToString();
                    UserRegInfo[i].UserRegType = file.ReadStrValue(name, "RegType");/*用户寄存器类型，如X*/
                    // The stored number is narrowed to a byte before the enum cast, so only its
                    // low 8 bits are used.
                    UserRegInfo[i].InternalRegNo = (InternalRegTypeEnum)(byte)file.ReadIntValue(name, "AssistNo");/*所属寄存器类型，如，对于FX5U，X对于STX输出到内部X*/
                    UserRegInfo[i].InternalRegName = file.ReadStrValue(name, "AssistName");
                    UserRegInfo[i].UserRegName = file.ReadStrValue(name, "RegName");/*寄存器明，如X*/
                    UserRegInfo[i].Carry = file.ReadIntValue(name, "Carry");/*进制*/
                    UserRegInfo[i].NumMin = file.ReadIntValue(name, "NumMin");/*寄存器最小值*/
                    UserRegInfo[i].NumMax = file.ReadIntValue(name, "NumMax");/*寄存器最大值*/
                    UserRegInfo[i].UserNumStart = file.ReadIntValue(name, "UserNumStart");
                    UserRegInfo[i].Reg_Coil = file.ReadIntValue(name, "Reg_Coil");/*寄存器属性，线圈还是非线圈*/
                    UserRegInfo[i].UserRegNo = i + 1;
                    // The visibility flag is read from the [IoRegDefined] section, under a key
                    // equal to this type's RegType string; any non-zero value makes the type
                    // visible.
                    j = file.ReadIntValue("IoRegDefined", UserRegInfo[i].UserRegType);/*可视寄存器编号*/
                    UserRegInfo[i].UserNoVisual = (j != 0 ? true : false);
                }
                // Fixed indices: the file must define at least 27 types, or the out-of-range
                // access is caught and RegInit is returned.
                UserRegInfo[25].InternalRegNo = InternalRegTypeEnum.Z;
                UserRegInfo[26].InternalRegNo = InternalRegTypeEnum.V;
                //内部地址
                InterRegInfo = new InternalRegInfoStruct[21];//定义出21个寄存器，对于FX5U，有X Y M S T C SM

                // Each entry gives a base address, a number base (8 for X and Y, 10 otherwise), an
                // inclusive number range and whether the type is bit-addressed (true) or
                // word-addressed (false).
                InterRegInfo[0].InternalRegNo = InternalRegTypeEnum.X;
                InterRegInfo[0].InternalRegName = "X软元件";
                InterRegInfo[0].StartAddr = 0x4000;
                InterRegInfo[0].Carry = 8;
                InterRegInfo[0].NumMin = 0;
                InterRegInfo[0].NumMax = 543;
                InterRegInfo[0].Bit_Word = true;

                InterRegInfo[1].InternalRegNo = InternalRegTypeEnum.Y;
                InterRegInfo[1].InternalRegName = "Y软元件";
                InterRegInfo[1].StartAddr = 0x4800;
                InterRegInfo[1].Carry = 8;
                InterRegInfo[1].NumMin = 0;
                InterRegInfo[1].NumMax = 543;
                InterRegInfo[1].Bit_Word = true;

                InterRegInfo[2].InternalRegNo = InternalRegTypeEnum.M;
                InterRegInfo[2].InternalRegName = "M软元件";
                InterRegInfo[2].StartAddr = 0;
                InterRegInfo[2].Carry = 10;
                InterRegInfo[2].NumMin = 0;
                InterRegInfo[2].NumMax = 7999;
                InterRegInfo[2].Bit_Word = true;

                InterRegInfo[3].InternalRegNo = InternalRegTypeEnum.S;
                InterRegInfo[3].InternalRegName = "S软元件";
                InterRegInfo[3].StartAddr = 0x5000;
                InterRegInfo[3].Carry = 10;
                InterRegInfo[3].NumMin = 0;
                InterRegInfo[3].NumMax = 1023;
                InterRegInfo[3].Bit_Word = true;

                InterRegInfo[4].InternalRegNo = InternalRegTypeEnum.T;
                InterRegInfo[4].InternalRegName = "T软元件";
                InterRegInfo[4].StartAddr = 0x6400;
                InterRegInfo[4].Carry = 10;
                InterRegInfo[4].NumMin = 0;
                InterRegInfo[4].NumMax = 639;
                InterRegInfo[4].Bit_Word = true;

                InterRegInfo[5].InternalRegNo = InternalRegTypeEnum.C;
                InterRegInfo[5].InternalRegName = "C软元件";
                InterRegInfo[5].StartAddr = 0x6c00;
                InterRegInfo[5].Carry = 10;
                InterRegInfo[5].NumMin = 0;
                InterRegInfo[5].NumMax = 639;
                InterRegInfo[5].Bit_Word = true;

                InterRegInfo[6].InternalRegNo = InternalRegTypeEnum.SM;
                InterRegInfo[6].InternalRegName = "SM软元件";
                InterRegInfo[6].StartAddr = 0x6000;
                InterRegInfo[6].Carry = 10;
                InterRegInfo[6].NumMin = 0;
                InterRegInfo[6].NumMax = 511;
                InterRegInfo[6].Bit_Word = true;

                InterRegInfo[7].InternalRegNo = InternalRegTypeEnum.D;
                InterRegInfo[7].InternalRegName = "D软元件";
                InterRegInfo[7].StartAddr = 0;
                InterRegInfo[7].Carry = 10;
                InterRegInfo[7].NumMin = 0;
                InterRegInfo[7].NumMax = 10199;
                InterRegInfo[7].Bit_Word = false;

                InterRegInfo[8].InternalRegNo = InternalRegTypeEnum.FD;
                InterRegInfo[8].InternalRegName = "FX软元件";
                InterRegInfo[8].StartAddr = 0x4800;
                InterRegInfo[8].Carry = 10;
                InterRegInfo[8].NumMin = 0;
                InterRegInfo[8].NumMax = 5119;
                InterRegInfo[8].Bit_Word = false;

                InterRegInfo[9].InternalRegNo = InternalRegTypeEnum.TD;
                InterRegInfo[9].InternalRegName = "TD软元件";
                InterRegInfo[9].StartAddr = 0x3000;
                InterRegInfo[9].Carry = 10;
                InterRegInfo[9].NumMin = 0;
                InterRegInfo[9].NumMax = 639;
                InterRegInfo[9].Bit_Word = false;

                InterRegInfo[10].InternalRegNo = InternalRegTypeEnum.CD;
                InterRegInfo[10].InternalRegName = "CD软元件";
                InterRegInfo[10].StartAddr = 0x3800;
                InterRegInfo[10].Carry = 10;
                InterRegInfo[10].NumMin = 0;
                InterRegInfo[10].NumMax = 639;
                InterRegInfo[10].Bit_Word = false;

                InterRegInfo[11].InternalRegNo = InternalRegTypeEnum.SD;
                InterRegInfo[11].InternalRegName = "SD软元件";
                InterRegInfo[11].StartAddr = 0x4000;
                InterRegInfo[11].Carry = 10;
                InterRegInfo[11].NumMin = 0;
                InterRegInfo[11].NumMax = 640;
                InterRegInfo[11].Bit_Word = false;

                InterRegInfo[12].InternalRegNo = InternalRegTypeEnum.SFD;
                InterRegInfo[12].InternalRegName = "SFD软元件";
                InterRegInfo[12].StartAddr = 0x6800;
                InterRegInfo[12].Carry = 10;
                InterRegInfo[12].NumMin = 0;
                InterRegInfo[12].NumMax = 1023;
                InterRegInfo[12].Bit_Word = false;

                InterRegInfo[13].InternalRegNo = InternalRegTypeEnum.ED;
                InterRegInfo[13].InternalRegName = "ED软元件";
                InterRegInfo[13].StartAddr = 0x7000;
                InterRegInfo[13].Carry = 10;
                InterRegInfo[13].NumMin = 0;
                InterRegInfo[13].NumMax = 100000;
                InterRegInfo[13].Bit_Word = false;

                InterRegInfo[14].InternalRegNo = InternalRegTypeEnum.TG;
                InterRegInfo[14].InternalRegName = "变址寄存器";
                InterRegInfo[14].StartAddr = 0x7800;
                InterRegInfo[14].Carry = 10;
                InterRegInfo[14].NumMin = 0;
                InterRegInfo[14].NumMax = 4096;
                InterRegInfo[14].Bit_Word = true;

                InterRegInfo[15].InternalRegNo = InternalRegTypeEnum.SSM;
                InterRegInfo[15].InternalRegName = "步进继电器";
                InterRegInfo[15].StartAddr = 0x7400;
                InterRegInfo[15].Carry = 10;
                InterRegInfo[15].NumMin = 0;
                InterRegInfo[15].NumMax = 127;
                InterRegInfo[15].Bit_Word = true;

                InterRegInfo[16].InternalRegNo = InternalRegTypeEnum.SSD;
                InterRegInfo[16].InternalRegName = "步进D";
                InterRegInfo[16].StartAddr = 0x4400;
                InterRegInfo[16].Carry = 10;
                InterRegInfo[16].NumMin = 0;
                InterRegInfo[16].NumMax = 127;
                InterRegInfo[16].Bit_Word = false;

                InterRegInfo[17].InternalRegNo = InternalRegTypeEnum.SSFD;
                InterRegInfo[17].InternalRegName = "SSFD软元件";
                InterRegInfo[17].StartAddr = 0x6c00;
                InterRegInfo[17].Carry = 10;
                InterRegInfo[17].NumMin = 0;
                InterRegInfo[17].NumMax = 127;
                InterRegInfo[17].Bit_Word = false;

                // Entries 17 and 18 hold the same values; the address copy loop below stops at the
                // first match, so entry 17 is the one used.
                InterRegInfo[18].InternalRegNo = InternalRegTypeEnum.SSFD;
                InterRegInfo[18].InternalRegName = "SSFD软元件";
                InterRegInfo[18].StartAddr = 0x6c00;
                InterRegInfo[18].Carry = 10;
                InterRegInfo[18].NumMin = 0;
                InterRegInfo[18].NumMax = 127;
                InterRegInfo[18].Bit_Word = false;

                InterRegInfo[19].InternalRegNo = InternalRegTypeEnum.Z;
                InterRegInfo[19].InternalRegName = "Z软元件";
                InterRegInfo[19].StartAddr = 0x40b4;
                InterRegInfo[19].Carry = 10;
                InterRegInfo[19].NumMin = 0;
                InterRegInfo[19].NumMax = 127;
                InterRegInfo[19].Bit_Word = false;

                InterRegInfo[20].InternalRegNo = InternalRegTypeEnum.V;
                InterRegInfo[20].InternalRegName = "V软元件";
                InterRegInfo[20].StartAddr = 0x40b5;//直接把V的地址写死了，如果内部规则有变化，这里就要变化
                InterRegInfo[20].Carry = 10;
                InterRegInfo[20].NumMin = 0;
                InterRegInfo[20].NumMax = 127;
                InterRegInfo[20].Bit_Word = false;

                // Gives each user type the base address of the first internal entry of the same
                // type; a user type with no match keeps StartAddr 0.
                for (i = 0; i < nTypeCount; i++)
                {
                    for (j = 0; j < InterRegInfo.Length; j++)
                    {
                        if (UserRegInfo[i].InternalRegNo == InterRegInfo[j].InternalRegNo)
                        {
                            UserRegInfo[i].StartAddr = InterRegInfo[j].StartAddr;
                            break;
                        }
                    }
                }

                //手工维护，需要显示的寄存器信息，用于监控画面寄存器初始化使用
                ShowRegInfo = new ShowRegStruct[16];
                // The first six groups mirror internal entries 0 to 5 one for one, starting at
                // number 0.
                for (i = 0; i < 6; i++)
                {
                    ShowRegInfo[i].RegName = InterRegInfo[i].InternalRegName;
                    ShowRegInfo[i].startRegNum = 0;
                    // Counts are inclusive ranges, e.g. X gives 543 - 0 + 1 = 544 numbers and M
                    // gives 7999 - 0 + 1 = 8000.
                    ShowRegInfo[i].count = InterRegInfo[i].NumMax - InterRegInfo[i].NumMin + 1;
                    ShowRegInfo[i].InternalRegType = InterRegInfo[i].InternalRegNo;
                    ShowRegInfo[i].InternalRegStartNum = 0;
                }
                // The D group takes its count from user type 10 (index 9) rather than from the
                // internal D entry.
                ShowRegInfo[6].RegName = InterRegInfo[7].InternalRegName;
                ShowRegInfo[6].startRegNum = 0;
                ShowRegInfo[6].count = UserRegInfo[9].NumMax - UserRegInfo[9].NumMin + 1;
                ShowRegInfo[6].InternalRegType = InternalRegTypeEnum.D;
                ShowRegInfo[6].InternalRegStartNum = 0;

                ShowRegInfo[7].RegName = InterRegInfo[8].InternalRegName;
                ShowRegInfo[7].startRegNum = 0;
                ShowRegInfo[7].count = InterRegInfo[8].NumMax - InterRegInfo[8].NumMin + 1;
                ShowRegInfo[7].InternalRegType = InternalRegTypeEnum.FD;
                ShowRegInfo[7].InternalRegStartNum = 0;

                // Groups 8 to 10 show the SM, SD and SFD types under the M, D and FX names
                // starting at 8000; e.g. the SM range gives 511 - 0 + 1 = 512 numbers, shown from
                // 8000.
                ShowRegInfo[8].RegName = "M软元件";
                ShowRegInfo[8].startRegNum = 8000;
                ShowRegInfo[8].count = InterRegInfo[6].NumMax - InterRegInfo[6].NumMin + 1;
                ShowRegInfo[8].InternalRegType = InternalRegTypeEnum.SM;
                ShowRegInfo[8].InternalRegStartNum = 0;

                ShowRegInfo[9].RegName = "D软元件";
                ShowRegInfo[9].startRegNum = 8000;
                ShowRegInfo[9].count = InterRegInfo[11].NumMax - InterRegInfo[11].NumMin + 1;
                ShowRegInfo[9].InternalRegType = InternalRegTypeEnum.SD;
                ShowRegInfo[9].InternalRegStartNum = 0;

                ShowRegInfo[10].RegName = "FX软元件";
                ShowRegInfo[10].startRegNum = 8000;
                ShowRegInfo[10].count = InterRegInfo[12].NumMax - InterRegInfo[12].NumMin + 1;
                ShowRegInfo[10].InternalRegType = InternalRegTypeEnum.SFD;
                ShowRegInfo[10].InternalRegStartNum = 0;

                // Groups 11 and 12 are windows into D; their count and InternalRegStartNum come
                // from user types 22 and 23 (indices 21 and 22), and group 13 does the same for ED
                // from index 23.
                ShowRegInfo[11].RegName = "SSD软元件";
                ShowRegInfo[11].startRegNum = 0;
                ShowRegInfo[11].count = UserRegInfo[21].NumMax - UserRegInfo[21].NumMin + 1;
                ShowRegInfo[11].InternalRegType = InternalRegTypeEnum.D;
                ShowRegInfo[11].InternalRegStartNum = UserRegInfo[21].UserNumStart;

                ShowRegInfo[12].RegName = "SSM软元件";
                ShowRegInfo[12].startRegNum = 0;
                ShowRegInfo[12].count = UserRegInfo[22].NumMax - UserRegInfo[22].NumMin + 1;
                ShowRegInfo[12].InternalRegType = InternalRegTypeEnum.D;
                ShowRegInfo[12].InternalRegStartNum = UserRegInfo[22].UserNumStart;

                ShowRegInfo[13].RegName = "ED软元件";
                ShowRegInfo[13].startRegNum = 0;
                ShowRegInfo[13].count = UserRegInfo[23].NumMax - UserRegInfo[23].NumMin + 1;
                ShowRegInfo[13].InternalRegType = InternalRegTypeEnum.ED;
                ShowRegInfo[13].InternalRegStartNum = UserRegInfo[23].UserNumStart;

                // Z and V are single-type groups sized from internal entries 19 and 20, 128
                // numbers each.
                ShowRegInfo[14].RegName = "Z软元件";
                ShowRegInfo[14].startRegNum = 0;
                ShowRegInfo[14].count = InterRegInfo[19].NumMax - InterRegInfo[19].NumMin + 1;
                ShowRegInfo[14].InternalRegType = InternalRegTypeEnum.Z;
                ShowRegInfo[14].InternalRegStartNum = 0;
                ShowRegInfo[15].RegName = "V软元件";
                ShowRegInfo[15].startRegNum = 0;
                ShowRegInfo[15].count = InterRegInfo[20].NumMax - InterRegInfo[20].NumMin + 1;
                ShowRegInfo[15].InternalRegType = InternalRegTypeEnum.V;
                ShowRegInfo[15].InternalRegStartNum = 0;

                //SM、SD的说明，取自语言文件的[SM]、[SD]段（键为M8000、D8000…）
                IniClass langFile = new IniClass(MultiLanguage.IniFilePath, System.Text.Encoding.GetEncoding(936));
                // BufferLen is set to 32767 before ReadValues reads every key of a section.
                langFile.BufferLen = 32767;
                // The shared description list is cleared first, so calling InitRegInfo again does
                // not duplicate entries.
                WinForms.ShowRegCommentForm.RegComment.Clear();
                foreach (InternalRegTypeEnum type in new InternalRegTypeEnum[] { InternalRegTypeEnum.SM, InternalRegTypeEnum.SD })
                {
                    Array keys = null;
                    langFile.ReadValues(type.ToString(), ref keys);
                    foreach (string key in keys)
                    {
                        // Empty keys are skipped; each other key is read as a register name whose
                        // first character is a letter.
                        if (key == "") continue;
                        RegCommentStruct comment;
                        comment.InternalRegType = type;
                        // The number after that letter is offset by 8000, e.g. "M8000" gives 0 and
                        // "D8012" gives 12; a key that does not parse throws and ends in RegInit.
                        comment.StartAddr = int.Parse(key.Substring(1)) - 8000;
                        comment.ShowRegName = key;
                        comment.Comment = langFile.ReadLangStrValue(type.ToString(), key);
                        // -1 means no display data type, the same value GetComment_DataType
                        // returns when no entry exists.
                        comment.ShowDataType = -1;
                        WinForms.ShowRegCommentForm.RegComment.Add(comment);
                    }
                }

                return ErrCodeEnum.OK;
            }
            catch (Exception) { return ErrCodeEnum.RegInit; }
        }

        /// <summary>
        /// 提供寄存器类型以及地址，返回寄存器注释
        /// </summary>
        /// <param name="type"></param>
        /// <param name="RegNum">起始地址</param>
        /// <returns>寄存器注释，若无，返回""</returns>
        public string GetComment(InternalRegTypeEnum type, int RegNum)
        {
            // Searches the instance list first, so a comment stored there wins over the built-in
            // SM/SD description for the same register.
            RegCommentStruct tmp;
            for (int i = 0; i < RegComment.Count; i++)
            {
                tmp = (RegCommentStruct)RegComment[i];
                if (tmp.InternalRegType == type && tmp.StartAddr == RegNum)
                {
                    return tmp.Comment;
                }
            }
            // Only SM and SD fall back to the descriptions loaded from the language file.
            if (type == InternalRegTypeEnum.SD || type == InternalRegTypeEnum.SM)
            {
                for (int i = 0; i < WinForms.ShowRegCommentForm.RegComment.Count; i++)
                {
                    if (WinForms.ShowRegCommentForm.RegComment[i].InternalRegType == type && WinForms.ShowRegCommentForm.RegComment[i].StartAddr == RegNum)
                    {
                        return WinForms.ShowRegCommentForm.RegComment[i].Comment;
                    }
                }
            }
            // An empty string means no comment was found in either list.
            return "";
        }

        /// <summary>
        ///  提供寄存器类型以及地址，返回寄存器条目是否存在
        /// </summary>
        /// <param name="type"></param>
        /// <param name="RegNum">起始地址</param>
        /// <returns>是否存在</returns>
        public bool GetComment(InternalRegTypeEnum type, int RegNum, ref RegCommentStruct tmp)
        {
            // Copies each entry into tmp while it scans; on true tmp holds the match, on false it
            // holds the last entry examined, or is unchanged when the list is empty.
            for (int i = 0; i < RegComment.Count; i++)
            {
                tmp = (RegCommentStruct)RegComment[i];
                if (tmp.InternalRegType == type && tmp.StartAddr == RegNum)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the stored display data type for the register, or -1 when it has no entry.
        /// </summary>
        public int GetComment_DataType(InternalRegTypeEnum type, int RegNum)
        {
            RegCommentStruct tmp;
            for (int i = 0; i < RegComment.Count; i++)
            {
                tmp = (RegCommentStruct)RegComment[i];
                if (tmp.InternalRegType == type && tmp.StartAddr == RegNum)
                {
                    return tmp.ShowDataType;
                }
            }
            return -1;
        }

        /// <summary>
        /// Sets the display data type on an existing entry, or appends a new entry with an empty
        /// comment; it returns 0 in both cases.
        /// </summary>
        public int SetComment_DataType(InternalRegTypeEnum type, int RegNum, int value)
        {
            RegCommentStruct tmp;
            for (int i = 0; i < RegComment.Count; i++)
            {
                tmp = (RegCommentStruct)RegComment[i];
                if (tmp.InternalRegType == type && tmp.StartAddr == RegNum)
                {
                    tmp.ShowDataType = value;
                    // The value read from the list is a copy, so the changed struct must be stored
                    // back by index.
                    RegComment[i] = tmp;
                    return 0;
                }
            }
            tmp.InternalRegType = type;
            tmp.StartAddr = RegNum;
            tmp.ShowDataType = value;
            // The shown name is the enum name followed by the number, e.g. D and 100 give "D100".
            tmp.ShowRegName = type.ToString() + RegNum.ToString();
            tmp.Comment = "";
            RegComment.Add(tmp);
            return 0;
        }

        /// <summary>
        /// 取寄存器名中'['或'.'之前的部分
        /// </summary>
        /// <param name="regName"></param>
        /// <returns></returns>
        private static string GetShowReg(string regName)
        {
            // '[' is checked before '.', e.g. "D100[2]" and "D100.3" both give "D100", and a name
            // with neither is returned whole.
            int n = regName.IndexOf('[');
            if (-1 == n) n = regName.IndexOf('.');
            if (-1 == n) return regName;
            else return regName.Substring(0, n);
        }

        /// <summary>
        /// Zero-based access to the user type table.
        /// </summary>
        public UserRegInfoStruct this[int Index]
        {
            get { return UserRegInfo[Index]; }

        }

        /// <summary>
        /// The table is zero-based but UserRegNo starts at 1, so enum value n maps to index n - 1.
        /// </summary>
        public UserRegInfoStruct this[UserRegTypeEnum RegType]
        {
            get { return UserRegInfo[(int)RegType - 1]; }
        }

        /// <summary>
        /// 检查是否合规
        /// </summary>
        /// <param name="OperandBuf"></param>
        /// <param name="Count"></param>
        /// <returns></returns>
        public bool IsValid(string OperandBuf, int Count)
        {
            // Checks that each of Count consecutive numbers starting at the operand's number falls
            // inside one of the sections for its type.
            int i, j;
            bool ret;
            MonitorCommStruct Temp;
            // If the operand does not parse, the method returns false; if it parses but no section
            // has its type, it returns true.
            ret = Firmware.PlcNativeMethods.TryGetMonitorAddress(OperandBuf, out Temp);
            if (ret)
            {
                foreach (RegSectionStruct s in RegSectionInfo)
                {
                    if (s.InternalRegNo == Temp.RegType)
                    {
                        // Converts the absolute address to a register number by subtracting the
                        // base of the InterRegInfo entry at index (int)RegType - 1.
                        i = Temp.FirstAddr - InterRegInfo[(int)Temp.RegType - 1].StartAddr;
                        // CD numbers above 199 are remapped, e.g. 300 gives (300 - 56 - 200) / 2 +
                        // 200 = 222; C# integer division drops any remainder.
                        if (Temp.RegType == InternalRegTypeEnum.CD && i > 199)
                            i = (i - 56 - 200) / 2 + 200;
                        // A Count of 0 skips the loop and returns true.
                        for (int m = 0; m < Count; m++)
                        {
                            ret = false;
                            j = i + m;
                            // The bounds of each section are inclusive, e.g. with sections 0–99
                            // and 200–299, a start of 98 with a Count of 3 passes 98 and 99 but
                            // fails at 100.
                            for (int n = 0; n < s.SecDetail.Length; n++)
                            {
                                if (j >= s.SecDetail[n].NumMin && j <= s.SecDetail[n].NumMax)
                                {
                                    ret = true;//不在分布以外
                                    break;
                                }
                            }
                            if (ret == false)
                                return false;
                        }
                        return true;
                    }
                }
            }
            // Reached on a parse failure (false), or when no section of the operand's type exists
            // (true).
            return ret;
        }
    }
}
