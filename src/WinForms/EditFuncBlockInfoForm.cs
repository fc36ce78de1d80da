/*
 * Shows a dialog for naming a PLC function block or header file, and in Export mode packs the
 * block into a .fun archive in a folder the user picks. GetInstance must run before the form is
 * shown: it reuses one form and sets the static mode, PLC and RtnFuncBlock that Load, the OK
 * handler and callers read. On OK the name is trimmed and checked against the project's and the
 * PLC's lists. A failure sets IsError, which FormClosing uses to keep the dialog open. Export may
 * compile the block twice to fill ObjCode and ObjCode407 before addCodeToExFile zips the files.
 */
using System;
using System.IO;
using System.Windows.Forms;
using static ELSAREL.LorsaTix.Common.MultiLanguage;
using ELSAREL.LorsaTix.PLCforms.FuncB;
using ELSAREL.LorsaTix.Common;
using App.Logging;
using PlcFunctionBlocks;
using FileOps;

namespace ELSAREL.LorsaTix.WinForms
{
    /// <summary>
    /// 功能块信息框.
    ///	功能块信息编辑、显示界面
    /// </summary>
	public partial class EditFuncBlockInfoForm : Form
    {
        private static LangEditFuncBlockInfoFormStruct LangStruct = LangRes.LangEditFuncBlockInfoForm;
        private static EditFuncBlockInfoForm editFuncBlockInfoFormAuto = null;
        private static EditMode mEditMode;
        /// <summary>
        /// Result read by callers: the block being edited, a block taken from the project after a
        /// confirmed name clash, or null after Cancel.
        /// </summary>
        public static FuncBlock RtnFuncBlock;
        static PLCforms.PLC mPLC = null;
        /// <summary>
        /// Set when OK fails; FormClosing then cancels any close until OK succeeds or Cancel clears
        /// the flag.
        /// </summary>
        private bool IsError = false;
        public enum EditMode
        {
            Add = 0,//新增,新增模式
            Edit,   //编辑,编辑模式
            Export, //导出,导出模式
        }

        /// <summary>
        /// With no block given, a new FuncBlock is made with IsHeadFile, so the dialog edits a
        /// fresh block; otherwise the given object is edited in place.
        /// </summary>
        public static EditFuncBlockInfoForm GetInstance(EditMode mEditMode, PLCforms.PLC mPLC, FuncBlock mFuncB, bool IsHeadFile)
        {
            if (editFuncBlockInfoFormAuto == null || editFuncBlockInfoFormAuto.IsDisposed)
            {
                editFuncBlockInfoFormAuto = new EditFuncBlockInfoForm();
            }
            EditFuncBlockInfoForm.mEditMode = mEditMode;
            if (mFuncB == null)
            {
                RtnFuncBlock = new FuncBlock( IsHeadFile);
            }
            else
                RtnFuncBlock = mFuncB;
            EditFuncBlockInfoForm.mPLC = mPLC;
            return editFuncBlockInfoFormAuto;
        }

        private EditFuncBlockInfoForm()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }

        private void EditFuncBlockInfoFormLoad(object sender, EventArgs e)
        {
            txtFuncName.Text = RtnFuncBlock.Info.FunName;
            // Export mode shows the radio buttons in place of the name box, moved to the same
            // spot.
            gbRadioButtons.Visible = mEditMode == EditMode.Export;
            groupBox1.Visible = mEditMode != EditMode.Export;
            gbRadioButtons.Location = groupBox1.Location;
            // The choice is locked for blocks already marked IsEdit and for header files;
            // radioButton1 checked means compile before export.
            gbRadioButtons.Enabled = !RtnFuncBlock.Info.IsEdit && !RtnFuncBlock.IsHeadFile;
            if (RtnFuncBlock.Info.IsEdit)
                radioButton1.Checked = true;
            else
                radioButton2.Checked = true;
        }
        #region 处理功能块名
        /// <summary>
        /// Returns true on failure with strErr set, false when the name can be used; the block's
        /// FunName is updated to the trimmed text and restored on failure.
        /// </summary>
        bool ProcFuncBlockName(out string strErr)
        {
            txtFuncName.Text = txtFuncName.Text.Trim();
            if (txtFuncName.Text == "")
            {
                strErr = LangStruct.FuncNameCantBlank;
                return true;
            }
            if (!FuncMessStruct.CheckFuncBlockName(txtFuncName.Text))
            {
                strErr = LangStruct.HintFuncBName;
                return true;
            }
            string oldName = RtnFuncBlock.Info.FunName;
            RtnFuncBlock.Info.FunName = txtFuncName.Text;
            // A name clash in the project is fatal only if the PLC's list also clashes; otherwise
            // the user may take over the existing block.
            if (PLCProject.FuncBlocks.IsFuncBlockConflict(RtnFuncBlock, PLCProject.FuncBlocks.FuncBlocks, out strErr))
            {
                if (mPLC != null && mPLC.FuncBlocks.IsFuncBlockConflict(RtnFuncBlock, mPLC.FuncBlocks.FuncBlocks, out strErr))
                {
                    RtnFuncBlock.Info.FunName = oldName;
                    return true;
                }
                else if (AppHelper.ShowConfirm(strErr + LangStruct.HintWhenSameName, LangStruct.Ask) == DialogResult.OK)
                {
                    // On confirmation RtnFuncBlock becomes the project's block of that name, so
                    // the caller receives that object, not the one passed in.
                    RtnFuncBlock = PLCProject.FuncBlocks.GetFuncBlock(RtnFuncBlock.Info.FunName, PLCProject.FuncBlocks.FuncBlocks);
                    txtFuncName.Text = RtnFuncBlock.Info.FunName;
                    strErr = "";
                    return false;
                }
                else
                {
                    RtnFuncBlock.Info.FunName = oldName;
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 处理头文件名
        /// <summary>
        /// Same checks as ProcFuncBlockName but against HeadFileList; any clash restores the old
        /// name and fails, with no option to reuse.
        /// </summary>
        bool ProcHeadFileName(out string strErr)
        {
            txtFuncName.Text = txtFuncName.Text.Trim();
            if (txtFuncName.Text == "")
            {
                strErr = LangStruct.FuncNameCantBlank;
                return true;
            }
            if (!FuncMessStruct.CheckFuncBlockName(txtFuncName.Text))
            {
                strErr = LangStruct.HintFuncBName;
                return true;
            }
            string oldName = RtnFuncBlock.Info.FunName;
            RtnFuncBlock.Info.FunName = txtFuncName.Text;
            if (PLCProject.FuncBlocks.IsFuncBlockConflict(RtnFuncBlock, PLCProject.FuncBlocks.HeadFileList, out strErr))
            {
                if (mPLC != null && mPLC.FuncBlocks.IsFuncBlockConflict(RtnFuncBlock, mPLC.FuncBlocks.HeadFileList, out strErr))
                {
                    RtnFuncBlock.Info.FunName = oldName;
                    return true;
                }
                else
                {
                    RtnFuncBlock.Info.FunName = oldName;
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 点击确定

        /// <summary>
        /// Validates the name by block kind; on success in Edit or Add mode it sets DialogResult,
        /// which closes the modal form.
        /// </summary>
        void BtnOKClick(object sender, EventArgs e)
        {
            IsError = false;
            string err;
            // 处理功能块名
            if (RtnFuncBlock.IsHeadFile)
            {
                if (ProcHeadFileName(out err))
                {
                    AppHelper.ShowErrorBox(err, LangStruct.Err);
                    IsError = true;
                    return;
                }
            }
            else
            {
                if (ProcFuncBlockName(out err))
                {
                    AppHelper.ShowErrorBox(err, LangStruct.Err);
                    IsError = true;
                    return;
                }
            }

            // The description is rebuilt from the block's head comment on every OK.
            RtnFuncBlock.Info.FunDscrp = RtnFuncBlock.GetHeadComment();

            //导出代码
            if (mEditMode == EditMode.Export)
            {
                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {

                    bool isEdit = RtnFuncBlock.Info.IsEdit;

                    //导出前会将代码修改为编辑(编译),导出完毕后再改回原状态
                    string projDir, targetDir ;
                    // Compiling runs only when radioButton1 is chosen and the block is not already
                    // IsEdit; both passes read the object file from the same targetDir path.
                    if (radioButton1.Checked && !isEdit)
                    {
                        targetDir = AppHelper.DriverFolder + Resources2.ActivationGuard.GetProtectedString(68696) + RtnFuncBlock.Info.FunName ;
                        // Writes the active PLC's function blocks out before compiling; projDir is
                        // reused to carry error text from each step to the log.
                        PlcBlockExporter.ExportFunctionBlocks(PLCProject.ActivePLC,out projDir);
                        // The pass with true fills ObjCode and the pass with false fills
                        // ObjCode407; a failed compile still lets the next steps run, but skips
                        // the following source check.
                        if (!PlcBlockExporter.CompileFunctionBlock(RtnFuncBlock, out projDir, true))
                        {
                            IsError = true;
                            AppHelper.LogMessageEx(projDir,true);
                        }

                        if (!IsError)
                        {
                            if (!PlcBlockExporter.RunSourceCheck(RtnFuncBlock.Info.FunName, out projDir))
                            {
                                IsError = true;
                                AppHelper.LogMessageEx(projDir,true);
                            }
                        }

                        // A .o file left from an earlier build would also be read here if the
                        // compile failed.
                        if (File.Exists(targetDir + ".o"))
                            RtnFuncBlock.ObjCode = File.ReadAllBytes(targetDir + ".o");
                        
                        if (!PlcBlockExporter.CompileFunctionBlock(RtnFuncBlock, out projDir, false))
                        {
                            IsError = true;
                            AppHelper.LogMessageEx(projDir,true);
                        }
                        
                        if (!IsError)
                        {
                            if (!PlcBlockExporter.RunSourceCheck(RtnFuncBlock.Info.FunName, out projDir))
                            {
                                IsError = true;
                                AppHelper.LogMessageEx(projDir,true);
                            }
                        }
                        if (File.Exists(targetDir + ".o"))
                            RtnFuncBlock.ObjCode407 = File.ReadAllBytes(targetDir + ".o");

                        // Marking the block IsEdit stops addCodeToExFile from adding header files;
                        // the saved state is restored after export.
                        RtnFuncBlock.Info.IsEdit =true;
                    }
                    // For example SelectedPath "D:\Exp" and name "MYFB" give "D:\Exp\MYFB.fun";
                    // the name box forces upper case.
                    string filePath = folderBrowserDialog1.SelectedPath + @"\" + RtnFuncBlock.Info.FunName + ".fun";

                    //文件存在询问是否覆盖
                    if (File.Exists(filePath))
                        if (AppHelper.ShowConfirm(LangStruct.IsReplaceFile, LangStruct.Ask) == DialogResult.Cancel)
                            IsError = true;

                    if (!IsError)
                    {
                        //添加Edit和NotEdit代码文件到导出文件中去
                        if (addCodeToExFile(filePath, RtnFuncBlock))
                        {
                        }
                        else
                        {
                            AppHelper.ShowErrorOrLog("请检查导出目录或文件是否被占用", true);
                        }
                    }
                    // Restored whether or not export succeeded, so the block keeps its original
                    // IsEdit state.
                    RtnFuncBlock.Info.IsEdit = isEdit;
                }
            }
            if (!IsError) DialogResult = DialogResult.OK;
        }

        #endregion


        #region 补充功能块信息和Edit、NotEdit代码文件导出到导出文件
        /// <summary>
        /// Rebuilds DataFolder\Out from empty, writes the block and any needed header files there
        /// as .fun files, then zips that folder to filePath; returns false if any write or the zip
        /// fails.
        /// </summary>
        private bool addCodeToExFile(string filePath, FuncBlock fun)
        {
            if (Directory.Exists(AppHelper.DataFolder + @"\Out"))
                Directory.Delete(AppHelper.DataFolder + @"\Out", true);

            //导出功能块到临时目录
            ErrCodeEnum errCode;
            SaveCFunFile sf = new SaveCFunFile();
            errCode = sf.WriteToFile(fun, AppHelper.DataFolder + @"\Out\" + fun.Info.FunName + ".fun",false);
            if (errCode != ErrCodeEnum.OK)
                return false;
            // Header files are bundled only with uncompiled, non-header blocks; a header is added
            // when its name plus ".h" appears anywhere in the source, by plain substring test, so
            // "abc" matches text containing "abc.h".
            if (!fun.Info.IsEdit && !fun.IsHeadFile)
            {
                string headFileName = "";
                for (int i=0;i<PLCProject.ActivePLC.FuncBlocks.HeadFileList.Count;i++) {
                    headFileName = PLCProject.ActivePLC.FuncBlocks.HeadFileList[i].Info.FunName;
                    if(fun.SourceCode.Contains(headFileName+".h"))
                    {
                        errCode = sf.WriteToFile(PLCProject.ActivePLC.FuncBlocks.HeadFileList[i], AppHelper.DataFolder + @"\Out\" + headFileName + ".fun", false);
                        if (errCode != ErrCodeEnum.OK)
                            return false;
                    }
                }
            
            }
            //导出补充代码到压缩文件中
            ZipHelper.CompressDirectory(AppHelper.DataFolder + @"\Out", filePath);
            if (!ZipHelper.CompressDirectory(AppHelper.DataFolder + @"\Out", filePath))
            {
                return false;
            }
            return true;
        }
        #endregion

        #region 点击取消

        void BtnCancelClick(object sender, EventArgs e)
        {
            // Clearing RtnFuncBlock tells callers nothing was chosen; clearing IsError lets
            // FormClosing allow the close.
            RtnFuncBlock = null;
            IsError = false;
            DialogResult = DialogResult.Cancel;
        }

        #endregion
        #region 窗口关闭事件
        void EditFuncBlockInfoFormFormClosing(object sender, FormClosingEventArgs e)
        {
            // Keeps the form open after a failed OK so the user can correct the name.
            if (IsError)
                e.Cancel = true;
        }
        #endregion
        void EditFuncBlockInfoForm_Enter(object sender, EventArgs e)
        {
            // Enter and Leave switch AcceptButton between btnOK and none.
            AcceptButton = btnOK;
        }
        void EditFuncBlockInfoForm_Leave(object sender, EventArgs e)
        {
            AcceptButton = null;
        }

    }
}
