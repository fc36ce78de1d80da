/*
 * Edits the list of objects mapped into one PDO through a single reused window. GetInstance stores
 * the device info, a working object from Copy_PDOObj and the passed object in static fields, and
 * Load reads them to fill the left list with every mappable object and the right list with the
 * current mapping. Add and delete change only the working object's list and redraw the right list.
 * OK assigns that list onto the passed object, while Cancel closes without assigning it. A search
 * box jumps through the left list by index or name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CanOpen
{
    public class PDOMapping : Form
    {
        private List<CanOpenInfo.SupportedInfo> supportedInfoList = new List<CanOpenInfo.SupportedInfo>();
        /// <summary>
        /// Static, so every instance shares these; GetInstance must run before the form loads
        /// because Load reads them.
        /// </summary>
        private static CanOpenInfo canOpenInfo = null;
        private static PDOObjects PDO_Objects = null;
        private static PDOObjects Orig_PDO_Objects = null;
        private static string PDOShowName = null;


        /// <summary>
        /// Cached window, recreated only when absent or disposed, so repeated calls return the same
        /// form.
        /// </summary>
        private static PDOMapping form_PDOMapping = null;

        public PDOMapping()
        {
            components = null;
            InitializeComponent();
        }

        private void PDOMapping_Load(object sender, EventArgs e)
        { 
            supportedInfoList.Clear();
            ShowListView2();
            ShowListView1();
        }

        /// <summary>
        /// Reuses or recreates the window, then overwrites the shared state even when the form is
        /// already open; the lists are rebuilt only by Load or by calling the ShowListView methods.
        /// </summary>
        public static PDOMapping GetInstance(CanOpenInfo pCanOInfo, PDOObjects pPDOObjects, string pShowName)
        {
            if ((form_PDOMapping == null) || form_PDOMapping.IsDisposed)
            {
                form_PDOMapping = new PDOMapping();
            }
            canOpenInfo = pCanOInfo;
            PDO_Objects = pPDOObjects.Copy_PDOObj();
            Orig_PDO_Objects = pPDOObjects;
            PDOShowName = pShowName;
            return form_PDOMapping;
        }

        /// <summary>
        /// Fills the left list with one row per entry of canOpenInfo.PDOObjList: index as four
        /// lowercase hex digits, sub-index in decimal, access type and name. Each row's Tag holds
        /// the list entry itself, so adding can reuse that object.
        /// </summary>
        public void ShowListView2()
        {
            string show_text = "";
             ListViewItem.ListViewSubItem list_subItem;
            CanOpenInfo.SupportedInfo supportedInfo = null;

            this.chooseListViw.Items.Clear();
            for (int i = 0; i < canOpenInfo.PDOObjList.Count; i++)
            {
                supportedInfo = canOpenInfo.PDOObjList[i].GetSupportedInfo();
                show_text = supportedInfo.Index.ToString("x4");
                ListViewItem list_Item = new ListViewItem(show_text);
                list_Item.Tag = canOpenInfo.PDOObjList[i];

                show_text = supportedInfo.SubIndex.ToString();
                ListViewItem.ListViewSubItem lw_subItem = new ListViewItem.ListViewSubItem(list_Item, show_text);
                list_Item.SubItems.Add(lw_subItem);

                show_text = supportedInfo.AccessType;
                list_subItem= new ListViewItem.ListViewSubItem(list_Item, show_text);
                list_Item.SubItems.Add(list_subItem);

                show_text = supportedInfo.ParameterName;
                list_subItem = new ListViewItem.ListViewSubItem(list_Item, show_text);
                list_Item.SubItems.Add(list_subItem);
                this.chooseListViw.Items.Add(list_Item);
            }

            // Shows the working object's index offset by 0x200 as four hex digits, e.g. 0x1600
            // gives "1800".
            this.idtextBox.Text = (PDO_Objects.ObjectIndex + 0x200).ToString("x4");
            this.txt_PDOName.Text = PDOShowName;
        }

        /// <summary>
        /// Rebuilds the right list from the working object's ObjectIndexList; when that list is
        /// null the view is only cleared.
        /// </summary>
        public void ShowListView1()
        {
            string show_text = "";
            this.selectedListView.Items.Clear();
            if (PDO_Objects.ObjectIndexList != null)
            {
                for (int i = 0; i < PDO_Objects.ObjectIndexList.Count; i++ )
                {
                    PDOObjects pdO_objects = PDO_Objects.ObjectIndexList[i];
                    // Entries without supported info are skipped, so the visible row count can be
                    // lower than the list count.
                    if (pdO_objects.pSupportedInfo == null)
                        continue;

                    CanOpenInfo.SupportedInfo supportedInfo = pdO_objects.GetSupportedInfo();
                    show_text = supportedInfo.Index.ToString("x4");
                    ListViewItem list_item = new ListViewItem(show_text);
                    // Tag stores the position in ObjectIndexList rather than the row number, so
                    // deletion still hits the right entry after skipped rows.
                    list_item.Tag = i;

                    // Unlike the left list, the sub-index here is four hex digits, so 10 shows as
                    // "000a".
                    show_text = supportedInfo.SubIndex.ToString("x4");
                    ListViewItem.ListViewSubItem list_subItem = new ListViewItem.ListViewSubItem(list_item, show_text);
                    list_item.SubItems.Add(list_subItem);

                    // The access column is left blank in this list.
                    show_text = "";
                    list_subItem = new ListViewItem.ListViewSubItem(list_item, show_text);
                    list_item.SubItems.Add(list_subItem);

                    show_text = supportedInfo.ParameterName;
                    list_subItem = new ListViewItem.ListViewSubItem(list_item, show_text);
                    list_item.SubItems.Add(list_subItem);

                    this.selectedListView.Items.Add(list_item);
                }
            }
            
        }

        /// <summary>
        /// Handles both the add button and a double-click on the left list. Appends the selected
        /// row's object, the same reference held in PDOObjList, to the working mapping, then
        /// removes that last entry again if GetDataTypeByte now reports more than 8, e.g. a result
        /// of 10 undoes the add and shows the message.
        /// </summary>
        private void addBtn_DoubleClick(object sender, System.EventArgs e)
        {
            if (this.chooseListViw.SelectedItems.Count == 0)
                return;

            int index = this.chooseListViw.SelectedItems[0].Index;
            PDOObjects pdoObject = new PDOObjects();
            pdoObject = (PDOObjects)this.chooseListViw.Items[index].Tag;

            PDO_Objects.ObjectIndexList.Add(pdoObject);
            if (Convert.ToInt32(PDO_Objects.GetDataTypeByte()) > 8)
            {
                PDO_Objects.ObjectIndexList.RemoveAt(PDO_Objects.ObjectIndexList.Count-1);
                MessageBox.Show(MasterConfigForm.Lang.AddFailDataLen8);
            }
            ShowListView1();
        }

        /// <summary>
        /// Removes the working-list entry whose position is stored in the first selected row's Tag;
        /// this list allows several selected rows, but only the first is removed.
        /// </summary>
        private void delBtn_DoubleClick(object sender, System.EventArgs e)
        {
            if (this.selectedListView.SelectedItems.Count == 0)
                return;

            int index = (int)this.selectedListView.SelectedItems[0].Tag;
            PDO_Objects.ObjectIndexList.RemoveAt(index);
            ShowListView1();
        }

        /// <summary>
        /// Lets the Delete key in the right list act as the delete button.
        /// </summary>
        private void delBtn_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                delBtn_DoubleClick(sender, e);
        }

        /// <summary>
        /// Assigns the working list reference onto the passed object, then closes; Cancel skips
        /// this assignment.
        /// </summary>
        private void okBtn_Click(object sender, EventArgs e)
        {
            Orig_PDO_Objects.ObjectIndexList = PDO_Objects.ObjectIndexList;
            Close();
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <param name="startItemIndex">起始item的索引</param>
        private bool FindTextInListViaw(int startItemIndex)
        {
            // Searches left-list rows from startItemIndex to the end, ignoring case: a row matches
            // when its index text equals the search text exactly or its name column contains it.
            // The first match is selected, scrolled to the top and focused, and true is returned;
            // false means no row matched. An empty search text matches the first row searched,
            // since every string contains the empty string.
            int i = startItemIndex;
            string show_text = "";
            string find_text = this.findtextbox.Text.Trim().ToUpper();
            for (; i < this.chooseListViw.Items.Count; i++)
            {
                ListViewItem item = this.chooseListViw.Items[i];

                show_text = item.Text.ToUpper(); //index
                if (String.Equals(show_text, find_text))
                {
                    this.chooseListViw.Items[i].Selected = true;
                    this.chooseListViw.TopItem = item;
                    this.chooseListViw.Focus();
                    return true;
                }

                // Column 3 holds the parameter name filled in by ShowListView2.
                show_text = item.SubItems[3].Text.ToUpper();    //function
                if (show_text.Contains(find_text))
                {
                    this.chooseListViw.Items[i].Selected = true;
                    this.chooseListViw.TopItem = item;
                    this.chooseListViw.Focus();
                    return true;
                }

            }
            return false;
        }

        /// <summary>
        /// Enter searches from the row after the current selection, then wraps to row 0 if nothing
        /// is found, e.g. with row 5 selected it tries rows 6 onward, then restarts at 0.
        /// </summary>
        private void findtextbox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int start_index = 0;
                if(this.chooseListViw.SelectedItems.Count!=0)
                    start_index = this.chooseListViw.SelectedItems[0].Index+1;
                if (!FindTextInListViaw(start_index))
                {
                    FindTextInListViaw(0);
                }
            }
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox infoGroupBox;
        private System.Windows.Forms.TextBox txt_PDOName;
        private System.Windows.Forms.TextBox idtextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox chooseGroupBox;
        private System.Windows.Forms.ListView chooseListViw;
        private System.Windows.Forms.ColumnHeader chooseIndexColumn;
        private System.Windows.Forms.ColumnHeader chooseSubIndexColumn;
        private System.Windows.Forms.ColumnHeader chooseAccessColumn;
        private System.Windows.Forms.ColumnHeader chooseNameColumn;
        private System.Windows.Forms.GroupBox selectedGroupBox;
        private System.Windows.Forms.ListView selectedListView;
        private System.Windows.Forms.ColumnHeader selectedIndexColumn;
        private System.Windows.Forms.ColumnHeader selectedSubIndexColumn;
        private System.Windows.Forms.ColumnHeader selectedAccessColumn;
        private System.Windows.Forms.ColumnHeader selectedNameColumn;
        private System.Windows.Forms.Button addBtn;
        private System.Windows.Forms.Button delBtn;
        private System.Windows.Forms.Button okBtn;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.TextBox findtextbox;
        private System.Windows.Forms.Label findLabel;

        /// <summary>
        /// Releases the component container only when called for managed disposal, then lets the
        /// base form clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls with text and layout from the form's resources; the left list allows
        /// one selection and routes double-clicks to the add handler, the buttons share handlers
        /// with the lists, and Load triggers the initial fill.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PDOMapping));
            this.infoGroupBox = new System.Windows.Forms.GroupBox();
            this.findtextbox = new System.Windows.Forms.TextBox();
            this.findLabel = new System.Windows.Forms.Label();
            this.txt_PDOName = new System.Windows.Forms.TextBox();
            this.idtextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.chooseGroupBox = new System.Windows.Forms.GroupBox();
            this.chooseListViw = new System.Windows.Forms.ListView();
            this.chooseIndexColumn = new System.Windows.Forms.ColumnHeader();
            this.chooseSubIndexColumn = new System.Windows.Forms.ColumnHeader();
            this.chooseAccessColumn = new System.Windows.Forms.ColumnHeader();
            this.chooseNameColumn = new System.Windows.Forms.ColumnHeader();
            this.selectedGroupBox = new System.Windows.Forms.GroupBox();
            this.selectedListView = new System.Windows.Forms.ListView();
            this.selectedIndexColumn = new System.Windows.Forms.ColumnHeader();
            this.selectedSubIndexColumn = new System.Windows.Forms.ColumnHeader();
            this.selectedAccessColumn = new System.Windows.Forms.ColumnHeader();
            this.selectedNameColumn = new System.Windows.Forms.ColumnHeader();
            this.addBtn = new System.Windows.Forms.Button();
            this.delBtn = new System.Windows.Forms.Button();
            this.okBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.infoGroupBox.SuspendLayout();
            this.chooseGroupBox.SuspendLayout();
            this.selectedGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // infoGroupBox
            // 
            resources.ApplyResources(this.infoGroupBox, "infoGroupBox");
            this.infoGroupBox.Controls.Add(this.findtextbox);
            this.infoGroupBox.Controls.Add(this.findLabel);
            this.infoGroupBox.Controls.Add(this.txt_PDOName);
            this.infoGroupBox.Controls.Add(this.idtextBox);
            this.infoGroupBox.Controls.Add(this.label1);
            this.infoGroupBox.Controls.Add(this.label2);
            this.infoGroupBox.Name = "infoGroupBox";
            this.infoGroupBox.TabStop = false;
            // 
            // findtextbox
            // 
            resources.ApplyResources(this.findtextbox, "findtextbox");
            this.findtextbox.Name = "findtextbox";
            this.findtextbox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.findtextbox_KeyDown);
            // 
            // findLabel
            // 
            resources.ApplyResources(this.findLabel, "findLabel");
            this.findLabel.Name = "findLabel";
            // 
            // txt_PDOName
            // 
            resources.ApplyResources(this.txt_PDOName, "txt_PDOName");
            this.txt_PDOName.Name = "txt_PDOName";
            this.txt_PDOName.ReadOnly = true;
            // 
            // idtextBox
            // 
            resources.ApplyResources(this.idtextBox, "idtextBox");
            this.idtextBox.Name = "idtextBox";
            this.idtextBox.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // chooseGroupBox
            // 
            resources.ApplyResources(this.chooseGroupBox, "chooseGroupBox");
            this.chooseGroupBox.Controls.Add(this.chooseListViw);
            this.chooseGroupBox.Name = "chooseGroupBox";
            this.chooseGroupBox.TabStop = false;
            // 
            // chooseListViw
            // 
            resources.ApplyResources(this.chooseListViw, "chooseListViw");
            this.chooseListViw.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chooseIndexColumn,
            this.chooseSubIndexColumn,
            this.chooseAccessColumn,
            this.chooseNameColumn});
            this.chooseListViw.FullRowSelect = true;
            this.chooseListViw.GridLines = true;
            this.chooseListViw.HideSelection = false;
            this.chooseListViw.MultiSelect = false;
            this.chooseListViw.Name = "chooseListViw";
            this.chooseListViw.UseCompatibleStateImageBehavior = false;
            this.chooseListViw.View = System.Windows.Forms.View.Details;
            this.chooseListViw.DoubleClick += new System.EventHandler(this.addBtn_DoubleClick);
            // 
            // chooseIndexColumn
            // 
            resources.ApplyResources(this.chooseIndexColumn, "chooseIndexColumn");
            // 
            // chooseSubIndexColumn
            // 
            resources.ApplyResources(this.chooseSubIndexColumn, "chooseSubIndexColumn");
            // 
            // chooseAccessColumn
            // 
            resources.ApplyResources(this.chooseAccessColumn, "chooseAccessColumn");
            // 
            // chooseNameColumn
            // 
            resources.ApplyResources(this.chooseNameColumn, "chooseNameColumn");
            // 
            // selectedGroupBox
            // 
            resources.ApplyResources(this.selectedGroupBox, "selectedGroupBox");
            this.selectedGroupBox.Controls.Add(this.selectedListView);
            this.selectedGroupBox.Name = "selectedGroupBox";
            this.selectedGroupBox.TabStop = false;
            // 
            // selectedListView
            // 
            resources.ApplyResources(this.selectedListView, "selectedListView");
            this.selectedListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.selectedIndexColumn,
            this.selectedSubIndexColumn,
            this.selectedAccessColumn,
            this.selectedNameColumn});
            this.selectedListView.FullRowSelect = true;
            this.selectedListView.GridLines = true;
            this.selectedListView.HideSelection = false;
            this.selectedListView.Name = "selectedListView";
            this.selectedListView.UseCompatibleStateImageBehavior = false;
            this.selectedListView.View = System.Windows.Forms.View.Details;
            this.selectedListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.delBtn_KeyDown);
            // 
            // selectedIndexColumn
            // 
            resources.ApplyResources(this.selectedIndexColumn, "selectedIndexColumn");
            // 
            // selectedSubIndexColumn
            // 
            resources.ApplyResources(this.selectedSubIndexColumn, "selectedSubIndexColumn");
            // 
            // selectedAccessColumn
            // 
            resources.ApplyResources(this.selectedAccessColumn, "selectedAccessColumn");
            // 
            // selectedNameColumn
            // 
            resources.ApplyResources(this.selectedNameColumn, "selectedNameColumn");
            // 
            // addBtn
            // 
            resources.ApplyResources(this.addBtn, "addBtn");
            this.addBtn.Name = "addBtn";
            this.addBtn.UseVisualStyleBackColor = true;
            this.addBtn.Click += new System.EventHandler(this.addBtn_DoubleClick);
            // 
            // delBtn
            // 
            resources.ApplyResources(this.delBtn, "delBtn");
            this.delBtn.Name = "delBtn";
            this.delBtn.UseVisualStyleBackColor = true;
            this.delBtn.Click += new System.EventHandler(this.delBtn_DoubleClick);
            // 
            // okBtn
            // 
            resources.ApplyResources(this.okBtn, "okBtn");
            this.okBtn.Name = "okBtn";
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // cancelBtn
            // 
            resources.ApplyResources(this.cancelBtn, "cancelBtn");
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // PDOMapping
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.delBtn);
            this.Controls.Add(this.addBtn);
            this.Controls.Add(this.selectedGroupBox);
            this.Controls.Add(this.chooseGroupBox);
            this.Controls.Add(this.infoGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "PDOMapping";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.PDOMapping_Load);
            this.infoGroupBox.ResumeLayout(false);
            this.infoGroupBox.PerformLayout();
            this.chooseGroupBox.ResumeLayout(false);
            this.selectedGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
