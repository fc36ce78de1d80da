// Stand-in for the Office-style Ribbon control (System.Windows.Forms.Ribbon*): the items and their collections.
// Only the members LorsaTix calls. Each item is shown by a ToolStrip item that the Ribbon makes from it.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms
{
    public enum RibbonButtonStyle
    {
        Normal,
        SplitDropDown
    }

    public enum RibbonArrowDirection
    {
        Down,
        Left
    }

    public enum RibbonElementSizeMode
    {
        Compact,
        Large
    }

    // A collection that tells its owner when it changes, so that the Ribbon shows what it holds.
    public class RibbonCollection<T> : Collection<T>
    {
        internal Action Changed = delegate { };

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed();
        }
    }

    public class RibbonItemCollection : RibbonCollection<RibbonItem>
    {
    }

    public abstract class RibbonItem : Component
    {
        private string text;
        private Image image;
        private string toolTip;
        private bool isChecked;
        private bool enabled = true;

        // The ToolStrip item that shows this item now, if any.
        internal ToolStripItem View;

        public object Tag { get; set; }

        /// <summary>
        /// AltKey, ToolTipTitle and ToolTipImage are only stored in this stub and never reach the
        /// view, whose tooltip shows just ToolTip. The library shows tooltip titles and images.
        /// </summary>
        public string AltKey { get; set; }

        public string ToolTipTitle { get; set; }

        public Image ToolTipImage { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value; if (View != null) View.Text = value; }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; if (View != null) View.Image = ShownImage; }
        }

        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value; if (View != null) View.ToolTipText = value; }
        }

        public bool Checked
        {
            get { return isChecked; }
            set { isChecked = value; if (View != null) SetChecked(View, value); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; if (View != null) View.Enabled = value; }
        }

        public event EventHandler Click;

        public event MouseEventHandler MouseMove;

        public event MouseEventHandler MouseLeave;

        public event MouseEventHandler MouseUp;

        internal virtual Image ShownImage
        {
            get { return image; }
        }

        private static void SetChecked(ToolStripItem view, bool value)
        {
            if (view is ToolStripButton button) button.Checked = value;
            else if (view is ToolStripMenuItem menuItem) menuItem.Checked = value;
        }

        // Makes the ToolStrip item that shows this item, in a ribbon panel or in a menu.
        internal ToolStripItem CreateView(bool inMenu)
        {
            View = NewView(inMenu);
            View.Text = text;
            View.Image = ShownImage;
            View.ToolTipText = toolTip;
            View.Enabled = enabled;
            SetChecked(View, isChecked);
            if (View is ToolStripSplitButton split) split.ButtonClick += delegate { Click?.Invoke(this, EventArgs.Empty); };
            else View.Click += delegate { Click?.Invoke(this, EventArgs.Empty); };
            View.MouseMove += (s, e) => MouseMove?.Invoke(this, ToRibbon(e));
            View.MouseLeave += delegate { MouseLeave?.Invoke(this, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0)); };
            View.MouseUp += (s, e) => MouseUp?.Invoke(this, ToRibbon(e));
            (this as RibbonButton)?.FillDropDown();
            return View;
        }

        internal virtual ToolStripItem NewView(bool inMenu)
        {
            return new ToolStripButton();
        }

        // Mouse positions are given in the coordinates of the control that holds the ribbon item's strip.
        private MouseEventArgs ToRibbon(MouseEventArgs e)
        {
            Point p = new Point(View.Bounds.X + e.X, View.Bounds.Y + e.Y);
            Control strip = View.Owner;
            Control ribbon = strip;
            while (ribbon != null && !(ribbon is Ribbon)) ribbon = ribbon.Parent;
            if (strip != null && ribbon != null) p = ribbon.PointToClient(strip.PointToScreen(p));
            return new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
        }
    }

    public class RibbonSeparator : RibbonItem
    {
        internal override ToolStripItem NewView(bool inMenu)
        {
            return new ToolStripSeparator();
        }
    }

    public class RibbonButton : RibbonItem
    {
        public RibbonButton()
        {
            DropDownItems = new RibbonItemCollection();
            DropDownItems.Changed = FillDropDown;
            MaxSizeMode = RibbonElementSizeMode.Large;
        }

        public RibbonButton(string text) : this()
        {
            Text = text;
        }

        public Image SmallImage { get; set; }

        public RibbonButtonStyle Style { get; set; }

        /// <summary>
        /// DropDownArrowDirection, DropDownArrowSize and MinSizeMode are only stored in this stub
        /// and change no view. The library draws the arrow with them and lets a button shrink to
        /// MinSizeMode.
        /// </summary>
        public RibbonArrowDirection DropDownArrowDirection { get; set; }

        public Size DropDownArrowSize { get; set; }

        public RibbonElementSizeMode MaxSizeMode { get; set; }

        public RibbonElementSizeMode MinSizeMode { get; set; }

        public RibbonItemCollection DropDownItems { get; }

        // A compact button shows its small image beside its text, a large one its image above its text.
        internal override Image ShownImage
        {
            get { return MaxSizeMode == RibbonElementSizeMode.Compact && SmallImage != null ? SmallImage : Image; }
        }

        internal override ToolStripItem NewView(bool inMenu)
        {
            ToolStripDropDownItem dropDown;
            if (inMenu)
                dropDown = new ToolStripMenuItem();
            else if (Style == RibbonButtonStyle.SplitDropDown)
                dropDown = new ToolStripSplitButton();
            else
            {
                ToolStripButton button = new ToolStripButton();
                SetLayout(button);
                return button;
            }
            SetLayout(dropDown);
            return dropDown;
        }

        // The drop-down shows what DropDownItems holds, each time it changes.
        internal void FillDropDown()
        {
            if (!(View is ToolStripDropDownItem dropDown)) return;
            dropDown.DropDownItems.Clear();
            foreach (RibbonItem item in DropDownItems) dropDown.DropDownItems.Add(item.CreateView(true));
        }

        private void SetLayout(ToolStripItem view)
        {
            bool large = MaxSizeMode == RibbonElementSizeMode.Large && !(view is ToolStripMenuItem);
            view.TextImageRelation = large ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
            view.ImageScaling = ToolStripItemImageScaling.None;
        }
    }

    public class RibbonOrbMenuItem : RibbonButton
    {
    }

    public class RibbonQuickAccessToolbar : RibbonItem
    {
    }
}
