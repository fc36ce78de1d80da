/*
 * Names the project areas that can change, numbered implicitly from ProgramEdit at 0 to Func at
 * 10.
 */
using System;

namespace ELSAREL.LorsaTix
{
    public enum PrjChangeEnum
    {
        ProgramEdit,
        RegComment,        
        SetRegInitVal,
        PLCInfo,
        FreeMoni,
        ConfModMessB,
        SerialInfo,
        PLCProject,
        IPDevice,
        CommMode,
        Func
    }
}
