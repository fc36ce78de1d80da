/*
 * Serializable record of one monitored register: its text, monitoring info and display style, with
 * a comment looked up from the active PLC on each read.
 */
using ELSAREL.LorsaTix.PLCforms;
using MonitorCommStruct=ELSAREL.LorsaTix.PLCforms.MonitorCommStruct;
using System;

namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// 寄存器监控上下文，包含寄存器监控数据和设置
    /// </summary>
    [Serializable]//需要序列化保存在文件里
    public struct RegMoniStruct
    {
        /// <summary>
        /// 寄存器字符串
        /// </summary>
        public String RegStr;
        /// <summary>
        /// 寄存器类型
        /// </summary>
        public MonitorCommStruct RegMoniInfo;
        /// <summary>
        /// 寄存器监视数据显示设置
        /// </summary>
        public ShowStyleEnum RegShow;

        /// <summary>
        /// Computed, not stored, so it is not serialized and follows whichever PLC is active.
        /// </summary>
        public String Comment 
        {
            get 
            {
                // InterRegInfo is indexed by RegType minus one; e.g. FirstAddr 105 with StartAddr
                // 100 asks for the comment at offset 5.
                return PLCProject.ActivePLC.XCRegInfo.GetComment(this.RegMoniInfo.RegType, this.RegMoniInfo.FirstAddr - RegInfo.InterRegInfo[(int)this.RegMoniInfo.RegType - 1].StartAddr);
            }
        }
    }// end of RegMoniStruct
}
