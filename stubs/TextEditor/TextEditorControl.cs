// Stand-in for ICSharpCode.TextEditor (namespace ICSharpCode.TextEditor): TextEditorControl, its text area, caret
// and selection, and TextLocation. Only the members LorsaTix calls, over a plain multi-line WinForms text box.
using System;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;

namespace ICSharpCode.TextEditor
{
    public struct TextLocation
    {
        public TextLocation(int column, int line)
        {
            Column = column;
            Line = line;
        }

        public int Column { get; }

        public int Line { get; }
    }

    /// <summary>
    /// This TextArea is a WinForms TextBox, so it has TextBox members such as SelectionStart and
    /// Select. ICSharpCode's TextArea is a Control that draws its own text and has none of them.
    /// </summary>
    public class TextArea : TextBox
    {
        internal TextArea()
        {
            Multiline = true;
            AcceptsTab = true;
            AcceptsReturn = true;
            WordWrap = false;
            ScrollBars = ScrollBars.Both;
            Dock = DockStyle.Fill;
        }

        internal TextAreaDocument Document { get; set; }

        internal int OffsetOf(TextLocation location)
        {
            return Document.GetLineSegment(location.Line).Offset + location.Column;
        }

        internal TextLocation LocationOf(int offset)
        {
            int line = 0;
            foreach (LineSegment segment in Document.Lines())
            {
                if (offset <= segment.Offset + segment.Length) return new TextLocation(offset - segment.Offset, line);
                line++;
            }
            return new TextLocation(0, line - 1);
        }
    }

    // The caret is where the text box's selection starts.
    public class Caret
    {
        private readonly TextArea textArea;

        internal Caret(TextArea textArea)
        {
            this.textArea = textArea;
        }

        public TextLocation Position
        {
            get { return textArea.LocationOf(textArea.SelectionStart); }
            set { textArea.Select(textArea.OffsetOf(value), 0); }
        }

        public int Line
        {
            get { return Position.Line; }
        }
    }

    public class SelectionManager
    {
        private readonly TextArea textArea;

        internal SelectionManager(TextArea textArea)
        {
            this.textArea = textArea;
        }

        public void SetSelection(TextLocation startPosition, TextLocation endPosition)
        {
            int start = textArea.OffsetOf(startPosition);
            textArea.Select(start, textArea.OffsetOf(endPosition) - start);
        }
    }

    public class TextAreaControl : Panel
    {
        internal TextAreaControl(TextArea textArea)
        {
            TextArea = textArea;
            Caret = new Caret(textArea);
            SelectionManager = new SelectionManager(textArea);
            Controls.Add(textArea);
        }

        public TextArea TextArea { get; }

        public Caret Caret { get; }

        public SelectionManager SelectionManager { get; }
    }

    public class TextEditorControl : UserControl
    {
        private readonly TextArea textArea = new TextArea();

        public TextEditorControl()
        {
            TextAreaDocument document = new TextAreaDocument(textArea);
            textArea.Document = document;
            Document = document;
            ActiveTextAreaControl = new TextAreaControl(textArea);
            ActiveTextAreaControl.Dock = DockStyle.Fill;
            Controls.Add(ActiveTextAreaControl);
            Encoding = Encoding.UTF8;
            textArea.TextChanged += delegate { OnTextChanged(EventArgs.Empty); };
        }

        public IDocument Document { get; }

        public TextAreaControl ActiveTextAreaControl { get; }

        // Encoding of the files the editor would load or save; the text box holds the text itself.
        public Encoding Encoding { get; set; }

        // A text box has no vertical ruler to show.
        public bool ShowVRuler { get; set; }

        public override string Text
        {
            get { return textArea.Text; }
            set { textArea.Text = value; }
        }
    }
}
