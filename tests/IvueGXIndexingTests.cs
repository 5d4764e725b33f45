/*
 * Drives FormIndexingControl inside a running FormMain against a copy of the sample store, then
 * checks the store's XML and files on disk. The constructor copies the store to a unique folder
 * and gives it the domain IXTEST. It clears that domain's options folder and the process-wide
 * template cache before starting FormMain and logging in as demo. Dispose closes the form and
 * deletes both folders. Private controls are reached by name through F, and clicks, mouse presses
 * and idle passes are raised directly on them. Modal dialogs are caught by Answer, whose timer
 * records and answers each one while the action waits. Doc, Folder and Index read back the stored
 * results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Garrador.Cloud.WsIndex;
using Garrador.UI.ImageViewer;
using IvueGX;
using IvueGX.LangResources;
using IvueGX.Properties;
using Xunit;

namespace GX.Tests
{
    /// <summary>
    /// The indexing jobs of FormIndexingControl as FormMain hosts it, logged in as demo to a copy of
    /// the sample store: check out, view, index and commit. The program's dialogs are answered from
    /// a timer, as a user answers them.
    /// </summary>
    [Collection("IvueGX")]
    public class IvueGXIndexingTests : IDisposable
    {
        /// <summary>
        /// One store folder per test instance; the GUID keeps runs apart.
        /// </summary>
        readonly string _store = Path.Combine(Path.GetTempPath(), "IvueGXIndexing" + Guid.NewGuid().ToString("N"));
        readonly FormMain _main;
        readonly FormIndexingControl _ic;
        /// <summary>
        /// Dialogs seen so far as "caption|text". Answer adds to it, and Commit and some tests
        /// clear it before the step they check.
        /// </summary>
        readonly List<string> _dialogs = new List<string>();
        /// <summary>
        /// Options folder of the IXTEST domain set below. It is removed before the run and again in
        /// Dispose, so no options carry over between runs.
        /// </summary>
        readonly string _options = Path.Combine(LocalStorage.GetLocalSettingsStorage(), "IXTEST");

        public IvueGXIndexingTests()
        {
            IvueGXMainTests.CopyStore(_store);
            // a domain of its own keeps the indexing options of other runs (indexing.settings.xml) away
            XElement storeXml = XElement.Load(Path.Combine(_store, "store.xml"));
            // store.xml in the copy is rewritten before FormMain starts, so login sees the new
            // domain.
            storeXml.SetAttributeValue("domain", "IXTEST");
            storeXml.Save(Path.Combine(_store, "store.xml"));
            if (Directory.Exists(_options))
                Directory.Delete(_options, true);

            RecogTemplateStore.IndexRecogTemplates = null;   // the templates cached for the process belong to another store
            _main = IvueGXStartTests.Start(_store);
            IvueGXStartTests.LogIn(_main, "demo", "demo");
            // Single() also checks that FormMain hosts exactly one indexing control.
            _ic = _main.Controls.OfType<FormIndexingControl>().Single();
        }

        public void Dispose()
        {
            // The form is closed and disposed before its store is deleted.
            _main.Close();
            _main.Dispose();
            Directory.Delete(_store, true);
            if (Directory.Exists(_options))
                Directory.Delete(_options, true);
        }

        /// <summary>
        /// Reads an instance field by name, public or not. A wrong name makes GetField return null
        /// and the call throw, and a wrong T fails the cast.
        /// </summary>
        static T F<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>
        /// Shorthand for fields of the indexing control.
        /// </summary>
        T F<T>(string name) { return F<T>(_ic, name); }

        /// <summary>Clicks an item of the viewer's tool strip once the idle pass has set which are enabled.</summary>
        void Tool(string name)
        {
            Application.RaiseIdle(EventArgs.Empty);
            // Items are found by their Name, not their displayed text.
            F<ToolStrip>("toolStripImage").Items[name].PerformClick();
        }

        /// <summary>Runs the action; each modal dialog it opens is noted ("caption|message") and handed to answer.</summary>
        void Answer(Action<Form> answer, Action action)
        {
            // A dialog can stay visible over several ticks; the set makes sure each one is
            // recorded and answered once.
            HashSet<Form> seen = new HashSet<Form>();
            // A Windows Forms timer ticks on the UI thread. That thread keeps pumping messages
            // while the action's modal dialog runs, so the tick reaches the dialog; it looks again
            // every 50 ms.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // OpenForms is copied first because answering a dialog can close it during the
                // loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.Modal && f.Visible && seen.Add(f))
                    {
                        // A form with a private msgbox_text field is noted by that text. Any other
                        // form is noted by its type name, which tests match against names such as
                        // FormIndexingPostCommit.
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        _dialogs.Add(f.Text + "|" + (text == null ? f.GetType().Name : text.GetValue(f)));
                        answer(f);
                    }
            };
            timer.Start();
            // The timer is disposed even when the action throws, so it cannot answer dialogs of a
            // later step.
            try { action(); }
            finally { timer.Dispose(); }
        }

        static void Yes(Form f) { f.DialogResult = DialogResult.Yes; }

        /// <summary>
        /// Doc(1, 3) loads lists/1/3/doc.xml under the store.
        /// </summary>
        XElement Doc(int list, int doc) { return XElement.Load(Path.Combine(_store, "lists", list.ToString(), doc.ToString(), "doc.xml")); }

        /// <summary>
        /// Folder(2) loads folders/1/2.xml under the store.
        /// </summary>
        XElement Folder(int id) { return XElement.Load(Path.Combine(_store, "folders", "1", id + ".xml")); }

        /// <summary>
        /// Single throws unless the folder has exactly one index element of that name.
        /// </summary>
        static string Index(XElement folder, string name) { return folder.Elements("index").Single(i => (string)i.Attribute("name") == name).Value; }

        /// <summary>Lists, the list (the "Claims Scans" list unless named), that many documents, Open.</summary>
        void CheckOut(int max, string list = "Claims Scans")
        {
            Answer(f =>
            {
                // The cast assumes the list picker is the only dialog this opens.
                FormIndexingDocLists dl = (FormIndexingDocLists)f;
                dl.listViewDocLists.Items.Cast<ListViewItem>().First(i => i.Text == list).Selected = true;
                // How many documents to check out: CheckOut(2) on Claims Scans takes documents 1
                // and 2.
                F<NumericUpDown>(dl, "nudMaxAlloc").Value = max;
                F<Button>(dl, "buttonOpen").PerformClick();
            }, () => F<ToolStripButton>("tsbTaskLists").PerformClick());
        }

        void OpenDocument(int row)
        {
            DataGridView grid = F<DataGridView>("dgvDocuments");
            grid.ClearSelection();
            grid.Rows[row].Selected = true;
            // With no real mouse, the protected OnCellClick is invoked directly for the chosen
            // row, with column 0.
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, row) });
        }

        /// <summary>A mouse press on a row of the documents grid as Mono takes it from X: the button is down while the grid handles it.</summary>
        void Press(MouseButtons button, int row)
        {
            DataGridView grid = F<DataGridView>("dgvDocuments");
            // Mono's X11 mouse state is a static field. It is set to the button for the press and
            // put back to None in finally, even when the grid throws.
            FieldInfo state = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("MouseState", BindingFlags.Static | BindingFlags.NonPublic);
            // The press lands 5 and 3 pixels inside the top-left corner of column 1's cell in that
            // row.
            System.Drawing.Rectangle at = grid.GetCellDisplayRectangle(1, row, false);
            state.SetValue(null, button);
            try
            {
                typeof(DataGridView).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new MouseEventArgs(button, 1, at.X + 5, at.Y + 3, 0) });
            }
            finally { state.SetValue(null, MouseButtons.None); }
        }

        /// <summary>
        /// DocId of the document the indexing control has open.
        /// </summary>
        int OpenDocId { get { return F<IndexDocument>("_currDocument").DocId; } }

        /// <summary>
        /// Subfolder nodes are keyed by their id as a string.
        /// </summary>
        TreeNode Subfolder(int id) { return F<TreeView>("treeViewSubfolders").Nodes[id.ToString()]; }

        /// <summary>Selects the subfolder, the pages, and moves them there with ">"; then applies the attributes shown.</summary>
        void ToSubfolder(int subfolderId, params string[] pages)
        {
            F<TreeView>("treeViewSubfolders").SelectedNode = Subfolder(subfolderId);
            // Pages are matched by item text, the page number, so ToSubfolder(5, "2", "3") selects
            // pages 2 and 3 and clears any other selection.
            foreach (ListViewItem item in F<ListView>("listViewPages").Items)
                item.Selected = pages.Contains(item.Text);
            F<Button>("buttonToSelPages").PerformClick();
            F<TreeView>("treeViewSubfolders").SelectedNode = Subfolder(subfolderId);
            Application.RaiseIdle(EventArgs.Empty);
            F<ToolStripButton>("tsBtnApply").PerformClick();
        }

        void Commit(Action<Form> answer)
        {
            // Cleared so the assertions see only this commit's dialogs.
            _dialogs.Clear();
            Answer(answer, () => F<Button>("buttonCommit").PerformClick());
        }

        static void DeleteDocument(Form f)
        {
            // The post-commit dialog is accepted with whatever choice it preselects; any other
            // dialog is answered Yes.
            if (f is FormIndexingPostCommit)
                F<Button>(f, "btnOK").PerformClick();
            else
                f.DialogResult = DialogResult.Yes;
        }

        [Fact]
        public void CheckOut_TwoDocumentsOfTheList_ThenCheckInAndForcedCheckIn()
        {
            CheckOut(2);

            // Documents 1 and 2 fill the grid and are marked as demo's in their doc.xml; document
            // 3 stays free.
            Assert.Equal(new[] { 1, 2 }, F<DataGridView>("dgvDocuments").Rows.Cast<DataGridViewRow>().Select(r => ((IndexDocument)r.Tag).DocId));
            Assert.Equal(new[] { "demo", "demo", "" }, new[] { 1, 2, 3 }.Select(d => (string)Doc(1, d).Attribute("checkoutUser")));
            Assert.Equal("Check in Claims Scans", F<ToolStripButton>("tsbReleaseTaskList").Text);

            // Checking the list in clears every checkoutUser and empties the grid.
            F<ToolStripButton>("tsbReleaseTaskList").PerformClick();
            Assert.Equal(new[] { "", "", "" }, new[] { 1, 2, 3 }.Select(d => (string)Doc(1, d).Attribute("checkoutUser")));
            Assert.Equal(0, F<DataGridView>("dgvDocuments").Rows.Count);

            // another user's documents show under their name and can be checked in by force
            XElement doc = Doc(2, 1);
            // Marking document 1 of list 2 as checked out by clerk gives the list picker a row
            // under that name.
            doc.SetAttributeValue("checkoutUser", "clerk");
            doc.Save(Path.Combine(_store, "lists", "2", "1", "doc.xml"));
            Answer(f =>
            {
                if (f is FormIndexingDocLists)
                {
                    ((FormIndexingDocLists)f).listViewDocLists.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == "clerk").Selected = true;
                    // after the tick: the check-in asks "Are you sure?" in a dialog of its own
                    f.BeginInvoke((Action)(() => { F<Button>(f, "buttonCheckin").PerformClick(); f.DialogResult = DialogResult.Cancel; }));
                }
                else
                    Yes(f);
            }, () => F<ToolStripButton>("tsbTaskLists").PerformClick());
            // The forced check-in, confirmed Yes, clears clerk's checkout.
            Assert.Equal("", (string)Doc(2, 1).Attribute("checkoutUser"));

            // a check-in that fails on the server is reported
            CheckOut(1);
            // An empty doc.xml makes the check-in of document 1 fail. Exactly one dialog, with
            // caption IvueGX, reports it.
            File.WriteAllText(Path.Combine(_store, "lists", "1", "1", "doc.xml"), "");
            _dialogs.Clear();
            Answer(f => f.DialogResult = DialogResult.OK, () => F<ToolStripButton>("tsbReleaseTaskList").PerformClick());
            Assert.Equal(new[] { "IvueGX" }, _dialogs.Select(d => d.Split('|')[0]));
        }

        [Fact]
        public void OpenFiltered_ValueWithQuotesMatchesTheDocumentsIndex()
        {
            using (FormIndexingDocLists dl = new FormIndexingDocLists())
            {
                dl.Show();
                dl.listViewDocLists.Items.Cast<ListViewItem>().First(i => i.Text == "Claims Scans").Selected = true;
                TreeView tree = F<TreeView>(dl, "treeViewFilterItems");
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "CLAIMANT");
                // A value holding double quotes. The filter built for it must still select the
                // matching FolderIndex in the small document below.
                F<TextBox>(dl, "textBoxFilterValue").Text = "Jane \"JR\" Roe";
                F<Button>(dl, "buttonOpenFiltered").PerformClick();
                System.Xml.XmlDocument meta = new System.Xml.XmlDocument();
                meta.LoadXml("<DocProps><AutoFill><FolderIndexes><FolderIndex Name='CLAIMANT' Value='Jane \"JR\" Roe' /></FolderIndexes></AutoFill></DocProps>");
                Assert.NotNull(meta.SelectSingleNode(dl._xmlFilter));
            }
        }

        [Fact]
        public void ViewPages_NavigateRotateFlipZoomDetachAndNonImagePage()
        {
            // The detached viewer window already exists before any page is shown.
            FormIndexingPageViewer detached = F<FormIndexingPageViewer>("_frmPageViewer");
            ToolStrip detachedTools = F<ToolStrip>(detached, "toolStripForm");
            // its strip handles clicks in ItemClicked, which a click raises
            Action<string> click = name => typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(detachedTools, new object[] { new ToolStripItemClickedEventArgs(detachedTools.Items[name]) });
            // before any page is shown a click on either viewer's file label opens nothing
            click("tsLabel");
            // The same file-label click on the embedded viewer's strip.
            Tool("tsLabel");

            CheckOut(2);
            OpenDocument(0);
            ImageControl viewer = F<ImageControl>("imageControlIndexing");
            ToolStrip tools = F<ToolStrip>("toolStripImage");
            // Opening the first row shows page 1 of document 1 in the embedded viewer.
            Assert.NotNull(viewer.CurrImage);
            Assert.StartsWith("1.tif", tools.Items["tsLabel"].Text);
            // the page's cached file is removed by its list, document and page ids
            string cached = Path.Combine(Path.GetTempPath(), "GXITEMP", "000010000100001.tif");
            Assert.True(File.Exists(cached));
            _ic.RemoveIndexingStoreFiles(1, 1, 1);
            Assert.False(File.Exists(cached));

            Tool("tsImageNext");
            Assert.StartsWith("2.tif", tools.Items["tsLabel"].Text);
            // Rotate right sets 90 degrees; flip then adds 180 more, giving 270.
            Tool("tsImageRotateRight");
            Assert.Equal(90, viewer.RotatationAngle);
            Tool("tsImageFlip");
            Assert.Equal(270, viewer.RotatationAngle);
            // Zoom in must raise the saved horizontal zoom factor.
            float zoom = viewer.SaveZoomFactorX;
            Tool("tsImageZoomIn");
            Assert.True(viewer.SaveZoomFactorX > zoom);
            Tool("tsImageFirst");
            Assert.StartsWith("1.tif", tools.Items["tsLabel"].Text);

            // Detaching shows the separate window and hides the embedded viewer. From here its own
            // strip moves the pages, and the control's current page entry follows it to page 2.
            F<ToolStripButton>("tsbDetachViewer").PerformClick();
            Assert.True(detached.Visible);
            Assert.False(viewer.Visible);
            click("tsImageNext");
            Assert.StartsWith("2.tif", detachedTools.Items["tsLabel"].Text);
            Assert.Equal(2, F<PageEntry>("_currPageEntry").PageID);
            // the extents panel opens once, and closing it disposes it
            Application.RaiseIdle(EventArgs.Empty);
            // Clicked twice; Single() below shows that the second click opens no second panel.
            detachedTools.Items["tsImageExtents"].PerformClick();
            detachedTools.Items["tsImageExtents"].PerformClick();
            UCIndexingExtents extents = detached.Controls.OfType<UCIndexingExtents>().Single();
            F<Button>(extents, "btnExtClose").PerformClick();
            Assert.True(extents.IsDisposed);
            // the detached window's system-menu close, with the low bits a double click on its icon sets, attaches the viewer again
            typeof(FormIndexingPageViewer).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(detached, new object[] { Message.Create(detached.Handle, 0x112, (IntPtr)0xF063, IntPtr.Zero) });
            // Attached again, the embedded viewer is visible and shows page 2, where the detached
            // window stopped.
            Assert.False(detached.Visible);
            Assert.True(viewer.Visible);
            Assert.NotNull(viewer.CurrImage);
            Assert.StartsWith("2.tif", tools.Items["tsLabel"].Text);

            // page 3 of document 2 is a text file: it shows in the browser control
            OpenDocument(1);
            // The last page of document 2 is page 3, the text file.
            Tool("tsImageLast");
            Assert.True(_ic.Controls.ContainsKey("WebBrowser"));
            Assert.False(viewer.Visible);
        }

        [Fact]
        public void IndexAndCommit_NewFolderWithPagesInTwoSubfolders()
        {
            // the list's default pageset access level, which a subfolder takes until one is set
            XElement lists = XElement.Load(Path.Combine(_store, "lists.xml"));
            // Set on the first list element of lists.xml.
            lists.Element("list").SetAttributeValue("defaultPagesetPAL", 3);
            lists.Save(Path.Combine(_store, "lists.xml"));
            CheckOut(2);
            OpenDocument(0);
            // The index panel's layout object is kept in the Tag of panelIndexes.
            ControlLayoutPanel panel = (ControlLayoutPanel)F<Panel>("panelIndexes").Tag;
            // AutoFill from the document's MetaInfo
            Assert.Equal("C-1002", panel.GetControlText("CLAIMNO"));
            Assert.Equal("Jane Roe", panel.GetControlText("CLAIMANT"));

            // page 2 turned right and saved for this page only
            Tool("tsImageNext");
            Tool("tsImageRotateRight");
            // The save's question is answered No.
            Answer(f => f.DialogResult = DialogResult.No, () => Tool("tsImageSave"));

            // Page 1 goes to subfolder 2, and the rotated page 2 to subfolder 4.
            ToSubfolder(2, "1");
            ToSubfolder(4, "2");
            // pageset access level: a right click on Evidence while Billing is selected
            TreeView tree = F<TreeView>("treeViewSubfolders");
            tree.SelectedNode = Subfolder(6);
            System.Drawing.Rectangle at = Subfolder(4).Bounds;
            FormIndexingPAL pal = null;
            decimal shown = -1;
            // Billing stays selected while Evidence is right-clicked 5,3 inside its bounds. The
            // access level dialog opens showing the list default 3 and is set to 5.
            Answer(f => { pal = (FormIndexingPAL)f; shown = pal.nudPAL.Value; pal.nudPAL.Value = 5; f.DialogResult = DialogResult.OK; },
                () => typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Right, 1, at.X + 5, at.Y + 3, 0) }));
            // Only the clicked node takes the level, shown in its text as "Evidence (5)". The
            // dialog is disposed after OK.
            Assert.Equal(3, shown);
            Assert.True(pal.IsDisposed);
            Assert.Equal("Evidence (5)", Subfolder(4).Text);
            Assert.Equal("Billing", Subfolder(6).Text);

            Commit(DeleteDocument);

            // The post-commit dialog is the only one shown.
            Assert.Equal(new[] { "FormIndexingPostCommit" }, _dialogs.Select(d => d.Split('|')[1]));
            // The new folder gets id 2, beside the store's existing folder 1.
            XElement folder = Folder(2);
            Assert.Equal("C-1002", Index(folder, "CLAIMNO"));
            Assert.Equal("Jane Roe", Index(folder, "CLAIMANT"));
            Assert.Equal("NY", Index(folder, "STATE"));
            XElement[] pagesets = folder.Elements("pageset").ToArray();
            // One pageset per subfolder, in the order 2, 4, with access levels 3 (the list
            // default) and 5. Page 2 keeps its turn as rotation 90, while its stored image below
            // stays byte-identical to the source p2.tif.
            Assert.Equal(new[] { "2", "4" }, pagesets.Select(p => (string)p.Attribute("subfolder")));
            Assert.Equal(new[] { "3", "5" }, pagesets.Select(p => (string)p.Attribute("pal")));
            Assert.Equal(new[] { "Letter", "Letter" }, pagesets.Select(p => p.Element("attribute").Value));
            Assert.Equal(new[] { "0", "90" }, pagesets.Select(p => (string)p.Element("page").Attribute("rotation")));
            string folderDir = Path.Combine(_store, "folders", "1", "2");
            Assert.Equal(File.ReadAllBytes(Path.Combine(folderDir, (string)pagesets[0].Element("page").Attribute("file"))),
                File.ReadAllBytes(Path.Combine(CloudStoreTests.SampleStore, "lists", "1", "1", "p1.tif")));
            Assert.Equal(File.ReadAllBytes(Path.Combine(folderDir, (string)pagesets[1].Element("page").Attribute("file"))),
                File.ReadAllBytes(Path.Combine(CloudStoreTests.SampleStore, "lists", "1", "1", "p2.tif")));
            // "delete the document": it leaves the list and the grid, and the next document opens
            Assert.False(Directory.Exists(Path.Combine(_store, "lists", "1", "1")));
            // With document 1 deleted, document 2 is now first in the grid.
            Assert.Equal(2, ((IndexDocument)F<DataGridView>("dgvDocuments").Rows[0].Tag).DocId);
        }

        [Fact]
        public void SubfolderPages_MovedKeepTheirType_ReselectedSubfolderKeepsItsAttributesPanel()
        {
            CheckOut(2);
            OpenDocument(1);
            // Pages 2 and 3 of document 2 go to subfolder 5. The attributes panel built for it is
            // kept for comparison below.
            ToSubfolder(5, "2", "3");
            Control first = F<Panel>("panelAttributes").Controls[0];
            // page 3 is a text file: moved above page 2 it keeps the key and colour of a non-image page
            TreeView tree = F<TreeView>("treeViewSubfolders");
            tree.SelectedNode = Subfolder(5).Nodes[1];
            F<Button>("buttonPageUp").PerformClick();
            // After the move each node keeps its name and colour, in the new order V3, I2.
            Assert.Equal(new[] { "V3 RoyalBlue", "I2 Blue" }, Subfolder(5).Nodes.Cast<TreeNode>().Select(n => n.Name + " " + n.ForeColor.Name));

            // Selecting subfolder 5 again reuses the same attributes panel and shows the applied
            // label. Selecting subfolder 4 disposes that panel.
            tree.SelectedNode = Subfolder(5);
            Assert.Same(first, F<Panel>("panelAttributes").Controls[0]);
            Assert.True(F<ToolStripLabel>("tsLblApplied").Available);
            tree.SelectedNode = Subfolder(4);
            Assert.True(first.IsDisposed);
        }

        [Fact]
        public void Commit_SameKeyValuesAsAFolder_AppendsToIt()
        {
            // the post-commit action comes from the options (read at login): keep the document
            UserIndexingSettings.Current.IndexingPostCommitAction = (int)PostCommitActions.PreserveDocument;
            // Saved, then the login button is clicked so the new setting is read.
            UserIndexingSettings.Current.Save();
            _main.buttonLogin.PerformClick();
            CheckOut(3);
            OpenDocument(2);   // document 3: AutoFill CLAIMNO C-1001, the key of folder 1
            ToSubfolder(5, "1");
            ((ControlLayoutPanel)F<Panel>("panelIndexes").Tag).GetControl("CLAIMANT").Text = "John Doe";

            // Yes answers the question whether to append to the existing folder.
            Commit(Yes);

            Assert.Equal(new[] { string.Format(Resource.IDS_IC_FOLDEREXISTSASKAPPEND.FixString(), "Claim Number=C-1001") }, _dialogs.Select(d => d.Split('|')[1]));
            // With the keep-document action, document 3 stays in the list with one page and no
            // folder 2 is created. Folder 1 gets a new last pageset for subfolder 5, sourced from
            // list 1, document 3.
            Assert.Single(Doc(1, 3).Elements("page"));
            Assert.False(File.Exists(Path.Combine(_store, "folders", "1", "2.xml")));
            XElement added = Folder(1).Elements("pageset").Last();
            Assert.Equal(new[] { "5", "1", "3" }, new[] { "subfolder", "sourceList", "sourceDoc" }.Select(a => (string)added.Attribute(a)));
            Assert.Equal("Front damage", added.Element("attribute").Value);
        }

        [Fact]
        public void Commit_AppendToTheFolderTheMainWindowChose_WithPagesDeletedAndReordered()
        {
            CheckOut(2);
            OpenDocument(1);
            // page 3 deleted on the server, pages 1 and 2 to Photos, page 1 moved below page 2
            foreach (ListViewItem item in F<ListView>("listViewPages").Items)
                item.Selected = item.Text == "3";
            // Deleting page 3 is confirmed Yes and shows in doc.xml at once, before any commit.
            Answer(Yes, () => F<Button>("buttonDeletePages").PerformClick());
            Assert.Equal(new[] { "p1.tif", "p2.tif" }, Doc(1, 2).Elements("page").Select(p => (string)p.Attribute("file")));
            ToSubfolder(5, "1", "2");
            F<TreeView>("treeViewSubfolders").SelectedNode = Subfolder(5).Nodes[0];
            // Moving the first node of subfolder 5 down gives the order 2, 1.
            F<Button>("buttonPageDown").PerformClick();
            Assert.Equal(new[] { "2", "1" }, Subfolder(5).Nodes.Cast<TreeNode>().Select(n => n.Text));
            // SetAppend takes folder 1 and its key values, and switches the commit button to its
            // append text.
            _ic.SetAppend(1, new Dictionary<string, string> { { "CLAIMNO", "C-1001" }, { "CLAIMANT", "John Doe" }, { "LOSSDATE", "2026-10-28T00:00:00" } });
            Assert.Equal(Resource.IDS_IC_COMMITAPPEND, F<Button>("buttonCommit").Text);
            ((ControlLayoutPanel)F<Panel>("panelIndexes").Tag).GetControl("CLAIMANT").Text = "John Doe Jr";
            ((DateTimePicker)((ControlLayoutPanel)F<Panel>("panelIndexes").Tag).GetControl("LOSSDATE")).Checked = false;

            Commit(DeleteDocument);

            // The first dialog carries the commit caption.
            Assert.StartsWith(Resource.IDS_IC_COMMIT + "|", _dialogs[0]);
            Assert.False(File.Exists(Path.Combine(_store, "folders", "1", "2.xml")));
            XElement folder = Folder(1);
            // The commit rewrites folder 1's indexes: the edited claimant, an empty loss date from
            // the unchecked picker, and the unchanged claim number. No folder 2 is created.
            Assert.Equal("John Doe Jr", Index(folder, "CLAIMANT"));
            Assert.Equal("", Index(folder, "LOSSDATE"));
            Assert.Equal("C-1001", Index(folder, "CLAIMNO"));
            XElement added = folder.Elements("pageset").Last();
            Assert.Equal(new[] { "5", "2" }, new[] { "subfolder", "sourceDoc" }.Select(a => (string)added.Attribute(a)));
            string[] files = added.Elements("page").Select(p => Path.Combine(_store, "folders", "1", "1", (string)p.Attribute("file"))).ToArray();
            // The appended page files follow the reordered tree: document 2's p2.tif first, then
            // its p1.tif.
            Assert.Equal(File.ReadAllBytes(Path.Combine(CloudStoreTests.SampleStore, "lists", "1", "2", "p2.tif")), File.ReadAllBytes(files[0]));
            Assert.Equal(File.ReadAllBytes(Path.Combine(CloudStoreTests.SampleStore, "lists", "1", "2", "p1.tif")), File.ReadAllBytes(files[1]));
        }

        [Fact]
        public void Commit_RequiredFieldEmpty_IsStoppedWithTheProgramsMessage()
        {
            CheckOut(2);
            OpenDocument(1);   // document 2 has no AutoFill: claim number and claimant stay empty
            ToSubfolder(5, "1");
            ControlLayoutPanel panel = (ControlLayoutPanel)F<Panel>("panelIndexes").Tag;
            panel.GetControl("CLAIMANT").Text = "Jane Roe";
            panel.GetControl("AMOUNT").Text = "12 dollars";
            panel.SetControlText("LOSSDATE", "unknown");   // shown as no date
            ((DateTimePicker)panel.GetControl("LOSSDATE")).Checked = true;   // as a click into it does

            Commit(f => f.DialogResult = DialogResult.OK);

            // The commit stops with one message about index errors. No folder besides 1.xml is
            // written, and document 2 keeps its three pages.
            Assert.Equal(new[] { Resource.IDS_IC_COMMIT + "|" + Resource.IDS_IC_INDEXERRORS }, _dialogs);
            // every field that fails its rule is marked, the others are not
            Assert.Equal(new[] { "CLAIMNO", "LOSSDATE", "AMOUNT" }, panel.InputControls.Cast<Control>().Where(c => c.BackColor == System.Drawing.Color.Yellow).Select(c => c.Name));
            Assert.Equal(new[] { "1.xml" }, Directory.GetFiles(Path.Combine(_store, "folders", "1"), "*.xml").Select(Path.GetFileName));
            Assert.Equal(3, Doc(1, 2).Elements("page").Count());
        }

        [Fact]
        public void Commit_OptionalDatePickerLeftUnchecked_CreatesTheFolderWithoutIt()
        {
            CheckOut(2);
            OpenDocument(1);
            ToSubfolder(5, "1");
            ControlLayoutPanel panel = (ControlLayoutPanel)F<Panel>("panelIndexes").Tag;
            panel.GetControl("CLAIMNO").Text = "C-2001";
            panel.GetControl("CLAIMANT").Text = "Ann Lee";
            ((DateTimePicker)panel.GetControl("LOSSDATE")).Checked = false;
            // RECEIVED is entered month first; it is stored below as 2026-12-01T09:30:00.
            panel.GetControl("RECEIVED").Text = "12/1/2026 9:30";

            Commit(DeleteDocument);

            Assert.Equal(new[] { "FormIndexingPostCommit" }, _dialogs.Select(d => d.Split('|')[1]));
            XElement folder = Folder(2);
            Assert.Equal("C-2001", Index(folder, "CLAIMNO"));
            // The unchecked optional date is stored as an empty index.
            Assert.Equal("", Index(folder, "LOSSDATE"));
            Assert.Equal("2026-12-01T09:30:00", Index(folder, "RECEIVED"));
        }

        [Fact]
        public void RepeatedIndexingSearch_KeepsTheListFields()
        {
            CheckOut(2);
            OpenDocument(1);
            ControlLayoutPanel panel = (ControlLayoutPanel)F<Panel>("panelIndexes").Tag;
            // A wildcard claim number, STATE NY and no loss date, with an idle pass before
            // searching.
            panel.GetControl("CLAIMNO").Text = "C-*";
            panel.SetControlText("STATE", "NY");
            ((DateTimePicker)panel.GetControl("LOSSDATE")).Checked = false;
            Application.RaiseIdle(EventArgs.Empty);

            // Searching twice: after the second search the main search panel still shows STATE NY,
            // and no folder matches.
            F<Button>("buttonSearch").PerformClick();
            F<Button>("buttonSearch").PerformClick();

            // C-1001 is a claim of CA
            Assert.Equal("0 folder(s) found.", _main.statusLabel.Text);
            Assert.Equal("NY", _main.panelSearch.Controls["STATE"].Text);
        }

        [Fact]
        public void IndexPanelInputs_HiddenStayHidden_BlankedDatesShowTheirFormatAgain()
        {
            Panel host = new Panel();
            _main.Controls.Add(host);
            // A bare layout panel on a host inside FormMain, with one hidden input and one date
            // picker using a custom format.
            ControlLayoutPanel panel = new ControlLayoutPanel(host);
            panel.CreateControl(new ControlDefinition { labelX = -1, inputName = "HIDDEN", inputVisible = false });
            panel.CreateControl(new ControlDefinition { labelX = -1, inputName = "DATE", inputType = ControlType.DateTimePicker, inputExtra = "yyyy-MM-dd" });
            Assert.False(panel.GetControl("HIDDEN").Visible);

            // Blanking the date and then picking one brings back the custom format. Blanking and
            // setting the same date back does too.
            DateTimePicker date = (DateTimePicker)panel.GetControl("DATE");
            panel.SetControlText("DATE", "");
            date.Value = new DateTime(2020, 1, 2);   // picked by the user
            Assert.Equal("yyyy-MM-dd", date.CustomFormat);
            panel.SetControlText("DATE", "");
            panel.SetControlText("DATE", "2020-01-02");   // the date it still holds
            Assert.Equal("yyyy-MM-dd", date.CustomFormat);

            // A picker without a custom format returns to the Short format after the same
            // blank-then-date sequence.
            DateTimePicker plain = new DateTimePicker();
            ControlLayoutPanelHelper.SetControlValue(plain, "");
            ControlLayoutPanelHelper.SetControlValue(plain, "2020-01-02");
            Assert.Equal(DateTimePickerFormat.Short, plain.Format);
        }

        [Fact]
        public void ClickInTheDocumentsGrid_OpensTheClickedDocument_ARightClickNone()
        {
            CheckOut(3);
            // Left presses open the pressed row: row 1 opens document 2, then row 0 document 1. A
            // right press on row 2 leaves document 1 open.
            Press(MouseButtons.Left, 1);
            Assert.Equal(2, OpenDocId);
            Press(MouseButtons.Left, 0);
            Assert.Equal(1, OpenDocId);
            Press(MouseButtons.Right, 2);
            Assert.Equal(1, OpenDocId);
        }

        [Fact]
        public void CombineAfter_FromTheMenuOfARightClick_ActsOnTheTwoSelectedDocuments()
        {
            CheckOut(3);
            // Document 1 is opened by a left press, and row 2 is added to the selection as
            // Ctrl+click would. The right press must keep both selected for Combine to be enabled.
            Press(MouseButtons.Left, 0);
            DataGridView grid = F<DataGridView>("dgvDocuments");
            grid.Rows[2].Selected = true;   // Ctrl+click
            Press(MouseButtons.Right, 2);
            grid.ContextMenuStrip.Show(grid, new System.Drawing.Point(20, 20));
            ToolStripMenuItem combine = F<ToolStripMenuItem>("menuItemCombine");
            Assert.True(combine.Enabled);
            combine.ShowDropDown();
            ToolStripMenuItem after = F<ToolStripMenuItem>("menuItemCombineAfter");
            // The Combine After item names both documents: 3 after 1.
            Assert.Equal(string.Format(Resource.IDS_IC_COMBINE_AFTER, 3, 1), after.Text);

            after.PerformClick();

            // Document 3 is merged into document 1, which ends with three pages. Document 3 leaves
            // the grid, and its folder is deleted.
            Assert.Equal(new[] { 1, 2 }, grid.Rows.Cast<DataGridViewRow>().Select(r => ((IndexDocument)r.Tag).DocId));
            Assert.Equal(3, Doc(1, 1).Elements("page").Count());
            Assert.False(Directory.Exists(Path.Combine(_store, "lists", "1", "3")));
        }

        [Fact]
        public void OpenDocumentOfAListWithNoApplication_ThenChoosingTheApplicationIndexesIt()
        {
            // The Mailroom list has no application: the opened document gets no index panel, and
            // OCR stays off.
            CheckOut(1, "Mailroom");
            OpenDocument(0);
            Assert.False(F<ToolStripButton>("tsImageOCR").Checked);
            Assert.Null(F<Panel>("panelIndexes").Tag);

            ComboBox apps = F<ComboBox>("comboBoxApps");
            // Choosing Claims in the application box builds the Claims index panel, with an empty
            // claim number.
            apps.SelectedItem = apps.Items.Cast<ListItemEx>().Single(i => i.Value == "Claims");
            Assert.Equal("", ((ControlLayoutPanel)F<Panel>("panelIndexes").Tag).GetControlText("CLAIMNO"));
        }
    }
}
