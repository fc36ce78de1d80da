/*
 * Saves and restores the program's function blocks and header blocks in the driver backup folder.
 * SaveCFunList.WriteToFile clears that folder, writes every block through SaveCFunFile, then
 * serializes its own name lists to the list file. SaveCFunList.ReadFromFile and
 * SeriableFuncBlockLst.ReadFromFile deserialize that same file and reload each named block through
 * SaveCFunFile. Loaded blocks go into FuncBlockArrayList, which skips entries already present and
 * keeps itself sorted by function name. A block that fails to load is dropped, and the returned
 * code stays the same.
 */
using App.Logging;
using ELSAREL.LorsaTix.Common;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ELSAREL.LorsaTix.PLCforms.FuncB
{
	public class FuncBlockArrayList : List<FuncBlock>
	{
        /// <summary>
        /// This hides List.Add, so it runs only when called through a FuncBlockArrayList reference.
        /// Calls through a List&lt;FuncBlock&gt; reference, or through AddRange or Insert, skip
        /// both the duplicate check and the sort.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(FuncBlock value)
        {
            SortComparer fc = new SortComparer();

            // IndexOf finds duplicates with FuncBlock's default equality, not with the name the
            // list is sorted by. An item already in the list is not added twice.
            int i = IndexOf(value);
            if ((i == -1))
            {
                base.Add(value);
                // The whole list is sorted again after each insert, so the list stays ordered by
                // name: "Alpha" comes before "Beta" whatever order they were added in.
                Sort(fc);
            }
        }

		public class SortComparer : IComparer<FuncBlock>
		{

			int IComparer<FuncBlock>.Compare(FuncBlock a, FuncBlock b)
			{
                // string.CompareTo is culture-sensitive, so the order depends on the current
                // culture. A null FunName on the left side throws.
                return a.Info.FunName.CompareTo(b.Info.FunName);
            }
        }
	}

    /// <summary>
    /// ELC程序功能块下载列表
    /// </summary>
    [Serializable]
    public struct SeriableFuncBlockLst
    {
        public const int CurVersion = 1;
        public int Version;
        public List<string> FuncBlockNameArr; //功能块名称
        /// <summary>
        /// 读文件与数据库中产生功能块列表
        /// </summary>
        /// <param name="mFuncBlockLst">功能块列表</param>
        /// <param name="IsBinXML"></param>
        /// <returns>ELC错误码
        ///   Ok  读取成功
        ///   OpenPLCInfo 无ELC信息（读文件出错）
        ///   </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrCodeEnum ReadFromFile(out FuncBlockArrayList mFuncBlockLst, bool IsBinXML)
        {
            mFuncBlockLst = new FuncBlockArrayList();
            bool readRes;
            SaveCFunFile saveFunBlock = new SaveCFunFile();
            SeriableFuncBlockLst curSeradata;
            // The struct is boxed into loadData so the deserializer can return its result through
            // ref. The result is read back from loadData, and this instance is left unchanged.
            object loadData = this;

            readRes = AppHelper.DeserializeFromFile(ref loadData, AppHelper.DriverBackupFolder + ELCConfigSet.FuncBlockPath,
                                    IsBinXML);
            if (readRes)
            {
                //读取成功
                curSeradata = (SeriableFuncBlockLst)loadData;
                for (int i = 0; i < curSeradata.FuncBlockNameArr.Count; i++)
                {
                    FuncBlock curFunBlock = new FuncBlock();
                    curFunBlock.Info.FunName = curSeradata.FuncBlockNameArr[i].ToString();
                    // Each block is rebuilt from its name alone and filled by
                    // SaveCFunFile.ReadFromFile. A block whose read does not return OK is skipped.
                    if (saveFunBlock.ReadFromFile(curFunBlock, IsBinXML) == ErrCodeEnum.OK)
                    {
                        mFuncBlockLst.Add(curFunBlock);
                    }
                }
            }
            else
            {
                return ErrCodeEnum.OpenPLCInfo;
            }
            // Version is not compared here, so any readable list file gives OK, even if some or
            // all blocks were skipped.
            return ErrCodeEnum.OK;
        }
    }


    /// <summary>
    /// ELC项目文件有关功能块
    /// </summary>
    [Serializable]
    public struct SaveCFunList
    {
        public const int HXVer = 1;           //文件版本
        public int CFunVer;                   //功能块版本
        public List<string> CFunName;     //功能块名称列表
        public List<string> CHeadFileName;   //头文件名称列表

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrCodeEnum WriteToFile(FuncBlockLst mFuncBlockLst, bool IsBinXML)
        {
            // The fields are reset first, so names from an earlier save on the same instance are
            // not written into the file.
            CFunVer = HXVer;
            CFunName = new List<string>();
            CHeadFileName = new List<string>();
            SaveCFunFile saveFunBlock = new SaveCFunFile();

            // The whole backup folder is removed so files of blocks no longer in the project do
            // not remain. This must happen before the writes below, or it would erase them.
            if (System.IO.Directory.Exists(AppHelper.DriverBackupFolder))
            {
                System.IO.Directory.Delete(AppHelper.DriverBackupFolder, true);
                System.IO.Directory.CreateDirectory(AppHelper.DriverBackupFolder);
            }

            if (mFuncBlockLst != null)
            {
                if (mFuncBlockLst.FuncBlocks != null)
                {
                    for (int i = 0; i < mFuncBlockLst.FuncBlocks.Count; i++)
                    {
                        saveFunBlock.WriteToFile(mFuncBlockLst.FuncBlocks[i], IsBinXML);
                        CFunName.Add(mFuncBlockLst.FuncBlocks[i].Info.FunName);
                    }
                }

                if (mFuncBlockLst.HeadFileList != null)
                {
                    for (int i = 0; i < mFuncBlockLst.HeadFileList.Count; i++)
                    {
                        saveFunBlock.WriteToFile(mFuncBlockLst.HeadFileList[i], IsBinXML);
                        // Header names are stored with a ".h" suffix, so "Motor" becomes
                        // "Motor.h". ReadFromFile strips the suffix again with
                        // GetFileNameWithoutExtension.
                        CHeadFileName.Add(mFuncBlockLst.HeadFileList[i].Info.FunName + ".h");
                    }
                }
            }
            //保存二进制数据
            if (AppHelper.SerializeToFile(this, AppHelper.DriverBackupFolder + ELCConfigSet.FuncBlockPath, IsBinXML))
                return ErrCodeEnum.OK;
            else
                return ErrCodeEnum.SavePLCInfo;
        }

        /// <summary>
        /// 读文件产生PLC功能块列表
        /// </summary>
        /// <param name="mFuncBlockLst">功能块列表</param>
        /// <param name="mHeadFileLst">头文件块列表</param>
        /// <returns>ELC错误码
        ///   Ok  读取成功
        ///   OpenPLCInfo 无Plc信息（读文件出错）
        ///   FileFormatOld   文件版本值过低
        ///   FileFormatNew   文件版本值过高
        ///   </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrCodeEnum ReadFromFile(out FuncBlockArrayList mFuncBlockLst, out FuncBlockArrayList mHeadFileLst, bool IsBinXML)
        {
            mFuncBlockLst = new FuncBlockArrayList();
            mHeadFileLst = new FuncBlockArrayList();
            bool readRes;
            SaveCFunFile saveFunBlock = new SaveCFunFile();
            SaveCFunList curSeradata;
            object loadData = this;

            readRes = AppHelper.DeserializeFromFile(ref loadData, AppHelper.DriverBackupFolder + ELCConfigSet.FuncBlockPath,
                                    IsBinXML);
            if (readRes)
            {
                //读取成功
                curSeradata = (SaveCFunList)loadData;
                FuncBlock curFunBlock;
                for (int i = 0; i < curSeradata.CFunName.Count; i++)
                {
                    curFunBlock = new FuncBlock();
                    curFunBlock.Info.FunName = curSeradata.CFunName[i].ToString();
                    if (saveFunBlock.ReadFromFile(curFunBlock, IsBinXML) == ErrCodeEnum.OK)
                    {
                        mFuncBlockLst.Add(curFunBlock);
                    }
                }

                for (int i = 0; i < curSeradata.CHeadFileName.Count; i++)
                {
                    curFunBlock = new FuncBlock(true);
                    curFunBlock.Info.FunName = System.IO.Path.GetFileNameWithoutExtension(curSeradata.CHeadFileName[i]);
                    if (saveFunBlock.ReadFromFile(curFunBlock, IsBinXML) == ErrCodeEnum.OK)
                    {
                        mHeadFileLst.Add(curFunBlock);
                    }
                }
            }
            else
            {
                return ErrCodeEnum.OpenPLCInfo;
            }
            // The version is checked only after both lists are filled, so the out lists hold the
            // loaded blocks even when FileFormatOld or FileFormatNew is returned. With HXVer 1, a
            // stored CFunVer of 0 gives FileFormatOld and 2 gives FileFormatNew.
            if (curSeradata.CFunVer < HXVer)
            {
                return ErrCodeEnum.FileFormatOld;
            }
            else if (curSeradata.CFunVer > HXVer)
            {
                return ErrCodeEnum.FileFormatNew;
            }
            return ErrCodeEnum.OK;
        }
    }
}
