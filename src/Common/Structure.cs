/*
 * Defines two value types: a name/value pair whose text form is its name, and a record of a
 * compile error or warning holding its rank, message, project info, instruction-list line, row,
 * column and a related object. Records are built through InitErrMsg. Its error-code overload turns
 * the code into text with MultiLanguage and passes that text to the string overload, whose bool
 * result tells the caller whether there is an error to report.
 */
namespace ELSAREL.LorsaTix.Common
{
    /// <summary>
    /// 表间交换
    /// </summary>
    public struct ItemStruct
    {
        public string Name;        //-设备名
        public object Value;    //-设备类型

        public override string ToString()
        {
            return this.Name;
        }
    }

    /// <summary>
    /// 定义编译错误或警告信息结构体
    /// </summary>
    public struct ErrMsgStruct
    {
        public ErrRankEnum ErrRank;
        public string Info; 
        public string PrjInfo;
        /// <summary>
        /// 梯形指令表行位置
        /// </summary>
        public int Lad_InstList;  
        public int RowIndex;
        public int ColIndex;
        public object errCls;

        /// <summary>
        /// 编译错误消息
        /// </summary>
        /// <returns>是否有编译错误</returns>
        public static bool InitErrMsg(out ErrMsgStruct Err, ErrRankEnum mErrRank, ErrCodeEnum ErrCode,
            string mPrjInfo, int mLad_InstList, int mRowIndex, int mColIndex, object mErrCls)
        {
            return InitErrMsg(out Err, mErrRank, MultiLanguage.ErrString(ErrCode), mPrjInfo, mLad_InstList,
                mRowIndex, mColIndex, mErrCls);
        }

        public static bool InitErrMsg(out ErrMsgStruct Err, ErrRankEnum mErrRank, string strErr,
            string mPrjInfo, int mLad_InstList, int mRowIndex, int mColIndex, object mErrCls)
        {
            // Empty text means no error, but Err is an out parameter and must still be assigned,
            // so it becomes a default record and the method returns false.
            if (strErr != "")
            {
                Err.ErrRank = mErrRank;
                Err.Info = strErr;
                Err.PrjInfo = mPrjInfo;
                Err.Lad_InstList = mLad_InstList;
                Err.RowIndex = mRowIndex;
                Err.ColIndex = mColIndex;
                Err.errCls = mErrCls;
                return true;
            }
            else
            {
                Err = new ErrMsgStruct();
                return false;
            }
        }
    }
}
