using System;
using System.Xml.Serialization;

namespace ELSAREL.LorsaTix
{
    /// <summary>
    /// 文件信息
    /// </summary>
    [Serializable]
    public struct FileInfoStruct
    {
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName;
        /// <summary>
        /// 文件描述
        /// </summary>
        public string FileDescription;
        /// <summary>
        /// 文件本地路径
        /// </summary>
        public string FileLocalPath;
        /// <summary>
        /// 文件下载地址
        /// </summary>
        public string FileDownloadPath;
        /// <summary>
        /// 文件类型：02TXT,21XLSX
        /// </summary>
        public string FileType;
        /// <summary>
        /// 文件大小
        /// </summary>
        public string FileSize;
    }

    /// <summary>
    /// 文件状态信息
    /// </summary>
    [Serializable]
    public struct FileStatusStruct
    {
        /// <summary>
        /// 本地文件是否存在
        /// </summary>
        public Boolean isLocalFile;
        /// <summary>
        /// 远程文件是否存在
        /// </summary>
        public Boolean isRemoteFile;
    }
}
