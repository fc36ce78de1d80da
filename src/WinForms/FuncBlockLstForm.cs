/*
 * Dialog that lists the function blocks and header files in PLCProject.FuncBlocks, copies the
 * selected ones into a PLC, and imports more from disk. GetInstance hands out one shared form and
 * stores the target PLC in a static field, so it should be called before each showing. Loading
 * fills the list, and each row keeps its FuncBlock in Tag for the OK handler to read back.
 * Importing unpacks or copies the chosen files into a temporary data folder, passes their paths to
 * the library, and refreshes the list on success.
 */
using System;
using System.Windows.Forms;
using System.IO;
using App.Logging;
using FileOps;
using ELSAREL.LorsaTix.PLCforms.FuncB;

namespace ELSAREL.LorsaTix.WinForms
{
    public partial class FuncBlockLstForm : Form
    {
        #region ====变量定义区==============================

        /// <summary>
        /// Shared form, reused until it is disposed.
        /// </summary>
        static FuncBlockLstForm _Instance;
        /// <summary>
        /// Target PLC from the latest GetInstance call. When it is null, confirming adds nothing.
        /// </summary>
        static ELSAREL.LorsaTix.PLCforms.PLC _PLC;

        #endregion ==========================================

        #region ====事件处理程序==============================

        /// <summary>
        /// 初始化窗体
        /// </summary>
        private void FuncBlockLstForm_Load(object a, EventArgs e)
        {
            this.RefreshFuncListView();
            return;
        }

        /// <summary>
        /// 点确定
        /// </summary>
        private void btnSure_Click(object a, EventArgs b)
        {
            if (_PLC != null)
            {
                foreach (ListViewItem i in this.lsvFuncList.SelectedItems)
                {
                    // RefreshFuncListView puts a FuncBlock in every row's Tag, so this cast holds
                    // for every row.
                    FuncBlock fun = (FuncBlock)i.Tag;
                    // Header files and ordinary blocks go to separate lists, and each is checked
                    // for conflicts only against its own list.
                    if (fun.IsHeadFile)
                    {
                        string strErr;
                        // A conflicting block is skipped without a message, and strErr is
                        // discarded.
                        if (!_PLC.FuncBlocks.IsFuncBlockConflict(fun, _PLC.FuncBlocks.HeadFileList,
                            out strErr))
                        {
                            _PLC.FuncBlocks.HeadFileList.Add(fun);
                        }
                    }
                    else
                    {
                        string strErr;
                        if (!_PLC.FuncBlocks.IsFuncBlockConflict(fun, _PLC.FuncBlocks.FuncBlocks,
                            out strErr))
                        {
                            _PLC.FuncBlocks.FuncBlocks.Add(fun);
                        }
                    }
                }
            }
            // This is set even when nothing was added, so the dialog always closes with OK. A
            // double click on the list also runs this handler.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 点导入
        /// </summary>
        private void btnImport_Click(object a, EventArgs b)
        {
            //选择文件
            if (PLCProject.FuncBlocks.ImportFuncBlockFromDisk(this.GetFuncBFilePathsFromDlg()))
                this.RefreshFuncListView();
        }

        #endregion ================================

        #region ====公有方法定义区============================

        /// <summary>
        /// 单件实现
        /// </summary>
        /// <param name="mPLC">PLC实例
        /// <para>null:表扩展库模式</para>
        /// <para>非null:项目编辑模式</para>
        /// </param>
        /// <returns></returns>
        public static FuncBlockLstForm GetInstance(ELSAREL.LorsaTix.PLCforms.PLC mPLC)
        {
            // A closed form is disposed and cannot be shown again, so it is replaced with a new
            // one.
            if (_Instance == null || _Instance.IsDisposed)
            {
                _Instance = new ELSAREL.LorsaTix.WinForms.FuncBlockLstForm();
            }
            // The PLC is overwritten on every call, even when the existing form is reused.
            _PLC = mPLC;
            return _Instance;
        }

        /// <summary>
        /// 文件选择
        /// </summary>
        public string[] GetFuncBFilePathsFromDlg()
        {
            // When the user cancels, an empty array is returned rather than null.
            string[] strArr = new string[0];

            if (this.OpenFileDlg.ShowDialog()
                == System.Windows.Forms.DialogResult.OK)
            {
                //清空临时文件夹
                if (Directory.Exists(AppHelper.DataFolder + "FuncB_File_Temp//"))
                {
                    // Deleting and recreating the folder clears files from earlier imports, so
                    // only files from this selection are returned.
                    Directory.Delete(AppHelper.DataFolder + "FuncB_File_Temp//", true);
                }
                Directory.CreateDirectory(AppHelper.DataFolder + "FuncB_File_Temp//");

                //解压或拷贝到临时文件夹
                foreach (string strPath in OpenFileDlg.FileNames)
                {
                    bool lHaveIt;
                    // A false result from ExtractZip leads to a plain copy of the file. Overwrite
                    // is on, so a later file with the same name replaces an earlier one.
                    lHaveIt = ZipHelper.ExtractZip(strPath,
                            AppHelper.DataFolder + "FuncB_File_Temp//");
                    if (lHaveIt == false)
                    {
                        File.Copy(strPath, (AppHelper.DataFolder + "FuncB_File_Temp//"
                            + Path.GetFileName(strPath)), true);
                    }
                }

                // GetFiles with no search option lists only the folder's top level, so anything
                // placed in subfolders is not returned.
                strArr = Directory.GetFiles(AppHelper.DataFolder + "FuncB_File_Temp//");

                return strArr;
            }
            else return strArr;

        }

        #endregion ================================

        #region ====私有方法定义区============================

        /// <summary>
        /// 私有构造函数
        /// </summary>
        private FuncBlockLstForm()
        {
            // The constructor is private, so forms come only from GetInstance.
            InitializeComponent();
        }

        /// <summary>
        /// 刷新列表内容
        /// </summary>
        private void RefreshFuncListView()
        {
            // The list is rebuilt from scratch, so refreshing after an import does not duplicate
            // rows.
            this.lsvFuncList.Items.Clear();
            for (int i = 0; i < PLCProject.FuncBlocks.Count; i++)
            {
                // The columns are the type label, the block name and the cleaned head comment.
                ListViewItem item = this.lsvFuncList.Items.Add(
                    FuncBlockForm.Lang.cFile);
                item.Tag = (object)(PLCProject.FuncBlocks[i]);
                item.SubItems.Add(PLCProject.FuncBlocks[i].Info.FunName);
                string strHeadComment = PLCProject.FuncBlocks[i].GetHeadComment();
                // "//-" must go before "-", or "//" would be left behind. Example with name Motor:
                // "//-Motor FuncBlock\n//-speed ctrl" becomes "Motor FuncBlockspeed ctrl" after
                // the marker and newline are removed, then " speed ctrl" once FuncBlock and the
                // name are removed.
                strHeadComment = strHeadComment.Replace("//-", "");
                strHeadComment = strHeadComment.Replace("\n", "");
                strHeadComment = strHeadComment.Replace("--", "");
                strHeadComment = strHeadComment.Replace("-", "");
                strHeadComment = strHeadComment.Replace("FuncBlock", "");
                strHeadComment = strHeadComment.Replace(
                    PLCProject.FuncBlocks[i].Info.FunName, "");
                item.SubItems.Add(strHeadComment);
            }

            // Header files are added after all ordinary blocks and cleaned the same way.
            for (int i = 0; i < PLCProject.FuncBlocks.HeadFileList.Count; i++)
            {
                ListViewItem item = this.lsvFuncList.Items.Add(
                    FuncBlockForm.Lang.hFile);
                item.Tag = (object)(PLCProject.FuncBlocks.HeadFileList[i]);
                item.SubItems.Add(PLCProject.FuncBlocks.HeadFileList[i].Info.FunName);
                string strHeadComment = PLCProject.FuncBlocks.HeadFileList[i].GetHeadComment();
                strHeadComment = strHeadComment.Replace("//-", "");
                strHeadComment = strHeadComment.Replace("\n", "");
                strHeadComment = strHeadComment.Replace("--", "");
                strHeadComment = strHeadComment.Replace("-", "");
                // Here the literal "HeadFile" is removed, and then the name followed by the
                // localized header label.
                strHeadComment = strHeadComment.Replace("HeadFile", "");
                strHeadComment = strHeadComment.Replace(
                    PLCProject.FuncBlocks.HeadFileList[i].Info.FunName + FuncBlockForm.Lang.HeadFile, "");
                item.SubItems.Add(strHeadComment);
            }
        }

        #endregion ===============================

    }
}
