// Stand-in for the Office-style Ribbon control (System.Windows.Forms.Ribbon*): Ribbon, RibbonTab, RibbonPanel,
// the orb drop-down and the quick access toolbar. Only the members LorsaTix calls, in plain WinForms: a strip of tab
// headers (after the orb button) above the selected tab's panels, each panel a group box holding a strip of its items.
using System;
using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms
{
    public class RibbonTabCollection : RibbonCollection<RibbonTab>
    {
    }

    public class RibbonPanelCollection : RibbonCollection<RibbonPanel>
    {
    }

    public class RibbonTab : Component
    {
        private string text;

        internal Action Changed = delegate { };

        public RibbonTab()
        {
            Panels = new RibbonPanelCollection();
        }

        public RibbonPanelCollection Panels { get; }

        public object Tag { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value; Changed(); }
        }
    }

    public class RibbonPanel : Component
    {
        private string text;
        private bool enabled = true;

        internal Action Changed = delegate { };

        // The group box that shows this panel now, if any.
        internal Control View;

        public RibbonPanel()
        {
            Items = new RibbonItemCollection();
        }

        public RibbonItemCollection Items { get; }

        public object Tag { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value; Changed(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; if (View != null && !View.IsDisposed) View.Enabled = value; }
        }
    }

    public class RibbonOrbDropDown : ContextMenuStrip
    {
        public RibbonOrbDropDown()
        {
            MenuItems = new RibbonItemCollection();
        }

        public int BorderRoundness { get; set; }

        public RibbonItemCollection MenuItems { get; }
    }

    // The drop-down of a minimized ribbon's tab. Mono's Close leaves a shown drop-down holding the keyboard, so a
    // dialog opened from one of its buttons gets no keys; Escape dismisses it wholly, on Mono as on .NET.
    internal class RibbonPopup : ToolStripDropDown
    {
        public void Dismiss()
        {
            ProcessDialogKey(Keys.Escape);
        }
    }

    public class Ribbon : Control
    {
        private readonly ToolStrip header = new ToolStrip();
        private readonly ToolStripButton orb = new ToolStripButton("File");
        private readonly FlowLayoutPanel body = new FlowLayoutPanel();
        private readonly RibbonPopup popup = new RibbonPopup();
        private RibbonTab selected;
        private bool minimized;
        private bool dirty;

        public Ribbon()
        {
            Dock = DockStyle.Top;
            OrbDropDown = new RibbonOrbDropDown();
            QuickAcessToolbar = new RibbonQuickAccessToolbar();
            Tabs = new RibbonTabCollection();
            Tabs.Changed = Changed;
            TabSpacing = 6;
            header.Dock = DockStyle.Top;
            header.GripStyle = ToolStripGripStyle.Hidden;
            orb.Click += delegate { ShowOrbDropDown(); };
            body.Dock = DockStyle.Fill;
            body.WrapContents = false;
            body.AutoScroll = true;
            Controls.Add(body);
            Controls.Add(header);
            Changed();
        }

        public RibbonTabCollection Tabs { get; }

        public RibbonOrbDropDown OrbDropDown { get; }

        public RibbonQuickAccessToolbar QuickAcessToolbar { get; }

        public Image OrbImage
        {
            get { return orb.Image; }
            set { orb.Image = value; orb.DisplayStyle = value == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.Image; }
        }

        // Spacing in pixels between the tab headers.
        public int TabSpacing { get; set; }

        // A minimized ribbon shows only its tab headers; a click on one drops its panels down.
        public bool Minimized
        {
            get { return minimized; }
            set { minimized = value; Changed(); }
        }

        // Any change of tabs, panels or items rebuilds the ribbon once, when it has a window.
        private void Changed()
        {
            foreach (RibbonTab tab in Tabs)
            {
                tab.Changed = Changed;
                tab.Panels.Changed = Changed;
                foreach (RibbonPanel panel in tab.Panels)
                {
                    panel.Changed = Changed;
                    panel.Items.Changed = Changed;
                }
            }
            if (dirty) return;
            dirty = true;
            if (IsHandleCreated) BeginInvoke((Action)Rebuild);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Rebuild();
        }

        private void Rebuild()
        {
            if (!dirty) return;
            dirty = false;
            if (!Tabs.Contains(selected)) selected = Tabs.Count > 0 ? Tabs[0] : null;
            header.Items.Clear();
            header.Items.Add(orb);
            foreach (RibbonTab tab in Tabs)
            {
                ToolStripButton tabButton = new ToolStripButton(tab.Text);
                tabButton.Checked = tab == selected && !minimized;
                tabButton.Margin = new Padding(TabSpacing, 1, 0, 2);
                RibbonTab clicked = tab;
                tabButton.Click += delegate { SelectTab(clicked); };
                header.Items.Add(tabButton);
            }
            while (body.Controls.Count > 0) body.Controls[0].Dispose();
            if (selected != null)
                foreach (RibbonPanel panel in selected.Panels) body.Controls.Add(NewPanelView(panel));
            body.Dock = minimized ? DockStyle.None : DockStyle.Fill;
            if (minimized) Controls.Remove(body);
            else Controls.Add(body);
            body.BringToFront();
            body.Height = BodyHeight();
            PerformLayout();
        }

        // The panels' height, known once their strips are laid out.
        private int BodyHeight()
        {
            int height = 0;
            foreach (Control view in body.Controls) height = Math.Max(height, view.PreferredSize.Height + view.Margin.Vertical);
            return height + body.Padding.Vertical + SystemInformation.HorizontalScrollBarHeight;
        }

        // The ribbon is as high as its header, and its panels when it is not minimized.
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int height = header.Height + (minimized ? 0 : BodyHeight());
            if (Height != height) Height = height;
        }

        private Control NewPanelView(RibbonPanel panel)
        {
            GroupBox group = new GroupBox();
            group.Text = panel.Text;
            group.Enabled = panel.Enabled;
            group.AutoSize = true;
            group.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ToolStrip strip = new ToolStrip();
            strip.Dock = DockStyle.None;
            strip.GripStyle = ToolStripGripStyle.Hidden;
            strip.CanOverflow = false;
            strip.Location = new Point(3, 16);
            foreach (RibbonItem item in panel.Items) strip.Items.Add(item.CreateView(false));
            strip.ItemClicked += delegate { if (minimized) popup.Dismiss(); };
            group.Controls.Add(strip);
            group.Size = group.PreferredSize;
            panel.View = group;
            return group;
        }

        private void SelectTab(RibbonTab tab)
        {
            selected = tab;
            dirty = true;
            Rebuild();
            if (!minimized) return;
            popup.Items.Clear();
            ToolStripControlHost host = new ToolStripControlHost(body);
            host.AutoSize = false;
            host.Size = new Size(Width, body.Height);
            popup.Items.Add(host);
            popup.Show(this, new Point(0, header.Height));
        }

        // The orb opens a menu of OrbDropDown.MenuItems.
        private void ShowOrbDropDown()
        {
            OrbDropDown.Items.Clear();
            foreach (RibbonItem item in OrbDropDown.MenuItems) OrbDropDown.Items.Add(item.CreateView(true));
            OrbDropDown.Show(this, new Point(0, header.Height));
        }
    }
}
