/*
 * A single reusable tool-window dialog for reviewing, adding, editing and deleting SDO node
 * entries, then writing them back to the caller's SDOObjects on OK. GetInstance keeps the caller's
 * object and the result of Copy_SDOObj in static fields, and every button acts on that second
 * object. OkButton_Click hands its node list to the caller's object, while button4 closes without
 * doing so. After each change ShowListView1 rebuilds every row in list order, so a row's position
 * equals the node's index in SDONodeList, which the edit and delete handlers rely on.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace CanOpen
{
    public class SDOConfig : Form
    {
        private System.ComponentModel.IContainer components;

        private GroupBox groupBox1;

        private ListView SDOListView;

        private ColumnHeader columnHeader2;

        private ColumnHeader columnHeader3;

        private ColumnHeader columnHeader4;

        private ColumnHeader columnHeader5;

        private Button AddButton;

        private Button EditButton;

        private Button DelButton;

        private Button OkButton;

        private Button button4;

        /// <summary>
        /// Receives the edited node list on OK; being static, it is replaced by every GetInstance
        /// call, even while the dialog is open.
        /// </summary>
        private static SDOObjects originalSDOObjects;

        /// <summary>
        /// The object that add, edit and delete act on; the static constructor makes it non-null
        /// before any GetInstance call.
        /// </summary>
        private static SDOObjects editSDOObjects;

        /// <summary>
        /// Shared across calls and recreated only when null or disposed.
        /// </summary>
        private static SDOConfig instance;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SDOConfig));
            groupBox1 = new GroupBox();
            SDOListView = new ListView();
            columnHeader2 = new ColumnHeader();
            columnHeader3 = new ColumnHeader();
            columnHeader4 = new ColumnHeader();
            columnHeader5 = new ColumnHeader();
            AddButton = new Button();
            EditButton = new Button();
            DelButton = new Button();
            OkButton = new Button();
            button4 = new Button();
            groupBox1.SuspendLayout();
            SuspendLayout();
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Controls.Add(SDOListView);
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            resources.ApplyResources(SDOListView, "SDOListView");
            SDOListView.Columns.AddRange(new ColumnHeader[] { columnHeader2, columnHeader3, columnHeader4, columnHeader5 });
            SDOListView.FullRowSelect = true;
            SDOListView.GridLines = true;
            SDOListView.HideSelection = false;
            SDOListView.Name = "SDOListView";
            SDOListView.UseCompatibleStateImageBehavior = false;
            SDOListView.View = View.Details;
            resources.ApplyResources(columnHeader2, "columnHeader2");
            resources.ApplyResources(columnHeader3, "columnHeader3");
            resources.ApplyResources(columnHeader4, "columnHeader4");
            resources.ApplyResources(columnHeader5, "columnHeader5");
            resources.ApplyResources(AddButton, "AddButton");
            AddButton.Name = "AddButton";
            AddButton.UseVisualStyleBackColor = true;
            AddButton.Click += AddButton_Click;
            resources.ApplyResources(EditButton, "EditButton");
            EditButton.Name = "EditButton";
            EditButton.UseVisualStyleBackColor = true;
            EditButton.Click += EditButton_Click;
            resources.ApplyResources(DelButton, "DelButton");
            DelButton.Name = "DelButton";
            DelButton.UseVisualStyleBackColor = true;
            DelButton.Click += DelButton_Click;
            resources.ApplyResources(OkButton, "OkButton");
            OkButton.Name = "OkButton";
            OkButton.UseVisualStyleBackColor = true;
            OkButton.Click += OkButton_Click;
            resources.ApplyResources(button4, "button4");
            button4.Name = "button4";
            button4.UseVisualStyleBackColor = true;
            button4.Click += button4_Click;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.Silver;
            Controls.Add(button4);
            Controls.Add(OkButton);
            Controls.Add(DelButton);
            Controls.Add(EditButton);
            Controls.Add(AddButton);
            Controls.Add(groupBox1);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            Name = "SDOConfig";
            ShowInTaskbar = false;
            Load += SDOConfig_Load;
            groupBox1.ResumeLayout(false);
            ResumeLayout(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SDOConfig GetInstance(SDOObjects pSDOObjects)
        {
            // A disposed form cannot be shown again, so a fresh one is built once the previous
            // instance has been disposed.
            if (instance == null || instance.IsDisposed)
            {
                instance = new SDOConfig();
            }
            // Reassigned even when the instance is reused, so each call starts from the caller's
            // current data and drops edits never confirmed with OK.
            originalSDOObjects = pSDOObjects;
            editSDOObjects = pSDOObjects.Copy_SDOObj();
            return instance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SDOConfig()
        {
            components = null;
            InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddButton_Click(object sender, EventArgs e)
        {
            // Gives the node form a list to append to when the object has none.
            if (editSDOObjects.SDONodeList == null)
            {
                editSDOObjects.SDONodeList = new System.Collections.Generic.List<SDONode>();
            }
            // Add passes true and 0, whereas EditButton_Click passes false and the selected row
            // index.
            SDONodeForm.GetInstance(editSDOObjects, true, 0).ShowDialog();
            ShowListView1();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SDOConfig_Load(object sender, EventArgs e)
        {
            ShowListView1();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowListView1()
        {
            string text = "";
            int i = 0;
            // Rebuilds every row from scratch so row positions track list indices after any insert
            // or removal.
            SDOListView.Items.Clear();
            for (i = 0; i < editSDOObjects.SDONodeList.Count; i++)
            {
                SDONode node = editSDOObjects.SDONodeList[i];
                // Example: Index 0x1017 with SubIndex 0 shows as "0x1017" and "0x00"; X4 and X2
                // pad to at least that many digits and never truncate.
                text = string.Format("0x{0:X4}", node.Index);
                ListViewItem item = new ListViewItem(text);
                item.Tag = node;
                text = string.Format("0x{0:X2}", node.SubIndex);
                ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem(item, text);
                item.SubItems.Add(subItem);
                text = node.DataLength.ToString();
                subItem = new ListViewItem.ListViewSubItem(item, text);
                item.SubItems.Add(subItem);
                text = GetDataToString(node.Data);
                subItem = new ListViewItem.ListViewSubItem(item, text);
                item.SubItems.Add(subItem);
                SDOListView.Items.Add(item);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDataToString(byte[] pData)
        {
            string result = "";
            if (pData == null) return result;
            for (int i = 0; i < pData.Length; i++)
            {
                string hex = string.Format("{0:X2}", pData[i]);
                // Each byte gets a leading space, so {0x01, 0xAB} gives " 01 AB"; an empty array
                // gives "".
                result = result + " " + hex;
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditButton_Click(object sender, EventArgs e)
        {
            if (SDOListView.SelectedItems.Count == 0)
            {
                return;
            }
            // Only the first selected row is used; its index is the node's position in
            // SDONodeList.
            int index = SDOListView.SelectedItems[0].Index;
            SDONodeForm.GetInstance(editSDOObjects, false, index).ShowDialog();
            ShowListView1();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OkButton_Click(object sender, EventArgs e)
        {
            // Only the node list is carried over; no other member of the caller's object is set
            // here.
            originalSDOObjects.SDONodeList = editSDOObjects.SDONodeList;
            Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button4_Click(object sender, EventArgs e)
        {
            // Closes without writing back; the edits stay in editSDOObjects until the next
            // GetInstance replaces it.
            Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DelButton_Click(object sender, EventArgs e)
        {
            if (SDOListView.SelectedItems.Count == 0)
            {
                return;
            }
            int index = SDOListView.SelectedItems[0].Index;
            editSDOObjects.SDONodeList.RemoveAt(index);
            ShowListView1();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static SDOConfig()
        {
            editSDOObjects = new SDOObjects();
            instance = null;
        }
    }
}
