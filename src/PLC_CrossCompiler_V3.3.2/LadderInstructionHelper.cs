using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ELSAREL.LorsaTix.PLCforms;
using static ELSAREL.LorsaTix.Common.MultiLanguage;
namespace LadderInstructions
{
    partial class LadderInstructionHelper
    {
        struct InstructionEntry
        {
            public string operatorName;
            public string operandType;
            public InstructionKind kind;

            public InstructionEntry(string operatorName, string operandType, InstructionKind kind)
            {
                this.operatorName = operatorName;
                this.operandType = operandType;
                this.kind = kind;
            }
        }

        static InstructionEntry[] instructionTable = new InstructionEntry[]
        {
            new InstructionEntry("PID", "D_100_24" ,InstructionKind.PIDV1_2),
			new InstructionEntry("PID", "D_100_20" ,InstructionKind.PIDV1_2),

			new InstructionEntry("PLSY", "D_15_1" ,InstructionKind.PLSY	),
			new InstructionEntry("PLSY", "D_15_2" ,InstructionKind.PLSYS	),

			new InstructionEntry("PLSY", "D_19_1" ,InstructionKind.PLSY	),
			new InstructionEntry("PLSY", "D_15_1" ,InstructionKind.PLSYS	),

			new InstructionEntry("PWM", "D_10_1" ,InstructionKind.PLSY),
			new InstructionEntry("PWM", "D_15_1" ,InstructionKind.PLSY),

			new InstructionEntry("CAM", "D_60_3" ,InstructionKind.CAM),

			new InstructionEntry("DRVI", "D_64_1" ,InstructionKind.DRVI),
			new InstructionEntry("DRVI", "D_64_2" ,InstructionKind.DRVI),

			new InstructionEntry("DRVA", "D_63_1" ,InstructionKind.DRVA),
			new InstructionEntry("DRVA", "D_63_2" ,InstructionKind.DRVA),

			new InstructionEntry("CAM", "D_60_1" ,InstructionKind.CAM),
			new InstructionEntry("CAM", "D_60_2" ,InstructionKind.CAM),

			new InstructionEntry("CAM", "D_63_4" ,InstructionKind.DRVA),
			new InstructionEntry("CAM", "D_63_5" ,InstructionKind.DRVA),

			new InstructionEntry("CAM", "D_64_4" ,InstructionKind.DRVI),
			new InstructionEntry("CAM", "D_64_50" ,InstructionKind.DRVI),

			new InstructionEntry("ZRN", "D_62_1" ,InstructionKind.ZRN),
			new InstructionEntry("DVIT", "D_62_1" ,InstructionKind.DVIT),


			new InstructionEntry("F30", "D_69_2" ,InstructionKind.PLSY),

			//LINE/FOLLOW配置
			new InstructionEntry("LINE", "D_92_2" ,InstructionKind.LINE),
			new InstructionEntry("FOLLOW", "D_87_3" ,InstructionKind.FOLLOW)
        };

        /// <summary>
        /// 指令引导配置
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenInstructionConfig(Ladder lad , int row, int col)
        {
            ShowInstructionDialog(lad[row, col].GetStrInstList(), lad, row, col);
        }
        /// <summary>
        /// 指令配置
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ShowInstructionDialog(string inst, Ladder lad , int row , int col)
        {
            LadNodeExtendData compileData = new LadNodeExtendData();
            compileData.ConfigInstruction = inst;
            if (lad.thisPLC.thisLadFrm.LadExp.GetHeadNode(row).Config.IsLock)
            {
                return false;
            }

            switch (compileData.Operator)
            {
                case "PID":
                    ELSAREL.LorsaTix.WinForms.PIDConfigForm.GetInstance(lad, row, col).ShowDialog();
                    break;
                case "PLSF":
                case "PLSFS":
                    ELSAREL.LorsaTix.WinForms.PLSRConfigForm.GetInstance(ELSAREL.LorsaTix.WinForms.PLSRConfigForm.ConfigPLSREnum.PLSF, lad, row, col).ShowDialog();
                    break;
                case "PLSY":
                case "PLSYS":
                    ELSAREL.LorsaTix.WinForms.PLSRConfigForm.GetInstance(ELSAREL.LorsaTix.WinForms.PLSRConfigForm.ConfigPLSREnum.PLSY, lad, row, col).ShowDialog();
                    break;
                case "PLSR":
                case "PLSRS":
                    ELSAREL.LorsaTix.WinForms.PLSRConfigForm.GetInstance(ELSAREL.LorsaTix.WinForms.PLSRConfigForm.ConfigPLSREnum.PLSR, lad, row, col).ShowDialog();
                    break;
                case "PWM":
                case "PWMS":
                    ELSAREL.LorsaTix.WinForms.PLSRConfigForm.GetInstance(ELSAREL.LorsaTix.WinForms.PLSRConfigForm.ConfigPLSREnum.PWM, lad, row, col).ShowDialog();
                    break;
                case "HSCS":
                    ELSAREL.LorsaTix.WinForms.HighSpeedCount24Form.GetInstance(lad, row, col).ShowDialog();
                    break;
                case "PLSRD":
                case "PLSRDS":
                    ELSAREL.LorsaTix.WinForms.PLSRConfigForm.GetInstance(ELSAREL.LorsaTix.WinForms.PLSRConfigForm.ConfigPLSREnum.PLSRS, lad, row, col).ShowDialog();
                    break;
                case "PLSRA":
                case "PLSRAS":
                    ELSAREL.LorsaTix.WinForms.PLSRConfigForm.GetInstance(ELSAREL.LorsaTix.WinForms.PLSRConfigForm.ConfigPLSREnum.PLSRC, lad, row, col).ShowDialog();
                    break;
                case "CAM":
                    ELSAREL.LorsaTix.WinForms.CAMForm.GetInstance(lad, row, col).ShowDialog();
                    break;
                case "DSZR":
                case "DSZRS":
                    ELSAREL.LorsaTix.WinForms.PLSRConfigForm.GetInstance(ELSAREL.LorsaTix.WinForms.PLSRConfigForm.ConfigPLSREnum.ZRN, lad, row, col).ShowDialog();
                    break;
                case "DVIT":
                case "DVITS":
                    ELSAREL.LorsaTix.WinForms.PLSRConfigForm.GetInstance(ELSAREL.LorsaTix.WinForms.PLSRConfigForm.ConfigPLSREnum.DRVI, lad, row, col).ShowDialog();
                    break;
                case "DDRVI":
                case "DDRVIS":
                    ELSAREL.LorsaTix.WinForms.PLSRConfigForm.GetInstance(ELSAREL.LorsaTix.WinForms.PLSRConfigForm.ConfigPLSREnum.DRVA, lad, row, col).ShowDialog();
                    break;

                case "LINE":
                    ELSAREL.LorsaTix.WinForms.PLSRConfigForm.GetInstance(ELSAREL.LorsaTix.WinForms.PLSRConfigForm.ConfigPLSREnum.LINE, lad, row, col).ShowDialog();
                    break;
                case "FOLLOW":
                    ELSAREL.LorsaTix.WinForms.PLSRConfigForm.GetInstance(ELSAREL.LorsaTix.WinForms.PLSRConfigForm.ConfigPLSREnum.FOLLOW, lad, row, col).ShowDialog();
                    break;
                default:
                    return false;
            }
            return true;
        }
        /// <summary>
        /// 是否还有指令未配置
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TryBuildInstructionText(LadNode node , out string message)
        {
            message = "";

            switch (node.Operator)
            {
                case "PID":
                    break;
                case "PLSF":
                case "PLSFS":
                    break;
                case "PLSY":
                case "PLSYS":
                    break;
                case "PLSR":
                case "PLSRS":
                    break;
                case "PWM":
                case "PWMS":
                    break;
                case "HSCS":
                    break;
                case "PLSRD":
                case "PLSRDS":
                    break;
                case "PLSRA":
                case "PLSRAS":
                    break;
                case "CAM":
                    if(GetInstructionKind(node.GetStrInstList()) == InstructionKind.None)
                    {
                        return false;
                    }

                    break;
                case "DSZR":
                case "DSZRS":
                    break;
                case "DVIT":
                case "DVITS":
                    break;
                case "DDRVI":
                case "DDRVIS":
                    break;

                case "LINE":
                    break;
                case "FOLLOW":
                    break;
                default:
                    return false;
            }

            message = node.Operator + MultiLanguageConvert.GetStringForm(MultiLanguageString.Line_s2s_ConvertFaile_Content) + LangInstructionConfig.InstParamsConfig;
            return true;
        }
        /// <summary>
        /// 配置默认值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ApplyDefaultOperands(LadNodeExtendData data)
        {
            InstConfigData cnfDat = (InstConfigData)data;
            switch (FindInstructionKind(data))
            {
                case InstructionKind.PIDV1_2:
                    cnfDat.OperandExpandList.Clear();
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(2, 46, 0));
                    ELSAREL.LorsaTix.WinForms.PIDConfigForm.PIDInstDataZone.InitDefaultValue(cnfDat);
                    break;
                case InstructionKind.PLSF:
                    cnfDat.OperandExpandList.Clear();
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(0, 1, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(1, 1, 0));
                    break;
                case InstructionKind.PLSFS:
                    cnfDat.OperandExpandList.Clear();
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(0, 2, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(1, 2, 0));
                    break;
                case InstructionKind.PLSY:
                    cnfDat.OperandExpandList.Clear();
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(0, 1, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(1, 1, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(2, 1, 0));
                    break;
                case InstructionKind.PLSYS:
                    cnfDat.OperandExpandList.Clear();
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(0, 2, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(1, 1, 0));
                    break;
                case InstructionKind.PLSYS2:
                    cnfDat.OperandExpandList.Clear();
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(0, 2, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(1, 2, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(2, 2, 0));
                    break;
                case InstructionKind.PLSR:
                    cnfDat.OperandExpandList.Clear();
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(0, 4, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(1, 1, 0));
                    break;
                case InstructionKind.PLSRS:
                    cnfDat.OperandExpandList.Clear();
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(1, 2, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(2, 2, 0));
                    break;
                case InstructionKind.PWM:
                    cnfDat.OperandExpandList.Clear();
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(0, 1, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(1, 1, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(2, 1, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(3, 1, 0));
                    break;
                case InstructionKind.PWMS:
                    cnfDat.OperandExpandList.Clear();
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(0, 2, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(1, 2, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(2, 2, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(3, 2, 0));
                    break;
                case InstructionKind.HSCS:
                    cnfDat.OperandExpandList.Clear();
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(0, 4, 0));
                    break;
                case InstructionKind.PLSRD:
                    cnfDat.OperandExpandList.Clear();
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(0, 4, 0));
                    break;
                case InstructionKind.CAM:
                    cnfDat.OperandExpandList.Clear();
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(1, 500, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(0, 0, 110));
                    break;
                case InstructionKind.DSZR:
                    cnfDat.OperandExpandList.Clear();
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(0, 1, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(1, 1, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(342, 8, 0));
                    break;
                case InstructionKind.DSZRS:
                    cnfDat.OperandExpandList.Clear();
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(0, 2, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(1, 2, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(342, 8, 0));
                    break;
                case InstructionKind.DVIT:
                    cnfDat.OperandExpandList.Clear();
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(0, 1, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(1, 1, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(342, 8, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(464, 1, 0));
                    break;
                case InstructionKind.DVITS:
                    cnfDat.OperandExpandList.Clear();
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(0, 2, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(1, 2, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(342, 8, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(464, 1, 0));
                    break;
                case InstructionKind.DRVI:
                    cnfDat.OperandExpandList.Clear();
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(0, 1, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(1, 1, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(342, 8, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(464, 1, 0));
                    break;
                case InstructionKind.DRVIS:
                    cnfDat.OperandExpandList.Clear();
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(0, 2, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(1, 2, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(342, 8, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(464, 1, 0));
                    break;
                case InstructionKind.LINE:
                    cnfDat.OperandExpandList.Clear();
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(0, 21, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(1, 2, 0));
                    break;
                case InstructionKind.FOLLOW:
                    cnfDat.OperandExpandList.Clear();
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(1, 8, 0));
                    break;
                default:
                    return false;
            }
            return true;
        }
        /// <summary>
        /// 指令配置分类
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static InstructionKind GetInstructionKind(string inst)
        {
            LadNodeExtendData compileData = new LadNodeExtendData();
            compileData.ConfigInstruction = inst;
            return FindInstructionKind(compileData);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static InstructionKind FindInstructionKind(LadNodeExtendData data)
        {  
            for (int i = 0; i < instructionTable.Length; i++)
            {
                if(data.Operator == instructionTable[i].operatorName && data.GetInstOpdType() == instructionTable[i].operandType)
                {
                    return instructionTable[i].kind;
                }
            }

            return InstructionKind.None;
        }
        /// <summary>
        /// 比较两条指令配置是否相等
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsSameInstructionKind(LadNodeExtendData first,LadNodeExtendData second)
        {
            return FindInstructionKind(first) == FindInstructionKind(second);
        }
    }
}
