/*
 * Checks which folds MingFolding produces for short function-block sources. Each test passes its
 * lines to Folds, which runs the editor's folding update and returns the markers. The test then
 * compares start line and column, end line, fold type and fold text; lines count from zero.
 */
using System.Collections.Generic;
using ELSAREL.LorsaTix.Folding;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;
using Xunit;

namespace LorsaTix.Tests
{
    // The folds of a function block's source: the editor's folding manager keeps what MingFolding finds,
    // as the function block editor (FuncBlockForm) asks it on each change of the text.
    public class MingFoldingTests
    {
        static List<FoldMarker> Folds(params string[] lines)
        {
            var editor = new TextEditorControl();
            // The strategy is set before the text and the update, so the update uses MingFolding.
            editor.Document.FoldingManager.FoldingStrategy = new MingFolding();
            editor.Text = string.Join("\r\n", lines);
            // Folds are only computed here, after the text is in place.
            editor.Document.FoldingManager.UpdateFoldings(null, null);
            return editor.Document.FoldingManager.FoldMarker;
        }

        [Fact]
        public void CommentBlockFoldsAsRegion()
        {
            var folds = Folds("x := 1;", "  (* block one", "   counts the pulses", "  *)", "y := 2;");
            var f = Assert.Single(folds);
            // Start column 14 is the length of "  (* block one", so the fold begins where its
            // opening line ends.
            Assert.Equal(new object[] { 1, 14, 3, FoldType.Region, "(*程序段BLOCK..." },
                new object[] { f.StartLine, f.StartColumn, f.EndLine, f.FoldType, f.FoldText });
        }

        [Fact]
        public void SubFoldsAsTypeBody()
        {
            var f = Assert.Single(Folds("SUB Init", "a := 0;", "ENDSUB"));
            // Column 8 is the end of "SUB Init", the same rule as for the comment block.
            Assert.Equal(new object[] { 0, 8, 2, FoldType.TypeBody, "SUB..." },
                new object[] { f.StartLine, f.StartColumn, f.EndLine, f.FoldType, f.FoldText });
        }

        [Fact]
        public void IfFoldsUnderItsFirstLineWithoutCommentSlashes()
        {
            var f = Assert.Single(Folds("IF a > 1 THEN", "  // limit reached", "  b := 1;", "ENDIF"));
            // The fold text is the next line with its "//" removed, keeping the space after it.
            Assert.Equal(new object[] { 0, 3, FoldType.TypeBody, " limit reached" },
                new object[] { f.StartLine, f.EndLine, f.FoldType, f.FoldText });
        }

        [Fact]
        public void NestedBlocksCloseInnermostFirst()
        {
            var folds = Folds("SUB Run", "IF a THEN", "b := 1;", "ENDIF", "ENDSUB");
            // Markers come in the order their blocks close, so the inner IF (1–3) precedes the SUB
            // (0–4).
            Assert.Equal(new[] { (1, 3), (0, 4) }, folds.ConvertAll(f => (f.StartLine, f.EndLine)));
        }

        [Fact]
        public void EndWithoutStartAndStartWithoutEndGiveNoFold()
        {
            // Unmatched ends are ignored, and opens left unclosed at the end of the text produce
            // nothing.
            Assert.Empty(Folds("ENDSUB", "*)", "ENDIF", "SUB Open", "IF a THEN", "(* open"));
        }
    }
}
