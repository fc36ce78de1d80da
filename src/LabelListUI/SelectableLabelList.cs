/*
 * Turns a Panel into a vertical list of clickable labels with one selection at a time.
 * SetItemCount adds or removes labels at the end of the list. Label_Click highlights the clicked
 * label, records SelectedIndex and raises SelectionChanged. Panel_Resize keeps every label as wide
 * as the panel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LabelListUI
{
    internal class SelectableLabelList
    {
        private Panel panel;
        private List<Label> labels;
        private Label selectedLabel;
        /// <summary>
        /// -1 means nothing is selected.
        /// </summary>
        public int SelectedIndex;
        private int itemCount;
        private string labelPrefix;
        public IndexChangedHandler SelectionChanged;
        public delegate void IndexChangedHandler(int index);
        
        public SelectableLabelList(Panel container, string prefix)
        {
            labelPrefix = prefix;
            panel = container;
            labels = new List<Label>();
            SelectedIndex = -1;
            panel.Resize += new EventHandler(Panel_Resize);
        }
        
        /// <summary>
        /// Only acts while nothing is selected, so it sets a first selection but never moves an
        /// existing one.
        /// </summary>
        public void SelectIndex(int index)
        {
            if (SelectedIndex == -1 && index < itemCount)
            {
                Label_Click(labels[index], null);
            }
        }
        
        public void SetItemCount(int count)
        {
            if (itemCount < count)
            {
                for (int i = itemCount; i < count; i++)
                {
                    AddLabel();
                }
                itemCount = count;
            }
            else if (itemCount > count)
            {
                // Removes from the end of both lists, which relies on the panel's last controls
                // being these labels.
                for (int i = count; i < itemCount; i++)
                {
                    labels.RemoveAt(labels.Count - 1);
                    panel.Controls.RemoveAt(panel.Controls.Count - 1);
                }
                itemCount = count;
                // If the selected label was removed, the selection moves to item 0 and
                // SelectionChanged is raised. With a count of zero, nothing ends up selected.
                if (SelectedIndex >= count)
                {
                    SelectedIndex = -1;
                    selectedLabel = null;
                    SelectIndex(0);
                }
            }
        }
        
        private void AddLabel()
        {
            Label label = new Label();
            // Numbering starts at one: the third label reads prefix + "3" and sits at y = 3 + 2 *
            // 20 = 43.
            label.Text = labelPrefix + (labels.Count + 1);
            label.Location = new System.Drawing.Point(2, 3 + labels.Count * 20);
            label.Size = new System.Drawing.Size(panel.Width - 6, 20);
            label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            label.Click += new System.EventHandler(Label_Click);
            labels.Add(label);
            panel.Controls.Add(label);
        }
        
        private void Panel_Resize(object sender, EventArgs e)
        {
            int width = panel.Width - 6;
            for (int i = 0; i < labels.Count; i++)
            {
                labels[i].Width = width;
            }
        }
        
        private void Label_Click(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            if (selectedLabel != null)
            {
                // Clicking the label that is already selected does nothing, so the same index is
                // never reported twice.
                if (selectedLabel == label) return;
                selectedLabel.BackColor = System.Drawing.Color.White;
                selectedLabel.ForeColor = System.Drawing.Color.Black;
            }
            selectedLabel = label;
            selectedLabel.BackColor = System.Drawing.SystemColors.Highlight;
            selectedLabel.ForeColor = System.Drawing.Color.White;
            int index = labels.IndexOf(selectedLabel);
            SelectedIndex = index;
            if (SelectionChanged != null)
            {
                // The index is boxed into an object array and passed to every handler on the
                // delegate.
                SelectionChanged.DynamicInvoke(new object[] { index });
            }
        }

    }
}
