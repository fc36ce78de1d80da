/*
 * Keeps a local catalog of cloud files grouped by category and reconciles it with the server.
 * LoadLocalState reads the catalog file, pads it to one entry per name in FileSoetNames and
 * refreshes each file's local-existence flag. InquireAllRemoteFiles then queries each category,
 * rebuilds it from the reply held in RemoteFileClasses, keeps files found only on disk, and writes
 * the catalog back. In every category FileList and FileStatus are parallel lists and must stay the
 * same length.
 */
using System;
using System.Collections.Generic;
using System.IO;
using App.Logging;
using ELSAREL.LorsaTix;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.Communication;

namespace RemoteFileSync
{
    /// <summary>
    /// 云端文件的一个分类：分类名（即向服务器查询的关键字）、文件信息和文件状态（同一下标）
    /// </summary>
    public class RemoteFileSoetStruct
    {
        public string FileSoet;
        /// <summary>
        /// Index j here and in FileStatus describes the same file; LoadLocalState reads
        /// FileStatus[j] for every j of FileList.
        /// </summary>
        public List<FileInfoStruct> FileList = new List<FileInfoStruct>();
        public List<FileStatusStruct> FileStatus = new List<FileStatusStruct>();
    }

    /// <summary>
    /// 云端文件的本地目录，保存在 RemoteFileSync2.CatalogFile
    /// </summary>
    public class RemoteFileListStruct
    {
        /// <summary>
        /// One entry per category, in FileSoetNames order once LoadLocalState has padded it;
        /// InquireAllRemoteFiles indexes it by category number.
        /// </summary>
        public List<RemoteFileSoetStruct> FileSoetList;

        /// <summary>
        /// Returns OK when AppHelper.SerializeToFile succeeds and SavePLCInfo otherwise. IsBinXML
        /// is passed straight through.
        /// </summary>
        public ErrCodeEnum WriteToFile(bool IsBinXML)
        {
            if (AppHelper.SerializeToFile(this, RemoteFileSync2.CatalogFile, IsBinXML))
                return ErrCodeEnum.OK;
            else
                return ErrCodeEnum.SavePLCInfo;
        }
    }

    /// <summary>
    /// 云端文件同步：本地目录的读取、向服务器查询各分类的文件并与本地文件对照
    /// </summary>
    public static class RemoteFileSync2
    {
        /// <summary>
        /// 分类名，顺序与工程树的分类节点相同（C功能块、行业应用案例、指令样例、说明文档、设计范例）
        /// </summary>
        public static readonly string[] FileSoetNames = { "C功能块", "行业应用案例", "指令样例", "说明文档", "设计范例" };
        /// <summary>
        /// Each category gets a subfolder here named after it, and its files are looked for at this
        /// folder + category + "\" + file name.
        /// </summary>
        public static string RemoteFileFolder = AppHelper.DataFolder + "\\RemoteFiles\\";
        public static string CatalogFile = RemoteFileFolder + "RemoteFiles.xml";

        public static RemoteFileListStruct RemoteFiles = new RemoteFileListStruct();
        /// <summary>
        /// Slot i is read right after InquireRemoteFile(name, i) succeeds for category i.
        /// </summary>
        public static RemoteFileClass[] RemoteFileClasses = new RemoteFileClass[FileSoetNames.Length];

        /// <summary>
        /// 读取本地目录，按本地文件是否存在更新状态
        /// </summary>
        public static void LoadLocalState()
        {
            object obj = new RemoteFileListStruct();
            // If reading fails, RemoteFiles keeps its current value; a fresh one has a null list,
            // which is handled next.
            if (AppHelper.DeserializeFromFile(ref obj, CatalogFile, false))
                RemoteFiles = (RemoteFileListStruct)obj;
            if (RemoteFiles.FileSoetList == null)
                RemoteFiles.FileSoetList = new List<RemoteFileSoetStruct>();
            // Padding only appends. A catalog with 3 categories gets the 4th and 5th names added,
            // and existing entries are neither renamed nor reordered.
            for (int i = RemoteFiles.FileSoetList.Count; i < FileSoetNames.Length; i++)
            {
                RemoteFileSoetStruct soet = new RemoteFileSoetStruct();
                soet.FileSoet = FileSoetNames[i];
                RemoteFiles.FileSoetList.Add(soet);
            }
            foreach (RemoteFileSoetStruct soet in RemoteFiles.FileSoetList)
            {
                for (int j = 0; j < soet.FileList.Count; j++)
                {
                    FileStatusStruct status = soet.FileStatus[j];
                    // Only the local flag is refreshed; isRemoteFile keeps the value stored in the
                    // catalog.
                    status.isLocalFile = File.Exists(soet.FileList[j].FileLocalPath);
                    soet.FileStatus[j] = status;
                }
            }
        }

        /// <summary>
        /// 建立各分类的本地文件夹
        /// </summary>
        public static void CreateGroupDirectories()
        {
            for (int i = 0; i < FileSoetNames.Length; i++)
                Directory.CreateDirectory(RemoteFileFolder + FileSoetNames[i]);
        }

        /// <summary>
        /// 向服务器查询所有分类的文件，与本地文件对照后写入本地目录；只在本地的文件保留
        /// </summary>
        public static void InquireAllRemoteFiles()
        {
            // A null list means LoadLocalState has not run yet. It must run before the loop below
            // indexes FileSoetList by category number.
            if (RemoteFiles.FileSoetList == null)
                LoadLocalState();
            CreateGroupDirectories();
            for (int i = 0; i < FileSoetNames.Length; i++)
            {
                // If the query for a category fails, that category is skipped and its catalog
                // entry stays unchanged.
                if (!RemoteLogin.GetInstance(false).InquireRemoteFile(FileSoetNames[i], i))
                    continue;
                RemoteFileClasses[i].FileSoet = FileSoetNames[i];
                RemoteFileSoetStruct old = RemoteFiles.FileSoetList[i];
                RemoteFileSoetStruct soet = new RemoteFileSoetStruct();
                soet.FileSoet = FileSoetNames[i];
                foreach (RemoteFileInfoClass info in RemoteFileClasses[i].FileInfoClassList)
                {
                    FileInfoStruct file = new FileInfoStruct();
                    file.FileName = info.name;
                    file.FileDescription = info.name;
                    file.FileType = info.type;
                    file.FileSize = info.size;
                    // Absolute URIs are kept as returned; relative server paths get the
                    // GetMqttUser value as a prefix.
                    file.FileDownloadPath = Uri.IsWellFormedUriString(info.path, UriKind.Absolute) ? info.path : AppHelper.GetMqttUser() + info.path;
                    file.FileLocalPath = RemoteFileFolder + FileSoetNames[i] + "\\" + info.name;
                    FileStatusStruct status = new FileStatusStruct();
                    status.isRemoteFile = true;
                    status.isLocalFile = File.Exists(file.FileLocalPath);
                    soet.FileList.Add(file);
                    soet.FileStatus.Add(status);
                }
                // An old entry is kept only if no server file has the same name and its local file
                // still exists. It is re-added with isLocalFile true and isRemoteFile false.
                for (int j = 0; j < old.FileList.Count; j++)
                {
                    if (soet.FileList.Exists(f => f.FileName == old.FileList[j].FileName) || !File.Exists(old.FileList[j].FileLocalPath))
                        continue;
                    FileStatusStruct status = new FileStatusStruct();
                    status.isLocalFile = true;
                    soet.FileList.Add(old.FileList[j]);
                    soet.FileStatus.Add(status);
                }
                // Replacing the entry drops old files that are neither on the server nor on disk.
                RemoteFiles.FileSoetList[i] = soet;
            }
            // The catalog is written even when every query fails, so it is then saved as loaded.
            RemoteFiles.WriteToFile(false);
        }
    }
}
