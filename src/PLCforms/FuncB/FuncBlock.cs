/*
 * Keeps one PLC function block: its property info, its source text and its compiled bytes, plus a
 * docked editor window that is created when first needed. The source text is split into a
 * generated comment header and the user's main code. GetHeadComment and GetMainCode cut the text
 * at the same point, and UpdateSourceCode or UpdateHeadFile join a new header onto the main code
 * whenever the block is created or renamed. EditFuncBlockInfo drives a rename: it runs the
 * property dialog, rebuilds the text using the old name, refreshes an open editor and marks the
 * project as needing a save.
 */
using System;
using WeifenLuo.WinFormsUI;
using ELSAREL.LorsaTix.WinForms;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using Firmware;


namespace ELSAREL.LorsaTix.PLCforms.FuncB
{
     [Serializable]
    public class FuncBlock
    {
        public FuncMessStruct Info;  //功能块的属性信息
        public string SourceCode;   //功能块的文本

        public byte[] ObjCode;    //功能块toStep检查成功后生成的的可执行代码
        public byte[] ObjCode407;   //功能块toStep检查成功同时具有407系统描述指令生成的的可执行代码
        public bool IsHeadFile = false;   //指功能块是否是头文件

        /// <summary>
        /// Serialization skips the editor form and HeadLength, so after loading, FuncBlockFrm is
        /// null until ShowForm runs and HeadLength is 0 until a header is generated again.
        /// </summary>
        [NonSerialized]
        public FuncBlockForm FuncBlockFrm; //功能块文本编辑窗体
        [NonSerialized]
        public int HeadLength;   //功能块文本源代码头文本的长度

        public FuncBlock()
            : base()
        {
            // In this constructor IsHeadFile still holds its initializer value false, so the plain
            // source branch is taken.
            this.Info.InitInfo(IsHeadFile);
            this.SourceCode = "";
            if (IsHeadFile)
            {
                this.UpdateHeadFile("");
            }
            else
            {
                this.UpdateSourceCode("");
            }
        }

        /// <summary>
        /// Header-file blocks get a function_block skeleton; other blocks get a comment header plus
        /// a generated function declaration.
        /// </summary>
        public FuncBlock(bool IsHead)
        {
            this.IsHeadFile = IsHead;   //指功能块是否是头文件
            this.Info.InitInfo(IsHeadFile);
            this.SourceCode = "";
            if (IsHead)
            {
                this.UpdateHeadFile("");
            }
            else
            {
                this.UpdateSourceCode("");
            }
        }

        public void ShowForm()
        {
            // CloseForm disposes the form but keeps the reference, so the IsDisposed check is what
            // lets a later call build a fresh window.
            if (this.FuncBlockFrm == null || this.FuncBlockFrm.IsDisposed)
            {
                this.FuncBlockFrm = new FuncBlockForm(this);
                this.FuncBlockFrm.Show(MainForm.GetInstance().dockPanel1, DockState.Document);
            }
            else
                this.FuncBlockFrm.Focus();
        }

        public void CloseForm()
        {
            if (this.FuncBlockFrm != null)
            {
                this.FuncBlockFrm.Close();
                this.FuncBlockFrm.Dispose();
            }
        }

        public void HideForm()
        {
            if (this.FuncBlockFrm != null)
            {
                this.FuncBlockFrm.Hide();
            }
        }

        public override string ToString()
        {
            return Info.FunName;
        }

        public void EditFuncBlockInfo(EditFuncBlockInfoForm.EditMode  mMode,string oldFuncBlockName)
        {
            // The owning PLC is the one whose block list contains this instance, and it is passed
            // to the dialog together with the block.
            if (EditFuncBlockInfoForm.GetInstance(mMode,PLCProject.MultiPLC.Find(p => p.FuncBlocks.FuncBlocks.Contains(this)),this,false).ShowDialog() == DialogResult.OK)
            {
                //编辑功能块信息之后更新功能块文件
                PrjTreeForm.LoadAllPLCFuncBlockLst();
                // The old name lets the rebuild find and replace it in the existing text; passing
                // "" instead would build the header from scratch.
                if (IsHeadFile)
                    this.UpdateHeadFile(oldFuncBlockName);
                else
                    this.UpdateSourceCode(oldFuncBlockName);
                if (this.FuncBlockFrm != null && !this.FuncBlockFrm.IsDisposed)
                    this.FuncBlockFrm.SetText(this.SourceCode);
                PlcNativeMethods.SyncFuncNames(PLCProject.ActivePLC);

                //工程需要保存

                PLCProject.SetNeedSave_Backup(PrjChangeEnum.Func, true); 

            }
        }

        /// <summary>
        /// 获取功能块文本的头部注释
        /// </summary>
        /// <returns></returns>
        private string GetHeadFileText()
        {
            string Head;
            Head = @"//该注释由系统自动生成";
            Head = Head + "\r\n" + "//" + "\r\n" + "//" + @"功能块：   " + Info.FunName + "\r\n";
            Head = Head + "//" + "\r\n";
            Head = Head + "\r\n";
            Head = Head + "//" + @"变量声明区（本行为注释行表示无变量声明，如果有局部变量声明请删除本行,在实际使用中也可以将变量定义在本注释块的下边）" + "\r\n";
            // HeadLength is the character count of this generated header; it is not recomputed
            // when an existing header is kept on rename.
            HeadLength = Head.Length;
            return Head;
        }

        public string GetHeadComment()
        {
            // The cut falls on the first line break after the function_block marker; when the
            // marker is missing, IndexOf gives -1 and the search starts at 0. Example "//a\r\nx":
            // the break is at 3, so the head is "//a\r" and GetMainCode returns "\nx", which
            // joined give back SourceCode.
            if (SourceCode.Length > 2 && SourceCode.Substring(0, 2) == "//")   //找到头文件开头的注释部分
            {
                int Index = SourceCode.IndexOf(@"function_block");
                 Index = SourceCode.IndexOf("\r\n",Index+1);
                return SourceCode.Substring(0, Index + 1);
            }
            else
                return SourceCode;
        }

        /// <summary>
        /// 获取功能块的声明的func部分
        /// </summary>
        /// <returns></returns>
        public string CreateMainFunc()
        {
            // An empty or null name gives an empty declaration, and UpdateSourceCode then never
            // prepends one, because IndexOf("") returns 0.
            if (Info.FunName == "" || Info.FunName == null)
                return "";
            else
                return @"//该部分由系统自动生成请勿修改" + "\r\n" + @"function  void  " + Info.FunName + "()";
        }


        public string GetMainCode()
        {
            // Stays in step with GetHeadComment: the result starts at Index + 1, the first
            // character the head leaves out.
            if (SourceCode.Length > 2 && SourceCode.Substring(0, 2) == "//")   //找到头文件开头的注释部分
            {
                int Index = SourceCode.IndexOf(@"function_block");
                Index = SourceCode.IndexOf("\r\n", Index + 1);   //找到第一个换行符号
                return SourceCode.Substring(Index + 1);
            }
            else
                return SourceCode;
        }

       
        /// <summary>
        /// 更新SourceCode，该SourceCode的注释部分由系统生成
        /// </summary>
        public void UpdateSourceCode(string oldFuncBlockName)
        {
            string Head;

            // An empty old name means a new block, so a fresh header is built; otherwise the
            // current header is kept and every occurrence of the old name in it is replaced as
            // plain text.
            if (oldFuncBlockName == "")
            {
                Head = GetHeadFileText();
            }
            else
            {
                Head = GetHeadComment();    //修改名称时，只修改头文本
                Head = Head.Replace(oldFuncBlockName, Info.FunName);
            }

            string FuncDeclar = CreateMainFunc();

            string MainCode=GetMainCode();

            if (Info.FunName != oldFuncBlockName)   //功能块名称发生了变化，FUNC声明部分要更换，如果查找失败则在前面添加声明行
            {
                // The match ignores case. Example: old name "Pump", new name "Fan" turns "function
                // void Pump()" into the generated comment line followed by "function  void
                // Fan()".
                string ptx = @"\bfunction\s+void\s+" + oldFuncBlockName + @"\(\)";    //准备变换的正则表达式   oldFuncBlock() 前可能是空格，有可能换行,

                MainCode = Regex.Replace(MainCode, ptx, FuncDeclar, RegexOptions.IgnoreCase | RegexOptions.Compiled);

                //查找主干功能是否成功
                int mainIndex = MainCode.IndexOf(FuncDeclar);
                // If no declaration matched, as with a new block whose old name is "", the
                // declaration line is put in front of the main code.
                if (mainIndex == -1)    //查找功能块声明的部分失败，在功能块声明前添加一个声明行
                    MainCode = FuncDeclar + "\r\n" + MainCode;
            }

            SourceCode = Head + MainCode;   //完整的功能块文本源代码
        }


        /// <summary>
        /// 更新SourceCode，该SourceCode的注释部分由系统生成(结构功能块的头文件)
        /// </summary>
        public void UpdateHeadFile(string oldFuncBlockName)
        {
            string Head;
            if (oldFuncBlockName == "")                 //该文本由系统自动生成
            {
                Head = @"//该注释由系统自动生成";
                Head = Head + "\r\n" + "//" + "\r\n" + "//" + @"头文件：   " + Info.FunName + @"（结构功能块）" + "\r\n";
                Head = Head + "//" + "\r\n";
                Head = Head + "\r\n";
                Head = Head + "\r\n" + "//" + @"结构名称：   " + Info.FunName + "\r\n";
                // The header ends with an empty parameter list "Name(\r\n)", and this line holds
                // the function_block marker that GetHeadComment and GetMainCode cut after.
                Head = Head + "\r\n" + @"function_block  " + Info.FunName + "(" + "\r\n";
                Head = Head + @")";
                HeadLength = Head.Length;
                SourceCode = Head;
            }
            else
            {
                if (Info.FunName != oldFuncBlockName)   //功能块名称发生了变化，替换文本中的名称
                {
                   // The old name is escaped and matched as a whole word, and the evaluator
                   // returns the new name literally, so characters such as $ are not read as
                   // substitutions. The whole text is rewritten, not only the header, and
                   // HeadLength is left unchanged.
                   SourceCode=Regex.Replace(SourceCode, @"\b" + Regex.Escape(oldFuncBlockName) + @"\b", m => Info.FunName);
                }            
            }
        }
    }
}
