/*
 * A dialog that lets the user choose which power-loss retention areas of one PLC to zero, then
 * calls PLC.ClearHoldMem for each choice. A single instance is reused through GetInstance until it
 * is disposed. Each load rebuilds the check list: T and C each appear as one item, or as their
 * detailed segments when the station's setting for that area is 65535, and "All" is always the
 * last item. Checking or unchecking "All" sets every other item to match, and unchecking any other
 * item also unchecks "All".
 */
using ELSAREL.LorsaTix.Common;
using ELSAREL.LorsaTix.PLCforms;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ELSAREL.LorsaTix.WinForms
{
	public class ClearNoElecStoreForm : Form
	{
		private PLC thisPLC;

		private static ClearNoElecStoreForm _instance;

		/// <summary>
		/// The designer's item texts, captured on the first load; entry i names HoldMemEnum value i
		/// for the segments 5 to 16, and the last entry names "All".
		/// </summary>
		private string[] RawItems;

		private IContainer components;

		private Button OKButton;

		private Button CancelButton;

		private CheckedListBox ItemsCheckedListBox;

		public static ClearNoElecStoreForm GetInstance(PLC mPLC)
		{
			// A new dialog is created only if none exists or the old one was disposed; a live
			// instance keeps the PLC it was first created with.
			if (ClearNoElecStoreForm._instance == null || ClearNoElecStoreForm._instance.IsDisposed)
			{
				ClearNoElecStoreForm._instance = new ClearNoElecStoreForm(mPLC);
			}
			return ClearNoElecStoreForm._instance;
		}

		private ClearNoElecStoreForm(PLC mPLC)
		{
            InitializeComponent();
            thisPLC = mPLC;
        }

		private void OKButton_Click(object sender, EventArgs e)
		{
            // The button is disabled and the wait cursor shown while the writes run on the UI
            // thread.
            OKButton.Enabled = false;
            Application.UseWaitCursor = true;
            // When the last item ("All") is checked, a single ClearHoldMem(All) call clears D
            // through S and the other checks are ignored.
            if (ItemsCheckedListBox.CheckedItems.IndexOf(ItemsCheckedListBox.Items[ItemsCheckedListBox.Items.Count - 1]) > -1)
			{
				thisPLC.ClearHoldMem(HoldMemEnum.All);
			}
			else
			{
				foreach (var checkedItems in this.ItemsCheckedListBox.CheckedItems)
				{
					int index = ItemsCheckedListBox.Items.IndexOf(checkedItems);
					// Each checked item is cleared by the HoldMemEnum value stored in its
					// ItemStruct.
					if (index != ItemsCheckedListBox.Items.Count - 1)
					{
						ItemStruct itemStruct = (ItemStruct)ItemsCheckedListBox.Items[index];
						thisPLC.ClearHoldMem((HoldMemEnum)itemStruct.Value);
					}
				}
			}
            OKButton.Enabled = true;
            Application.UseWaitCursor = false;
        }

		private void MakeANewChecking(CheckState c)
		{
			// Stops before the last item, so "All" itself is left as the user set it.
			for (int i = 0; i < this.ItemsCheckedListBox.Items.Count - 1; i++)
			{
				this.ItemsCheckedListBox.SetItemCheckState(i, c);
			}
		}

		private void ItemsCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// The handler is detached while it changes other items, so those changes do not call
			// it again, and it is reattached at the end.
			this.ItemsCheckedListBox.ItemCheck -= new ItemCheckEventHandler(this.ItemsCheckedListBox_ItemCheck);
			if (e.Index == this.ItemsCheckedListBox.Items.Count - 1)
			{
				this.MakeANewChecking(e.NewValue);
			}
			else if (e.NewValue == CheckState.Unchecked)
			{
				// ItemCheck fires before an item's state changes; unchecking any single item also
				// unchecks "All".
				this.ItemsCheckedListBox.SetItemCheckState(this.ItemsCheckedListBox.Items.Count - 1, e.NewValue);
			}
			this.ItemsCheckedListBox.ItemCheck += new ItemCheckEventHandler(this.ItemsCheckedListBox_ItemCheck);
		}

		private void ClearNoElecStoreForm_Load(object sender, EventArgs e)
		{
			// The texts are captured only once, because the list is cleared and refilled on every
			// load after that.
			if (this.RawItems == null)
			{
				this.RawItems = new string[this.ItemsCheckedListBox.Items.Count];
				for (int idx = 0; idx < this.RawItems.Length; idx++)
				{
					this.RawItems[idx] = this.ItemsCheckedListBox.Items[idx].ToString();
				}
			}
			bool downCounter = false;
			bool upCounter = false;
			// Index 2 is the T entry of HoldMem; 65535 there replaces the single T item with
			// segments 5 to 11.
			if ((ushort)thisPLC.Data.HoldMem[2] == 65535)
			{
				downCounter = true;
			}
			if ((ushort)thisPLC.Data.HoldMem[3] == 65535)
			{
				upCounter = true;
			}
			ItemsCheckedListBox.Items.Clear();
			ItemStruct tmpItem = default(ItemStruct);
			tmpItem.Name = StrconstC.strM[14];
			tmpItem.Value = HoldMemEnum.D;
			this.ItemsCheckedListBox.Items.Add(tmpItem);
			tmpItem.Name = StrconstC.strM[18];
			tmpItem.Value = HoldMemEnum.M;
			this.ItemsCheckedListBox.Items.Add(tmpItem);
			if (!downCounter)
			{
				tmpItem.Name = StrconstC.strT[14];
				tmpItem.Value = HoldMemEnum.T;
				this.ItemsCheckedListBox.Items.Add(tmpItem);
			}
			if (!upCounter)
			{
				tmpItem.Name = StrconstC.strC[14];
				tmpItem.Value = HoldMemEnum.C;
				this.ItemsCheckedListBox.Items.Add(tmpItem);
			}
			tmpItem.Name = StrconstC.strS[14];
			tmpItem.Value = HoldMemEnum.S;
			this.ItemsCheckedListBox.Items.Add(tmpItem);
			int i;
			if (downCounter)
			{
				// Segment item i carries HoldMemEnum value i, so ClearHoldMem can find that
				// segment's bounds in DetailHoldMem.
				for (i = 5; i < 12; i++)
				{
					tmpItem.Name = this.RawItems[i];
					tmpItem.Value = (HoldMemEnum)i;
					this.ItemsCheckedListBox.Items.Add(tmpItem);
				}
			}
			if (upCounter)
			{
				for (i = 12; i < 17; i++)
				{
					tmpItem.Name = this.RawItems[i];
					tmpItem.Value = (HoldMemEnum)i;
					this.ItemsCheckedListBox.Items.Add(tmpItem);
				}
			}
			// "All" must stay last, because OKButton_Click, MakeANewChecking and the ItemCheck
			// handler all treat the last index as "All".
			tmpItem.Name = this.RawItems[this.RawItems.Length - 1];
			tmpItem.Value = HoldMemEnum.All;
			this.ItemsCheckedListBox.Items.Add(tmpItem);
		}

        protected override void Dispose(bool disposing)
		{
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClearNoElecStoreForm));
			this.OKButton = new System.Windows.Forms.Button();
			this.CancelButton = new System.Windows.Forms.Button();
			this.ItemsCheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.SuspendLayout();
			this.OKButton.AccessibleDescription = null;
			this.OKButton.AccessibleName = null;
			resources.ApplyResources(this.OKButton, "OKButton");
			this.OKButton.BackgroundImage = null;
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Font = null;
			this.OKButton.Name = "OKButton";
			this.OKButton.UseVisualStyleBackColor = true;
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			this.CancelButton.AccessibleDescription = null;
			this.CancelButton.AccessibleName = null;
			resources.ApplyResources(this.CancelButton, "CancelButton");
			this.CancelButton.BackgroundImage = null;
			this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButton.Font = null;
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.UseVisualStyleBackColor = true;
			this.ItemsCheckedListBox.AccessibleDescription = null;
			this.ItemsCheckedListBox.AccessibleName = null;
			resources.ApplyResources(this.ItemsCheckedListBox, "ItemsCheckedListBox");
			this.ItemsCheckedListBox.BackgroundImage = null;
			this.ItemsCheckedListBox.CheckOnClick = true;
			this.ItemsCheckedListBox.Font = null;
			this.ItemsCheckedListBox.FormattingEnabled = true;
			this.ItemsCheckedListBox.Items.AddRange(new object[]
			{
				resources.GetString("ItemsCheckedListBox.Items"),
				resources.GetString("ItemsCheckedListBox.Items1"),
				resources.GetString("ItemsCheckedListBox.Items2"),
				resources.GetString("ItemsCheckedListBox.Items3"),
				resources.GetString("ItemsCheckedListBox.Items4"),
				resources.GetString("ItemsCheckedListBox.Items5"),
				resources.GetString("ItemsCheckedListBox.Items6"),
				resources.GetString("ItemsCheckedListBox.Items7"),
				resources.GetString("ItemsCheckedListBox.Items8"),
				resources.GetString("ItemsCheckedListBox.Items9"),
				resources.GetString("ItemsCheckedListBox.Items10"),
				resources.GetString("ItemsCheckedListBox.Items11"),
				resources.GetString("ItemsCheckedListBox.Items12"),
				resources.GetString("ItemsCheckedListBox.Items13"),
				resources.GetString("ItemsCheckedListBox.Items14"),
				resources.GetString("ItemsCheckedListBox.Items15"),
				resources.GetString("ItemsCheckedListBox.Items16"),
				resources.GetString("ItemsCheckedListBox.Items17")
			});
			this.ItemsCheckedListBox.MultiColumn = true;
			this.ItemsCheckedListBox.Name = "ItemsCheckedListBox";
			this.ItemsCheckedListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ItemsCheckedListBox_ItemCheck);
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.ItemsCheckedListBox);
			this.Controls.Add(this.CancelButton);
			this.Controls.Add(this.OKButton);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ClearNoElecStoreForm";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.ClearNoElecStoreForm_Load);
			this.ResumeLayout(false);
		}
	}
}
