using System;
using System.Linq;
using System.Windows.Forms;

using Garrador.Cloud.Client;
using Garrador.Cloud.WsCore;
using Garrador.Cloud.WsIndex;

namespace IvueGX
{
    public class FormIndexingDocLists : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonOpen;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        internal global::System.Windows.Forms.ListView listViewDocLists;
        private System.Windows.Forms.TreeView treeViewFilterItems;
        private System.Windows.Forms.Label labelFV;
        private System.Windows.Forms.TextBox textBoxFilterValue;
        internal string _xmlFilter = string.Empty;
        internal int _maxAlloc = 0;
        internal IndexList _indexList = null;
        private System.Windows.Forms.Button buttonOpenFiltered;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown nudMaxAlloc;
        private System.Windows.Forms.RadioButton rbViewNormal;
        private System.Windows.Forms.RadioButton rbViewDetails;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonCheckin;
        private IndexList[] _indexLists = null;
        private IndexListDetail[] _indexListsDetail = null;
        private string _fmtXPathSubfolder = "DocProps/AutoFill[@targetSubfolder={0}]";
        private string _fmtXPathFolderIndex = "DocProps/AutoFill/FolderIndexes/FolderIndex[@Name={0} and @Value={1}]";
        private string _fmtXPathPagesetIndex = "DocProps/AutoFill/PagesetIndexes/PagesetIndex[@Name={0} and @Value={1}]";

        private const long N_KB = 1024;
        private const long N_MB = 1048576;
        private const long N_GB = 1073741824;
        private const long N_TB = 1099511627776;

        private const string _BUILTIN_FILTER_BOTTOM = "/bottom";
        private const string _BUILTIN_FILTER_COMMENT = "/comment:";
        private const string _BUILTIN_FILTER_TIMECREATED = "/timecreated:";

        public FormIndexingDocLists()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIndexingDocLists));
            this.listViewDocLists = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.treeViewFilterItems = new System.Windows.Forms.TreeView();
            this.labelFV = new System.Windows.Forms.Label();
            this.textBoxFilterValue = new System.Windows.Forms.TextBox();
            this.buttonOpenFiltered = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.nudMaxAlloc = new System.Windows.Forms.NumericUpDown();
            this.rbViewNormal = new System.Windows.Forms.RadioButton();
            this.rbViewDetails = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonCheckin = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxAlloc)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewDocLists
            // 
            this.listViewDocLists.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            resources.ApplyResources(this.listViewDocLists, "listViewDocLists");
            this.listViewDocLists.FullRowSelect = true;
            this.listViewDocLists.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewDocLists.HideSelection = false;
            this.listViewDocLists.MultiSelect = false;
            this.listViewDocLists.Name = "listViewDocLists";
            this.listViewDocLists.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewDocLists.UseCompatibleStateImageBehavior = false;
            this.listViewDocLists.View = System.Windows.Forms.View.Details;
            this.listViewDocLists.SelectedIndexChanged += new System.EventHandler(this.listViewDocLists_SelectedIndexChanged);
            this.listViewDocLists.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewDocLists_MouseDoubleClick);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // buttonOpen
            // 
            this.buttonOpen.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonOpen, "buttonOpen");
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // treeViewFilterItems
            // 
            resources.ApplyResources(this.treeViewFilterItems, "treeViewFilterItems");
            this.treeViewFilterItems.Name = "treeViewFilterItems";
            this.treeViewFilterItems.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewFilterItems_AfterSelect);
            // 
            // labelFV
            // 
            resources.ApplyResources(this.labelFV, "labelFV");
            this.labelFV.Name = "labelFV";
            // 
            // textBoxFilterValue
            // 
            resources.ApplyResources(this.textBoxFilterValue, "textBoxFilterValue");
            this.textBoxFilterValue.Name = "textBoxFilterValue";
            // 
            // buttonOpenFiltered
            // 
            resources.ApplyResources(this.buttonOpenFiltered, "buttonOpenFiltered");
            this.buttonOpenFiltered.Name = "buttonOpenFiltered";
            this.buttonOpenFiltered.UseVisualStyleBackColor = true;
            this.buttonOpenFiltered.Click += new System.EventHandler(this.buttonOpenFiltered_Click);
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
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.SlateGray;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // nudMaxAlloc
            // 
            resources.ApplyResources(this.nudMaxAlloc, "nudMaxAlloc");
            this.nudMaxAlloc.Name = "nudMaxAlloc";
            // 
            // rbViewNormal
            // 
            resources.ApplyResources(this.rbViewNormal, "rbViewNormal");
            this.rbViewNormal.Name = "rbViewNormal";
            this.rbViewNormal.TabStop = true;
            this.rbViewNormal.UseVisualStyleBackColor = true;
            this.rbViewNormal.CheckedChanged += new System.EventHandler(this.rbViewNormal_CheckedChanged);
            // 
            // rbViewDetails
            // 
            resources.ApplyResources(this.rbViewDetails, "rbViewDetails");
            this.rbViewDetails.Name = "rbViewDetails";
            this.rbViewDetails.TabStop = true;
            this.rbViewDetails.UseVisualStyleBackColor = true;
            this.rbViewDetails.CheckedChanged += new System.EventHandler(this.rbViewDetails_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbViewNormal);
            this.groupBox1.Controls.Add(this.rbViewDetails);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // buttonCheckin
            // 
            resources.ApplyResources(this.buttonCheckin, "buttonCheckin");
            this.buttonCheckin.Name = "buttonCheckin";
            this.buttonCheckin.UseVisualStyleBackColor = true;
            this.buttonCheckin.Click += new System.EventHandler(this.buttonCheckin_Click);
            // 
            // FormIndexingDocLists
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonCheckin);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.nudMaxAlloc);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonOpenFiltered);
            this.Controls.Add(this.textBoxFilterValue);
            this.Controls.Add(this.labelFV);
            this.Controls.Add(this.treeViewFilterItems);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOpen);
            this.Controls.Add(this.listViewDocLists);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormIndexingDocLists";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.FormDocLists_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxAlloc)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void FormDocLists_Load(object sender, EventArgs e)
        {
            this.rbViewDetails.Checked = true;
        }

        #region Event handlers
        private void rbViewNormal_CheckedChanged(object sender, EventArgs e)
        {
            this.DisplayNormal();
        }

        private void rbViewDetails_CheckedChanged(object sender, EventArgs e)
        {
            this.DisplayDetails();
        }
        #endregion

        private void DisplayNormal()
        {
            this.buttonOpen.Enabled = false;
            this.buttonOpenFiltered.Enabled = false;
            this.buttonCheckin.Enabled = false;
            this.listViewDocLists.Items.Clear();
            this.listViewDocLists.Columns.Clear();

            this.listViewDocLists.Columns.Add(IvueGX.LangResources.Resource.IDS_IDL_INDEXDOCUMENTLIST, 270);
            this.listViewDocLists.Columns.Add(IvueGX.LangResources.Resource.IDS_IDL_TYPE, 270);

            IndexListsInfo indexListsInfo = null;
            try
            {
                indexListsInfo = CloudClient.IndexingService.GetIndexLists(0);
            }
            catch (Exception ex)
            {
                ErrorHandling.ProcessException(ex);
            }
            if ((indexListsInfo == null) || (null == indexListsInfo.indexLists))
            {
                this.listViewDocLists.Items.Add(IvueGX.LangResources.Resource.IDS_IDL_NOLISTSFOUND);
            }
            else
            {
                this._indexLists = indexListsInfo.indexLists;

                var dictAppRef = new System.Collections.Generic.SortedDictionary<string, System.Collections.Generic.List<IndexList>>();
                var queryByAppRef = from p in this._indexLists
                                    group p by p.AppRefId into g
                                    select g;
                foreach (var groupByAppRef in queryByAppRef)
                {
                    System.Collections.Generic.List<IndexList> list = new System.Collections.Generic.List<IndexList>();
                    int appRefId = -1;
                    foreach (var appRef in from p in groupByAppRef orderby p.Name select p)
                    {
                        list.Add(appRef);
                        appRefId = appRef.AppRefId;
                    }

                    string groupName = string.Empty;
                    if (appRefId == 0)
                        groupName = IvueGX.LangResources.Resource.IDS_IDL_ANY;
                    else if (Shared.ApplicationDict.ContainsKey(appRefId))
                        groupName = Shared.ApplicationDict[appRefId].Name;
                    else
                        continue;

                    dictAppRef.Add(groupName, list);
                }
                this.listViewDocLists.BeginUpdate();
                foreach (var kvp in dictAppRef)
                {
                    var group = this.listViewDocLists.Groups.Add(kvp.Key, kvp.Key);
                    foreach (IndexList item in kvp.Value)
                    {
                        var listViewItem = this.listViewDocLists.Items.Add(item.Name);
                        listViewItem.Group = group;
                        listViewItem.SubItems.Add(item.Type);
                        listViewItem.Tag = item;
                    }
                }
                this.listViewDocLists.EndUpdate();
            }
        }

        private void DisplayDetails()
        {
            this.buttonOpen.Enabled = false;
            this.buttonOpenFiltered.Enabled = false;
            this.buttonCheckin.Enabled = false;
            this.listViewDocLists.Items.Clear();
            this.listViewDocLists.Columns.Clear();

            this.listViewDocLists.Columns.Add(IvueGX.LangResources.Resource.IDS_IDL_INDEXDOCUMENTLIST, 270);
            this.listViewDocLists.Columns.Add(IvueGX.LangResources.Resource.IDS_IDL_STATUSCHECKEDOUT, 150);
            this.listViewDocLists.Columns.Add(IvueGX.LangResources.Resource.IDS_IDL_DOCUMENTS, 72, HorizontalAlignment.Right);
            this.listViewDocLists.Columns.Add(IvueGX.LangResources.Resource.IDS_IDL_PAGES, 72, HorizontalAlignment.Right);
            this.listViewDocLists.Columns.Add(IvueGX.LangResources.Resource.IDS_IDL_SMALLEST, 72, HorizontalAlignment.Right);
            this.listViewDocLists.Columns.Add(IvueGX.LangResources.Resource.IDS_IDL_LARGEST, 72, HorizontalAlignment.Right);
            this.listViewDocLists.Columns.Add(IvueGX.LangResources.Resource.IDS_IDL_AVERAGE, 72, HorizontalAlignment.Right);
            this.listViewDocLists.Columns.Add(IvueGX.LangResources.Resource.IDS_IDL_NEWEST, 131);
            this.listViewDocLists.Columns.Add(IvueGX.LangResources.Resource.IDS_IDL_OLDEST, 131);

            IndexListsInfo indexListsInfo = null;
            try
            {
                indexListsInfo = CloudClient.IndexingService.GetIndexLists(1);
            }
            catch (Exception ex)
            {
                ErrorHandling.ProcessException(ex);
            }
            if ((null == indexListsInfo) || (null == indexListsInfo.indexLists))
            {
                this.listViewDocLists.Items.Add(IvueGX.LangResources.Resource.IDS_IDL_NOLISTSFOUND);
            }
            else
            {
                this._indexLists = indexListsInfo.indexLists;
                this._indexListsDetail = indexListsInfo.indexListsDetails;
                if (null == this._indexListsDetail)
                {
                    this.listViewDocLists.Items.Add(IvueGX.LangResources.Resource.IDS_IDL_NOLISTSFOUND);
                }
                else
                {
                    var dictAppRef = new System.Collections.Generic.SortedDictionary<string, System.Collections.Generic.List<IndexList>>();
                    var queryByAppRef = from p in this._indexLists
                                        group p by p.AppRefId into g
                                        select g;
                    foreach (var groupByAppRef in queryByAppRef)
                    {
                        System.Collections.Generic.List<IndexList> list = new System.Collections.Generic.List<IndexList>();
                        int appRefId = -1;
                        foreach (var appRef in from p in groupByAppRef orderby p.Name select p)
                        {
                            list.Add(appRef);
                            appRefId = appRef.AppRefId;
                        }

                        string groupName = string.Empty;
                        if (appRefId == 0)
                            groupName = IvueGX.LangResources.Resource.IDS_IDL_ANY;
                        else if (Shared.ApplicationDict.ContainsKey(appRefId))
                            groupName = Shared.ApplicationDict[appRefId].Name;
                        else
                            continue;

                        dictAppRef.Add(groupName, list);
                    }
                    this.listViewDocLists.BeginUpdate();
                    foreach (var kvp in dictAppRef)
                    {
                        var group = this.listViewDocLists.Groups.Add(kvp.Key, kvp.Key);
                        foreach (IndexList indexList in kvp.Value)
                        {
                            var listViewItem = this.listViewDocLists.Items.Add(indexList.Name);
                            listViewItem.Group = group;
                            foreach (IndexListDetail ild in this._indexListsDetail)
                            {
                                if (ild.ListId == indexList.Id)
                                {
                                    listViewItem.SubItems.Add(ild.CheckoutUser);
                                    listViewItem.SubItems.Add(ild.TotalDocuments.ToString());
                                    listViewItem.SubItems.Add(ild.TotalDocumentPages.ToString());
                                    listViewItem.SubItems.Add(ild.SmallestDocumentPages.ToString());
                                    listViewItem.SubItems.Add(ild.LargestDocumentPages.ToString());
                                    listViewItem.SubItems.Add(ild.AverageDocumentPages.ToString());
                                    listViewItem.SubItems.Add(ild.CreateTimeNewestDocument.ToString(IvueGX.LangResources.Resource.IDS_IDL_CREATETIMEFORMAT));
                                    listViewItem.SubItems.Add(ild.CreateTimeOldestDocument.ToString(IvueGX.LangResources.Resource.IDS_IDL_CREATETIMEFORMAT));
                                    listViewItem.Tag = new Tuple<IndexList, IndexListDetail>(indexList, ild);
                                    break;
                                }
                                listViewItem.Tag = new Tuple<IndexList, IndexListDetail>(indexList, null);
                            }
                        }
                    }

                    this.listViewDocLists.EndUpdate();
                }
            }
        }

        private string FormatUsage(long l)
        {
            float f = l;
            string s = string.Empty;

            if (f <= N_KB)
                s = string.Format("{0} bytes", f);
            else if (f <= N_MB)
            {
                f = f / N_KB;
                s = string.Format("{0} KB", f.ToString("0.00"));
            }
            else if (f <= N_GB)
            {
                f = f / N_MB;
                s = string.Format("{0} MB", f.ToString("0.00"));
            }
            else if (f <= N_TB)
            {
                f = f / N_GB;
                s = string.Format("{0} GB", f.ToString("0.00"));
            }
            return s;
        }

        #region Event handlers

        private void listViewDocLists_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.DoClose();
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            this.DoClose();
        }
        #endregion

        private void DoClose()
        {
            this._maxAlloc = (int)this.nudMaxAlloc.Value;

            if (this.listViewDocLists.Items.Count > 0)
                if (this.listViewDocLists.SelectedItems != null)
                    if (this.listViewDocLists.SelectedItems.Count == 1)
                        if (this.rbViewNormal.Checked)
                            this._indexList = (IndexList)this.listViewDocLists.SelectedItems[0].Tag;
                        else if (this.listViewDocLists.SelectedItems[0].Tag != null)
                            this._indexList = ((Tuple<IndexList, IndexListDetail>)this.listViewDocLists.SelectedItems[0].Tag).Item1;

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void buttonCheckin_Click(object sender, EventArgs e)
        {
            DialogResult retValue = System.Windows.Forms.MessageBox.Show(IvueGX.LangResources.Resource.IDS_ASK_AREYOUSURE, IvueGX.LangResources.Resource.IDS_IDL_DEMANDCHECKIN, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (DialogResult.No == retValue)
                return;

            IndexListDetail ildItem = ((Tuple<IndexList, IndexListDetail>)this.listViewDocLists.SelectedItems[0].Tag).Item2;
            try
            {
                CloudClient.IndexingService.CheckinDocuments(ildItem.ListId, ildItem.CheckoutUser);
            }
            catch (Exception ex)
            {
                ErrorHandling.ProcessException(ex);
            }
        }

        private void listViewDocLists_SelectedIndexChanged(object sender, EventArgs e)
        {

            #region Reset
            this.buttonOpenFiltered.Enabled = false;
            this.buttonCheckin.Enabled = false;
            this.buttonOpen.Enabled = false;
            this.buttonOpenFiltered.Enabled = false;
            #endregion

            if (this.listViewDocLists.SelectedItems.Count == 0)
                return;

            IndexList il = null;
            if (this.rbViewDetails.Checked)
            {
                if (!(null == this.listViewDocLists.SelectedItems[0].Tag))
                {
                    il = ((Tuple<IndexList, IndexListDetail>)this.listViewDocLists.SelectedItems[0].Tag).Item1;
                    IndexListDetail ild = ((Tuple<IndexList, IndexListDetail>)this.listViewDocLists.SelectedItems[0].Tag).Item2;
                    if (ild != null)
                        if (ild.CheckoutUser != "*")
                            this.buttonCheckin.Enabled = true;
                }
            }
            else
                il = (IndexList)this.listViewDocLists.SelectedItems[0].Tag;
            if (il == null)
                return;
            this.buttonOpen.Enabled = true;

            this.treeViewFilterItems.Nodes.Clear();
            this.nudMaxAlloc.Minimum = 1;
            if (il.MaxCheckoutDocs > 0)
            {
                this.nudMaxAlloc.Maximum = il.MaxCheckoutDocs;
                this.nudMaxAlloc.Value = il.MaxCheckoutDocs;
            }
            else
            {
                this.nudMaxAlloc.Maximum = 32;
                this.nudMaxAlloc.Value = 10;
            }

            if (il.AppRefId == 0)
                return;

            this.buttonOpenFiltered.Enabled = true;
            ApplicationDesign appDesign = Shared.ApplicationDict[il.AppRefId].Design;

            System.Windows.Forms.TreeNode tnParent = null;
            System.Windows.Forms.TreeNode tn = this.treeViewFilterItems.Nodes.Add(IvueGX.LangResources.Resource.IDS_FOLDERINDEXES);
            foreach (FolderIndex index in appDesign.FolderIndexes)
            {
                tnParent = tn.Nodes.Add(index.Name);
                tnParent.Tag = index;

                if (index.FolderIndexLookups != null)
                {
                    foreach (FolderIndexLookup lookup in index.FolderIndexLookups)
                    {
                        var t = tnParent.Nodes.Add(lookup.Text);
                        t.Tag = lookup;
                        t.ForeColor = System.Drawing.Color.Blue;
                    }
                }
            }

            if (appDesign.PagesetAttributes != null)
            {
                tn = this.treeViewFilterItems.Nodes.Add(IvueGX.LangResources.Resource.IDS_ATTRIBUTES);
                foreach (PagesetAttribute attribute in appDesign.PagesetAttributes)
                {
                    tnParent = tn.Nodes.Add(attribute.DisplayName);
                    tnParent.Tag = attribute;

                    if (attribute.PagesetAttributeLookups != null)
                    {
                        foreach (PagesetAttributeLookup lookup in attribute.PagesetAttributeLookups)
                        {
                            var t = tnParent.Nodes.Add(lookup.Value);
                            t.Tag = lookup;
                            t.ForeColor = System.Drawing.Color.Blue;
                        }
                    }
                    else if (attribute.Formatting.Equals("YesNo", StringComparison.Ordinal))
                    {
                        var t = tnParent.Nodes.Add("Yes");
                        t.Tag = 1;
                        t.ForeColor = System.Drawing.Color.Blue;
                        t = tnParent.Nodes.Add("No");
                        t.Tag = 0;
                        t.ForeColor = System.Drawing.Color.Blue;
                    }
                }
            }

            if (appDesign.DocumentTypeNodes != null)
            {
                tn = this.treeViewFilterItems.Nodes.Add(IvueGX.LangResources.Resource.IDS_SUBFOLDERS);
                foreach (DocumentTypeNode node in appDesign.DocumentTypeNodes)
                {
                    tnParent = tn.Nodes.Add(node.NodeName);
                    tnParent.Tag = node;
                    tnParent.ForeColor = System.Drawing.Color.Blue;
                }
            }

            tn = this.treeViewFilterItems.Nodes.Add(IvueGX.LangResources.Resource.IDS_IDL_LISTBOTTOM);
            tn.Tag = _BUILTIN_FILTER_BOTTOM;
            tn.ForeColor = System.Drawing.Color.DarkSlateGray;

            tn = this.treeViewFilterItems.Nodes.Add(IvueGX.LangResources.Resource.IDS_IDL_DOCUMENTCOMMENT);
            tn.Tag = _BUILTIN_FILTER_COMMENT;
            tn.ForeColor = System.Drawing.Color.DarkSlateGray;

            tn = this.treeViewFilterItems.Nodes.Add(IvueGX.LangResources.Resource.IDS_IDL_DOCUMENTCREATETIME);
            tn.Tag = _BUILTIN_FILTER_TIMECREATED;
            tn.ForeColor = System.Drawing.Color.DarkSlateGray;
        }

        private void treeViewFilterItems_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.textBoxFilterValue.Enabled = true;
            this.textBoxFilterValue.Text = "";

            FolderIndex folderIndex = null;
            PagesetAttribute attribute = null;

            if (this.treeViewFilterItems.SelectedNode.Tag is string)
            {
                string str = (string)this.treeViewFilterItems.SelectedNode.Tag;
                switch (str)
                {
                    case _BUILTIN_FILTER_BOTTOM:
                        this.labelFV.Text = IvueGX.LangResources.Resource.IDS_IDL_BOTTOM;
                        this.textBoxFilterValue.Text = "/";
                        this.textBoxFilterValue.Enabled = false;
                        break;

                    case _BUILTIN_FILTER_COMMENT:
                        this.labelFV.Text = IvueGX.LangResources.Resource.IDS_IDL_COMMENT;
                        break;

                    case _BUILTIN_FILTER_TIMECREATED:
                        this.labelFV.Text = IvueGX.LangResources.Resource.IDS_IDL_TIMECREATED;
                        break;
                }
            }
            if (this.treeViewFilterItems.SelectedNode.Tag is FolderIndex)
            {
                folderIndex = (FolderIndex)this.treeViewFilterItems.SelectedNode.Tag;
                this.labelFV.Text = folderIndex.Name;
            }
            if (this.treeViewFilterItems.SelectedNode.Tag is FolderIndexLookup)
            {
                folderIndex = (FolderIndex)this.treeViewFilterItems.SelectedNode.Parent.Tag;
                this.labelFV.Text = folderIndex.Name;
                this.textBoxFilterValue.Text = this.treeViewFilterItems.SelectedNode.Text;
            }
            if (this.treeViewFilterItems.SelectedNode.Tag is PagesetAttribute)
            {
                attribute = (PagesetAttribute)this.treeViewFilterItems.SelectedNode.Tag;
                this.labelFV.Text = attribute.Name;
            }
            if (this.treeViewFilterItems.SelectedNode.Tag is PagesetAttributeLookup)
            {
                attribute = (PagesetAttribute)this.treeViewFilterItems.SelectedNode.Parent.Tag;
                this.labelFV.Text = attribute.Name;
                this.textBoxFilterValue.Text = this.treeViewFilterItems.SelectedNode.Text;
            }
            if (this.treeViewFilterItems.SelectedNode.Tag is int)
            {
                attribute = (PagesetAttribute)this.treeViewFilterItems.SelectedNode.Parent.Tag;
                this.labelFV.Text = attribute.Name;
                this.textBoxFilterValue.Text = this.treeViewFilterItems.SelectedNode.Text;
            }
            if (this.treeViewFilterItems.SelectedNode.Tag is DocumentTypeNode)
            {
                this.labelFV.Text = IvueGX.LangResources.Resource.IDS_SUBFOLDER;
                this.textBoxFilterValue.Text = this.treeViewFilterItems.SelectedNode.Text;
            }
        }

        private void buttonOpenFiltered_Click(object sender, EventArgs e)
        {
            if (null == this.treeViewFilterItems.SelectedNode)
                return;

            string filter = string.Empty;
            if (!(null == this.treeViewFilterItems.SelectedNode.Tag))
            {
                if (this.treeViewFilterItems.SelectedNode.Tag is string)
                {
                    string str = (string)this.treeViewFilterItems.SelectedNode.Tag;
                    switch (str)
                    {
                        case _BUILTIN_FILTER_BOTTOM:
                            filter = str;
                            break;

                        default:
                            filter = str + this.textBoxFilterValue.Text;
                            break;
                    }
                }
                if (this.treeViewFilterItems.SelectedNode.Tag is FolderIndex || this.treeViewFilterItems.SelectedNode.Tag is FolderIndexLookup)
                    filter = string.Format(this._fmtXPathFolderIndex, XPathLiteral(this.labelFV.Text), XPathLiteral(this.textBoxFilterValue.Text));
                if (this.treeViewFilterItems.SelectedNode.Tag is PagesetAttribute || this.treeViewFilterItems.SelectedNode.Tag is PagesetAttributeLookup || this.treeViewFilterItems.SelectedNode.Tag is int)
                    filter = string.Format(this._fmtXPathPagesetIndex, XPathLiteral(this.labelFV.Text), XPathLiteral(this.textBoxFilterValue.Text));
                if (this.treeViewFilterItems.SelectedNode.Tag is DocumentTypeNode)
                    filter = string.Format(this._fmtXPathSubfolder, XPathLiteral(this.textBoxFilterValue.Text));
            }

            if (string.IsNullOrEmpty(filter) || this.textBoxFilterValue.Text.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show(IvueGX.LangResources.Resource.IDS_IDL_SELVALNOTSET, IvueGX.LangResources.Resource.IDS_IDL_OPENFILTERED, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            this.DoClose();
            this._maxAlloc = (int)this.nudMaxAlloc.Value;
            this._xmlFilter = filter;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private static string XPathLiteral(string s)
        {
            // XPath has no escape: a value with a double quote is joined by concat() around '"'.
            return s.Contains("\"") ? "concat(\"" + s.Replace("\"", "\", '\"', \"") + "\")" : "\"" + s + "\"";
        }
    }
}
