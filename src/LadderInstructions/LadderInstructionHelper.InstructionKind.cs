/*
 * Declares the configuration kinds as a nested enum of LadderInstructionHelper, whose values
 * follow declaration order starting at 0.
 */
namespace LadderInstructions
{
    partial class LadderInstructionHelper
    {
        /// <summary>
        /// 指令配置分类（instructionTable 的第三列，ApplyDefaultOperands 按它建立数据区）
        /// </summary>
        public enum InstructionKind
        {
            /// <summary>
            /// Value 0, so default(InstructionKind) and any unset field of this type hold None.
            /// </summary>
            None,
            PIDV1_2,
            PLSY,
            PLSYS,
            PLSYS2,
            PLSF,
            PLSFS,
            PLSR,
            PLSRS,
            PLSRD,
            PWM,
            PWMS,
            HSCS,
            CAM,
            DRVI,
            DRVIS,
            DRVA,
            DVIT,
            DVITS,
            LINE,
            FOLLOW,
            ZRN,
            DSZR,
            DSZRS
        }
    }
}
