// Stand-in for DockPanel Suite 1.x (WeifenLuo.WinFormsUI): DockPanel, DocumentStyles, DeserializeDockContent.
// Only the members LorsaTix calls, in plain WinForms: a centre area of document tabs and three side areas
// (left, right, bottom) of tabs behind splitters; the layout is saved to and restored from an XML file.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;

namespace WeifenLuo.WinFormsUI
{
    public enum DocumentStyles
    {
        DockingMdi,
        SystemMdi
    }

    public delegate IDockContent DeserializeDockContent(string persistString);

    public class DockPanel : Panel, IMessageFilter
    {
        private const double SidePortion = 0.25;

        private readonly Panel documentArea = new Panel();
        private readonly TabControl documents, left, right, bottom;
        private readonly Splitter leftSplitter, rightSplitter, bottomSplitter;
        private readonly List<DockContent> contents = new List<DockContent>();
        private readonly ContextMenuStrip tabMenu = new ContextMenuStrip();
        private DockContent menuContent;
        private IDockContent activeDocument;
        private DockContent mdiDocument;

        public DockPanel()
        {
            DockBottomPortion = SidePortion;
            documents = NewArea(DockStyle.Fill);
            documentArea.Dock = DockStyle.Fill;
            documentArea.Controls.Add(documents);
            documents.SelectedIndexChanged += delegate { SelectedTabChanged(documents); };
            Controls.Add(documentArea);
            bottom = NewArea(DockStyle.Bottom);
            bottomSplitter = NewSplitter(DockStyle.Bottom);
            left = NewArea(DockStyle.Left);
            leftSplitter = NewSplitter(DockStyle.Left);
            right = NewArea(DockStyle.Right);
            rightSplitter = NewSplitter(DockStyle.Right);
            // Controls dock from the last one added: right and left run the full height, bottom lies between them.
            Controls.AddRange(new Control[] { bottomSplitter, bottom, leftSplitter, left, rightSplitter, right });
            tabMenu.Items.Add("Close", null, delegate { if (menuContent != null) menuContent.DockHandler.Close(); });
            tabMenu.Opening += OnTabMenuOpening;
            UpdateAreas();
            Application.AddMessageFilter(this);
        }

        public DocumentStyles DocumentStyle { get; set; }

        // Height of the bottom area: a fraction of the panel when below 1, else pixels.
        public double DockBottomPortion { get; set; }

        // No content auto-hides here; the panel keeps what it is given.
        public IDockContent ActiveAutoHideContent { get; set; }

        public IDockContent ActiveDocument
        {
            get { return activeDocument; }
        }

        public event EventHandler ActiveDocumentChanged;

        internal DockContent ActiveContent { get; private set; }

        private TabControl NewArea(DockStyle dock)
        {
            TabControl area = new TabControl();
            area.Dock = dock;
            area.ShowToolTips = true;
            area.ContextMenuStrip = tabMenu;
            area.Selected += delegate { SelectedTabChanged(area); };
            return area;
        }

        private static Splitter NewSplitter(DockStyle dock)
        {
            Splitter splitter = new Splitter();
            splitter.Dock = dock;
            return splitter;
        }

        private TabControl AreaOf(DockState state)
        {
            switch (state)
            {
                case DockState.Document: return documents;
                case DockState.DockLeft: return left;
                case DockState.DockRight: return right;
                case DockState.DockBottom: return bottom;
                default: throw new ArgumentException("Cannot dock a content as " + state, "dockState");
            }
        }

        // Puts a content in the area of the state (Hidden: takes it out of sight but keeps it in the panel).
        internal void Place(DockContent content, DockState state)
        {
            if (content.DockPanel != this)
            {
                if (content.DockPanel != null) content.DockPanel.Remove(content);
                content.DockPanel = this;
                contents.Add(content);
                content.FormClosed += OnContentClosed;
                content.Enter += OnContentEnter;
            }
            TabControl area = state == DockState.Hidden ? null : AreaOf(state);
            if (content.Page.Parent is TabControl old && old != area) old.TabPages.Remove(content.Page);
            content.DockState = state;
            if (area != null) content.ShownState = state;
            if (area == null)
            {
                content.Visible = false;
                if (ActiveContent == content) ActiveContent = null;
                if (mdiDocument == content) mdiDocument = null;
            }
            else
            {
                content.TopLevel = false;
                if (state == DockState.Document && DocumentStyle == DocumentStyles.SystemMdi)
                {
                    content.FormBorderStyle = FormBorderStyle.Sizable;
                    content.Dock = DockStyle.None;
                    documentArea.Controls.Add(content);
                }
                else
                {
                    content.FormBorderStyle = FormBorderStyle.None;
                    content.Dock = DockStyle.Fill;
                    content.Page.Text = content.TabText;
                    content.Page.Controls.Add(content);
                    if (content.Page.Parent != area) area.TabPages.Add(content.Page);
                }
                content.Visible = true;
            }
            UpdateAreas();
            if (area != null) ActivateContent(content);
            else UpdateActiveDocument();
        }

        internal void ActivateContent(DockContent content)
        {
            if (content.Parent == documentArea) mdiDocument = content;
            else ((TabControl)content.Page.Parent).SelectedTab = content.Page;
            content.BringToFront();
            content.Focus();
            ActiveContent = content;
            UpdateActiveDocument();
        }

        private void Remove(DockContent content)
        {
            if (content.Page.Parent is TabControl area) area.TabPages.Remove(content.Page);
            content.FormClosed -= OnContentClosed;
            content.Enter -= OnContentEnter;
            contents.Remove(content);
            content.DockPanel = null;
            if (ActiveContent == content) ActiveContent = null;
            if (mdiDocument == content) mdiDocument = null;
            UpdateAreas();
            UpdateActiveDocument();
        }

        private void OnContentClosed(object sender, FormClosedEventArgs e)
        {
            DockContent content = (DockContent)sender;
            Remove(content);
            content.DockState = DockState.Unknown;
        }

        private void OnContentEnter(object sender, EventArgs e)
        {
            DockContent content = (DockContent)sender;
            if (content.Parent == documentArea) mdiDocument = content;
            ActiveContent = content;
            UpdateActiveDocument();
        }

        // A mouse press in a content activates it, as the focus hook of DockPanel Suite does. Mono raises no Enter on a
        // form inside another form (.NET does when the click takes the focus there), so the content gets it here.
        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            if (m.Msg == 0x201 || m.Msg == 0x204)
                for (Control c = Control.FromChildHandle(m.HWnd); c != null; c = c.Parent)
                    if (c is DockContent content && content.DockPanel == this)
                    {
                        if (content != ActiveContent) content.RaiseEnter();
                        OnContentEnter(content, EventArgs.Empty);
                        break;
                    }
            return false;
        }

        private void SelectedTabChanged(TabControl area)
        {
            DockContent old = ActiveContent;
            if (area.SelectedTab != null) ActiveContent = (DockContent)area.SelectedTab.Tag;
            // A clicked tab takes the focus to its content on .NET, which raises its Enter; Mono does not.
            if (ActiveContent != old && Control.MouseButtons != MouseButtons.None) ActiveContent.RaiseEnter();
            UpdateActiveDocument();
        }

        private void UpdateActiveDocument()
        {
            IDockContent document = mdiDocument;
            if (document == null && documents.SelectedTab != null) document = (DockContent)documents.SelectedTab.Tag;
            if (document == activeDocument) return;
            activeDocument = document;
            ActiveDocumentChanged?.Invoke(this, EventArgs.Empty);
        }

        // A side area (and its splitter) shows while it holds a tab and opens at its portion of the panel.
        private void UpdateAreas()
        {
            ShowArea(left, leftSplitter, Width * SidePortion);
            ShowArea(right, rightSplitter, Width * SidePortion);
            ShowArea(bottom, bottomSplitter, DockBottomPortion < 1 ? Height * DockBottomPortion : DockBottomPortion);
        }

        private static void ShowArea(TabControl area, Splitter splitter, double size)
        {
            bool show = area.TabPages.Count > 0;
            if (show && !area.Visible)
            {
                if (area.Dock == DockStyle.Bottom) area.Height = (int)size;
                else area.Width = (int)size;
            }
            area.Visible = show;
            splitter.Visible = show;
        }

        private void OnTabMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            menuContent = null;
            TabControl area = (TabControl)tabMenu.SourceControl;
            Point p = area.PointToClient(Cursor.Position);
            for (int i = 0; i < area.TabCount; i++)
                if (area.GetTabRect(i).Contains(p)) menuContent = (DockContent)area.TabPages[i].Tag;
            e.Cancel = menuContent == null;
        }

        // Writes which contents the panel holds and in which state, each by its persist string (its type name).
        public void SaveAsXml(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("DockPanel");
            root.SetAttribute("DockBottomPortion", DockBottomPortion.ToString(CultureInfo.InvariantCulture));
            doc.AppendChild(root);
            foreach (DockContent content in contents)
            {
                XmlElement item = doc.CreateElement("Content");
                item.SetAttribute("PersistString", content.GetType().ToString());
                item.SetAttribute("DockState", content.DockState.ToString());
                root.AppendChild(item);
            }
            doc.Save(fileName);
        }

        // Shows again each content of the file that the callback gives for its persist string, in its saved state.
        public void LoadFromXml(string fileName, DeserializeDockContent deserializeContent)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            XmlElement root = doc.DocumentElement;
            DockBottomPortion = double.Parse(root.GetAttribute("DockBottomPortion"), CultureInfo.InvariantCulture);
            foreach (XmlElement item in root.GetElementsByTagName("Content"))
            {
                DockState state = (DockState)Enum.Parse(typeof(DockState), item.GetAttribute("DockState"));
                IDockContent content = deserializeContent(item.GetAttribute("PersistString"));
                if (content != null) Place(content.DockHandler.Content, state);
            }
        }
    }
}
