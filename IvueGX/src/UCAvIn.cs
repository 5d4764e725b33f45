/*
 * Lets the user move items between an available list and an included list and reorder the included
 * one. Add and Remove run the same move logic in opposite directions, and the two selection
 * handlers decide which buttons are enabled, so the up and down handlers can assume one valid
 * selected item.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IvueGX
{
    public partial class UCAvIn : UserControl
    {
        #region Public class vars

		public System.Windows.Forms.ListBox listBoxAvailable;
		public System.Windows.Forms.ListBox listBoxIncluded;

		#endregion

		#region Private class vars

		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonRemove;
		private System.Windows.Forms.Button buttonUp;
		private System.Windows.Forms.Button buttonDown;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components = null;

		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public UCAvIn()
        {
            InitializeComponent();
		}

        #region Private Methods called by UI events

        /// <summary>
        /// Nothing is selected when the control loads, so all four buttons start disabled until a
        /// selection handler enables them.
        /// </summary>
        private void UCAvIn_Load(object sender, EventArgs e)
        {
            this.buttonAdd.Enabled = false;
            this.buttonRemove.Enabled = false;
            this.buttonUp.Enabled = false;
            this.buttonDown.Enabled = false;
        }

        private void Add(ListBox lbFrom, ListBox lbTo)
		{
			lbFrom.BeginUpdate();
			lbTo.BeginUpdate();
			foreach (Object item in lbFrom.SelectedItems)
				lbTo.Items.Add(item);
			// Indices are removed from the highest down so each removal leaves the lower indices
			// valid; with 1 and 3 selected, removing 1 first would shift the item at 3 to 2.
			for (int i = lbFrom.SelectedIndices.Count - 1; i >= 0; i--)
				lbFrom.Items.RemoveAt(lbFrom.SelectedIndices[i]);
			lbFrom.EndUpdate();
			lbTo.EndUpdate();
		}

		private void Remove(ListBox lbFrom, ListBox lbTo)
		{
			lbFrom.BeginUpdate();
			lbTo.BeginUpdate();
			foreach (Object item in lbTo.SelectedItems)
				lbFrom.Items.Add(item);
			for (int i = lbTo.SelectedIndices.Count - 1; i >= 0; i--)
				lbTo.Items.RemoveAt(lbTo.SelectedIndices[i]);
			lbFrom.EndUpdate();
			lbTo.EndUpdate();
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			Add(listBoxAvailable, listBoxIncluded);
		}

		private void buttonRemove_Click(object sender, EventArgs e)
		{
			// Moves the selection in the included list back to the available list, which is
			// sorted, so the items return in sort order.
			Remove(listBoxAvailable, listBoxIncluded);
		}

        private void buttonUp_Click(object sender, EventArgs e)
        {
            // Enabled only for a single selection that is not at the top, so i-1 is at least 0; an
            // item at index 2 is reinserted at 1 and selected there.
            Int32 i = listBoxIncluded.SelectedIndices[0] ;
            String s = (String)listBoxIncluded.Items[i];

            listBoxIncluded.Items.RemoveAt(i);
            --i;
            listBoxIncluded.Items.Insert(i, s);
            listBoxIncluded.SelectedIndex = i;
        }

        private void buttonDown_Click(object sender, EventArgs e)
        {
            // Enabled only when the single selection is not last, so after the removal i+1 is at
            // most the shortened count and the insert stays in range.
            Int32 i = listBoxIncluded.SelectedIndices[0];
            String s = (String)listBoxIncluded.Items[i];

            listBoxIncluded.Items.RemoveAt(i);
            ++i;
            listBoxIncluded.Items.Insert(i, s);
            listBoxIncluded.SelectedIndex = i;
        }

		private void listBoxAvailable_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.buttonAdd.Enabled = listBoxAvailable.SelectedItems.Count > 0;
		}

		private void listBoxIncluded_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.buttonRemove.Enabled = listBoxIncluded.SelectedItems.Count > 0;

			// moving is only possible if exactly 1 is selected
			this.buttonUp.Enabled = false;
			this.buttonDown.Enabled = false;

			if (listBoxIncluded.SelectedIndices.Count == 1)
			{
				if (listBoxIncluded.SelectedIndices[0] > 0) buttonUp.Enabled = true;
				if (listBoxIncluded.SelectedIndices[0] < (listBoxIncluded.Items.Count - 1)) buttonDown.Enabled = true;
			}

		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		#region Component Designer generated code

		/// <summary>
		/// The included list is not sorted, so the order set by the up and down buttons is kept.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCAvIn));
            this.listBoxAvailable = new System.Windows.Forms.ListBox();
            this.listBoxIncluded = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonUp = new System.Windows.Forms.Button();
            this.buttonDown = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBoxAvailable
            // 
            resources.ApplyResources(this.listBoxAvailable, "listBoxAvailable");
            this.listBoxAvailable.FormattingEnabled = true;
            this.listBoxAvailable.Name = "listBoxAvailable";
            this.listBoxAvailable.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listBoxAvailable.Sorted = true;
            this.listBoxAvailable.SelectedIndexChanged += new System.EventHandler(this.listBoxAvailable_SelectedIndexChanged);
            // 
            // listBoxIncluded
            // 
            resources.ApplyResources(this.listBoxIncluded, "listBoxIncluded");
            this.listBoxIncluded.ForeColor = System.Drawing.Color.Blue;
            this.listBoxIncluded.FormattingEnabled = true;
            this.listBoxIncluded.Name = "listBoxIncluded";
            this.listBoxIncluded.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.listBoxIncluded.SelectedIndexChanged += new System.EventHandler(this.listBoxIncluded_SelectedIndexChanged);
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
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.White;
            this.imageList1.Images.SetKeyName(0, "To1.bmp");
            this.imageList1.Images.SetKeyName(1, "From1.bmp");
            this.imageList1.Images.SetKeyName(2, "Up1.bmp");
            this.imageList1.Images.SetKeyName(3, "Down1.bmp");
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.ImageList = this.imageList1;
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonRemove
            // 
            resources.ApplyResources(this.buttonRemove, "buttonRemove");
            this.buttonRemove.ImageList = this.imageList1;
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonUp
            // 
            resources.ApplyResources(this.buttonUp, "buttonUp");
            this.buttonUp.ImageList = this.imageList1;
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // buttonDown
            // 
            resources.ApplyResources(this.buttonDown, "buttonDown");
            this.buttonDown.ImageList = this.imageList1;
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // UCAvIn
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listBoxAvailable);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.listBoxIncluded);
            this.Controls.Add(this.buttonUp);
            this.Controls.Add(this.buttonDown);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Name = "UCAvIn";
            this.Load += new System.EventHandler(this.UCAvIn_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
    }
}
