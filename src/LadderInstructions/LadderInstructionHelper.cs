/*
 * Routes ladder-diagram instructions to their configuration dialogs, reports whether a node holds
 * an instruction with a guided configuration, fills default operand expansion data, and classifies
 * instructions. Classification goes through a static table. An instruction string is wrapped in a
 * LadNodeExtendData, and its operator plus operand-type string are matched against the table rows
 * to give an InstructionKind. ShowInstructionDialog and TryBuildInstructionText switch directly on
 * the operator text. ApplyDefaultOperands, GetInstructionKind and IsSameInstructionKind depend on
 * the table lookup. The table is static and is only read here, so every caller shares one fixed
 * mapping.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ELSAREL.LorsaTix.PLCforms;
using static ELSAREL.LorsaTix.Common.MultiLanguage;
namespace LadderInstructions
{
    partial class LadderInstructionHelper
    {
        /// <summary>
        /// One row of the classification table: an operator name and an operand-type string that
        /// together select an InstructionKind.
        /// </summary>
        struct InstructionEntry
        {
            /// <summary>
            /// Compared by exact, case-sensitive string equality with LadNodeExtendData.Operator.
            /// </summary>
            public string operatorName;
            /// <summary>
            /// Compared by exact equality with the string returned by GetInstOpdType, so the same
            /// operator with a different operand layout does not match this row.
            /// </summary>
            public string operandType;
            /// <summary>
            /// Kind returned on a match; several rows share a kind, e.g. DRVI and DRVA both yield
            /// InstructionKind.DRVI.
            /// </summary>
            public InstructionKind kind;

            public InstructionEntry(string operatorName, string operandType, InstructionKind kind)
            {
                this.operatorName = operatorName;
                this.operandType = operandType;
                this.kind = kind;
            }
        }

        /// <summary>
        /// Scanned in order by FindInstructionKind, and the first row whose name and operand type
        /// both match wins. Single and double variants such as PLSY and DPLSY map to different
        /// kinds, which then get different default operand lists in ApplyDefaultOperands.
        /// </summary>
        static InstructionEntry[] instructionTable = new InstructionEntry[]
        {
            new InstructionEntry("PID", "1111" ,InstructionKind.PIDV1_2),

			new InstructionEntry("PLSY", "110" ,InstructionKind.PLSY	),
			new InstructionEntry("DPLSY", "110" ,InstructionKind.PLSYS2	),

			new InstructionEntry("PWM", "110" ,InstructionKind.PWM),

			new InstructionEntry("PLSF", "10" ,InstructionKind.PLSF),
			new InstructionEntry("DPLSF", "10" ,InstructionKind.PLSFS),

			//PLSR单段：频率、脉冲数、加减速时间
			new InstructionEntry("PLSR", "1110" ,InstructionKind.PLSY),
			new InstructionEntry("DPLSR", "1110" ,InstructionKind.PLSYS2),
			//PLSRA多段：频率、脉冲数表（PLSRCForm）
			new InstructionEntry("PLSRA", "10" ,InstructionKind.PLSRD),
			new InstructionEntry("DPLSRA", "100" ,InstructionKind.PLSRD),

			new InstructionEntry("CAM", "111" ,InstructionKind.CAM),

			new InstructionEntry("DRVI", "1100" ,InstructionKind.DRVI),
			new InstructionEntry("DDRVI", "1100" ,InstructionKind.DRVIS),
			new InstructionEntry("DRVA", "1100" ,InstructionKind.DRVI),
			new InstructionEntry("DDRVA", "1100" ,InstructionKind.DRVIS),

			new InstructionEntry("ZRN", "1100" ,InstructionKind.DSZR),
			new InstructionEntry("DZRN", "1100" ,InstructionKind.DSZRS),
			new InstructionEntry("DVIT", "1100" ,InstructionKind.DVITS),

			//LINE/FOLLOW配置
			new InstructionEntry("LINE", "110" ,InstructionKind.LINE),
			new InstructionEntry("FOLLOW", "110" ,InstructionKind.FOLLOW)
        };

        /// <summary>
        /// 指令引导配置
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenInstructionConfig(Ladder lad , int row, int col)
        {
            // Reads the instruction text of the cell at (row, col) and passes it to
            // ShowInstructionDialog. The bool result is discarded, so a locked row or an
            // unrecognised operator simply does nothing.
            ShowInstructionDialog(lad[row, col].GetStrInstList(), lad, row, col);
        }
        /// <summary>
        /// 指令配置
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ShowInstructionDialog(string inst, Ladder lad , int row , int col)
        {
            // A temporary extend-data object, used only to read the operator from the instruction
            // text; it is not stored on the ladder.
            LadNodeExtendData compileData = new LadNodeExtendData();
            compileData.ConfigInstruction = inst;
            // Checks the lock flag on the row's head node before any dialog opens. A locked row
            // returns false and opens no form.
            if (lad.thisPLC.thisLadFrm.LadExp.GetHeadNode(row).Config.IsLock)
            {
                return false;
            }

            // Dispatch uses the operator text alone, not the table kind, so the operand layout is
            // not checked here. For example, "PLSR" opens the PLSR page whatever its operands are.
            switch (compileData.Operator)
            {
                case "PID":
                    ELSAREL.LorsaTix.WinForms.PIDConfigForm.GetInstance(inst, lad, row, col).ShowDialog();
                    break;
                case "PLSF":
                case "DPLSF":
                case "PLSFS":
                    // Most motion instructions share PLSRConfigForm, and the enum value chooses
                    // the page. Each form instance comes from GetInstance with the original
                    // instruction text and cell position.
                    ELSAREL.LorsaTix.WinForms.PLSRConfigForm.GetInstance(ELSAREL.LorsaTix.WinForms.PLSRConfigForm.ConfigPLSREnum.PLSF, inst, lad, row, col).ShowDialog();
                    break;
                case "PLSY":
                case "DPLSY":
                case "PLSYS":
                    ELSAREL.LorsaTix.WinForms.PLSRConfigForm.GetInstance(ELSAREL.LorsaTix.WinForms.PLSRConfigForm.ConfigPLSREnum.PLSY, inst, lad, row, col).ShowDialog();
                    break;
                case "PLSR":
                case "DPLSR":
                case "PLSRS":
                    ELSAREL.LorsaTix.WinForms.PLSRConfigForm.GetInstance(ELSAREL.LorsaTix.WinForms.PLSRConfigForm.ConfigPLSREnum.PLSR, inst, lad, row, col).ShowDialog();
                    break;
                case "PWM":
                case "PWMS":
                    ELSAREL.LorsaTix.WinForms.PLSRConfigForm.GetInstance(ELSAREL.LorsaTix.WinForms.PLSRConfigForm.ConfigPLSREnum.PWM, inst, lad, row, col).ShowDialog();
                    break;
                case "HSCS":
                    ELSAREL.LorsaTix.WinForms.HighSpeedCount24Form.GetInstance(inst, lad, row, col).ShowDialog();
                    break;
                case "PLSRD":
                case "PLSRDS":
                    ELSAREL.LorsaTix.WinForms.PLSRConfigForm.GetInstance(ELSAREL.LorsaTix.WinForms.PLSRConfigForm.ConfigPLSREnum.PLSRS, inst, lad, row, col).ShowDialog();
                    break;
                case "PLSRA":
                case "PLSRAS":
                case "DPLSRA":
                    ELSAREL.LorsaTix.WinForms.PLSRConfigForm.GetInstance(ELSAREL.LorsaTix.WinForms.PLSRConfigForm.ConfigPLSREnum.PLSRC, inst, lad, row, col).ShowDialog();
                    break;
                case "CAM":
                    // The CAM form receives only the ladder and the cell position, not the
                    // instruction text.
                    ELSAREL.LorsaTix.WinForms.CAMForm.GetInstance(lad, row, col).ShowDialog();
                    break;
                case "ZRN":
                case "DZRN":
                case "DSZR":
                case "DSZRS":
                    ELSAREL.LorsaTix.WinForms.PLSRConfigForm.GetInstance(ELSAREL.LorsaTix.WinForms.PLSRConfigForm.ConfigPLSREnum.ZRN, inst, lad, row, col).ShowDialog();
                    break;
                case "DRVI":
                case "DDRVI":
                case "DVIT":
                case "DVITS":
                    // DVIT and DVITS open the DRVI page, while DRVA, DDRVA and DDRVIS open the
                    // DRVA page.
                    ELSAREL.LorsaTix.WinForms.PLSRConfigForm.GetInstance(ELSAREL.LorsaTix.WinForms.PLSRConfigForm.ConfigPLSREnum.DRVI, inst, lad, row, col).ShowDialog();
                    break;
                case "DRVA":
                case "DDRVA":
                case "DDRVIS":
                    ELSAREL.LorsaTix.WinForms.PLSRConfigForm.GetInstance(ELSAREL.LorsaTix.WinForms.PLSRConfigForm.ConfigPLSREnum.DRVA, inst, lad, row, col).ShowDialog();
                    break;

                case "LINE":
                    ELSAREL.LorsaTix.WinForms.PLSRConfigForm.GetInstance(ELSAREL.LorsaTix.WinForms.PLSRConfigForm.ConfigPLSREnum.LINE, inst, lad, row, col).ShowDialog();
                    break;
                case "FOLLOW":
                    ELSAREL.LorsaTix.WinForms.PLSRConfigForm.GetInstance(ELSAREL.LorsaTix.WinForms.PLSRConfigForm.ConfigPLSREnum.FOLLOW, inst, lad, row, col).ShowDialog();
                    break;
                // Operators without a guided dialog return false, and no form is shown.
                default:
                    return false;
            }
            // True means a modal dialog was shown and has closed; it says nothing about whether
            // the user saved or cancelled.
            return true;
        }
        /// <summary>
        /// 是否还有指令未配置
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TryBuildInstructionText(LadNode node , out string message)
        {
            // The message stays empty on every false return.
            message = "";

            // Uses the same operator set as ShowInstructionDialog. Every listed case goes on to
            // build the message, except CAM when its kind lookup fails.
            switch (node.Operator)
            {
                case "PID":
                    break;
                case "PLSF":
                case "DPLSF":
                case "PLSFS":
                    break;
                case "PLSY":
                case "DPLSY":
                case "PLSYS":
                    break;
                case "PLSR":
                case "DPLSR":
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
                case "DPLSRA":
                    break;
                case "CAM":
                    // CAM passes only when both its operator and its operand-type string match the
                    // table row (CAM with "111"). Any other CAM layout yields None and returns
                    // false with an empty message.
                    if(GetInstructionKind(node.GetStrInstList()) == InstructionKind.None)
                    {
                        return false;
                    }

                    break;
                case "ZRN":
                case "DZRN":
                case "DSZR":
                case "DSZRS":
                    break;
                case "DRVI":
                case "DDRVI":
                case "DVIT":
                case "DVITS":
                    break;
                case "DRVA":
                case "DDRVA":
                case "DDRVIS":
                    break;

                case "LINE":
                    break;
                case "FOLLOW":
                    break;
                // Operators without a guided configuration return false.
                default:
                    return false;
            }

            // Concatenates the operator name, a localized string and a localized parameter-config
            // label in that order, with no separators added between them.
            message = node.Operator + MultiLanguageConvert.GetStringForm(MultiLanguageString.Line_s2s_ConvertFaile_Content) + LangInstructionConfig.InstParamsConfig;
            return true;
        }
        /// <summary>
        /// 配置默认值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ApplyDefaultOperands(LadNodeExtendData data)
        {
            // The explicit cast throws InvalidCastException when data is not an InstConfigData,
            // before any lookup or change happens.
            InstConfigData cnfDat = (InstConfigData)data;
            // The kind comes from the table, so both the operator and the operand-type string must
            // match. For example, "PLSR" with "1110" maps to PLSY and gets three expand entries.
            switch (FindInstructionKind(data))
            {
                case InstructionKind.PIDV1_2:
                    // Each case clears the list first, so the defaults replace existing expand
                    // entries instead of adding to them.
                    cnfDat.OperandExpandList.Clear();
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(2, 46, 0));
                    // PID default values are initialised after the expand entry is in place, on
                    // the same cnfDat object.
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
                // PLSYS2 is the kind for DPLSY and DPLSR. It gets three entries with a middle
                // argument of 2, where PLSY uses 1.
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
                    // CAM is the only kind whose entries put a non-zero value in the third
                    // argument.
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(1, 500, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(0, 0, 110));
                    break;
                case InstructionKind.DSZR:
                    cnfDat.OperandExpandList.Clear();
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(0, 1, 0));
                    cnfDat.OperandExpandList.Add(new LadNodeOpdExpandData(1, 1, 0));
                    // The DSZR kinds add a third entry whose first argument is 342. The DVIT and
                    // DRVI kinds add this same entry plus one whose first argument is 464.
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
                // An unmatched kind, including None, returns false and leaves OperandExpandList as
                // it was.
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
            // Wraps the raw instruction string so the shared table lookup can read its operator
            // and operand-type string.
            LadNodeExtendData compileData = new LadNodeExtendData();
            compileData.ConfigInstruction = inst;
            return FindInstructionKind(compileData);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static InstructionKind FindInstructionKind(LadNodeExtendData data)
        {  
            // A linear scan that returns on the first row where both fields match, so row order
            // decides the result if two rows could match.
            for (int i = 0; i < instructionTable.Length; i++)
            {
                if(data.Operator == instructionTable[i].operatorName && data.GetInstOpdType() == instructionTable[i].operandType)
                {
                    return instructionTable[i].kind;
                }
            }

            // None is returned when no row matches both fields. This includes a listed operator
            // with an unlisted operand layout, e.g. "PLSR" with "110".
            return InstructionKind.None;
        }
        /// <summary>
        /// 比较两条指令配置是否相等
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsSameInstructionKind(LadNodeExtendData first,LadNodeExtendData second)
        {
            // Compares only the kinds, not the operands. Two instructions that are both
            // unrecognised both give None and compare equal, and DRVI and DRVA compare equal
            // because they share a kind.
            return FindInstructionKind(first) == FindInstructionKind(second);
        }
    }
}
