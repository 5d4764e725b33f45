/*
 * Runs each of IvueGX's tools from a logged-in FormMain against a private copy of the sample
 * store, then checks what the tool wrote: the user's settings files, the store's folders and
 * settings XML, or its own window. The constructor copies the store and points XDG_DATA_HOME and
 * XDG_CONFIG_HOME into a temp folder. Dispose disposes every form shown through Show, restores
 * both variables, deletes the temp tree and fails the test if any dialog answer threw. Answer
 * starts a timer that handles a modal dialog once the code under test opens it, so it has to be
 * called before the click that shows the dialog. Call and Find reach private methods and nested
 * controls by name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Garrador.Cloud.Client;
using IvueGX;
using IvueGX.Properties;
using Xunit;

namespace GX.Tests
{
    /// <summary>
    /// IvueGX's tools, each run from the logged-in main window against a copy of the sample store,
    /// with the user's settings folder (XDG_DATA_HOME, XDG_CONFIG_HOME) in a temporary folder.
    /// </summary>
    [Collection("IvueGX")]
    public class IvueGXToolsTests : IDisposable
    {
        /// <summary>
        /// One folder per test instance holds the store copy, the data and config homes and any
        /// log, so Dispose removes everything with one recursive delete.
        /// </summary>
        readonly string _temp = Path.Combine(Path.GetTempPath(), "IvueGXTools" + Guid.NewGuid().ToString("N"));
        readonly string _store;
        /// <summary>
        /// The values from before the constructor; null when unset, in which case Dispose removes
        /// the variable again and UserConfigs falls back to the HOME-based default folders.
        /// </summary>
        readonly string _dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        readonly string _configHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        /// <summary>
        /// Forms are collected so that Dispose releases them even when an assert failed partway
        /// through a test.
        /// </summary>
        readonly List<Form> _forms = new List<Form>();
        /// <summary>
        /// Static because Answer is static and its callback runs from a timer; Dispose reads the
        /// list and clears it, so each test fails only on its own dialog errors.
        /// </summary>
        static readonly List<Exception> _answerErrors = new List<Exception>();

        public IvueGXToolsTests()
        {
            _store = CopyStore(Path.Combine(_temp, "store"));
            // The homes are redirected before any FormMain is built, so the local settings the
            // tools write land inside _temp.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(_temp, "data"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(_temp, "config"));
        }

        public void Dispose()
        {
            foreach (Form form in Enumerable.Reverse(_forms))
                form.Dispose();
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _dataHome);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _configHome);
            Directory.Delete(_temp, true);
            // The list is copied and cleared before the assert, so a failing Assert.Empty still
            // leaves it empty for the next test.
            Exception[] errors = _answerErrors.ToArray();
            _answerErrors.Clear();
            Assert.Empty(errors);
        }

        /// <summary>The sample store as committed, with no document checked out.</summary>
        static string CopyStore(string target)
        {
            IvueGXMainTests.CopyStore(target);
            // Each doc.xml found at any depth under lists is loaded, its checkoutUser attribute is
            // set to the empty string, and the file is saved back in place.
            foreach (string doc in Directory.GetFiles(Path.Combine(target, "lists"), "doc.xml", SearchOption.AllDirectories))
            {
                XElement x = XElement.Load(doc);
                x.SetAttributeValue("checkoutUser", "");
                x.Save(doc);
            }
            return target;
        }

        T Show<T>(T form) where T : Form
        {
            // The form is registered for disposal before Show, so Dispose still releases it if
            // Show throws; DoEvents lets its start-up work run before the caller touches its
            // controls.
            _forms.Add(form);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Starts the main window on the store and logs in as demo, as a user does.</summary>
        FormMain LogIn(string store, string domain = "")
        {
            Settings.Default.ConnectURL = store;
            Settings.Default.ConnectDomain = domain;
            Settings.Default.ShowLogin = true;
            FormMain main = Show(new FormMain());
            main.textBoxUser.Text = "demo";
            main.textBoxPassword.Text = "demo";
            main.buttonLogin.PerformClick();
            Application.DoEvents();
            // If the login did not reach the given store, the test fails here and goes no further.
            Assert.StartsWith("Logged in to " + store, main.statusLabel.Text);
            return main;
        }

        static T Find<T>(Control form, string name) where T : Control
        {
            // Searches all nested controls by name; Single throws if the name is missing or
            // appears more than once.
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>Answers the modal dialog T once it shows, from a timer of the message loop.</summary>
        static void Answer<T>(Action<T> answer) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread, including inside the modal loop a
            // dialog runs; every 50 ms it looks for a visible open form of type T.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                // Until the dialog is visible the tick returns and the timer keeps polling; once
                // the dialog is found the timer is disposed, so the answer runs once.
                if (form == null) return;
                timer.Dispose();
                // BeginInvoke posts the answer to the dialog's message loop, so it runs after Tick
                // returns.
                form.BeginInvoke((Action)(() =>
                {
                    // An exception from the answer is stored for Dispose and the dialog is closed,
                    // so the modal call returns and the test does not hang.
                    try { answer(form); }
                    catch (Exception ex) { _answerErrors.Add(ex); form.Close(); }
                }));
            };
            timer.Start();
        }

        Dictionary<string, string> UserConfigs()
        {
            string home = Environment.GetEnvironmentVariable("HOME");
            // Collects every user.config under the current data and config homes (or
            // HOME/.local/share and HOME/.config when they are unset) and under _temp, with each
            // file's text keyed by its path; Distinct drops paths found twice when folders
            // overlap.
            return new[] { _dataHome ?? Path.Combine(home, ".local", "share"), _configHome ?? Path.Combine(home, ".config"), _temp }
                .Where(Directory.Exists).SelectMany(d => Directory.GetFiles(d, "user.config", SearchOption.AllDirectories)).Distinct()
                .ToDictionary(f => f, File.ReadAllText);
        }

        static object Call(object target, string method, params object[] args)
        {
            // Invokes a private instance method by name; GetMethod throws if the name is
            // overloaded, and the arguments must match the method's parameters.
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        static string SettingsFolder
        {
            // The local settings folder of the store named SAMPLE, where the tools keep their
            // files.
            get { return Path.Combine(LocalStorage.GetLocalSettingsStorage(), "SAMPLE"); }
        }

        static string[] Rows(ListView list)
        {
            // Each row becomes its text, first subitem and image key joined by spaces, for example
            // "Mailroom 1 / 1 Unchanged.bmp".
            return list.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text + " " + i.ImageKey).ToArray();
        }

        // Indexing monitor: two lists chosen in the lists manager are watched; a document added to
        // one shows as its count going up (Increased), and a list that the user has checked out
        // completely shows its count as Checkedout rather than "Empty". With auto start set, the
        // next login starts the monitor.
        [Fact]
        public void IndexingMonitor_ShowsTheCountChangeOfAWatchedList()
        {
            FormMain main = LogIn(_store);
            FormIndexingListsMgr lists = Show(new FormIndexingListsMgr());
            // Exactly the two lists are checked by name and every other list is unchecked; OK then
            // saves their ids, 2 and 3.
            foreach (ListViewItem item in lists.Controls.OfType<ListView>().Single().Items)
                item.Checked = item.Text == "Mailroom" || item.Text == "HR Intake";
            ((Button)lists.AcceptButton).PerformClick();
            // OrderBy keeps the check independent of the order in which the ids are saved.
            Assert.Equal(new[] { 2, 3 }, UserIndexingSettings.Current.IndexingMonitorIdList.OrderBy(i => i));
            Assert.True(File.Exists(Path.Combine(SettingsFolder, "indexing.settings.xml")));

            main.menuItemIndexingMonitor.PerformClick();
            // The menu item opens the monitor without blocking, so the test finds it among the
            // open forms and registers it for disposal.
            FormIndexingMonitor monitor = Application.OpenForms.OfType<FormIndexingMonitor>().Single();
            _forms.Add(monitor);
            List<object> refreshes = new List<object>();
            // Each Refresh relay carries a value in e.Data; the assert further down expects 1 from
            // the first refresh and 2 from the second.
            monitor.OnRelayEvent += (s, e) => { if (e.Type == MILRelayEventType.Refresh) refreshes.Add(e.Data); };
            ListView view = Find<ListView>(monitor, "lvIndexingLists");
            Button refresh = Find<Button>(monitor, "btnRefreshNow");
            refresh.PerformClick();
            Assert.Equal(new[] { "Mailroom 1 / 1 Unchanged.bmp", "HR Intake 1 / 2 Unchanged.bmp" }, Rows(view));

            // Changes the store directly through the service: list 2 gets a new document whose one
            // page is a copy of p1.tif of its document 1, and list 3's documents are checked out.
            int doc = CloudClient.IndexingService.AddIndexListDocument(2, 0, "Scanned later", "");
            CloudClient.IndexingService.AddIndexListDocumentPage(2, doc, ".tif", File.ReadAllBytes(Path.Combine(_store, "lists", "2", "1", "p1.tif")));
            CloudClient.IndexingService.CheckoutIndexListDocuments(3, 0, "");
            refresh.PerformClick();
            Assert.Equal(new[] { "Mailroom 2 / 2 Increased.bmp", "HR Intake 1 / 2 CheckMark.bmp" }, Rows(view));
            Assert.Equal(new object[] { 1, 2 }, refreshes);

            // the system menu's close, with the low bits a double click on its icon sets, goes to the subscriber and the monitor lives on
            bool relayed = false;
            monitor.OnRelayEvent += (s, e) => relayed |= e.Type == MILRelayEventType.FormClose;
            Message close = Message.Create(monitor.Handle, 0x112, (IntPtr)0xF063, IntPtr.Zero);
            // The message is passed straight to the protected WndProc by reflection, so the
            // monitor's override handles it without a real system menu.
            typeof(FormIndexingMonitor).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(monitor, new object[] { close });
            Assert.True(relayed && !monitor.IsDisposed);

            // With auto start on, the next start opens the monitor running.
            Find<CheckBox>(monitor, "ckbAutoStart").Checked = true;
            // A second login builds a new FormMain; with auto start saved it opens another
            // monitor, which is told apart from the first by reference.
            LogIn(_store);
            FormIndexingMonitor started = Application.OpenForms.OfType<FormIndexingMonitor>().Single(f => f != monitor);
            _forms.Add(started);
            Assert.Equal("Indexing List Monitor (Started)", started.Text);
            // The started monitor takes the current counts as its baseline, so Mailroom shows 2 /
            // 2 as Unchanged.
            Assert.Equal(new[] { "Mailroom 2 / 2 Unchanged.bmp", "HR Intake 1 / 2 Unchanged.bmp" }, Rows(Find<ListView>(started, "lvIndexingLists")));
        }

        // Bulk folder creator: the saved mapping of the application (written by Save into a settings
        // folder that does not exist yet) drives the import; a value that fails validation is
        // corrected in FormBFCCorrect, a row short of a mapped column takes its default, and each of
        // the four rows becomes a folder of the store. An application with no mapping offers no
        // default-value menu.
        [Fact]
        public void BulkFolderCreator_ImportsFourRowsWithOneCorrectionAndOneShort()
        {
            LogIn(_store);
            // Only Claim Number, Claimant and Amount are mapped, to columns 0 to 2; the other
            // fields have FieldPos -1, and Status defaults to Pending.
            Directory.CreateDirectory(SettingsFolder);
            File.WriteAllText(Path.Combine(SettingsFolder, "BFC0001.XML"), BFCConfig.Serialize(new BFCConfig
            {
                ImportPath = _temp, Delimiter = "Comma", HasHeaders = true,
                IndexFieldPosMappings = new[]
                {
                    new IndexFieldPos { IndexName = "Claim Number", FieldPos = 0, DefaultValue = "" },
                    new IndexFieldPos { IndexName = "Claimant", FieldPos = 1, DefaultValue = "" },
                    new IndexFieldPos { IndexName = "Amount", FieldPos = 2, DefaultValue = "" },
                    new IndexFieldPos { IndexName = "Status", FieldPos = -1, DefaultValue = "Pending" },
                }.Concat(new[] { "State", "Loss Date", "Received", "Region" }.Select(n => new IndexFieldPos { IndexName = n, FieldPos = -1, DefaultValue = "" })).ToArray()
            }));
            // With InitAppId 1 the form loads the mapping written above for application 1.
            FormBulkFolderCreator bfc = Show(new FormBulkFolderCreator { InitAppId = 1 });
            // The folder is deleted after the load, so the Save click has to create it again.
            Directory.Delete(SettingsFolder, true);
            Find<Button>(bfc, "btnSave").PerformClick();
            Assert.Contains("<DefaultValue>Pending</DefaultValue>", File.ReadAllText(Path.Combine(SettingsFolder, "BFC0001.XML")));

            // Queued before the import; it answers the correction dialog raised for the bad amount
            // by typing 12.50 into the dialog's only editable box.
            Answer<FormBFCCorrect>(correct =>
            {
                correct.Controls.OfType<TextBox>().Single(t => !t.ReadOnly).Text = "12.50";
                ((Button)correct.AcceptButton).PerformClick();
            });
            // The log path is set through the private field so that the log is written into _temp,
            // where it is read below.
            typeof(FormBulkFolderCreator).GetField("_logPath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(bfc, Path.Combine(_temp, "import.log"));
            // Row 2 has an amount that fails validation and row 4 lacks the third column;
            // ValidateFolderData takes a 1-based row number and returns true for all four rows
            // here.
            string[][] rows = { new[] { "B-2001", "Ann Lee", "100.00" }, new[] { "B-2002", "Bob Ray", "12x.50" }, new[] { "B-2003", "Cy Dee", "300" }, new[] { "B-2004", "Di Fox" } };
            for (int row = 0; row < rows.Length; row++)
                Assert.True((bool)Call(bfc, "ValidateFolderData", row + 1, rows[row]));
            Call(bfc, "PerformImport");

            Assert.Equal("Folders(Rows) added: 4 Failed: 0", Find<Label>(bfc, "lblStatus").Text);
            Dictionary<string, XElement> folders = Directory.GetFiles(Path.Combine(_store, "folders", "1"), "*.xml").Select(f => XElement.Load(f))
                .ToDictionary(f => f.Elements("index").Single(i => (string)i.Attribute("name") == "CLAIMNO").Value);
            Func<string, string, string> index = (claim, column) => folders[claim].Elements("index").Single(i => (string)i.Attribute("name") == column).Value;
            Assert.Equal("12.50", index("B-2002", "AMOUNT"));
            Assert.Equal("Cy Dee", index("B-2003", "CLAIMANT"));
            // The Pending default is stored in the folder's STATUS index as 2.
            Assert.Equal("2", index("B-2001", "STATUS"));
            Assert.Contains("CorrectValue: 12.50", File.ReadAllText(Path.Combine(_temp, "import.log")));

            ComboBox apps = Find<ComboBox>(bfc, "cbxApps");
            // Application 2 has no mapping file, so even with an index selected the context menu's
            // Opening handler cancels.
            apps.SelectedItem = apps.Items.Cast<ListItemEx>().Single(i => i.Id == 2);
            Find<ListView>(bfc, "lvAppIndexes").Items[0].Selected = true;
            System.ComponentModel.CancelEventArgs opening = new System.ComponentModel.CancelEventArgs();
            Call(bfc, "lvCtxtMenu_Opening", null, opening);
            Assert.True(opening.Cancel);
        }

        // View options: on a fresh options file, a search field moved into the included list, its
        // duplication choice and a setting are saved with OK and read back as the main window does.
        [Fact]
        public void ViewOptions_AreSavedAndReadBack()
        {
            FormMain main = LogIn(_store);
            // The options dialogs work on the current application, so application 1 is set before
            // the menu opens them.
            main.InternalSetApplication(1);
            // Both answers are queued before the click: FormViewOptions is handled first, and its
            // duplication button opens FormSearchIndexDup while this timer is still polling.
            Answer<FormSearchIndexDup>(dup =>
            {
                // Item 0 is the only field included so far, CLAIMNO.
                dup.Controls.OfType<CheckedListBox>().Single().SetItemChecked(0, true);
                ((Button)dup.AcceptButton).PerformClick();
            });
            Answer<FormViewOptions>(options =>
            {
                UCAvIn search = Find<UCAvIn>(options, "ucAvInSX");
                // Entries are strings such as "1 CLAIMNO"; an entry has to be selected in the
                // available list before Add moves it.
                search.listBoxAvailable.SelectedItem = "1 CLAIMNO";
                Find<Button>(search, "buttonAdd").PerformClick();
                Find<TextBox>(options, "textBoxNullValue").Text = "(none)";
                Find<Button>(options, "btnIndexDuplication").PerformClick();
                Find<Button>(options, "buttonOK").PerformClick();
            });
            main.menuItemViewOptions.PerformClick();

            // Reading the options back from storage shows that OK wrote them, not just the form.
            UserAppOptions back = UserAppOptions.Load(1);
            Assert.Equal(new[] { "1 CLAIMNO" }, back.searchIndexList);
            Assert.Equal(new[] { "CLAIMNO" }, back.searchIndexDuplication);
            Assert.Equal("(none)", back.nullValueSubstitution);
        }

        // View options: OK keeps only the duplication entries whose field is still included.
        [Fact]
        public void ViewOptions_DropDuplicationOfFieldsNoLongerIncluded()
        {
            LogIn(_store);
            FormViewOptions options = new FormViewOptions();
            options._ad = Shared.ApplicationDict[1].Design;
            // _ad and _uao are set before Show, so the form starts from these options instead of
            // any saved ones.
            options._uao = new UserAppOptions { appID = 1, searchIndexList = new List<string> { "1 CLAIMNO", "1 STATE" }, searchIndexDuplication = new List<string> { "CLAIMNO", "STATE" } };
            Show(options);
            UCAvIn search = Find<UCAvIn>(options, "ucAvInSX");
            search.listBoxIncluded.SelectedItem = "1 STATE";
            Find<Button>(search, "buttonRemove").PerformClick();
            Find<Button>(options, "buttonOK").PerformClick();

            // STATE's duplication entry is dropped because STATE was removed from the included
            // list.
            Assert.Equal(new[] { "CLAIMNO" }, UserAppOptions.Load(1).searchIndexDuplication);
        }

        // View options: the saved options of the application shape the main window's search panel and results.
        [Fact]
        public void ViewOptions_ShapeTheSearchPanelAndTheResults()
        {
            FormMain main = LogIn(_store);
            // Adds a second folder whose claimant also matches *doe, so maxFolders 1 is what keeps
            // the results at one row.
            CloudClient.ApplicationService.ExecuteFolderUpdate(new Garrador.Cloud.WsCore.FolderUpdateRequest
            {
                AppId = 1,
                FieldInputs = new[] { new Garrador.Cloud.WsCore.FieldInput { Name = "CLAIMNO", Value = "C-2002" }, new Garrador.Cloud.WsCore.FieldInput { Name = "CLAIMANT", Value = "Jack Doe" } }
            });
            new UserAppOptions
            {
                appID = 1,
                searchIndexList = new List<string> { "1 CLAIMANT", "2 Document Type" },
                resultsetColumnList = new List<string> { "1 CLAIMNO", "2 Description" },
                maxFolders = 1,
                nullValueSubstitution = "(none)"
            }.Save();
            // Clicking login again rebuilds the search panel and result columns from the options
            // just saved.
            main.buttonLogin.PerformClick();

            // Labels are skipped, leaving one named input per search field; "2 Document Type"
            // appears as DOCTYPE.
            Assert.Equal(new[] { "CLAIMANT", "DOCTYPE" }, main.panelSearch.Controls.Cast<Control>().Where(c => !(c is Label)).Select(c => c.Name));
            main.panelSearch.Controls["CLAIMANT"].Text = "*doe";
            main.buttonSearch.PerformClick();
            Assert.Equal("1 folder(s) found.", main.statusLabel.Text);
            Assert.Equal(new[] { "CLAIMNO", "DESCRIPTION" }, main.dataGridViewResults.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
            DataGridViewRow row = main.dataGridViewResults.Rows.Cast<DataGridViewRow>().Single();
            // The folder's empty description is shown as the null substitution "(none)".
            Assert.Equal(new object[] { "C-1001", "(none)" }, row.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue));
        }

        // Settings upgrade: the old options file of an application, the old folder-viewer file of
        // another and the indexing settings go to the store's settings of the user, once.
        [Fact]
        public void SettingsUpgrade_SavesTheOldSettingsInTheStore()
        {
            FormMain main = LogIn(_store);
            // Old-style settings: application 1's options saved through Save, application 2's
            // folder-viewer file written by hand, and the monitor ids saved and then cleared in
            // memory, so the upgrade has to read them from the file.
            new UserAppOptions { appID = 1, nullValueSubstitution = "(none)", searchIndexList = new List<string> { "1 CLAIMNO" } }.Save();
            File.WriteAllText(Path.Combine(SettingsFolder, "FVC_App0002_Settings.xml"),
                "<UserAppSettings><PortfolioWidth>320</PortfolioWidth><EnableRedactMode>true</EnableRedactMode></UserAppSettings>");
            UserIndexingSettings.Current.IndexingMonitorIdList = new[] { 2, 3 };
            UserIndexingSettings.Current.Save();
            UserIndexingSettings.Current.IndexingMonitorIdList = null;

            main.menuItemUpgradeSettings.PerformClick();
            // The item is disabled after one run, so the upgrade cannot run a second time.
            Assert.False(main.menuItemUpgradeSettings.Enabled);
            Assert.Equal("Settings of 2 application(s) saved to the provider.", main.statusLabel.Text);

            // The store keeps the user's settings in settings/demo.xml, with one
            // ApplicationSettings element per appId.
            XElement saved = XElement.Load(Path.Combine(_store, "settings", "demo.xml"));
            Func<int, XElement> app = id => saved.Descendants("ApplicationSettings").Single(a => (int)a.Element("appId") == id);
            Assert.Equal("(none)", app(1).Element("Application").Element("NullValueSubstitution").Value);
            Assert.Equal("1 CLAIMNO", app(1).Element("Application").Element("SearchIndexList").Value);
            Assert.Equal("320", app(2).Element("FolderView").Element("PortfolioWidth").Value);
            Assert.Equal("true", app(2).Element("FolderViewPortfolio").Element("EnableRedactMode").Value);
            Assert.Equal(new[] { "2", "3" }, saved.Element("IndexingSettingsSection").Element("MonitorIdList").Descendants("int").Select(i => i.Value));
        }

        // Configuration: a second store typed in FormConfig is recorded in the alternate-server
        // list; picking it there later switches the URL and domain, the login goes to that store,
        // and the saved settings hold it (and the remote-control mode) for the next start.
        [Fact]
        public void Configuration_SwitchesToASecondStoreThroughTheAlternateServers()
        {
            string second = CopyStore(Path.Combine(_temp, "second"));
            // Replacing SAMPLE with SECOND in store.xml gives the copy a name of its own, which
            // the login status then shows.
            File.WriteAllText(Path.Combine(second, "store.xml"), File.ReadAllText(Path.Combine(second, "store.xml")).Replace("SAMPLE", "SECOND"));
            // Mono's settings provider keeps the folder it first used, which may be the real profile:
            // its user.config files are put back as they were.
            Dictionary<string, string> userConfigs = UserConfigs();
            // The alternate list is saved for restoring in finally, then cleared so that the two
            // entries added below are the only ones.
            System.Collections.Specialized.StringCollection savedList = Settings.Default.AltSPSList;
            try
            {
                Settings.Default.AltSPSList = null;
                FormMain main = LogIn(_store, "SAMPLE");
                // Each OK in FormConfig records the URL and domain as "url|domain"; adding the
                // second store first and the sample second fixes the expected order.
                foreach (string[] server in new[] { new[] { second, "SECOND" }, new[] { _store, "SAMPLE" } })
                {
                    Answer<FormConfig>(config =>
                    {
                        Find<TextBox>(config, "textBoxServerURL").Text = server[0];
                        Find<TextBox>(config, "textBoxServerDomainName").Text = server[1];
                        Find<Button>(config, "buttonOK").PerformClick();
                    });
                    main.menuItemConfig.PerformClick();
                }
                Assert.Equal(new[] { second + "|SECOND", _store + "|SAMPLE" }, Settings.Default.AltSPSList.Cast<string>());

                // FormSelectSPS is queued before FormConfig's answer; FormConfig's buttonSPS opens
                // it, and picking the first entry selects the second store before OK.
                Answer<FormSelectSPS>(select =>
                {
                    select.Controls.OfType<ListView>().Single().Items[0].Selected = true;
                    ((Button)select.AcceptButton).PerformClick();
                });
                Answer<FormConfig>(config =>
                {
                    Find<Button>(config, "buttonSPS").PerformClick();
                    Find<Button>(config, "buttonOK").PerformClick();
                });
                main.menuItemConfig.PerformClick();
                // After the switch the status asks for a login to the chosen store, and the next
                // click logs in there.
                Assert.Equal("Log in to " + second, main.statusLabel.Text);
                main.buttonLogin.PerformClick();
                Assert.StartsWith("Logged in to " + second + " (SECOND)", main.statusLabel.Text);

                // Reload reads the saved settings, which shows that the URL and domain were
                // written and not only set in memory.
                Settings.Default.Reload();
                Assert.Equal(second, Settings.Default.ConnectURL);
                Assert.Equal("SECOND", Settings.Default.ConnectDomain);

                // The remote-control mode is kept by OK only.
                string runAs = Settings.Default.RunAs;
                // Cancel comes first, so the value is checked unchanged before OK saves "Hidden"
                // as the lower-case "hidden".
                foreach (string button in new[] { "buttonCancel", "buttonOK" })
                {
                    Answer<FormConfig>(config =>
                    {
                        Find<ComboBox>(config, "comboBoxRemoteControl").SelectedItem = "Hidden";
                        Find<Button>(config, button).PerformClick();
                    });
                    main.menuItemConfig.PerformClick();
                    Settings.Default.Reload();
                    Assert.Equal(button == "buttonOK" ? "hidden" : runAs, Settings.Default.RunAs);
                }
            }
            finally
            {
                // The list is restored, user.config files created during the test are deleted, the
                // others get their old text back, and Reload makes Settings.Default match them.
                Settings.Default.AltSPSList = savedList;
                foreach (string file in UserConfigs().Keys.Except(userConfigs.Keys))
                    File.Delete(file);
                foreach (KeyValuePair<string, string> file in userConfigs)
                    File.WriteAllText(file.Key, file.Value);
                Settings.Default.Reload();
            }
        }
    }
}
