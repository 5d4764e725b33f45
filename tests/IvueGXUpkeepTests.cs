/*
 * Each test starts FormMain on its own copy of the sample store, logs in as demo and checks out
 * the Claims Scans list in the indexing control. It then drives that control's private handlers by
 * reflection and checks both the control's state and the list, folder and template XML written to
 * the store. Answering answers a message box or dialog from a timer while the call that opened it
 * blocks. Open selects one grid row and opens that document, and AssignAllPagesTo moves its pages
 * to a subfolder, which brings up that subfolder's index fields. Dispose closes the window and
 * unregisters the IPC server channel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Windows.Forms;
using System.Xml.Linq;
using Garrador.Cloud.Client;
using Garrador.Cloud.WsIndex;
using Garrador.UI.ImageViewer;
using IvueGX;
using IvueGX.Properties;
using Xunit;

namespace GX.Tests
{
    /// <summary>
    /// The upkeep jobs of the indexing control (separate, combine, add documents, redaction zones into the commit,
    /// recognition templates, RDA acquire, options), each from FormMain's start on a copy of the sample store.
    /// </summary>
    [Collection("IvueGX")]
    public class IvueGXUpkeepTests : IDisposable
    {
        readonly string _store;
        readonly FormMain _form;
        readonly FormIndexingControl _ic;

        public IvueGXUpkeepTests()
        {
            // A unique folder under the temp path for each test instance.
            _store = Path.Combine(Path.GetTempPath(), "IvueGXUpkeep" + Guid.NewGuid().ToString("N"));
            IvueGXMainTests.CopyStore(_store);
            // The templates are cached once per process; each test logs in to its own store.
            RecogTemplateStore.IndexRecogTemplates = null;
            _form = IvueGXStartTests.Start(_store);
            IvueGXStartTests.LogIn(_form, "demo", "demo");
            // The indexing control exists only after a successful login, so Single also confirms
            // the login worked.
            _ic = _form.Controls.OfType<FormIndexingControl>().Single();
            // The list is checked out up front so that its documents can be opened and changed.
            CheckOut();
        }

        public void Dispose()
        {
            _form.Close();
            _form.Dispose();
            foreach (IChannel channel in ChannelServices.RegisteredChannels)
                if (channel is IpcServerChannel)
                    ChannelServices.UnregisterChannel(channel);
        }

        void CheckOut()
        {
            // Picks the list named Claims Scans from those GetIndexLists(0) returns and checks it
            // out through the control's own entry point.
            _ic.InternalPerformCheckout(CloudClient.IndexingService.GetIndexLists(0).indexLists.Single(l => l.Name == "Claims Scans"));
            Application.DoEvents();
        }

        object Call(string name, params object[] args)
        {
            // Matches by name and argument count across public and private members, so overloads
            // with different counts are told apart; Single throws if two share a count.
            MethodInfo m = typeof(FormIndexingControl).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Single(x => x.Name == name && x.GetParameters().Length == args.Length);
            return m.Invoke(_ic, args);
        }

        T Field<T>(string name)
        {
            return (T)typeof(FormIndexingControl).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_ic);
        }

        DataGridView Grid { get { return Field<DataGridView>("dgvDocuments"); } }

        /// <summary>
        /// The index panel's layout helper is kept in the panel's Tag.
        /// </summary>
        ControlLayoutPanel Indexes { get { return (ControlLayoutPanel)Field<Panel>("panelIndexes").Tag; } }

        /// <summary>Runs a call that shows a modal MessageBox or dialog, and answers it.</summary>
        static void Answering(DialogResult answer, Action action)
        {
            // Every 100 ms while the action blocks in a modal loop, each modal form gets
            // DialogResult set to the answer, which closes it; using disposes the timer once the
            // action returns.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        f.DialogResult = answer;
                };
                timer.Start();
                action();
            }
        }

        void Open(int docId)
        {
            Grid.ClearSelection();
            // Exactly one row is selected, found by the DocId of its IndexDocument tag, before
            // OpenListDocument opens the selection.
            Grid.Rows.Cast<DataGridViewRow>().Single(r => ((IndexDocument)r.Tag).DocId == docId).Selected = true;
            Call("OpenListDocument");
            Application.DoEvents();
        }

        void AssignAllPagesTo(int subfolderId)
        {
            TreeView tree = Field<TreeView>("treeViewSubfolders");
            // Selects the top-level node whose SubfolderEntry has the given nodeId, then moves the
            // open document's pages to it.
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => ((SubfolderEntry)n.Tag).nodeId == subfolderId);
            Call("MoveListPagesToSubfolder", 1);
            Application.DoEvents();
        }

        XElement Doc(int docId)
        {
            // The file is lists/1/<docId>/doc.xml, since every test here works on list 1.
            return XElement.Load(Path.Combine(_store, "lists", "1", docId.ToString(), "doc.xml"));
        }

        [Fact]
        public void SeparatingAtPageTwoAndCombiningAfterRestoresTheThreePageDocument()
        {
            Open(2);
            ListView pages = Field<ListView>("listViewPages");
            foreach (ListViewItem page in pages.Items)
                page.Selected = (int)page.Tag == 2;
            // Page 2 of document 2 is selected alone, and the confirmation is answered Yes, so the
            // document is split at that page.
            Answering(DialogResult.Yes, () => Call("PerformPageSeparation"));

            IndexDocument[] docs = Grid.Rows.Cast<DataGridViewRow>().Select(r => (IndexDocument)r.Tag).ToArray();
            // The new document 4 sits right after its origin, 2, in the grid, ahead of 3.
            Assert.Equal(new[] { 1, 2, 4, 3 }, docs.Select(d => d.DocId));
            Assert.Equal(1, docs[1].PageCount);
            Assert.Equal(2, docs[2].PageCount);
            Assert.Equal(2, docs[2].OriginDocId);
            // Page 2 of the new document is its non-image page, which ends up as the .txt page
            // after the combine.
            Assert.Equal(new[] { 2 }, docs[2].NonImagePageIds);
            Assert.Single(Doc(2).Elements("page"));
            Assert.Equal("2", (string)Doc(4).Attribute("originDocId"));

            // Both halves are selected; selection order decides which mode number gives "after".
            Grid.ClearSelection();
            Grid.Rows[1].Selected = true;
            Grid.Rows[2].Selected = true;
            // "After" puts the first selected row's pages after the second's.
            Call("DoCombine", ((IndexDocument)Grid.SelectedRows[0].Tag).DocId == 4 ? 1 : 2);

            docs = Grid.Rows.Cast<DataGridViewRow>().Select(r => (IndexDocument)r.Tag).ToArray();
            // Combining removes document 4 from the grid and its folder from the store, and
            // document 2 again has three pages, with the text page last.
            Assert.Equal(new[] { 1, 2, 3 }, docs.Select(d => d.DocId));
            Assert.Equal(3, docs[1].PageCount);
            Assert.Equal(new[] { 3 }, docs[1].NonImagePageIds);
            Assert.False(Directory.Exists(Path.Combine(_store, "lists", "1", "4")));
            Assert.Equal(new[] { ".tif", ".tif", ".txt" }, Doc(2).Elements("page").Select(p => Path.GetExtension((string)p.Attribute("file"))));
        }

        [Fact]
        public void AddingATwoPageTiffMakesOneNewCheckedOutDocumentOfTwoPages()
        {
            string tiff = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".tif");
            // The two-page TIFF sits beside the tests, two folders above the sample store, and is
            // copied to a unique temp name before it is added.
            File.Copy(Path.Combine(CloudStoreTests.SampleStore, "..", "..", "tests", "IvueGXUpkeepTwoPages.tif"), tiff);
            using (FormIndexingAddDoc dlg = new FormIndexingAddDoc())
            {
                dlg.CurrentListId = 1;
                dlg.Show();
                Application.DoEvents();
                // List 1 is chosen by the IndexList in the item's Tag; items with other tags are
                // skipped.
                dlg.listViewDocLists.Items.Cast<ListViewItem>().Single(i => i.Tag is IndexList && ((IndexList)i.Tag).Id == 1).Selected = true;
                dlg.listBoxFiles.Items.Add(tiff);
                MethodInfo add = typeof(FormIndexingAddDoc).GetMethod("buttonAdd_Click", BindingFlags.Instance | BindingFlags.NonPublic);
                // The click handler is invoked directly, and Answering clicks OK on any box it
                // shows.
                Answering(DialogResult.OK, () => add.Invoke(dlg, new object[] { null, EventArgs.Empty }));

                IndexDocument added = dlg.NewDocList.Single();
                // The sample list holds documents 1 to 3, so the new one gets id 4.
                Assert.Equal(4, added.DocId);
                Assert.Equal(2, added.PageCount);
                Assert.Empty(dlg.listBoxFiles.Items);
            }
            XElement doc = Doc(4);
            Assert.Equal("demo", (string)doc.Attribute("checkoutUser"));
            string[] files = doc.Elements("page").Select(p => Path.Combine(_store, "lists", "1", "4", (string)p.Attribute("file"))).ToArray();
            Assert.Equal(2, files.Length);
            // Each stored page file has one frame, so the two-page TIFF was split into two
            // single-page files.
            foreach (string file in files)
                using (Image page = Image.FromFile(file))
                    Assert.Equal(1, page.GetFrameCount(System.Drawing.Imaging.FrameDimension.Page));

            // One document per file: a file that is no image is the new document's non-image page.
            string note = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(note, "note");
            using (FormIndexingAddDoc dlg = new FormIndexingAddDoc())
            {
                dlg.CurrentListId = 1;
                dlg.Show();
                Application.DoEvents();
                dlg.listViewDocLists.Items.Cast<ListViewItem>().Single(i => i.Tag is IndexList && ((IndexList)i.Tag).Id == 1).Selected = true;
                dlg.listBoxFiles.Items.Add(note);
                ((CheckBox)typeof(FormIndexingAddDoc).GetField("ckbSeparateDocument", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg)).Checked = true;
                MethodInfo add = typeof(FormIndexingAddDoc).GetMethod("buttonAdd_Click", BindingFlags.Instance | BindingFlags.NonPublic);
                Answering(DialogResult.OK, () => add.Invoke(dlg, new object[] { null, EventArgs.Empty }));
                Assert.Equal(new[] { 1 }, dlg.NewDocList.Single().NonImagePageIds);
            }
            // The next document is 5, and its only page keeps the .txt extension as p1.txt.
            Assert.Equal("p1.txt", (string)Doc(5).Element("page").Attribute("file"));
        }

        [Fact]
        public void RedactionZoneSavedOnAPageIsCommittedWithIt()
        {
            Open(3);
            ToolStripSplitButton redact = Field<ToolStripSplitButton>("tssbRedact");
            ImageControl viewer = Field<ImageControl>("imageControlIndexing");
            // The first click turns redaction on; the zone with access level 5 is put straight
            // into the viewer, and the second click saves it after the Yes answer, leaving the
            // button's Tag false.
            Call("tssbRedact_ButtonClick", null, EventArgs.Empty);
            viewer.SetPageAnnotations(new List<ZoneProps> { new ZoneProps { zoneCoords = new RectangleF(0.8f, 1.9f, 2.5f, 0.4f), zoneComment = "claim", zonePAL = 5 } });
            Answering(DialogResult.Yes, () => Call("tssbRedact_ButtonClick", null, EventArgs.Empty));
            Assert.False((bool)redact.Tag);

            // The page is moved to subfolder 5 before its extents are set.
            AssignAllPagesTo(5);
            // Extents of the page: access level, bookmark and note, applied in the extents panel.
            Call("tsImageExtents_Click", null, EventArgs.Empty);
            UCIndexingExtents extents = _ic.Controls.OfType<UCIndexingExtents>().Single();
            foreach (string name in new[] { "nudLevel", "cbxBookmark", "tbxNote" })
            {
                Control c = (Control)typeof(UCIndexingExtents).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(extents);
                // The level is set to 3, the bookmark to Photos and the note to front; applying
                // them closes the panel.
                if (c is NumericUpDown) ((NumericUpDown)c).Value = 3; else c.Text = name == "tbxNote" ? "front" : "Photos";
            }
            typeof(UCIndexingExtents).GetMethod("btExtApply_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(extents, new object[] { null, EventArgs.Empty });
            Assert.Empty(_ic.Controls.OfType<UCIndexingExtents>());

            // Builds the commit data for list 1 without committing, so the page's extents and zone
            // can be checked first.
            IndexDocumentContainer container = ((IndexDocumentContainer[])Call("BuildIndexDocumentContainers", 1)).Single();
            XPage xpage = container.XPages.Single();
            Assert.Equal(new[] { "3", "Photos", "front" }, new[] { xpage.pal, xpage.bm, xpage.nt });
            XPageRedaction zone = xpage.ra.Single();
            // Rounded to two places because the float values need not come back exactly.
            Assert.Equal(new[] { 0.8f, 1.9f, 2.5f, 0.4f }, new[] { zone.x, zone.y, zone.w, zone.h }.Select(v => (float)Math.Round(v, 2)));
            Assert.Equal(5, zone.pal);
            Assert.Equal("claim", zone.c);

            // Commit into the sample's folder of claim C-1001.
            Answering(DialogResult.Cancel, () => Assert.True((bool)Call("CommitIndexDocumentContainers", 1, new[] { container })));
            // The committed page is the one in folder 1 that has a redaction element; its pal,
            // bookmark and note attributes carry the extents, and any box the commit showed was
            // answered Cancel.
            XElement page = XElement.Load(Path.Combine(_store, "folders", "1", "1.xml")).Descendants("page").Single(p => p.Element("redaction") != null);
            Assert.Equal(new[] { "3", "Photos", "front" }, new[] { "pal", "bookmark", "note" }.Select(a => (string)page.Attribute(a)));
            XElement committed = page.Element("redaction");
            Assert.Equal("claim", (string)committed.Attribute("comment"));
            // The zone's y survives the commit as 1.9 when rounded to two places.
            Assert.Equal(1.9, Math.Round((double)committed.Attribute("y"), 2));
        }

        [Fact]
        public void SavedTemplateIsAppliedToTheNextDocumentOfTheList()
        {
            Open(1);
            AssignAllPagesTo(6);
            // With CLAIMANT as the selected field, the zone banded after the OCR tool is read into
            // that field.
            ControlLayoutPanel.SelectedControlName = "CLAIMANT";
            Call("tsImageOCR_Click", null, EventArgs.Empty);
            Call("imageControlIndexing_OnBandingZoneComplete", null, new ZoneEventArgs { imageArea = new RectangleF(0.7f, 1.12f, 4.1f, 0.5f) });
            Assert.Equal("Claim C-1002 - letter", Indexes.GetControl("CLAIMANT").Text);

            using (FormIndexingTemplate template = new FormIndexingTemplate())
            {
                template.AppId = 1;
                template.ListId = 1;
                // The template takes the zones recorded by the OCR step from the control's private
                // list, and OK saves them under the name typed in.
                template.RecogZoneList = Field<List<RecogZone>>("_recogZoneList");
                template.Show();
                Application.DoEvents();
                ((TextBox)typeof(FormIndexingTemplate).GetField("tbxTemplateName", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(template)).Text = "Claim line";
                typeof(FormIndexingTemplate).GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(template, new object[] { null, EventArgs.Empty });
                Assert.Equal(DialogResult.OK, template.DialogResult);
            }
            // The saved template is in the process-wide cache and in recog/templates.xml, and its
            // zone refers to CLAIMANT.
            RecogTemplate saved = RecogTemplateStore.IndexRecogTemplates.Single(t => t.TemplateName == "Claim line");
            Assert.NotEqual(0, saved.Id);
            Assert.Equal("CLAIMANT", XElement.Load(Path.Combine(_store, "recog", "templates.xml")).Element("template").Element("zone").Attribute("fieldRef").Value);

            // Closing the open list is confirmed with Yes; the list is then checked out again and
            // document 2 opened, and the template fills CLAIMANT from its zone.
            Answering(DialogResult.Yes, () => Assert.True(_ic.CheckOpenIndexDocumentList()));
            CheckOut();
            Open(2);
            AssignAllPagesTo(6);
            Assert.Equal("Invoice 4711", Indexes.GetControl("CLAIMANT").Text);

            using (FormIndexingTemplateMgr manager = new FormIndexingTemplateMgr())
            {
                manager.ImageViewer = Field<ImageControl>("imageControlIndexing");
                manager.IndexingLists = new Dictionary<int, string> { { 1, "Claims Scans" } };
                manager.Show();
                Application.DoEvents();
                ListView templates = (ListView)typeof(FormIndexingTemplateMgr).GetField("lvTemplates", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(manager);
                // Deleting the only template in the manager removes it from the list view, the
                // cache and the file.
                templates.Items[0].Selected = true;
                typeof(FormIndexingTemplateMgr).GetMethod("btnDelete_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(manager, new object[] { null, EventArgs.Empty });
                Assert.Empty(templates.Items);
            }
            Assert.Empty(RecogTemplateStore.IndexRecogTemplates);
            Assert.Empty(XElement.Load(Path.Combine(_store, "recog", "templates.xml")).Elements("template"));
        }

        [Fact]
        public void ClickIndexingWritesTheWordClickedAlsoThePagesLastWord()
        {
            Open(1);
            AssignAllPagesTo(6);
            ControlLayoutPanel.SelectedControlName = "CLAIMANT";
            // Click indexing is a user setting; finally turns it off again so later tests in the
            // process start without it.
            UserIndexingSettings.Current.IndexingClickIndexEnabled = true;
            try
            {
                Call("tsImageOCR_Click", null, EventArgs.Empty);
                Call("imageControlIndexing_OnBandingZoneComplete", null, new ZoneEventArgs { imageArea = new RectangleF(0.8f, 1.2f, 0.9f, 0.3f) });
                // The banded zone fills CLAIMANT with the single word it covers.
                Assert.Equal("Claim", Indexes.GetControl("CLAIMANT").Text);

                // "2" of "Page 1 of 2" ends the page's recognition data.
                PointF onLastWord = new PointF(2.7f, 2.05f);
                // Hovering over the word opens the highlight tracker; a click at the same place
                // writes that word into the field and closes the tracker.
                Call("imageControlIndexing_OnROIMouseRelay", null, new ROIMouseRelayEventArgs { CurrentLocation = onLastWord });
                Assert.NotNull(Field<FormHighlightTrack>("_frmHighlightTrack"));
                Call("imageControlIndexing_OnROIMouseRelay", null, new ROIMouseRelayEventArgs { CurrentLocation = onLastWord, Clicked = true });
                Assert.Equal("2", Indexes.GetControl("CLAIMANT").Text);
                Assert.Null(Field<FormHighlightTrack>("_frmHighlightTrack"));
            }
            finally
            {
                UserIndexingSettings.Current.IndexingClickIndexEnabled = false;
            }
        }

        [Fact]
        public void AcquireFillsTheLookupsFieldsAndAFailedLookupFindsNothing()
        {
            Open(2);
            // With CLAIMNO set, DoAcquire looks up that number and fills the other fields from the
            // row it finds, returning true.
            Indexes.SetControlText("CLAIMNO", "C-1003");
            Assert.True((bool)Call("DoAcquire"));
            Assert.Equal("Max Mustermann", Indexes.GetControl("CLAIMANT").Text);
            Assert.Equal("TX", Indexes.GetControl("STATE").Text);

            // The server's lookup fails (its table is gone): nothing is found, and nothing is written.
            File.Delete(Path.Combine(_store, "rda", "ClaimLookup.csv"));
            // CLAIMANT is cleared first, so an empty field afterwards shows that nothing was
            // written.
            Indexes.SetControlText("CLAIMANT", "");
            Assert.False((bool)Call("DoAcquire"));
            Assert.Equal("", Indexes.GetControl("CLAIMANT").Text);
        }

        [Fact]
        public void ChangedOptionIsReadBackAtTheNextStart()
        {
            string home = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            // The data home is pointed at a folder next to the store, so the options start from
            // defaults and are saved where the test can look; finally restores it.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _store + "-home");
            try
            {
                UserIndexingSettings.Load();
                Assert.False(UserIndexingSettings.Current.IndexingAutoAcquire);
                using (FormIndexingOptions options = new FormIndexingOptions())
                {
                    options.Show();
                    Application.DoEvents();
                    CheckedListBox list = (CheckedListBox)typeof(FormIndexingOptions).GetField("checkedListBoxOptions", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(options);
                    // Checking item 1 and the preserve-entire option shows up below as
                    // _optionAutoAcquire and PreserveDocument.
                    list.SetItemChecked(1, true);
                    ((RadioButton)typeof(FormIndexingOptions).GetField("rbPreserveEntire", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(options)).Checked = true;
                    typeof(FormIndexingOptions).GetMethod("buttonOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(options, new object[] { null, EventArgs.Empty });
                }
                // The options are saved under <data home>/IvueGX/IvueGX/LocalStorage/<store
                // name>/.
                Assert.True(File.Exists(Path.Combine(_store + "-home", "IvueGX", "IvueGX", "LocalStorage", "SAMPLE", "indexing.settings.xml")));

                // PostLoadInit reads the options again as a new start does and fills the control's
                // private fields.
                Call("PostLoadInit");
                Assert.True(Field<bool>("_optionAutoAcquire"));
                Assert.Equal(PostCommitActions.PreserveDocument, Field<PostCommitActions>("_postCommitAction"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
            }
        }
    }
}
