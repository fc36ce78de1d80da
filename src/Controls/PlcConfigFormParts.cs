/*
 * Supplies small lookups for the PLC configuration window: an image key per tree node kind, a
 * blank-string constant, and a fixed word table read by numeric id.
 */
using System.Collections.Generic;
using ELSAREL.LorsaTix.WinForms;

namespace Controls
{
    /// <summary>
    /// PLC配置导航树节点的图标
    /// </summary>
    public enum TreeIndexEnum
    {
        tPLCSet,
        tComPort,
        tModule,
        tRemote,
        tWifi,
        tEthernet
    }

    /// <summary>
    /// PLC配置导航树用PrjTreeForm的图标列表，按TreeIndexEnum给出图标的键
    /// </summary>
    public static class CommImageList
    {
        /// <summary>
        /// PLC, serial port and module map to PrjTreeForm image keys; any other value returns its
        /// name without the leading 't', e.g. tWifi gives "Wifi".
        /// </summary>
        public static string GetTreeImageStr(TreeIndexEnum index)
        {
            switch (index)
            {
                case TreeIndexEnum.tPLCSet:
                    return PrjTreeForm.ImageKeyEnum.PLC.ToString();
                case TreeIndexEnum.tComPort:
                    return PrjTreeForm.ImageKeyEnum.SerialPort.ToString();
                case TreeIndexEnum.tModule:
                    return PrjTreeForm.ImageKeyEnum.Module.ToString();
                default:
                    return index.ToString().Substring(1);       //Remote、Wifi、Ethernet：图标列表里没有
            }
        }
    }

    /// <summary>
    /// 常用字符串常量
    /// </summary>
    public static class ConstMgr
    {
        public const string blankStr = " ";
    }

    /// <summary>
    /// PLC配置窗口用的词表，按编号取词
    /// </summary>
    public class PLCDicClass
    {
        /// <summary>
        /// The only instance; the private constructor means no other table can be built.
        /// </summary>
        public static readonly PLCDicClass CHS = new PLCDicClass(new Dictionary<int, string>
        {
            { 9638, " - " },        //标题分隔
            { 14306, "True" },      //1
            { 14318, "False" },     //0
            { 14332, "No" },        //0
            { 14340, "Yes" },       //1
            { 14350, "Off" },       //0
            { 14366, "On" },        //1
            { 14382, "Low " },      //滤波：低、中、高
            { 14392, "Mid " },
            { 14402, "High " },
        });

        /// <summary>
        /// Fixed at construction; GetWord only reads it.
        /// </summary>
        private Dictionary<int, string> words;

        private PLCDicClass(Dictionary<int, string> mWords)
        {
            words = mWords;
        }

        public string GetWord(int id)
        {
            string word;
            // An id not in the table yields an empty string, not null or an exception.
            return words.TryGetValue(id, out word) ? word : "";
        }
    }
}
