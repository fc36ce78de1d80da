/*
 * Hosts a C++-highlighted, foldable text editor for one function block inside a dockable window.
 * Edits are copied into the block's SourceCode on every text change, on closing and before the
 * Main info is edited, except when Info.IsEdit is set: then the editor is read-only and shows
 * FunDscrp instead. The line containing CreateMainFunc's text cannot be typed on, and
 * double-clicking it opens the info editor. The compile button exports the active PLC's blocks,
 * compiles this one and turns each compiler message into an output-window entry, taking row and
 * column from colon-separated fields.
 */
using System;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI;

using ELSAREL.LorsaTix.PLCforms.FuncB;


using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;
using System.Text.RegularExpressions;
using ELSAREL.LorsaTix.Folding;

using ELSAREL.LorsaTix.Common;
using PlcFunctionBlocks;
using App.Logging;


namespace ELSAREL.LorsaTix.WinForms
{
    public partial class FuncBlockForm : DockContent
    {
        /// <summary>
        /// Shared language strings; only the hFile and cFile title prefixes are used here.
        /// </summary>
        public static Common.MultiLanguage.LangFuncBlockFormStruct Lang = Common.MultiLanguage.LangFuncBlockForm;
        /// <summary>
        /// Set once in the constructor; every handler except TextChanged uses it without a null
        /// check.
        /// </summary>
        FuncBlock mFuncBlock;
        private bool _IsCppEditTest = false;
        private int _questPause = 0;
        private int _lineNumStep = -1;


        /// <summary>
        /// Built in code rather than in the designer, then docked to fill panel1.
        /// </summary>
        private TextEditorControl mTextEditorControl;

        /// <summary>
        /// 初始化FuncBlock编辑实例
        /// </summary>
        /// <param name="mModule"></param>
        public FuncBlockForm(FuncBlock mModule)
        {
            // Must run first, because panel1 has to exist before the editor is added to it.
            InitializeComponent();

            mTextEditorControl = new ICSharpCode.TextEditor.TextEditorControl();
            panel1.Controls.Add(mTextEditorControl);
            mTextEditorControl.ShowVRuler = false;

            mTextEditorControl.Dock = DockStyle.Fill;
            mTextEditorControl.Document.HighlightingStrategy = HighlightingStrategyFactory.CreateHighlightingStrategy("C++");
            mTextEditorControl.Encoding = Encoding.Default;
            // Fold regions from this strategy are recomputed on every text change.
            mTextEditorControl.Document.FoldingManager.FoldingStrategy = new ELSAREL.LorsaTix.Folding.MingFolding();
            mTextEditorControl.TextChanged += mTextEditorControl_TextChanged;
            // Mouse and key events are hooked on the inner TextArea, where the input actually
            // arrives.
            mTextEditorControl.ActiveTextAreaControl.TextArea.MouseDoubleClick += TextArea_DoubleClick;
            mTextEditorControl.ActiveTextAreaControl.TextArea.KeyDown += TextArea_KeyDown;
            // Assigned after the handlers are attached, which is why TextChanged checks for null;
            // the editor text is not loaded until Load.
            mFuncBlock = mModule;
        }


        /// <summary>
        /// 文本被改变
        /// 保存代码
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void mTextEditorControl_TextChanged(object a, EventArgs b)
        {
            // Recomputes folds so they follow each edit.
            mTextEditorControl.Document.FoldingManager.UpdateFoldings(null, null);
            // In IsEdit mode the editor holds the description, so copying it would overwrite the
            // source code with it.
            if (mFuncBlock != null && !mFuncBlock.Info.IsEdit)
                mFuncBlock.SourceCode = mTextEditorControl.Text;

            // Every change, including read-only sessions, marks the project's function data as
            // needing save and backup.
            PLCProject.SetNeedSave_Backup(PrjChangeEnum.Func, true);
        }

        //禁止删除 Main 函数定义
        /// <summary>
        /// 去除 Main 函数的按键
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void TextArea_KeyDown(object a, KeyEventArgs b)
        {
            // Modifier and arrow keys pass so the caret can still move across the Main line; any
            // other key, Delete and Backspace included, is checked.
            if (b.KeyCode == Keys.ShiftKey || b.KeyCode == Keys.ControlKey ||
                b.KeyCode == Keys.Left || b.KeyCode == Keys.Right ||
                b.KeyCode == Keys.Up || b.KeyCode == Keys.Down)
                return;

            // Reads the whole text of the caret's current line.
            TextLocation tl = mTextEditorControl.ActiveTextAreaControl.Caret.Position;
            LineSegment ls = mTextEditorControl.Document.GetLineSegment(tl.Line);
            string txt = "";
            txt = mTextEditorControl.Document.GetText(ls.Offset, ls.Length);


            //禁止删除 Main 函数定义
            if (txt.IndexOf(mFuncBlock.CreateMainFunc()) != -1)
            {
                // Both flags are set so the key neither reaches the editor's KeyDown handling nor
                // produces a character; typing "x" on the Main definition line changes nothing.
                b.Handled = true;
                b.SuppressKeyPress = true;
            }
        }
        //编辑 Main 函数
        /// <summary>
        /// 双击编辑 Main 函数
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        void TextArea_DoubleClick(object a, MouseEventArgs b)
        {
            // Same caret-line lookup as KeyDown; a match calls the Main edit handler with null
            // event args.
            TextLocation tl = mTextEditorControl.ActiveTextAreaControl.Caret.Position;
            LineSegment ls = mTextEditorControl.Document.GetLineSegment(tl.Line);
            string txt = "";
            txt = mTextEditorControl.Document.GetText(ls.Offset, ls.Length);

            //编辑 Main 函数
            if (txt.IndexOf(mFuncBlock.CreateMainFunc()) != -1)
            {
                //编辑Main函数
                toolStripButton2_Click(a, null);
            }
        }

        #region  界面被关闭时自动保存


        /// <summary>
        /// 首次加载窗体
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void FuncBlockForm_Load(object a, EventArgs b)
        {
            // IsEdit disables editing, compiling and the Main edit button (toolStripButton1 is
            // wired to toolStripButton2_Click).
            mTextEditorControl.Document.ReadOnly = mFuncBlock.Info.IsEdit;
            toolStripButton3.Enabled = !mFuncBlock.Info.IsEdit;
            toolStripButton1.Enabled = !mFuncBlock.Info.IsEdit;

            // The title prefix tells header from source; the title is also passed as the source
            // name of compiler messages.
            if (mFuncBlock.IsHeadFile)
                this.Text = Lang.hFile + ":" + mFuncBlock.Info.FunName;
            else
                this.Text = Lang.cFile + ":" + mFuncBlock.Info.FunName;
            // The dock tab shows the same text as the title.
            this.TabText = this.Text;

            // Source is loaded first and then replaced by the description when in IsEdit mode.
            mTextEditorControl.Text = mFuncBlock.SourceCode;

            if (mFuncBlock.Info.IsEdit)
            {
                mTextEditorControl.Text = mFuncBlock.Info.FunDscrp;
            }
        }

        /// <summary>
        /// 窗体关闭时
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void FuncBlockForm_FormClosing(object a, FormClosingEventArgs b)
        {
            // Same guard as TextChanged, so the description is never saved as code.
            if (!mFuncBlock.Info.IsEdit)
                mFuncBlock.SourceCode = mTextEditorControl.Text;
        }


        /// <summary>
        /// 窗体被激活时
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void FuncBlockForm_Activated(object a, EventArgs b)
        {
            // The global active block is always updated; the active PLC's own choice changes only
            // when this block is in that PLC's list.
            PLCProject.FuncBlocks.ActiveFuncBlock = mFuncBlock;
            if (PLCProject.ActivePLC != null)
            {
                //当激活的PLC为当前窗口程序所属的PLC时, 切换激活PLC的功能设计
                if (PLCProject.ActivePLC.FuncBlocks.FuncBlocks.IndexOf(mFuncBlock) > -1)
                    PLCProject.ActivePLC.FuncBlocks.ActiveFuncBlock = mFuncBlock;
            }
        }
        #endregion

        /// <summary>
        /// 编辑Main函数
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void toolStripButton2_Click(object a, EventArgs b)
        {
            //自动保存代码
            if (!mFuncBlock.Info.IsEdit)
                mFuncBlock.SourceCode = mTextEditorControl.Text;
            // Code is saved just before this call so the info editor sees the latest text.
            mFuncBlock.EditFuncBlockInfo(EditFuncBlockInfoForm.EditMode.Edit, mFuncBlock.Info.FunName);
        }
        private void toolStripButton3_Click(object a, EventArgs b)
        {
            string dscrpStr;
            // The out string from the export is overwritten by the compile call, so only compile
            // messages are shown.
            PlcBlockExporter.ExportFunctionBlocks(PLCProject.ActivePLC, out dscrpStr);
            PlcBlockExporter.CompileFunctionBlock(mFuncBlock, out dscrpStr, true);

            // Earlier messages are cleared so the list shows only this compile.
            OutPutForm.GetInstance().ClearListMsg();

            // Empty compiler output is logged as a fixed "no errors or warnings" message.
            if (dscrpStr == "")
            {
                dscrpStr = "无编译错误或警告信息";
                AppHelper.LogMessageEx(dscrpStr, true);
            }
            else
            {
                //获取编译后错误信息
                ErrMsgStruct errM;

                ErrRankEnum msgLev = ErrRankEnum.Warn;
                string msg = "";

                string msgTemp = "";
                int rIndex = -1;
                int cIndex = -1;
                // MsgSplitChar is used as a regex pattern, so any special characters in it are
                // read as regex syntax.
                string[] sm = System.Text.RegularExpressions.Regex.Split(dscrpStr, Compiler.CompilerHelper.MsgSplitChar, System.Text.RegularExpressions.RegexOptions.None);
                for (int i = 0; i < sm.Length; i++)
                {
                    // Reset for each message so a level or position from an earlier message does
                    // not carry over.
                    msgLev = ErrRankEnum.Warn;
                    rIndex = -1;
                    cIndex = -1;
                    // The compiler path is removed and segments of three characters or fewer are
                    // skipped as noise.
                    msgTemp = sm[i].Trim().Replace(Compiler.CompilerHelper.CppCompilePath, "");
                    if (msgTemp.Length > 3)
                    {
                        // Function-context lines are kept in msg but are not posted as entries.
                        if (msgTemp.Contains("In function"))
                        {
                            msg = msgTemp;
                        }
                        else
                        {
                            // Only "error:" raises the level; every other message stays Warn.
                            if (msgTemp.Contains("error:")) msgLev = ErrRankEnum.CommonErr;
                            // Example: "main.c:12:5: error: x" splits into "main.c", "12", "5", "
                            // error", " x", giving rIndex 12 and cIndex 5.
                            string[] rcStr = msgTemp.Split(':');
                            if (rcStr.Length > 2)
                            {
                                // A field that is not a number leaves the position at -1.
                                if (!ConvertStrToInt(rcStr[1], out rIndex)) rIndex = -1;
                                if (!ConvertStrToInt(rcStr[2], out cIndex)) cIndex = -1;
                            }
                            // The entry is posted only when InitErrMsg accepts it; this form is
                            // passed along with the title.
                            if (ErrMsgStruct.InitErrMsg(out errM, msgLev, msgTemp, this.Text, 2, rIndex, cIndex, this))
                            {
                                OutPutForm.GetInstance().AddCListMsg(errM);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 字符串转数字
        /// </summary>
        /// <param name="value"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        private bool ConvertStrToInt(string value, out int num)
        {
            // Returns false with num 0 when Convert throws, for example on non-numeric text or
            // overflow; surrounding spaces such as " 12" still parse.
            num = 0;
            try
            {
                num = Convert.ToInt32(value);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 导出单函数
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void toolStripButton4_Click(object a, EventArgs b)
        {
            // Opens the export dialog modally for this block alone.
            EditFuncBlockInfoForm.GetInstance(EditFuncBlockInfoForm.EditMode.Export, null, mFuncBlock, false).ShowDialog();
        }

        /// <summary>
        /// 获取文档
        /// </summary>
        /// <returns></returns>
        public TextBox GetPrintControl()
        {
            // Prints the stored SourceCode, not the editor text, so in IsEdit mode the description
            // is not printed.
            TextBox printTextBox = new TextBox();
            printTextBox.Text = mFuncBlock.SourceCode;
            return printTextBox;
        }

        /// <summary>
        /// 设置文档内容
        /// </summary>
        /// <param name="txt"></param>
        public void SetText(string txt)
        {
            mTextEditorControl.Text = txt;
        }

        /// <summary>
        /// 选中并滚动到指定行
        /// </summary>
        /// <param name="lineNum">行号</param>
        public void ScrollLines(int lineNum)
        {
            // lineNum is a zero-based editor line; the whole line is selected from column 0 to its
            // length, and the caret is placed at its end and scrolled into view.
            LineSegment lSE = mTextEditorControl.Document.GetLineSegment(lineNum);
            TextLocation tstart = new TextLocation(0, lineNum);
            TextLocation tstop = new TextLocation(lSE.Length, lineNum);
            mTextEditorControl.ActiveTextAreaControl.SelectionManager.SetSelection(tstart, tstop);
            mTextEditorControl.ActiveTextAreaControl.Caret.Position = tstop;
            mTextEditorControl.ActiveTextAreaControl.TextArea.ScrollToCaret();
        }

    }
}
