/*
 * A form that pairs a line-numbered text listing with a 3D view and drives both with test input.
 * On load, the 3D view fills the right panel and the list is filled from a text file. The first
 * button starts a timer that feeds generated points into the view. The second button moves a
 * colored highlight down the list one row per click, wrapping at the end. The list's own selection
 * is cleared at once, so only that highlight shows.
 */
namespace ELSAREL.LorsaTix
{
    using OpenGL;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class CNCMoniForm : Form
    {
        private Show3DGL show3dgl;
        /// <summary>
        /// Point counter for timer1_Tick, kept between 0 and 100.
        /// </summary>
        private int moninum;
        /// <summary>
        /// X offset added to moninum, raised by 10 each time moninum wraps.
        /// </summary>
        private int incback;
        /// <summary>
        /// Row highlighted by the previous button2_Click, turned back to white on the next click.
        /// </summary>
        private int lastidx;
        /// <summary>
        /// Index of the next row to highlight.
        /// </summary>
        private int selectnum;
        private IContainer components;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private ListView listView1;
        private ColumnHeader columnHeader11;
        private ColumnHeader columnHeader12;
        private Button button1;
        private Timer timer1;
        private Button button2;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CNCMoniForm()
        {
            this.show3dgl = new Show3DGL(true);
            this.moninum = 0;
            this.incback = 10;
            this.lastidx = 0;
            this.selectnum = 0;
            this.components = null;
            this.InitializeComponent();
            // Must follow InitializeComponent, because listView1 does not exist before it runs.
            DoubleBufferListView.DoubleBufferedListView(this.listView1, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button1_Click(object sender, EventArgs e)
        {
            this.show3dgl.DisplayLength(0);
            this.timer1.Enabled = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetAllListViewItems(string filePath, ListView lv)
        {
            ListViewItem item = null;
            // A relative path resolves against the current working directory. Rows are appended,
            // not replaced, and each holds a 0-based line number followed by the line text; an
            // empty file adds no rows.
            StreamReader reader = File.OpenText(filePath);
            string str = reader.ReadLine();
            int num = 0;
            while (str != null)
            {
                item = new ListViewItem();
                item.SubItems[0].Text = num.ToString();
                num++;
                item.SubItems.Add(str);
                lv.Items.Add(item);
                str = reader.ReadLine();
            }
            reader.Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new Container();
            this.splitContainer1 = new SplitContainer();
            this.splitContainer2 = new SplitContainer();
            this.listView1 = new ListView();
            this.columnHeader11 = new ColumnHeader();
            this.columnHeader12 = new ColumnHeader();
            this.button1 = new Button();
            this.timer1 = new Timer(this.components);
            this.button2 = new Button();
            ((ISupportInitialize) this.splitContainer1).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize) this.splitContainer2).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            base.SuspendLayout();
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(799, 0x1be);
            this.splitContainer1.SplitterDistance = 0x198;
            this.splitContainer1.TabIndex = 0;
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.listView1);
            this.splitContainer2.Panel2.Controls.Add(this.button2);
            this.splitContainer2.Panel2.Controls.Add(this.button1);
            this.splitContainer2.Size = new System.Drawing.Size(0x198, 0x1be);
            this.splitContainer2.SplitterDistance = 0xd8;
            this.splitContainer2.TabIndex = 0;
            this.listView1.Columns.AddRange(new ColumnHeader[] { this.columnHeader11, this.columnHeader12 });
            this.listView1.Dock = DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(0x198, 0xd8);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new EventHandler(this.listView1_SelectedIndexChanged);
            this.columnHeader11.Width = 0x2d;
            this.columnHeader12.Width = 0x143;
            this.button1.Location = new System.Drawing.Point(0x19, 0x23);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(0x4b, 0x17);
            this.button1.TabIndex = 0;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            this.button2.Location = new System.Drawing.Point(0x87, 0x23);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(0x4b, 0x17);
            this.button2.TabIndex = 1;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(799, 0x1be);
            base.Controls.Add(this.splitContainer1);
            base.Name = "CNCMoniForm";
            this.Text = "CNCMoniForm";
            base.Load += new EventHandler(this.CNCMoniForm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            ((ISupportInitialize) this.splitContainer1).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize) this.splitContainer2).EndInit();
            this.splitContainer2.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView view2 = (ListView) sender;
            // Clearing every selection leaves button2's background color as the only visible row
            // marker.
            view2.SelectedItems.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void timer1_Tick(object sender, EventArgs e)
        {
            for (int i = 0; i < 100; i++)
            {
                this.moninum++;
                // Example: moninum 100 becomes 101, resets to 0, and incback goes from 10 to 20,
                // so the next point is (20, 0, 0). moninum / 5 is integer division, so 7 gives 1.
                if (this.moninum > 100)
                {
                    this.moninum = 0;
                    this.incback += 10;
                }
                this.show3dgl.AddPoint(1, (float) (this.moninum + this.incback), (float) (this.moninum * 1.5), (float) (this.moninum / 5));
            }
            this.show3dgl.Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button2_Click(object sender, EventArgs e)
        {
            if (this.listView1.Items.Count == 0)
            {
                return;
            }
            if (this.lastidx < this.listView1.Items.Count)
            {
                this.listView1.Items[this.lastidx].BackColor = Color.White;
            }
            // With 3 rows, the fourth click finds selectnum at 3, wraps to row 0 and turns row 2
            // back to white.
            if (this.selectnum >= this.listView1.Items.Count)
            {
                this.selectnum = 0;
            }
            this.lastidx = this.selectnum;
            this.listView1.EnsureVisible(this.selectnum);
            this.listView1.Items[this.selectnum].BackColor = Color.CornflowerBlue;
            this.selectnum++;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CNCMoniForm_Load(object sender, EventArgs e)
        {
            this.show3dgl.Location = new System.Drawing.Point(0, 0);
            this.show3dgl.Dock = DockStyle.Fill;
            this.show3dgl.Visible = true;
            // The 3D view is added here, docked to fill the right panel of splitContainer1, which
            // InitializeComponent leaves empty.
            this.splitContainer1.Panel2.Controls.Add(this.show3dgl);
            this.GetAllListViewItems("原点复归.txt", this.listView1);
        }
    }
}
