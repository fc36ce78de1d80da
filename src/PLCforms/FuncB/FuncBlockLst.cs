/*
 * Keeps a list of user function blocks and a separate list of header-file blocks, and handles
 * adding, importing, name checks, lookup and closing their editors. New blocks come from the
 * EditFuncBlockInfoForm dialog. Imports come either from the lists in PLCProject.FuncBlocks or
 * from .xf files, which are copied into AppHelper.DriverBackupFolder and read through
 * SaveCFunFile. Before adding, each path checks the target list, by IndexOf or by name through
 * IsFuncBlockConflict. Adds from the dialog or from disk also mirror the block into the matching
 * PLCProject.FuncBlocks list and call PLCProject.SetNeedSave_Backup.
 */
using System;
using System.Windows.Forms;
using System.IO;
using ICSharpCode.TextEditor;
using ELSAREL.LorsaTix.Common;

using ELSAREL.LorsaTix.WinForms;

using App.Logging;
using Firmware;

namespace ELSAREL.LorsaTix.PLCforms.FuncB
{
    /// <summary>
    /// CFunBlockLst表示 工程中的用户函数模块的信息
    /// </summary>
    public class FuncBlockLst
    {
        #region 成员变量
        /// <summary>
        /// Supplies the error box title and the parts of the name-conflict message built in
        /// IsFuncBlockConflict.
        /// </summary>
        private static Common.MultiLanguage.LangFuncBlockLstStruct LngMchn = Common.MultiLanguage.LangFuncBlockLst;

        /// <summary>
        /// User function blocks; the indexer and Count below read only this list, not HeadFileList.
        /// </summary>
        public FuncBlockArrayList FuncBlocks;

        #region 保存内部函数块的列表和数量
        /// <summary>
        /// Header-file blocks, kept apart from FuncBlocks; AddNewHeadFile and disk imports with
        /// IsHeadFile set go here.
        /// </summary>
        public FuncBlockArrayList HeadFileList;
        #endregion              

        #region 记录激活的功能块，编辑界面打开时将此功能块显示
        public FuncBlock ActiveFuncBlock = null;
        #endregion
        #endregion

        #region 函数接口
        #region 构造函数 FuncBlockLst()
        /// <summary>
        /// 用户函数模块的信息
        /// </summary>
        public FuncBlockLst()
        {
            FuncBlocks = new FuncBlockArrayList();

            HeadFileList = new FuncBlockArrayList();
        }
        #endregion

        #region 索引器 this
        public FuncBlock this[int Index] { get { return FuncBlocks[Index]; } }
        #endregion

        public int Count { get { return this.FuncBlocks.Count; } }

        #region 新建用户函数模块 AddNewFuncBlock(PLC mPLC)
        /// <summary>
        /// Returns true only when the dialog closes with OK, yields a non-null block and that block
        /// is not yet in FuncBlocks.
        /// </summary>
        public bool AddNewFuncBlock(PLC mPLC,bool IsHeadFile)
        {            
            string s1 = "";
            // Opens the shared edit dialog in Add mode with no block and false as the last
            // argument, where AddNewHeadFile passes true; the new block is then read from the
            // static RtnFuncBlock.
            if(EditFuncBlockInfoForm.GetInstance(EditFuncBlockInfoForm.EditMode.Add, mPLC, null,false).ShowDialog() == DialogResult.OK)
            {
                FuncBlock mFuncBlock = EditFuncBlockInfoForm.RtnFuncBlock;

                if (mFuncBlock == null) return false;

                if (FuncBlocks.IndexOf(mFuncBlock) == -1)
                {
                    mFuncBlock.SourceCode="";//当编辑界面初始打开的时候，默认添加相关的头文件
                    mFuncBlock.UpdateSourceCode("");//当编辑界面初始打开的时候，默认添加相关的头文件
                    FuncBlocks.Add(mFuncBlock);
                    if (mPLC != null)
                    {
                        // When this object is PLCProject.FuncBlocks itself, this check finds the
                        // block added just above and skips a second Add.
                        if (PLCProject.FuncBlocks.FuncBlocks.IndexOf(mFuncBlock) == -1)
                        {
                            PLCProject.FuncBlocks.FuncBlocks.Add(mFuncBlock);
                        }
                    }
                    // Runs after both lists hold the new block; AddNewHeadFile does not make this
                    // call.
                    PlcNativeMethods.SyncFuncNames(mPLC);
                    PLCProject.SetNeedSave_Backup(PrjChangeEnum.Func, true);
                    return true;
                }
                else
                {
                    AppHelper.ShowErrorBox(s1, LngMchn.Err);
                    return false;
                }
            }
            else
                return false;          
        }
        #endregion

        #region 新建用户函数模块 AddNewHeadFile(PLC mPLC)
        public bool AddNewHeadFile(PLC mPLC, bool IsHeadFile)
        {
            string s1 = "";
            // Same flow as AddNewFuncBlock, but with true as the dialog's last argument,
            // HeadFileList as the target, UpdateHeadFile for the initial text and no name sync.
            if (EditFuncBlockInfoForm.GetInstance(EditFuncBlockInfoForm.EditMode.Add, mPLC, null, true).ShowDialog() == DialogResult.OK)
            {
                FuncBlock mFuncBlock = EditFuncBlockInfoForm.RtnFuncBlock;

                if (mFuncBlock == null) return false;

                if (HeadFileList.IndexOf(mFuncBlock) == -1)
                {
                    mFuncBlock.SourceCode = "";//当编辑界面初始打开的时候，默认添加相关的头文件
                    mFuncBlock.UpdateHeadFile("");//当编辑界面初始打开的时候，默认添加相关的头文件
                    HeadFileList.Add(mFuncBlock);
                    if (mPLC != null)
                    {
                        if (PLCProject.FuncBlocks.HeadFileList.IndexOf(mFuncBlock) == -1)
                        {
                            PLCProject.FuncBlocks.HeadFileList.Add(mFuncBlock);
                        }
                    }
                    PLCProject.SetNeedSave_Backup(PrjChangeEnum.Func, true);
                    return true;
                }
                else
                {
                    AppHelper.ShowErrorBox(s1, LngMchn.Err);
                    return false;
                }
            }
            else
                return false;
        }
        #endregion

        #region 从工程的FuncList中导入用户函数模块  ImportFuncBlockFromPrjFuncList(string FuncBName)
        /// <summary>
        /// 从工程的FuncList中导入用户函数模块
        /// </summary>
        public bool ImportFuncBlockFromPrjFuncList(string FuncBName, bool IsHead)
        {
            string s1;
            FuncBlock mFuncBlock = null;
            FuncBlockArrayList mFuncBlocks = null;
            if (IsHead)
            {
                mFuncBlocks = HeadFileList;
                // The lookup is by exact name in the project list of the same kind, header or
                // function.
                mFuncBlock = PLCProject.FuncBlocks.GetFuncBlock(FuncBName, PLCProject.FuncBlocks.HeadFileList);
            }
            else
            {
                mFuncBlocks = FuncBlocks;
                mFuncBlock = PLCProject.FuncBlocks.GetFuncBlock(FuncBName, PLCProject.FuncBlocks.FuncBlocks);
            }
            if (mFuncBlock != null)
            {
                // A name clash leaves this object's list unchanged, yet the method still returns
                // true because the block was found.
                if (!IsFuncBlockConflict(mFuncBlock, mFuncBlocks, out s1))
                {
                    mFuncBlocks.Add(mFuncBlock);
                }
                return true;
            }
            else return false;
        }
        #endregion

        #region 从磁盘中导入用户函数模块  ImportFuncBlockFromDisk(string FuncBPath)
        /// <summary>
        /// 从磁盘中导入用户函数模块
        /// </summary>
        public bool ImportFuncBlockFromDisk(string[] FuncBPaths)
        {
            // Returns true when at least one path imports successfully; an empty array or all
            // failures give false, and Rtnb2 is only ever set to true, so a later failure cannot
            // undo an earlier success.
            bool Rtnb, Rtnb2 = false;
            foreach (string item in FuncBPaths)
            {
                Rtnb = ImportFuncBlockFromDisk(item);
                if (Rtnb) Rtnb2 = Rtnb;
            }
            return Rtnb2;
        }

        public bool ImportFuncBlockFromDisk(string FuncBPath)
        {
            //如果不XML成功的话，则返回false;
            bool rtn = false;
            string s1;

            SaveCFunFile mFuncFile = new SaveCFunFile();
            FuncBlock mFuncB = new FuncBlock();

            if (File.Exists(FuncBPath))
            {                
                // For a path ending in Motor.xf the block is named Motor, and the copy target
                // becomes AppHelper.DriverBackupFolder followed by Motor.xf.
                mFuncB.Info.FunName = Path.GetFileNameWithoutExtension(FuncBPath);
                s1 = AppHelper.DriverBackupFolder + mFuncB.Info.FunName + ".xf";//首先存在根目录下的功能库目录下            
                // The copy is skipped when the source path equals the target as an exact string;
                // an existing target is overwritten.
                if (FuncBPath != s1)
                {
                    File.Copy(FuncBPath, s1, true);
                }
                // The read happens after FunName is set and the file is copied; only an OK result
                // lets the block be added, otherwise the method returns false even though the copy
                // was made.
                if (mFuncFile.ReadFromFile(mFuncB, false) == ELSAREL.LorsaTix.Common.ErrCodeEnum.OK)
                {
                    //先导入工程，再导入功能库
                    if (mFuncB.IsHeadFile)
                    {
                        // The project list is filled first, then this object's list, each only
                        // when IsFuncBlockConflict finds no other block of the same name there;
                        // InitInfo runs only on this header path.
                        if (!PLCProject.FuncBlocks.IsFuncBlockConflict(mFuncB, PLCProject.FuncBlocks.HeadFileList, out s1))
                        {
                            mFuncB.Info.InitInfo();
                            PLCProject.FuncBlocks.HeadFileList.Add(mFuncB);
                        }
                        if (!IsFuncBlockConflict(mFuncB, HeadFileList, out s1))
                        {
                            HeadFileList.Add(mFuncB);
                        }
                    }
                    else
                    {
                        if (!PLCProject.FuncBlocks.IsFuncBlockConflict(mFuncB, PLCProject.FuncBlocks.FuncBlocks, out s1))
                        {
                            PLCProject.FuncBlocks.FuncBlocks.Add(mFuncB);
                        }
                        if (!IsFuncBlockConflict(mFuncB, FuncBlocks, out s1))
                        {
                            FuncBlocks.Add(mFuncB);
                        }
                    }
                    // Reached whenever the read succeeded, even if both conflict checks kept the
                    // block out of every list.
                    PLCProject.SetNeedSave_Backup(PrjChangeEnum.Func, true);
                    rtn = true;
                }
            }
            return rtn;
        }
        #endregion

        #region 判断功能块是否存在重名问题 IsFuncBlockConflict(FuncBlock mFuncBlock, out string mMsg)
        /// <summary>
        /// 判断功能块是否存在重名问题
        /// </summary>
        /// <param name="mFuncBlock"></param>
        /// <param name="mFuncBlocks">只适用 工程，功能库和外部PLC</param>
        /// <param name="mMsg"></param>
        /// <returns></returns>
        public bool IsFuncBlockConflict(FuncBlock mFuncBlock, FuncBlockArrayList mFuncBlocks, out string mMsg)
        {
            // IndexOf decides which case applies: a block not in the list is being added, while
            // one already in it is being renamed.
            int index = mFuncBlocks.IndexOf(mFuncBlock); 
            
            // The message is built before the search and cleared only when no clash is found, so
            // callers see it exactly when true is returned.
            mMsg = LngMchn.FunName + mFuncBlock.Info.FunName + LngMchn.hintWhenNameConflict + mFuncBlock.Info.FunName; 
            FuncBlock mFBlock;
            if (index == -1)//这时为了判断是不是有改名字的时候有冲突，存在同名的情况
            {
                for (int i = 0; i < mFuncBlocks.Count; i++)
                {
                    mFBlock = mFuncBlocks[i];
                    // Names are compared with ==, which is exact and case-sensitive: with Pump in
                    // the list, a new block named Pump conflicts but one named pump does not.
                    if (mFBlock.Info.FunName == mFuncBlock.Info.FunName)
                    {
                        return true;//说明名字为newName的函数已经存在了，这样改名字之后就会发生冲突，必需返回失败的提示
                    }
                }
            }
            else//这时判断是否在重命名的时候与其他的函数发生冲突
            {
                for (int i = 0; i < mFuncBlocks.Count; i++)
                {
                    mFBlock = mFuncBlocks[i];
                    // The block's own entry is skipped, so renaming it to a name no other entry
                    // uses returns false.
                    if (mFBlock != mFuncBlock)
                    {
                        if (mFBlock.Info.FunName == mFuncBlock.Info.FunName)
                        {
                            return true;//说明名字为mFuncBlock.Info.FunName的函数已经存在了，与其他的函数由于重命名发生冲突
                        }
                    }
                }
            }
            mMsg = "";
            return false;                                   
        }
        #endregion

        #region 判断头文件是否存在重名问题 IsFuncBlock_HF(FuncBlock mFuncBlock, out string mMsg)
        /// <summary>
        /// 判断头文件是否存在重名问题
        /// </summary>
        public bool IsFuncBlock_HF(FuncBlock mFuncBlock, out string mMsg)
        {
            return IsFuncBlockConflict(mFuncBlock, HeadFileList, out mMsg);
        }
        #endregion

        #region 获取函数名称实例 GetFuncBlock(string FunName)
        /// <summary>
        /// 获取函数名称实例
        /// </summary>
        public FuncBlock GetFuncBlock(string FunName, FuncBlockArrayList mFuncBlocks)
        {
            // Returns the first block whose name matches exactly, or null when none matches or the
            // list is empty.
            foreach (FuncBlock itemFuncBlock in mFuncBlocks)
            {
                if (itemFuncBlock.Info.FunName == FunName)
                {
                    return itemFuncBlock;
                }
            }
            return null;
        }
        #endregion                   

        #region 关闭所有的函数编辑界面 CloseAllFuncBlockForm()
        public void CloseAllFuncBlockForm()
        {
            FuncBlock mFuncBlock;
            for (int i = 0; i < this.FuncBlocks.Count; i++)
            {
                mFuncBlock = FuncBlocks[i];
                mFuncBlock.CloseForm();//关闭已经打开的函数界面
            }

            for (int i = 0; i < this.HeadFileList.Count; i++)
            {
                mFuncBlock = HeadFileList[i];
                mFuncBlock.CloseForm();//关闭已经打开的函数界面
            }
        }
        #endregion

        #region 隐藏所有的函数编辑界面 HideAllFuncBlockForm()
        public void HideAllFuncBlockForm()
        {
            FuncBlock mFuncBlock;
            // Only FuncBlocks is walked, so header-file editors stay as they are.
            for (int i = 0; i < this.FuncBlocks.Count; i++)
            {
                mFuncBlock = FuncBlocks[i];
                mFuncBlock.HideForm();//隐藏已经打开的函数界面
            }
        }
        #endregion
        #endregion
    }
}
