// Stand-in for ICSharpCode.TextEditor (namespace ICSharpCode.TextEditor.Document): the document of a text editor,
// its lines, folding and highlighting strategy. Only the members LorsaTix calls; the text lives in the editor's box.
using System;
using System.Collections.Generic;

namespace ICSharpCode.TextEditor.Document
{
    public interface ISegment
    {
        int Offset { get; }

        int Length { get; }
    }

    // A line of the document: where it starts and its length without the line break.
    public class LineSegment : ISegment
    {
        internal LineSegment(int offset, int length)
        {
            Offset = offset;
            Length = length;
        }

        public int Offset { get; }

        public int Length { get; }
    }

    public interface IDocument
    {
        int TotalNumberOfLines { get; }

        bool ReadOnly { get; set; }

        IHighlightingStrategy HighlightingStrategy { get; set; }

        FoldingManager FoldingManager { get; }

        LineSegment GetLineSegment(int lineNumber);

        string GetText(int offset, int length);

        string GetText(ISegment segment);
    }

    public enum FoldType
    {
        Unspecified,
        MemberBody,
        Region,
        TypeBody
    }

    public class FoldMarker
    {
        /// <summary>
        /// In this stub the document argument is ignored and the marker keeps only lines and
        /// columns. The library's marker uses the document to turn them into offsets.
        /// </summary>
        public FoldMarker(IDocument document, int startLine, int startColumn, int endLine, int endColumn, FoldType foldType, string foldText)
        {
            StartLine = startLine;
            StartColumn = startColumn;
            EndLine = endLine;
            EndColumn = endColumn;
            FoldType = foldType;
            FoldText = foldText;
        }

        public int StartLine { get; }

        public int StartColumn { get; }

        public int EndLine { get; }

        public int EndColumn { get; }

        public FoldType FoldType { get; }

        public string FoldText { get; }
    }

    public interface IFoldingStrategy
    {
        List<FoldMarker> GenerateFoldMarkers(IDocument document, string fileName, object parseInformation);
    }

    // Keeps the fold markers that its strategy finds in the document.
    public class FoldingManager
    {
        private readonly IDocument document;

        internal FoldingManager(IDocument document)
        {
            this.document = document;
            FoldMarker = new List<FoldMarker>();
        }

        public IFoldingStrategy FoldingStrategy { get; set; }

        public List<FoldMarker> FoldMarker { get; private set; }

        public void UpdateFoldings(string fileName, object parseInfo)
        {
            FoldMarker = FoldingStrategy == null ? new List<FoldMarker>() : FoldingStrategy.GenerateFoldMarkers(document, fileName, parseInfo);
        }
    }

    public interface IHighlightingStrategy
    {
        string Name { get; }
    }

    public class DefaultHighlightingStrategy : IHighlightingStrategy
    {
        public DefaultHighlightingStrategy(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    // A plain text box colours nothing: the strategy only carries the name of the language.
    public static class HighlightingStrategyFactory
    {
        public static IHighlightingStrategy CreateHighlightingStrategy(string name)
        {
            return new DefaultHighlightingStrategy(name);
        }
    }

    // The document over the text of the editor's text area; lines end at \r\n, \n or \r.
    internal class TextAreaDocument : IDocument
    {
        private readonly TextArea textArea;

        internal TextAreaDocument(TextArea textArea)
        {
            this.textArea = textArea;
            FoldingManager = new FoldingManager(this);
        }

        public bool ReadOnly
        {
            get { return textArea.ReadOnly; }
            set { textArea.ReadOnly = value; }
        }

        public IHighlightingStrategy HighlightingStrategy { get; set; }

        public FoldingManager FoldingManager { get; }

        public int TotalNumberOfLines
        {
            get { return Lines().Count; }
        }

        public LineSegment GetLineSegment(int lineNumber)
        {
            return Lines()[lineNumber];
        }

        public string GetText(int offset, int length)
        {
            return textArea.Text.Substring(offset, length);
        }

        public string GetText(ISegment segment)
        {
            return GetText(segment.Offset, segment.Length);
        }

        internal List<LineSegment> Lines()
        {
            string text = textArea.Text;
            List<LineSegment> lines = new List<LineSegment>();
            int start = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] != '\r' && text[i] != '\n') continue;
                lines.Add(new LineSegment(start, i - start));
                if (text[i] == '\r' && i + 1 < text.Length && text[i + 1] == '\n') i++;
                start = i + 1;
            }
            lines.Add(new LineSegment(start, text.Length - start));
            return lines;
        }
    }
}
