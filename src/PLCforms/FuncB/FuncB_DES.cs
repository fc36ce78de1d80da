/*
 * Describes function blocks, each with an ID, a name, a description and an edit flag, and saves or
 * loads one block by serializing a SaveCFunFile record. On write, the block's info is copied into
 * the record. Depending on IsEdit, the record stores either the source text, with CRLF turned into
 * a "[Return]" marker, or the object code. On read, that info is restored but the block keeps its
 * current FuncID, the markers become line breaks again, and the file's version is compared with
 * HXVer. If the record cannot be read, the loader falls back to an older SeriableFuncBlock file.
 * Names set on either struct are upper-cased and cut to 211 characters.
 */
using System;
using System.Security.Cryptography;
using App.Logging;

namespace ELSAREL.LorsaTix.PLCforms.FuncB
{
    /// <summary>
    /// FuncID has no public setter, so it changes only through InitInfo, which searches for a free
    /// ID, or through SetFuncIDJustForOpen.
    /// </summary>
    [System.Serializable]
    public struct FuncMessStruct
    {
        ushort _FuncID;
        string _FunName;
        public string FunDscrp;
        public bool IsEdit;

        public ushort FuncID { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get { return _FuncID; } }


        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetFuncIDJustForOpen(ushort id)
        {
            // Skips the free-ID search; ReadFromFile calls it to put back the ID the block had
            // before the saved header replaced Info.
            _FuncID = id;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetFuncIDFromZero()
        {
            //功能块的调用FuncID编程从0开始，而对文件而言，则是从20000开始
            return FuncID - 20000;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InitInfo(bool IsHead)
        {
            if (IsHead)
            {
                _FuncID = NewFuncID(PLCProject.FuncBlocks.HeadFileList);
                FunName = "功能文件" + (FuncID - 20000 + 1) + "文件头";
            }
            else
            {
                _FuncID = NewFuncID(PLCProject.FuncBlocks.FuncBlocks);
                FunName = "功能文件" + (FuncID - 20000 + 1);
            }
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InitInfo()
        {
            _FuncID = NewFuncID(PLCProject.FuncBlocks.HeadFileList);
        }

        public string FunName
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _FunName; }
            // Upper-cases the value and keeps at most its first 211 characters; a null value
            // throws on value.Length.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { if (value.Length > 211) _FunName = value.Substring(0, 211).ToUpper(); else _FunName = value.ToUpper(); }
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        ushort NewFuncID(FuncBlockArrayList GroupList)
        { //增加一个功能块时，需要设定原始ID，一般从20000开始是实用的
            int i;
            ushort FindFuncID;
            bool IsExit = false;
            for (FindFuncID = 20000; FindFuncID < 65535; FindFuncID++)
            {
                IsExit = false;
                for (i = 0; i < GroupList.Count; i++)
                {
                    if (GroupList[i].Info.FuncID == FindFuncID)
                    {
                        IsExit = true;
                        break;
                    }
                }
                if (!IsExit)        // 在FuncList中没有找到FindFunID
                {
                    break;              // 查找结束
                }
            }
            if (IsExit)		// 找不到,预留了足够大小的FunID数量,足够使用,此处没有处理
                new Exception("没有找到可用功能块ID！");
            return FindFuncID;	// 返回可用的FuncID
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool CheckFuncBlockName(string str)
        {
            if (System.Text.RegularExpressions.Regex.IsMatch(str, "^[A-Za-z_][A-Za-z0-9_]*$"))//匹配字母开头字母、数字下划线
            {
                for (int i = 0; i < InstructionHelp.InstInfoList.Count; i++)
                    if (InstructionHelp.InstInfoList[i].UserOperatorStr == str)
                        return false;
                return true;
            }
            else
                return false;
        }
    }
    /// <summary>
    /// Info record of the SeriableFuncBlock files. ReadFromFile maps Comment to FunDscrp,
    /// FuncBlockName to FunName and IsSerect to IsEdit.
    /// </summary>
    [System.Serializable]
    public struct FuncBlockDesStruct
    {
        string _FuncBlockName;

        public string Comment;

        public string FuncBlockName
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _FuncBlockName; }
            // Same rule as FunName: upper-cased, at most 211 characters, and null throws.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { if (value.Length > 211) _FuncBlockName = value.Substring(0, 211).ToUpper(); else _FuncBlockName = value.ToUpper(); }
        }

        public bool IsSerect;
    }
    /// <summary>
    /// The record that is written to and read from a function file. Its fields are filled from a
    /// FuncBlock just before serialization and copied back after deserialization.
    /// </summary>
    [System.Serializable]
    public struct SaveCFunFile
    {
        /// <summary>
        /// Written into FunVer on every save. Raising it makes files saved with 1 report
        /// FileFormatOld on read.
        /// </summary>
        public const int HXVer = 1;

        public int FunVer;
        public string CCodeFile;
        public byte[] ACodeFile;
        public byte[] ACodeFile407;
        public FuncMessStruct FuncMess;
        public bool IsHeadFile;

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Common.ErrCodeEnum WriteToFile(FuncBlock mFuncBlock, bool IsBinXML)
        {
            if (mFuncBlock.IsHeadFile)
            {
                return WriteToFile(mFuncBlock, AppHelper.DriverBackupFolder + mFuncBlock.Info.FunName + ".xfi", IsBinXML);
            }
            else
            {
                return WriteToFile(mFuncBlock, AppHelper.DriverBackupFolder + mFuncBlock.Info.FunName + ".xf", IsBinXML);
            }
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Common.ErrCodeEnum WriteToFile(FuncBlock mFuncBlock, string SavePath, bool IsBinXML)
        {
            // The fields are set on this struct instance before it is passed to SerializeToFile,
            // so these assignments are what gets saved.
            FunVer = HXVer;
            FuncMess = mFuncBlock.Info;
            IsHeadFile = mFuncBlock.IsHeadFile;
            // When IsEdit is false, only source text is kept and ACodeFile is nulled. When it is
            // true, the source is stored empty and both object code arrays are saved.
            if (!FuncMess.IsEdit)
            {
                CCodeFile = mFuncBlock.SourceCode.Replace("\r\n", "[Return]");   //XML 读时把 \r\n 变成 \n，读回时换回
                ACodeFile = null;
            }
            else
            {
                CCodeFile = "";
                ACodeFile = mFuncBlock.ObjCode;
                ACodeFile407 = mFuncBlock.ObjCode407;
            }

            // A failed serialization is reported as SavePLCInfo rather than thrown.
            if (AppHelper.SerializeToFile(this, SavePath, IsBinXML))
                return Common.ErrCodeEnum.OK;
            else
                return Common.ErrCodeEnum.SavePLCInfo;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Common.ErrCodeEnum ReadFromFile(FuncBlock mFuncBlock, bool IsBinXML)
        {
            string FileName = AppHelper.DriverBackupFolder + mFuncBlock.Info.FunName;
            bool IsOpen;
            SaveCFunFile mSaveCFunFile;
            object objs = this;
            // objs starts as a boxed copy of this struct, and the deserialized record comes back
            // through the same reference.
            IsOpen = AppHelper.DeserializeFromFile(ref objs, FileName + (mFuncBlock.IsHeadFile ? ".xfi" : ".xf"), IsBinXML);
            if (IsOpen)
            {
                mSaveCFunFile = (SaveCFunFile)objs;
                // Assigning FuncMess replaces Info wholesale, so the current ID is saved first and
                // restored afterwards. The block therefore keeps its project ID, not the ID stored
                // in the file.
                ushort id = mFuncBlock.Info.FuncID;
                mFuncBlock.Info = mSaveCFunFile.FuncMess;
                mFuncBlock.Info.SetFuncIDJustForOpen(id);
                // Both "[Return]" and "{Return}" are turned into CRLF; a null FunDscrp or
                // CCodeFile would throw here.
                mFuncBlock.Info.FunDscrp = mFuncBlock.Info.FunDscrp.Replace("[Return]", "\r\n");
                mFuncBlock.Info.FunDscrp = mFuncBlock.Info.FunDscrp.Replace("{Return}", "\r\n");
                mSaveCFunFile.CCodeFile = mSaveCFunFile.CCodeFile.Replace("[Return]", "\r\n");
                mSaveCFunFile.CCodeFile = mSaveCFunFile.CCodeFile.Replace("{Return}", "\r\n");
                mFuncBlock.SourceCode = mSaveCFunFile.CCodeFile;
                mFuncBlock.ObjCode = mSaveCFunFile.ACodeFile;
                mFuncBlock.ObjCode407 = mSaveCFunFile.ACodeFile407;
                mFuncBlock.IsHeadFile = mSaveCFunFile.IsHeadFile;
                // The version is compared only after all fields are copied, so FileFormatOld or
                // FileFormatNew still leaves the block loaded.
                if (mSaveCFunFile.FunVer < HXVer)
                {
                    return Common.ErrCodeEnum.FileFormatOld;
                }
                else if (mSaveCFunFile.FunVer > HXVer)
                {
                    return Common.ErrCodeEnum.FileFormatNew;
                }
                else
                    return Common.ErrCodeEnum.OK;
            }
            else
            {
                // This fallback always uses ".xf", even for header blocks. It leaves FuncID,
                // ObjCode407 and IsHeadFile unchanged and returns OK without any version check.
                SeriableFuncBlock FuncSaveFile = new SeriableFuncBlock();
                objs = FuncSaveFile;
                IsOpen = AppHelper.DeserializeFromFile(ref objs, FileName + ".xf", IsBinXML);
                if (IsOpen)
                {
                    FuncSaveFile = (SeriableFuncBlock)objs;
                    mFuncBlock.Info.FunDscrp = FuncSaveFile.Info.Comment;
                    // This goes through the FunName setter, so the name is upper-cased and cut to
                    // 211 characters here as well.
                    mFuncBlock.Info.FunName = FuncSaveFile.Info.FuncBlockName;
                    mFuncBlock.Info.IsEdit = FuncSaveFile.Info.IsSerect;
                    mFuncBlock.Info.FunDscrp = mFuncBlock.Info.FunDscrp.Replace("[Return]", "\r\n");
                    mFuncBlock.Info.FunDscrp = mFuncBlock.Info.FunDscrp.Replace("{Return}", "\r\n");
                    FuncSaveFile.SourceCode = FuncSaveFile.SourceCode.Replace("[Return]", "\r\n");
                    FuncSaveFile.SourceCode = FuncSaveFile.SourceCode.Replace("{Return}", "\r\n");
                    mFuncBlock.SourceCode = FuncSaveFile.SourceCode;
                    mFuncBlock.ObjCode = FuncSaveFile.ObjCode;
                }
                else
                {
                    return Common.ErrCodeEnum.OpenPLCInfo;
                }

                return Common.ErrCodeEnum.OK;
            }
        }
    }
}
