/*
 * Tests the IvueGX main form end to end against a private copy of the sample store: searching and
 * exporting results, the search exchange with the indexing control, the folder window driven
 * through IPCSharedObject, and GXConnect controlling a child IvueGX process over IPC. Each
 * IvueGXMainTests instance copies the store, starts and logs in a FormMain, then tears it down,
 * including any registered IPC server channel. Private members are reached by reflection through F
 * and by invoking protected methods. IPC calls run on a pool thread while the test thread pumps
 * messages. The GXConnect test writes the connector's registry settings first and always kills the
 * child process if it is still running.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using Garrador.Cloud.Client;
using Garrador.Cloud.WsCore;
using Garrador.GXConnect;
using IvueGX;
using IvueGX.Properties;
using Microsoft.Win32;
using Xunit;

namespace GX.Tests
{
    /// <summary>FormMain's search, results, export, exchange with indexing and folder window, logged in as demo to a copy of the sample store.</summary>
    [Collection("IvueGX")]
    public class IvueGXMainTests : IDisposable
    {
        /// <summary>
        /// A unique folder per test instance, so parallel or leftover stores never collide;
        /// File.Copy in CopyStore would throw on an existing file.
        /// </summary>
        readonly string _store = Path.Combine(Path.GetTempPath(), "IvueGXMain" + Guid.NewGuid().ToString("N"));
        readonly FormMain _main;

        /// <summary>
        /// Recursively copies every file of the sample store, keeping its relative path; also used
        /// by IvueGXMainIpcTests.
        /// </summary>
        internal static void CopyStore(string target)
        {
            foreach (string file in Directory.GetFiles(CloudStoreTests.SampleStore, "*", SearchOption.AllDirectories))
            {
                // The relative part is cut off the source path and appended, e.g. SampleStore
                // "C:\s" with file "C:\s\a\b.xml" gives target + "\a\b.xml".
                string copy = target + file.Substring(CloudStoreTests.SampleStore.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
        }

        public IvueGXMainTests()
        {
            // The store must exist before Start points the form at it, and the demo login must
            // follow Start.
            CopyStore(_store);
            _main = IvueGXStartTests.Start(_store);
            IvueGXStartTests.LogIn(_main, "demo", "demo");
        }

        /// <summary>The IPC server channel of this process goes too, so that later tests can register theirs.</summary>
        public void Dispose()
        {
            // The form goes first so nothing still uses the store when it is deleted recursively
            // below.
            _main.Close();
            _main.Dispose();
            foreach (IChannel channel in ChannelServices.RegisteredChannels)
                if (channel is IpcServerChannel)
                    ChannelServices.UnregisterChannel(channel);
            Directory.Delete(_store, true);
        }

        string[] Column(string name)
        {
            // Values as the grid shows them, one per row in row order; a null formatted value
            // becomes "".
            return _main.dataGridViewResults.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[name].FormattedValue)).ToArray();
        }

        /// <summary>An IPC call as the remoting thread makes it, while this (the UI) thread runs the messages.</summary>
        static T OnRemotingThread<T>(Func<T> call)
        {
            // The call runs on a pool thread while this loop pumps messages, so a call that waits
            // on the UI thread can finish; Result rethrows any failure wrapped in an
            // AggregateException.
            Task<T> task = Task.Run(call);
            while (!task.IsCompleted)
            {
                Application.DoEvents();
                Thread.Sleep(1);
            }
            return task.Result;
        }

        [Fact]
        public void SearchShowsTheMatchingFoldersExportsThemAsCsvAndXmlAndClears()
        {
            // a second claim, whose claimant holds quotes, created as a commit creates folders
            FolderUpdateResponse created = CloudClient.ApplicationService.ExecuteFolderUpdate(new FolderUpdateRequest
            {
                AppId = 1,
                FieldInputs = new[] { new FieldInput { Name = "CLAIMNO", Value = "C-2002" }, new FieldInput { Name = "Claimant", Value = "Jack \"JJ\" Doe" }, new FieldInput { Name = "STATUS", Value = "Closed" } }
            });
            Assert.Equal(1, created.ResultCode);
            // A result of 0 means the application was set; the search panel then holds its labels,
            // such as LCLAIMNO.
            Assert.Equal(0, _main.InternalSetApplication(1));
            Assert.Equal("Claim Number", _main.panelSearch.Controls["LCLAIMNO"].Text);

            // The wildcard matches both "John Doe" and "Jack \"JJ\" Doe", so both claims are
            // found, in claim number order.
            _main.InternalPutIndexValue("Claimant", "j* doe");
            _main.buttonSearch.PerformClick();
            Assert.Equal("2 folder(s) found.", _main.statusLabel.Text);
            Assert.Equal(new[] { "C-1001", "C-2002" }, Column("CLAIMNO"));
            Assert.Equal(new[] { "Open", "Closed" }, Column("STATUS"));

            string csv = Path.Combine(_store, "results.csv");
            Assert.True(_main.ExportResults(csv, false));
            string[] lines = File.ReadAllLines(csv);
            // The header uses field names, not labels, and ends with the folder id column fid.
            Assert.Equal("\"CLAIMNO\",\"CLAIMANT\",\"STATE\",\"LOSSDATE\",\"RECEIVED\",\"AMOUNT\",\"STATUS\",\"REGION\",\"fid\"", lines[0]);
            // lines[2] is the second data row; embedded quotes are doubled and empty fields still
            // appear as "".
            Assert.Equal("\"C-2002\",\"Jack \"\"JJ\"\" Doe\",\"\",\"\",\"\",\"\",\"Closed\",\"\",\"2\"", lines[2]);

            // with the pageset attributes (property 100): a row per document, list attributes exported as their labels
            _main.InternalSetProperty(100, true);
            _main.InternalExecuteSearch();
            // C-2002 has no documents, so its pageset attributes are blank.
            Assert.Equal(new[] { "Letter", "" }, Column("DOCTYPE"));
            Assert.Equal(new[] { "Mail", "" }, Column("ORIGIN"));
            string xml = Path.Combine(_store, "results.xml");
            Assert.True(_main.ExportResults(xml, true));
            XElement export = XElement.Load(xml);
            Assert.Equal(new[] { "C-1001", "C-2002" }, export.Elements("CLAIMNO").Select(e => e.Value));
            Assert.Equal(new[] { "1", "0" }, export.Elements("refobjid").Select(e => e.Value));
            Assert.Equal(new[] { "Mail", "" }, export.Elements("ORIGIN").Select(e => e.Value));
            // column names that are no XML names
            System.Data.DataTable named = new System.Data.DataTable();
            named.Columns.Add("Claim No");
            named.Columns.Add("1st Payment");
            named.Rows.Add("C-1001", "100");
            Export.ExportResultListAsXML(named, xml, false, null);
            Assert.Equal(new[] { "C-1001", "100" }, XElement.Load(xml).Elements().Select(e => e.Value));

            // Clearing empties both the grid and the search fields, and with no rows ExportResults
            // returns false.
            _main.buttonClearSearch.PerformClick();
            Assert.Equal(0, _main.dataGridViewResults.Rows.Count);
            Assert.Equal("", _main.panelSearch.Controls["CLAIMANT"].Text);
            Assert.False(_main.ExportResults(csv, false));
        }

        static T F<T>(object o, string name)
        {
            // Reads an instance field by name, public or not; a wrong name makes GetField return
            // null and this line throw NullReferenceException, and T must match the field's type.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>The indexing control's Lists: the "Claims Scans" list checked out, its first document open.</summary>
        static void OpenFirstClaimsDocument(FormIndexingControl ic)
        {
            // The Lists window is handled from this timer because it appears while tsbTaskLists's
            // click is still running; each tick looks for a visible FormIndexingDocLists and stops
            // once it has opened "Claims Scans".
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                FormIndexingDocLists dl = Application.OpenForms.OfType<FormIndexingDocLists>().FirstOrDefault(f => f.Visible);
                if (dl == null) return;
                timer.Stop();
                dl.listViewDocLists.Items.Cast<ListViewItem>().First(i => i.Text == "Claims Scans").Selected = true;
                F<Button>(dl, "buttonOpen").PerformClick();
            };
            timer.Start();
            F<ToolStripButton>(ic, "tsbTaskLists").PerformClick();
            timer.Dispose();
            DataGridView grid = F<DataGridView>(ic, "dgvDocuments");
            grid.Rows[0].Selected = true;
            // Selecting the row alone raises no CellClick, so the protected OnCellClick is invoked
            // for cell (0,0) to open the document as a click would.
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, 0) });
        }

        [Fact]
        public void IndexingSelectTakesTheSelectedResultsFolderAsAppendTarget()
        {
            FormIndexingControl ic = _main.Controls.OfType<FormIndexingControl>().Single();
            OpenFirstClaimsDocument(ic);
            // The exchange search finds folder C-1001, whose row is selected so tsbSelect can take
            // it.
            _main.PerformFormSearchExchange(new Dictionary<string, string> { { "CLAIMNO", "C-1001" } });
            _main.dataGridViewResults.Rows[0].Selected = true;

            F<ToolStripButton>(ic, "tsbSelect").PerformClick();
            // Select makes folder 1 the append target, switches the commit button to its append
            // text and copies the folder's index values into the indexing fields.
            Assert.Equal(1, F<int>(ic, "_appendFolderId"));
            Assert.Equal(IvueGX.LangResources.Resource.IDS_IC_COMMITAPPEND, F<Button>(ic, "buttonCommit").Text);
            ControlLayoutPanel indexes = (ControlLayoutPanel)F<Panel>(ic, "panelIndexes").Tag;
            Assert.Equal("John Doe", indexes.GetControlText("CLAIMANT"));
            Assert.Equal("South", indexes.GetControlText("REGION"));
        }

        [Fact]
        public void IndexingSearchFillsTheSearchAndItsClearEmptiesIt()
        {
            // Application 2 has the employee fields LASTNAME, DEPT, EMPNO and GRADE.
            Assert.Equal(0, _main.InternalSetApplication(2));
            _main.PerformFormSearchExchange(new Dictionary<string, string> { { "LASTNAME", "Smith" }, { "DEPT", "IT" } });
            Assert.Equal(new[] { "1001" }, Column("EMPNO"));
            Assert.Equal(new[] { "Senior" }, Column("GRADE"));
            Assert.Equal("IT", _main.panelSearch.Controls["DEPT"].Text);

            _main.ClearSearch();
            Assert.Equal("", _main.panelSearch.Controls["LASTNAME"].Text);
            Assert.Equal("", _main.panelSearch.Controls["DEPT"].Text);
        }

        [Fact]
        public void FIDSearchAndOpenFolderThroughIPCSharedObjectShowTheFolderAndSelectInIt()
        {
            // Created directly, without a channel, so its methods run in this process.
            IPCSharedObject ipc = new IPCSharedObject();
            Assert.Equal(0, OnRemotingThread(() => ipc.SetApplication(1)));
            // The criterion is given by label, and the value matches despite its case; the result
            // is the list of folder ids.
            Assert.Equal(new[] { 1 }, OnRemotingThread(() => ipc.FIDSearch(new Dictionary<string, string> { { "Claim Number", "c-1001" } }, false)));
            // With the flag set, the same search by field name returns no ids.
            Assert.Empty(OnRemotingThread(() => ipc.FIDSearch(new Dictionary<string, string> { { "CLAIMNO", "c-1001" } }, true)));

            Assert.Equal(0, OnRemotingThread(() => ipc.OpenFolder(1, 0)));
            FormFolderViewHost host = _main._folderView;
            Assert.True(host.Visible);
            Assert.Equal(1, host.ViewControl.Folder.FolderId);
            // Window state 0 is what GetWindowState returns for the open folder 1.
            Assert.Equal(0, OnRemotingThread(() => ipc.GetWindowState(1)));

            // A document is selected by a subfolder name or by an attribute label and value; -1
            // means no match.
            Assert.Equal(0, OnRemotingThread(() => ipc.SelectDocument("subfolder", "Incoming")));
            Assert.Equal("Incoming", host.ViewControl.SelectedNode.Text);
            Assert.Equal(0, OnRemotingThread(() => ipc.SelectDocument("Document Type", "letter")));
            Assert.Equal(1, ((FolderPageset)host.ViewControl.SelectedNode.Tag).Id);
            Assert.Equal(-1, OnRemotingThread(() => ipc.SelectDocument("DOCTYPE", "Invoice")));
            // Page 1 of pageset 2 selects the node whose tag is the image path ending in 1_1.tif;
            // pageset 3 has no such page.
            Assert.Equal(0, OnRemotingThread(() => ipc.SelectPage(2, 1)));
            Assert.EndsWith("1_1.tif", (string)host.ViewControl.SelectedNode.Tag);
            Assert.Equal(-1, OnRemotingThread(() => ipc.SelectPage(3, 1)));

            // Property 1 sets TopMost on both the main form and the folder window; GetProperty is
            // read directly.
            OnRemotingThread(() => { ipc.SetProperty(1, true); return 0; });
            Assert.True(_main.TopMost && host.TopMost);
            Assert.Equal(true, ipc.GetProperty(1));

            // the system menu's close (WM_SYSCOMMAND SC_CLOSE, with the low bits a double click on its icon sets) is relayed to FormMain, which hides the window
            Message close = Message.Create(host.Handle, 0x112, (IntPtr)0xF063, IntPtr.Zero);
            // WndProc is protected, so the message is passed straight to the host's override; the
            // window is only hidden, so it stays usable.
            typeof(FormFolderViewHost).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(host, new object[] { close });
            Assert.False(host.Visible);
            Assert.False(host.IsDisposed);

            // An unknown folder id gives -1, and ClearFolderViewer leaves the viewer with no
            // folder.
            Assert.Equal(-1, OnRemotingThread(() => ipc.OpenFolder(99, 0)));
            OnRemotingThread(() => { ipc.ClearFolderViewer(); return 0; });
            Assert.Null(host.ViewControl.Folder);
        }
    }

    /// <summary>GXConnect drives an IvueGX that it starts as a child process, over the real IPC channel.</summary>
    [Collection("Registry")]
    public class IvueGXMainIpcTests : IDisposable
    {
        /// <summary>
        /// The connector's settings key under HKLM; the Registry collection keeps tests that use it
        /// from running at the same time.
        /// </summary>
        const string ConnecterKey = @"Software\Garrador\GXConnecter";
        readonly string _store = Path.Combine(Path.GetTempPath(), "IvueGXMainIpc" + Guid.NewGuid().ToString("N"));

        public IvueGXMainIpcTests()
        {
            TestRegistry.Use();
            IvueGXMainTests.CopyStore(_store);
        }

        public void Dispose()
        {
            // With false, a missing key is no error.
            Registry.LocalMachine.DeleteSubKeyTree(ConnecterKey, false);
            Directory.Delete(_store, true);
        }

        [Fact]
        public void GXConnectStartsIvueGXLogsInSearchesOpensTheFolderAndClosesIt()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ConnecterKey))
            {
                // The connector is pointed at this test build, without a trailing separator, and
                // at the copied store, starting in application 2.
                key.SetValue("GXAppDir", AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'));
                key.SetValue("ProviderURL", _store);
                key.SetValue("Domain", "SAMPLE");
                key.SetValue("GXAvailable", "true");
                key.SetValue("InitialAppID", 2, RegistryValueKind.DWord);
            }
            Process child = null;
            using (GXConnect gxc = new GXConnect())
            {
                try
                {
                    Assert.True(gxc.Connect(10000), gxc.LastErrorId + " " + gxc.LastErrorMessage);
                    // The private _GXp field holds the started process, kept so the finally block
                    // can kill it.
                    child = (Process)typeof(GXConnect).GetField("_GXp", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(gxc);
                    // the COM Connector finds a running client's published channel instead of GXChannel1
                    Assert.NotEqual("GXChannel1", Garrador.GXConduit.IPCConnector.PublishedChannel());
                    Assert.True(gxc.Login("demo", "demo"), gxc.LastErrorId + " " + gxc.LastErrorMessage);
                    Assert.True(gxc.IsSessionStillValid);

                    // The criterion is given by label; 1 is its result.
                    Assert.Equal(1, gxc.AddMainSearchCriteria("Last Name", "smith"));
                    Assert.True(gxc.ExecuteMainSearch());
                    gxc.AddFolderSearchCriteria("EMPNO", "1001");
                    // Error id "000" follows a successful open, while no folder with EMPNO 9999
                    // gives "017".
                    Assert.True(gxc.OpenFolder(FolderView.Folder, null), gxc.LastErrorId + " " + gxc.LastErrorMessage);
                    Assert.Equal("000", gxc.LastErrorId);
                    // Clearing first keeps the earlier EMPNO 1001 criterion out of the next
                    // search.
                    gxc.ClearFolderSearchCriteria();
                    gxc.AddFolderSearchCriteria("EMPNO", "9999");
                    Assert.False(gxc.OpenFolder(FolderView.Folder, null));
                    Assert.Equal("017", gxc.LastErrorId);

                    gxc.Close();
                    // Close must end the child within ten seconds.
                    Assert.True(child.WaitForExit(10000));
                }
                finally
                {
                    // A failed assertion leaves the child running, so it is killed here rather
                    // than left behind.
                    if (child != null && !child.HasExited)
                        child.Kill();
                }
            }
        }
    }
}
