/*
 * Drives the main window through its login panel against a fresh temporary copy of the sample
 * store, and checks what a successful login lists and sets up and what a failed one reports. Start
 * writes Settings.Default before it builds FormMain, so the settings must come first. LogIn fills
 * the panel, clicks and pumps the message loop, so the click's work is visible before the asserts.
 * Each test closes the window in finally through Close, which also unregisters the IPC server
 * channel so that later tests in the same process can register their own channels.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Windows.Forms;
using IvueGX;
using IvueGX.Properties;
using Xunit;

namespace GX.Tests
{
    /// <summary>
    /// Every class marked [Collection("IvueGX")] joins this collection, and with parallelization
    /// off they run one at a time; they write process-wide state such as Settings.Default,
    /// FormMain.Instance and the registered channels.
    /// </summary>
    [CollectionDefinition("IvueGX", DisableParallelization = true)]
    public class IvueGXCollection
    {
    }

    /// <summary>IvueGX's start: FormMain logs in to a copy of the sample store, lists its applications and hosts the indexing control.</summary>
    [Collection("IvueGX")]
    public class IvueGXStartTests
    {
        static string CopyOfSampleStore()
        {
            // Each call gets its own folder under the temp path, named with a 32-digit hex GUID,
            // so no two tests share a store.
            string copy = Path.Combine(Path.GetTempPath(), "IvueGXStore" + Guid.NewGuid().ToString("N"));
            IvueGXMainTests.CopyStore(copy);
            return copy;
        }

        /// <summary>Starts the main window as Program does, asking for user and password (ShowLogin).</summary>
        internal static FormMain Start(string connectUrl)
        {
            // These settings are written before the constructor runs; ShowLogin set to true is
            // what makes panelLogin visible in the check below.
            Settings.Default.ConnectURL = connectUrl;
            Settings.Default.ConnectDomain = "";
            Settings.Default.ShowLogin = true;
            FormMain form = new FormMain();
            form.Show();
            // DoEvents runs the messages queued by Show, so the window has finished starting
            // before FormMain.Instance and the login panel are checked.
            Application.DoEvents();
            Assert.Same(form, FormMain.Instance);
            Assert.True(form.panelLogin.Visible);
            return form;
        }

        internal static void LogIn(FormMain form, string user, string password)
        {
            form.textBoxUser.Text = user;
            form.textBoxPassword.Text = password;
            // PerformClick runs the Click handler synchronously; DoEvents then drains any messages
            // the login queued before the caller reads the status.
            form.buttonLogin.PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// FormMain publishes its IPC server once per process; the channel is taken down again so
        /// that the client channels of other tests can register in this process.
        /// </summary>
        static void Close(FormMain form)
        {
            form.Close();
            form.Dispose();
            // Only IPC server channels are removed; any other registered channel stays.
            foreach (IChannel channel in ChannelServices.RegisteredChannels)
                if (channel is IpcServerChannel)
                    ChannelServices.UnregisterChannel(channel);
        }

        [Fact]
        public void StartLogsInListsTheApplicationsAndShowsIndexingForTheChosenOne()
        {
            FormMain form = Start(CopyOfSampleStore());
            try
            {
                LogIn(form, "demo", "demo");

                Assert.True(form.InternalIsConnected());
                Assert.StartsWith("Logged in to ", form.statusLabel.Text);
                // The combo holds ListItemEx entries whose Value is the application name, in
                // listed order; the dictionary is sorted first because its enumeration order is
                // not what is being tested.
                Assert.Equal(new[] { "Claims", "Personnel" }, form.comboBoxApplications.Items.Cast<ListItemEx>().Select(i => i.Value));
                Assert.Equal(new[] { "Claims", "Personnel" }, Shared.ApplicationDict.Values.Select(a => a.Name).OrderBy(n => n));
                Assert.Equal(2, CloudDataCache.CAODict.Count);

                // InternalSetApplication returns 0 for a known id (2 is Personnel, as the title
                // shows) and -1 for an id the store does not have, such as 99.
                Assert.Equal(0, form.InternalSetApplication(2));
                Assert.Equal("IvueGX - Personnel", form.Text);
                Assert.True(form.menuItemViewOptions.Enabled);
                Assert.Equal(-1, form.InternalSetApplication(99));

                // Single fails if logging in added no indexing control or added more than one.
                FormIndexingControl indexing = form.Controls.OfType<FormIndexingControl>().Single();
                Assert.True(indexing.Visible);
                ComboBox indexingApps = (ComboBox)indexing.Controls.Find("comboBoxApps", true).Single();
                Assert.Equal(new[] { "Claims", "Personnel" }, indexingApps.Items.Cast<ListItemEx>().Select(i => i.Value));
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void FailedLoginShowsTheProgramsMessageAndKeepsTheWindowUsable()
        {
            string store = CopyOfSampleStore();
            // A path inside the copy that does not exist, so the login reaches the store lookup
            // and fails with the program's own message.
            string missing = Path.Combine(store, "missing");
            FormMain form = Start(missing);
            try
            {
                LogIn(form, "demo", "demo");
                Assert.Equal("No provider store was found at " + missing + ".", form.statusLabel.Text);
                Assert.True(form.buttonLogin.Enabled && form.menuItemConfig.Enabled);
                Assert.Empty(form.Controls.OfType<FormIndexingControl>());

                // The URL as FormConfig saves it; the next login uses it.
                Settings.Default.ConnectURL = store;
                // A wrong user and a wrong password give the same message, so neither case can be
                // told apart from the status.
                LogIn(form, "nobody", "demo");
                Assert.Equal("Unknown user or wrong password at " + store + ".", form.statusLabel.Text);
                LogIn(form, "demo", "wrong");
                Assert.Equal("Unknown user or wrong password at " + store + ".", form.statusLabel.Text);

                // After two failed attempts the same window still logs in, and it lists both
                // applications.
                LogIn(form, "demo", "demo");
                Assert.StartsWith("Logged in to " + store, form.statusLabel.Text);
                Assert.Equal(2, form.comboBoxApplications.Items.Count);
            }
            finally
            {
                Close(form);
            }
        }
    }
}
