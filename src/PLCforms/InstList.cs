/*
 * Keeps a per-row model of the PLC instruction list typed into a text box and turns that text into
 * ladder nodes or internal code. EditInstList is called after each edit with the row being edited.
 * It compares the box's line count with the model to decide whether one row was inserted, one was
 * changed, or several were inserted or deleted. It then re-checks the affected rows through the
 * native CheckList, recomputes running step addresses and writes the normalized lines back to the
 * box. InstListToLad first calls CheckAllInstListErr and refuses to convert while any row holds a
 * stored error. Both conversions hand the text to native code through a file.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using ELSAREL.LorsaTix.Common;
using App.Logging;
using Firmware;

using System.IO;

namespace ELSAREL.LorsaTix.PLCforms
{
    // 指令信息
    public class InstInfo
    {
        public string strInst;		// 指令
        public int Steps;			// 步数
        /// <summary>
        /// Start address of this row, the sum of Steps of every row above it; the extra entry after
        /// the last line holds the total step count here, which is why the recompute loops read
        /// ArrInst[i-1] or write ArrInst[i+1].
        /// </summary>
        public int AccSteps; 		// 累积步数
        public ErrCodeEnum Err;		// 错误信息
    }

    public class InstList
    {
        /// <summary>
        /// In steady state this holds one entry per text line plus one trailing entry, so Count ==
        /// Lines.Length + 1; EditInstList infers the kind of edit from how the current line count
        /// differs from this.
        /// </summary>
        public List<InstInfo> ArrInst; // 枚举每行的指令信息
        // 梯形图<->指令表 设计时候代表初始指令表
        public System.Windows.Forms.TextBox txtInstList;
        private string[] OldInstList;	// 更改前的指令表
        /// <summary>
        /// Baseline that a changed line is compared against to detect renamed operands; it lags
        /// OldInstList by one call and is not advanced after an edit that failed CheckList.
        /// </summary>
        private string[] TempInstList;	// 上一次更改前的指令表
        private bool GotOldInstList;	// 是否获取到更改前指令表
        private PLC PLC;		// PLC信息的引用

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InstList(PLC mPLC)
        {
            this.ArrInst = new List<InstInfo>();	// 枚举每行的指令信息
            // Must be assigned before EditInstList, InstListToLad or CreateInternalCode is called,
            // since all of them read its text.
            this.txtInstList = null;
            this.OldInstList = null;
            this.TempInstList = null;
            this.GotOldInstList = false;
            PLC = mPLC;
        }
        // 编辑指令表。得到指令对应步数、行相关的错误信息
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ErrCodeEnum EditInstList(int RowIndex)
        {
            int err;
            int Err = 0;
            if (RowIndex == -1)
                return ErrCodeEnum.OK;

            // Restored after the rewrite at the end of this method; turning every line break into
            // CRLF first keeps the offset aligned with the rebuilt text.
            int OldSelStart = txtInstList.Text.Substring(0, txtInstList.SelectionStart).Replace("\r\n", "\n").Replace("\n", "\r\n").Length;    // in the text set back below: Mono's Return types a bare \n
            // TempInstList takes the lines kept by the previous call, so it holds the text from
            // before this edit; on the very first call it is set to the current lines.
            if (GotOldInstList) TempInstList = OldInstList;
            OldInstList = txtInstList.Lines;
            if (TempInstList == null)
                TempInstList = OldInstList;
            GotOldInstList = true;

            // Rebuilds a minimal two-entry model when the box is empty or the model was never
            // built, seeding it from the first two lines; the branches below then handle it like
            // any other state.
            if (OldInstList.Length == 0 || ArrInst.Count < 2)
            { // nop 和 end
                ArrInst.Clear();
                ArrInst.Add(new InstInfo());
                ArrInst.Add(new InstInfo());
                if (OldInstList.Length > 0)
                    ArrInst[0].strInst = OldInstList[0];
                if (OldInstList.Length > 1)
                    ArrInst[1].strInst = OldInstList[1];
            }
            // The model has as many entries as lines, so exactly one line was added. Example: LD
            // X0 (1 step, start 0), OUT Y0 (1 step, start 1), trailer (start 2); inserting a
            // 2-step line at row 1 gives it start 1, OUT Y0 start 3 and the trailer 4.
            if (ArrInst.Count == OldInstList.Length)
            {// 插入了一行
                if (RowIndex == OldInstList.Length)
                    RowIndex--;		// 指向当前行
                // 当修改指令在行尾添加一行的行为时候 eg 在”//第101行”后添加一条指令行
                // 此时，由于RowIndex是目前编辑的项（TopIndex），而不是鼠标指向的项。

                InstInfo Temp = new InstInfo();
                string pString = OldInstList[RowIndex];
                // CheckList returns the step count and may rewrite pString into normalized form; a
                // result of 0 falls back to the raw line text below.
                Temp.Steps = (int)PlcNativeMethods.CheckList(ref pString, out err);
                if (err != 0)	// 出现错误记录错误信息
                    Err = err;

                // 计算出结果返回
                if (Temp.Steps == 0)
                    pString = OldInstList[RowIndex];
                Temp.strInst = pString;
                Temp.Err = (ErrCodeEnum)err;
                // The new row starts where the entry it displaces started.
                Temp.AccSteps = ArrInst[RowIndex].AccSteps;
                // 重新设当前指令及随后指令的地址及步数

                // 不是编辑最后一条。然后插入，否则直接设置
                if (RowIndex < ArrInst.Count - 1)
                {
                    if (Temp.strInst != "")
                    {	// 非空白行，将前一行设置为非空,因为指令和END会自动修改为空行			
                        pString = OldInstList[RowIndex - 1];
                        ArrInst[RowIndex - 1].Steps =
                            (int)PlcNativeMethods.CheckList(ref pString, out err);
                        if (err != 0)	// 出现错误记录错误信息
                            Err = err;
                        if (ArrInst[RowIndex - 1].Steps == 0)
                            pString = OldInstList[RowIndex - 1];
                        ArrInst[RowIndex - 1].strInst = pString;
                        ArrInst[RowIndex - 1].Err = (ErrCodeEnum)err;
                    }
                    // Inserting shifts later entries down by one; the loop then rebuilds start
                    // addresses from the new row through the trailer.
                    ArrInst.Insert(RowIndex, Temp);
                    for (int i = RowIndex; i < ArrInst.Count; i++)   // 后面指令累积步数后移
                        ArrInst[i].AccSteps = ArrInst[i - 1].AccSteps + ArrInst[i - 1].Steps;
                }
                else
                {
                    // Here RowIndex is the trailer's position, so the new row replaces the old
                    // trailer and a fresh trailer is appended, starting where the new row ends.
                    ArrInst[RowIndex] = Temp;
                    ArrInst.Add(new InstInfo());		// 添加新行
                    ArrInst[ArrInst.Count - 1].AccSteps = Temp.AccSteps + Temp.Steps;
                }
            }
            else if (ArrInst.Count == OldInstList.Length + 1)
            { // 指令数没变化，修改了一行
                string iformat = "";	// 修改后的指令格式
                string iTempformat = "";// 旧指令表[缓冲区](用来比较外部变量是否修改)
                int OldSteps;
                // Kept to decide below whether later start addresses must move.
                OldSteps = ArrInst[RowIndex].Steps;
                // 计算当前行的步数
                string pString = OldInstList[RowIndex];
                ArrInst[RowIndex].Steps = (int)PlcNativeMethods.CheckList(ref pString, out err);
                if (err != 0)
                {	// 出现错误记录错误信息
                    // With the flag cleared, the next call keeps TempInstList, so comparison still
                    // uses the last text that passed the check.
                    GotOldInstList = false;
                    Err = err;
                }
                else
                {	//若出现了错误则不进行外部变量替换
                    if (RowIndex < TempInstList.Length)
                        iTempformat = TempInstList[RowIndex];
                    iformat = pString;	// 修改(Temp)后的指令格式
                    // The earlier and the edited line are both parsed by the native node checker
                    // and re-rendered with GetStrInstList, so both are in one format before
                    // UpdateInstDataZone maps old operands onto new ones.
                    LadNode tmpLadNode = new LadNode("TempLadNode");
                    if (iTempformat != null)
                    {
                        tmpLadNode.EditLadNode(iTempformat);
                        iTempformat = tmpLadNode.GetStrInstList();
                    }
                    tmpLadNode.EditLadNode(iformat);
                    iformat = tmpLadNode.GetStrInstList();
                    // 若指令修改(替换)后的格式已经改变且不为空(修改错误指令时候可能为空),修改外部变量
                    if (iTempformat != pString && iTempformat != "" && pString != "" && iTempformat != null)
                        // 修改数据区的比较复杂，因为有存在多个外部变量引用统一地址，eg.MOV R0,DW200及MOV R1,DW200
                        PLC.XCLad.DataExtend.UpdateInstDataZone(iTempformat, iformat);
                } // 设置该行为的指令格式  等于空条件的时候括入
                if (ArrInst[RowIndex].Steps == 0)
                    pString = OldInstList[RowIndex];
                ArrInst[RowIndex].strInst = pString;
                ArrInst[RowIndex].Err = (ErrCodeEnum)err;
                OldInstList[RowIndex] = pString;					// 指令表也要重新设置，因为pString的值可能被改
                if (OldSteps != ArrInst[RowIndex].Steps) // 此处影响随后指令的累积步数
                    for (int i = RowIndex + 1; i < ArrInst.Count; i++)
                        ArrInst[i].AccSteps = ArrInst[i - 1].AccSteps + ArrInst[i - 1].Steps;
            }
            else
            {// 多行指令被修改、插入或删除
                // Lines added beyond one; negative for deletions and clamped to 0. Example: 5
                // lines with 6 entries, then 3 lines pasted to make 8 gives RemindRow = 8 - 6 + 1
                // = 3.
                int RemindRow = OldInstList.Length - ArrInst.Count + 1;
                if (RemindRow < 0)
                    RemindRow = 0;
                if (ArrInst.Count > OldInstList.Length + 1)
                {	// 删除了多行
                    // Surplus entries are cut from the tail, e.g. 6 entries with 3 lines gives
                    // RemoveRange(3, 2) and 4 entries; every row from RowIndex to the last line is
                    // then re-checked from its text, so the entries realign with the lines.
                    ArrInst.RemoveRange(OldInstList.Length, ArrInst.Count - OldInstList.Length - 1);
                    for (int i = RowIndex - RemindRow; i < OldInstList.Length; i++)
                    {
                        string pString = OldInstList[i];
                        ArrInst[i].Steps = (int)PlcNativeMethods.CheckList(ref pString, out err);
                        if (err != 0) Err = err;
                        if (ArrInst[i].Steps == 0) pString = OldInstList[i];
                        ArrInst[i].strInst = pString;
                        ArrInst[i].Err = (ErrCodeEnum)err;
                        ArrInst[i + 1].AccSteps = ArrInst[i].AccSteps + ArrInst[i].Steps;
                    }
                }
                else if (ArrInst.Count < OldInstList.Length + 1)
                {	// 插入了多行在RowIndex新插入行的前面RemindRow行
                    // Keeps the first re-checked row at or after row 0.
                    if (RowIndex - RemindRow < 0) RemindRow = RowIndex;
                    // 设置插入的指令为空格
                    while (ArrInst.Count <= OldInstList.Length)
                        ArrInst.Insert(RowIndex - RemindRow + 1, new InstInfo());
                    for (int i = RowIndex - RemindRow; i < RowIndex + 1; i++)
                    {	// 重新设步数
                        string pString = OldInstList[i];
                        ArrInst[i].Steps =
                            (int)PlcNativeMethods.CheckList(ref pString, out err);
                        if (err != 0)
                            Err = err;
                        if (ArrInst[i].Steps == 0)
                            pString = OldInstList[i];
                        ArrInst[i].strInst = pString;
                        ArrInst[i].Err = (ErrCodeEnum)err;
                        ArrInst[i + 1].AccSteps = ArrInst[i].AccSteps + ArrInst[i].Steps;
                    }  // 计算修改行后面的行步数
                    // Rows after the edited block keep their steps; only their start addresses
                    // move.
                    for (int i = RowIndex + 1; i < OldInstList.Length; i++)
                    {
                        ArrInst[i + 1].AccSteps = ArrInst[i].AccSteps + ArrInst[i].Steps;
                    }
                }
            }// end if added or deleted a line
            txtInstList.Text = string.Join("\r\n", OldInstList);     // as the Lines setter does on .NET; Mono's joins with \n and drops a last empty line (the Return just typed)
            txtInstList.SelectionStart = OldSelStart;
            // The error from the last failing check in this call, or OK.
            return (ErrCodeEnum)Err;
        }

        // 检查所有指令表的错误,结果以ErrArr返回
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ErrCodeEnum CheckAllInstListErr(List<ErrInstInfo> ErrArr)
        {
            ErrCodeEnum ret = ErrCodeEnum.OK;
            for (int i = 0; i < ArrInst.Count; i++)
            {
                if (ArrInst[i].Err != ErrCodeEnum.OK)
                {
                    // ErrInstInfo is a value type, so each Add stores its own copy of row index,
                    // start address and error.
                    ErrInstInfo InstInfo;
                    InstInfo.RowIndex = i;
                    InstInfo.AccSteps = ArrInst[i].AccSteps;
                    InstInfo.Err = ArrInst[i].Err;
                    ErrArr.Add(InstInfo);
                    ret = ErrCodeEnum.AllInstListCheck;
                }
            }
            return ret;
        }

        // 将指令表转换成梯形图，可以成功，可以失败
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool InstListToLad(Ladder mLad, List<ErrInstInfo> ErrArr)
        {
            int err;
            int RowCount = 0;
            ErrInstInfo InstInfo = new ErrInstInfo();

            // 是否错行
            if (CheckAllInstListErr(ErrArr) != ErrCodeEnum.OK)
                return false;

            // 初始化梯形节点
            string MemList = txtInstList.Text;
            // The ladder is reset before the empty check, so empty text gives an empty ladder and
            // true.
            mLad.ReNewForDll(5000);
            if (MemList == "")
            {
                return true;
            }

            // 保存到临时的变量空间中
            File.WriteAllText(AppHelper.ProjectFolder, MemList, System.Text.Encoding.Default);
            // The native converter reads the list from the file just written at
            // AppHelper.ProjectFolder in the system default encoding and fills mLad.LadNodes; on
            // -1 it reports the failing row through InstInfo.RowIndex.
            if (PlcNativeMethods.ListToLad(AppHelper.ProjectFolder, mLad.LadNodes,
                ref RowCount, out InstInfo.RowIndex, out err) == -1)
            {
                // A zero in the low 16 bits of the error code is reported as App_File_Folder.
                if ((ushort)(err) == 0)
                    InstInfo.Err = ErrCodeEnum.App_File_Folder;
                else
                    InstInfo.Err = (ErrCodeEnum)err;
                InstInfo.AccSteps = 0;
                ErrArr.Add(InstInfo);

                return false;
            }
            mLad.RowCount = RowCount + 1;	// 默认第一行已经添加
            return true;
        }

        //生成内部代码
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ErrCodeEnum CreateInternalCode(List<ErrInstInfo> ErrArr)
        {
            int err;
            ErrInstInfo Err = new ErrInstInfo();

            // 保存到临时的变量空间中
            File.WriteAllText(AppHelper.ProjectFolder, txtInstList.Text, System.Text.Encoding.Default);
            // A return of 0 means success and the generated code is then saved; on failure the
            // recorded entry carries the step value reported by the converter in AccSteps and row
            // index 0.
            if (PlcNativeMethods.ListToInte
                (AppHelper.ProjectFolder, out Err.AccSteps, out err) == 0)
            {
                return PlcNativeMethods.SaveInteWithResult();
            }
            else
            {
                Err.Err = (ErrCodeEnum)err;
                ErrArr.Add(Err);
                return ErrCodeEnum.LadToInternal;
            }
        }
    }//end class
}//
