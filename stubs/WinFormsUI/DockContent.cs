// Stand-in for DockPanel Suite 1.x (WeifenLuo.WinFormsUI): DockContent, IDockContent, DockContentHandler, DockState.
// Only the members LorsaTix calls; a content is a Form that its DockPanel places in a tab of one of its areas.
using System;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI
{
    public enum DockState
    {
        Unknown,
        Document,
        DockLeft,
        DockBottom,
        DockRight,
        Hidden
    }

    public interface IDockContent
    {
        DockContentHandler DockHandler { get; }
    }

    public class DockContentHandler
    {
        internal DockContentHandler(DockContent content)
        {
            Content = content;
        }

        internal DockContent Content { get; }

        // Brings the content to the front of its area and gives it the focus.
        public void Activate()
        {
            if (Content.DockPanel != null && !Content.IsHidden)
                Content.DockPanel.ActivateContent(Content);
        }

        // What the close command of a tab does: hide when HideOnClose, else close the form.
        internal void Close()
        {
            if (Content.HideOnClose) Content.Hide();
            else Content.Close();
        }
    }

    public class DockContent : Form, IDockContent
    {
        private string tabText;
        private string toolTipText;

        public DockContent()
        {
            DockHandler = new DockContentHandler(this);
            Page = new TabPage();
            Page.Tag = this;
            TextChanged += delegate { Page.Text = TabText; };
        }

        public DockContentHandler DockHandler { get; }

        // The tab that carries the content in a docking area.
        internal TabPage Page { get; }

        internal DockPanel DockPanel { get; set; }

        public DockState DockState { get; internal set; }

        // The area the content was last shown in.
        internal DockState ShownState { get; set; }

        public bool HideOnClose { get; set; }

        public bool IsHidden
        {
            get { return DockState == DockState.Unknown || DockState == DockState.Hidden; }
        }

        public bool IsActivated
        {
            get { return DockPanel != null && !IsHidden && DockPanel.ActiveContent == this; }
        }

        public string TabText
        {
            get { return string.IsNullOrEmpty(tabText) ? Text : tabText; }
            set { tabText = value; Page.Text = TabText; }
        }

        public string ToolTipText
        {
            get { return toolTipText; }
            set { toolTipText = value; Page.ToolTipText = value ?? ""; }
        }

        public void Show(DockPanel dockPanel, DockState dockState)
        {
            dockPanel.Place(this, dockState);
        }

        // Shows the content again where it was last shown; a content not in a panel is shown as a form.
        public new void Show()
        {
            if (DockPanel != null) DockPanel.Place(this, ShownState);
            else base.Show();
        }

        public new void Hide()
        {
            if (DockPanel != null) DockPanel.Place(this, DockState.Hidden);
            else base.Hide();
        }

        public new void Activate()
        {
            DockHandler.Activate();
        }

        internal void RaiseEnter()
        {
            OnEnter(EventArgs.Empty);
        }
    }
}
