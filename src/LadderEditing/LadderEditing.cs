/*
 * Keeps a per-line instruction list in step with the lines of a rich text editor and colors the
 * editor text. Each call to HandleLineChange takes a snapshot of the editor lines and compares the
 * list length with the line count to decide between four cases: one line edited, one line added,
 * several lines added, or lines removed. It runs each affected line through the native code check,
 * stores the result and rebuilds the running step offsets. It then writes the lines back to the
 * editor and recolors every line through translate. Because translate moves the selection, the
 * caret is saved first and restored last. Editor must be assigned before any call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;
using Firmware;

namespace LadderEditing //2022.12.30-指令输入，指令文本响应
{
     class LadderEditor
     {
          /// <summary>
          /// Holds one entry per editor line plus one trailing entry, so the steady-state count is
          /// line count + 1. Each entry's AccSteps equals the previous entry's AccSteps plus that
          /// entry's Steps.
          /// </summary>
          public List<ELSAREL.LorsaTix.PLCforms.InstInfo> InstInfos;
          public System.Windows.Forms.RichTextBox Editor; //要修改RichEditCtrl的值，估需要引用型的
          /// <summary>
          /// Snapshot from the current call. It moves into oldLines on the next call when
          /// linesSaved is set.
          /// </summary>
          string[] lines; //Lines基本数据保存
          string[] oldLines; //oldLines基本数据保存
          /// <summary>
          /// Cleared when the edited line fails the check, so the next call keeps the older
          /// oldLines snapshot instead of overwriting it.
          /// </summary>
          bool linesSaved;
          PLC plc;
          /// <summary>
          /// When set, the next one-line insert takes the insert-and-shift path even at the last
          /// entry. It is cleared once used.
          /// </summary>
          public bool ForceRefresh; //2023.8.17-光标在最后，若再插入，是指令块自动增加

          public LadderEditor(PLC owner) //构造函数
          {
               InstInfos = new List<ELSAREL.LorsaTix.PLCforms.InstInfo>();
               Editor = null;
               lines = null;
               oldLines = null;
               linesSaved = false;
               ForceRefresh = false; //2023.8.17-光标在最后，若再插入，是指令块自动增加
               plc = owner;
          }

          /// <summary>
          /// Returns the error code of the last line whose check reported a nonzero error, or the
          /// value 0 when none did. A lineIndex of -1 returns OK without touching anything.
          /// </summary>
          public ErrCodeEnum HandleLineChange(int lineIndex)
          {
               string str = "";
               int err = 0; //最后一个错误捕捉
               int who = 0; //2023.8.17-最后一个错误的出处
               if (lineIndex == -1) return ErrCodeEnum.OK;

               int ss = Editor.SelectionStart; //选择开始位置
               string strIns;
               int i;

               // Shifts the previous snapshot into oldLines unless the last call failed. On the
               // first call oldLines starts out equal to lines.
               if (linesSaved) oldLines = lines;
               lines = Editor.Lines;

               if (oldLines == null) oldLines = lines;

               linesSaved = true;
               // Resets the list to two entries when the editor is empty or the list has not been
               // built. For a one-line editor that gives count = lines + 1 and the edit path; for
               // two lines it gives count = lines and the insert path.
               if (lines.Length == 0 || InstInfos.Count < 2)
               {
                    InstInfos.Clear();  //次列表来确定输入行数
                    InstInfos.Add(new ELSAREL.LorsaTix.PLCforms.InstInfo());
                    InstInfos.Add(new ELSAREL.LorsaTix.PLCforms.InstInfo());
                    if (lines.Length > 0) InstInfos[0].strInst = lines[0];
                    if (lines.Length > 1) InstInfos[1].strInst = lines[1];
               }

               // A count equal to the line count means there is one line more than the list
               // covers, so a new entry is built for lineIndex.
               if (InstInfos.Count == lines.Length)
               {
                    // Clamps a caret past the end onto the last line so lines[lineIndex] stays in
                    // range.
                    if (lineIndex == lines.Length) lineIndex -= 1;
                    ELSAREL.LorsaTix.PLCforms.InstInfo One_add = new ELSAREL.LorsaTix.PLCforms.InstInfo();  //增加一行
                    strIns = lines[lineIndex];
                    translate(lineIndex); //重写一下颜色
                    PlcNativeMethods.CheckCode(ref strIns, ref str, out err); //表达式转化 
                    One_add.Steps = 1;
                    if (err != 0) who = err;
                    if (One_add.Steps == 0) strIns = lines[lineIndex];
                    One_add.strInst = strIns;  //renewed inst saved
                    One_add.Err = (ErrCodeEnum)err;
                    One_add.AccSteps = InstInfos[lineIndex].AccSteps;
                    // If the caret is above the trailing entry, or the refresh is forced, this
                    // re-checks the previous line when the new line has text, inserts the entry
                    // and rebuilds offsets from lineIndex on. Otherwise the new entry takes the
                    // last slot and a fresh trailing entry is appended.
                    if (lineIndex < InstInfos.Count - 1 || ForceRefresh) //注意！光标在顶，a=-1；在第二行，a=0······在最后，则计数加一
                    {
                         ForceRefresh = false;

                         if (One_add.strInst != "" && lineIndex > 0)  //this项目加入 2023.8.15-非常重要！刷新
                         {
                              strIns = lines[lineIndex - 1];
                              translate(lineIndex - 1);
                              PlcNativeMethods.CheckCode(ref strIns, ref str, out err); //表达式转化 
                              InstInfos[lineIndex - 1].Steps = 1;
                              if (err != 0) who = err;
                              if (InstInfos[lineIndex - 1].Steps == 0) strIns = lines[lineIndex - 1];
                              InstInfos[lineIndex - 1].strInst = strIns;  //renewed inst saved
                              InstInfos[lineIndex - 1].Err = (ErrCodeEnum)err;
                         }

                         InstInfos.Insert(lineIndex, One_add);
                         // Starts at 1 at least, since index 0 has no predecessor. With every
                         // Steps at 1 and AccSteps[0] = 0, entry 4 ends with AccSteps 4.
                         for (i = Math.Max(lineIndex, 1); i < InstInfos.Count; i++) InstInfos[i].AccSteps = InstInfos[i - 1].AccSteps + InstInfos[i - 1].Steps;
                    }
                    else
                    {
                         // Replaces the last entry in place and appends a trailing entry whose
                         // offset follows it, keeping count = lines + 1.
                         InstInfos[lineIndex] = One_add;
                         InstInfos.Add(new ELSAREL.LorsaTix.PLCforms.InstInfo());
                         InstInfos[InstInfos.Count - 1].AccSteps = One_add.AccSteps + One_add.Steps;
                    }
               }
               else if (InstInfos.Count == lines.Length + 1)  //修改
               {
                    string pre_str = "";
                    string cur_str = "";
                    // Saves the previous step count, which is compared afterwards to decide
                    // whether the offsets below must move.
                    int right_steps = InstInfos[lineIndex].Steps; //原编码步数
                    strIns = lines[lineIndex];
                    translate(lineIndex);
                    PlcNativeMethods.CheckCode(ref strIns, ref str, out err); //表达式转化 
                    InstInfos[lineIndex].Steps = 1;

                    if (err != 0)
                    {
                         // Stops oldLines from being replaced on the next call, so it still holds
                         // the lines from before the failing edit.
                         linesSaved = false;
                         who = err;
                    }
                    else
                    {
                         if (lineIndex < oldLines.Length) pre_str = oldLines[lineIndex];
                         cur_str = strIns;
                         LadNode root = new LadNode("");
                    }

                    if (InstInfos[lineIndex].Steps == 0) strIns = lines[lineIndex]; //没翻译过（或有误）的行仍然显示原来的
                    InstInfos[lineIndex].strInst = strIns;  //renewed inst saved
                    InstInfos[lineIndex].Err = (ErrCodeEnum)err;
                    // lineVal is the same array as lines, so this writes the checked text straight
                    // into the snapshot that is pushed back to the editor.
                    string[] lineVal = lines;
                    lineVal[lineIndex] = strIns;
                    lines = lineVal;  //刷新
                    // Later offsets are rebuilt only when this line's step count changed.
                    if (right_steps != InstInfos[lineIndex].Steps)
                    {
                         for (i = lineIndex + 1; i < InstInfos.Count; i++)
                              InstInfos[i].AccSteps = InstInfos[i - 1].AccSteps + InstInfos[i - 1].Steps;
                    }
               }
               else
               {
                    int begin;
                    // pp is how many lines were added. For example, 5 lines with 6 entries
                    // followed by 8 lines gives pp = 8 - 6 + 1 = 3. It is clamped to 0 for
                    // deletions.
                    int pp = lines.Length - InstInfos.Count + 1;
                    if (pp < 0) pp = 0;
                    // More entries than lines + 1 means lines were removed. The tail is trimmed
                    // back to lines + 1 entries (10 entries and 6 lines removes 3 from index 6).
                    // Then each line from lineIndex down is re-checked and its offset carried into
                    // the next entry, which exists after the trim.
                    if (InstInfos.Count > lines.Length + 1)
                    {
                         //删行
                         InstInfos.RemoveRange(lines.Length, InstInfos.Count - lines.Length - 1);
                         for (i = lineIndex - pp; i < lines.Length; i++)
                         {
                              strIns = lines[i];
                              translate(i);
                              PlcNativeMethods.CheckCode(ref strIns, ref str, out err); //表达式转化
                              InstInfos[i].Steps = 1;
                              if (err != 0) who = err;
                              if (InstInfos[i].Steps == 0) strIns = lines[i]; //没翻译过（或有误）的行仍然显示原来的
                              InstInfos[i].strInst = strIns;  //renewed inst saved
                              InstInfos[i].Err = (ErrCodeEnum)err;
                              InstInfos[i + 1].AccSteps = InstInfos[i].AccSteps + InstInfos[i].Steps;
                         }
                    }
                    else if (InstInfos.Count < lines.Length + 1)
                    {
                         // For added lines, blank entries are inserted after begin until count is
                         // lines + 1. The pasted span begin..lineIndex is then re-checked and the
                         // offsets are carried on to the end.
                         begin = lineIndex - pp;
                         if (begin < 0) begin = 0;
                         while (InstInfos.Count <= lines.Length) InstInfos.Insert(begin + 1, new ELSAREL.LorsaTix.PLCforms.InstInfo());

                         for (i = begin; i < lineIndex + 1; i++)
                         {
                              strIns = lines[i];
                              translate(i);
                              PlcNativeMethods.CheckCode(ref strIns, ref str, out err); //表达式转化
                              InstInfos[i].Steps = 1;
                              if (err != 0) who = err;
                              InstInfos[i].strInst = strIns;  //renewed inst saved
                              InstInfos[i].Err = (ErrCodeEnum)err;
                              InstInfos[i + 1].AccSteps = InstInfos[i].AccSteps + InstInfos[i].Steps;
                         }
                         //重排AccSteps
                         for (i = lineIndex + 1; i < lines.Length; i++)
                         {
                              InstInfos[i + 1].AccSteps = InstInfos[i].AccSteps + InstInfos[i].Steps;
                         }
                    }
               }

               // Assigning the whole text drops all coloring, which is why every line is recolored
               // before the caret is put back.
               Editor.Lines = lines;
               for (i = 0; i < lines.Length; i++) translate(i); //整体替换文本会清掉颜色，重新上色

               Editor.SelectionStart = ss;
               Editor.Select(ss, 0);
               return (ErrCodeEnum)who;
          }

          //用于渲染
          void translate(int i) //i==lineNo 行号
          {
               // Colors line i one character at a time: A–Z red, 0–9 green, everything else black.
               // Each character is selected in turn, so callers must restore the caret afterwards.
               int neck;
               for (var j = 0; j < Editor.Lines[i].Length; j++)
               {
                    // Start index of line i; character j is selected at offset neck + j.
                    neck = Editor.GetFirstCharIndexFromLine(i);

                    Editor.Select(neck + j, 1);
                    if (Editor.Text[neck + j] >= 'A' && Editor.Text[neck + j] <= 'Z')
                    {
                         Editor.SelectionColor = Color.Red;
                    }
                    else if (Editor.Text[neck + j] >= '0' && Editor.Text[neck + j] <= '9')
                         Editor.SelectionColor = Color.Green;
                    else
                         Editor.SelectionColor = Color.Black;
               }
          }

     }
}
