/*
 * Produces text-editor fold regions for a PLC program by scanning lines once and pairing openers
 * with closers. Openers are a `(*` comment left unclosed on its line, `SUB` and `IF`; closers are
 * `*)`, `ENDSUB` and `ENDIF`. All kinds share one stack of start-line numbers, so each closer
 * pairs with the most recent unmatched opener of any kind. Each fold starts at the end of its
 * opening line and ends at a fixed column 57 on the closing line.
 */
using System;
using ICSharpCode.TextEditor.Document;
using ELSAREL.LorsaTix.PLCforms;
using System.Collections.Generic;

namespace ELSAREL.LorsaTix.Folding
{
    public class MingFolding : IFoldingStrategy
    {
        public List<FoldMarker> GenerateFoldMarkers(IDocument document, string fileName,
            object parseInformation)
        {
            List<FoldMarker> list = new List<FoldMarker>();
            Stack<int> stack = new Stack<int>();
            for (int i = 0; i < document.TotalNumberOfLines; ++i)
            {
                string text = document.GetText(document.GetLineSegment(i)); //取得当前行的所有文本          
                // A line such as `(* note *)` opens and closes on the same line, so it is not
                // pushed and does not fold.
                if (text.Trim().StartsWith("(*") && !text.Trim().Substring(2).Contains("*)"))
                {
                    stack.Push(i);
                }
                int num;
                if (text.Trim().StartsWith("*)"))
                {
                    // A closer with no pending opener is ignored rather than popping an empty
                    // stack.
                    if (stack.Count > 0)
                    {
                        num = stack.Pop();
                        list.Add(new FoldMarker(document, num, document.GetLineSegment(num).Length, i, 57, FoldType.Region, "(*程序段BLOCK..."));
                    }
                }
                if (text.Trim().StartsWith("SUB"))
                {
                    stack.Push(i);
                }
                if (text.Trim().StartsWith("ENDSUB"))
                {
                    if (stack.Count > 0)
                    {
                        num = stack.Pop();
                        list.Add(new FoldMarker(document, num, document.GetLineSegment(num).Length, i, 57, FoldType.TypeBody, "SUB..."));
                    }
                }
                if (text.Trim().StartsWith("IF"))
                {
                    stack.Push(i);
                }
                if (text.Trim().StartsWith("ENDIF"))
                {
                    if (stack.Count > 0)
                    {
                        num = stack.Pop();
                        string text1 = document.GetText(document.GetLineSegment(num + 1).Offset, document.GetLineSegment(num + 1).Length);
                        text1 = text1.Trim().TrimStart(new[] { '/' });
                        list.Add(new FoldMarker(document, num, document.GetLineSegment(num).Length, i, 57, FoldType.TypeBody, text1));
                    }
                }
            }
            return list;
        }
    }
}
