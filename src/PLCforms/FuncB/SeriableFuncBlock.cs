/*
 * Serializable function block holding info, source code and object code. Version is stored per
 * instance, while CurVersion is a const and is never serialized.
 */
using System;

namespace ELSAREL.LorsaTix.PLCforms.FuncB
{
    /// <summary>
    /// 可序列化的功能块
    /// </summary>
    [Serializable]
    public struct SeriableFuncBlock
    {
        public const int CurVersion = 1;
        public int Version;
        public FuncBlockDesStruct Info;
        public string SourceCode;
        public byte[] ObjCode;
    }
}
