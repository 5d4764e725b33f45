/*
 * The tests drive GXConnect against registry values they write under the connecter key and against
 * a temporary application folder, then check LastErrorId, the properties it loads and what it
 * sends to the viewer. The viewer side is a Viewer proxy that Attach places into two private
 * fields of GXConnect. Each call GXConnect makes to it is recorded by name and answered by the
 * test's Answer delegate. Private members such as ConfigureGX and StoreFormViewInfo are reached by
 * reflection. The constructor gives each test its own folder, and Dispose removes both that folder
 * and the whole connecter key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Garrador.GXConduit;
using Garrador.GXConnect;
using Microsoft.Win32;
using Xunit;

namespace GX.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection don't run in parallel, so tests that write the connecter
    /// key can't overwrite each other's values mid-test.
    /// </summary>
    [Collection("Registry")]
    public class GXConnectTests : IDisposable
    {
        const string ConnecterKey = @"Software\Garrador\GXConnecter";
        /// <summary>
        /// A new GUID for each instance, and xUnit creates one instance per test, so each test gets
        /// its own folder.
        /// </summary>
        readonly string _appDir = Path.Combine(Path.GetTempPath(), "gx-appdir-" + Guid.NewGuid().ToString("N"));

        public GXConnectTests()
        {
            TestRegistry.Use();
            Directory.CreateDirectory(_appDir);
        }

        public void Dispose()
        {
            // The false argument lets Dispose succeed when the test never created the key, as in
            // the example and IPC tests.
            Registry.LocalMachine.DeleteSubKeyTree(ConnecterKey, false);
            Directory.Delete(_appDir, true);
        }

        /// <summary>
        /// Writes the base values that LoadConfiguration reads and returns the open key, so a
        /// caller can add subkeys or remove a value; callers close or dispose it. Calling it again
        /// reopens the same key and overwrites the values.
        /// </summary>
        static RegistryKey WriteConnecter(string gxAppDir, string available)
        {
            RegistryKey key = Registry.LocalMachine.CreateSubKey(ConnecterKey);
            key.SetValue("GXAppDir", gxAppDir);
            key.SetValue("ProviderURL", "/store/base");
            key.SetValue("GXAvailable", available);
            key.SetValue("Domain", "BASE");
            key.SetValue("InitialAppID", 1, RegistryValueKind.DWord);
            return key;
        }

        static string LoadConfigurationErrorId()
        {
            using (GXConnect gxc = new GXConnect())
            {
                // A new GXConnect for each call, so each error id reflects only the registry state
                // at that moment.
                gxc.LoadConfiguration();
                return gxc.LastErrorId;
            }
        }

        [Fact]
        public void LoadConfiguration_ReportsEachRegistryFault()
        {
            // Each step adds one piece to the state the previous step left: no key gives 015; the
            // key with a folder lacking IvueGX.exe gives 004; the exe with GXAvailable false, or
            // with GXAvailable removed, gives 007; and with everything in place the result is 000.
            Assert.Equal("015", LoadConfigurationErrorId());

            WriteConnecter(_appDir, "true").Close();
            Assert.Equal("004", LoadConfigurationErrorId());

            File.WriteAllText(Path.Combine(_appDir, "IvueGX.exe"), "");
            WriteConnecter(_appDir, "false").Close();
            Assert.Equal("007", LoadConfigurationErrorId());

            using (RegistryKey key = WriteConnecter(_appDir, "true"))
                key.DeleteValue("GXAvailable");
            Assert.Equal("007", LoadConfigurationErrorId());

            WriteConnecter(_appDir, "true").Close();
            Assert.Equal("000", LoadConfigurationErrorId());
        }

        /// <summary>IvueGX's side of the IPC link: names each call and answers it by Answer, or with the default.</summary>
        class Viewer : RealProxy
        {
            /// <summary>
            /// Names of the methods called through the proxy, in call order.
            /// </summary>
            public readonly List<string> Calls = new List<string>();
            /// <summary>
            /// Returns the answer for a method name and its in-arguments; null means the default
            /// below is used.
            /// </summary>
            public Func<string, object[], object> Answer = (name, args) => null;

            public Viewer() : base(typeof(IIPCSharedObject)) { }

            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                Calls.Add(call.MethodName);
                Type type = ((MethodInfo)call.MethodBase).ReturnType;
                // When Answer gives null, a method returning a value type gets that type's default
                // (0, false, an empty struct), while void methods and reference types get null.
                object ret = Answer(call.MethodName, call.InArgs) ?? (type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null);
                // The ReturnMessage carries no out arguments and echoes the call's logical
                // context.
                return new ReturnMessage(ret, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>
        /// Finds a private instance field of GXConnect by name; GetField gives null if no such
        /// field exists.
        /// </summary>
        static FieldInfo Field(string name)
        {
            return typeof(GXConnect).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
        }

        static Viewer Attach(GXConnect gxc)
        {
            Viewer viewer = new Viewer();
            // After this swap, GXConnect's calls through _iipcSharedObject land in Viewer.Invoke,
            // with a fresh IPCConnector alongside in _ipcConnector.
            Field("_ipcConnector").SetValue(gxc, new IPCConnector());
            Field("_iipcSharedObject").SetValue(gxc, viewer.GetTransparentProxy());
            return viewer;
        }

        [Fact]
        public void SetPropertyAndConfigureGX_ApplyTheLatestValues()
        {
            // LoadConfiguration needs IvueGX.exe in the folder, as the previous test shows, and an
            // empty file is enough for that.
            File.WriteAllText(Path.Combine(_appDir, "IvueGX.exe"), "");
            using (RegistryKey key = WriteConnecter(_appDir, "true"))
            {
                // CreateSubKey opens the existing subkey on later calls, so all three values land
                // in one GXproperties key.
                key.CreateSubKey("GXproperties").SetValue("FormBorderWidth", "7");
                key.CreateSubKey("GXproperties").SetValue("AlwaysOnTop", "True");
                key.CreateSubKey("GXproperties").SetValue("OldSetting", "x");
                key.CreateSubKey("ConnectionProperties").SetValue("AttemptIntervals", 3, RegistryValueKind.DWord);
            }
            MethodInfo configureGX = typeof(GXConnect).GetMethod("ConfigureGX", BindingFlags.Instance | BindingFlags.NonPublic);

            using (GXConnect gxc = new GXConnect())
            {
                Viewer viewer = Attach(gxc);
                // Before any configuration the border width stays at 4: setting 12 is accepted and
                // wide is refused, but neither changes BorderWidth.
                Assert.True(gxc.SetProperty("AlwaysOnTop", "True"));
                Assert.True(gxc.SetProperty("FormBorderWidth", "12"));
                Assert.False(gxc.SetProperty("FormBorderWidth", "wide"));
                Assert.Equal(4, gxc.BorderWidth);

                gxc.LoadConfiguration();
                // Clearing the log drops the calls made so far, so the next check counts only what
                // ConfigureGX sends: exactly one SetProperty call.
                viewer.Calls.Clear();
                configureGX.Invoke(gxc, null);
                Assert.Equal(new[] { "SetProperty" }, viewer.Calls);
                // The registry value 7 now wins over the 12 set before loading.
                Assert.Equal(7, gxc.BorderWidth);

                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ConnecterKey))
                {
                    // With an unreadable width in the registry, the width falls back to 4, while
                    // the new interval of 6 is read into the private connection-property table.
                    key.CreateSubKey("GXproperties").SetValue("FormBorderWidth", "wide");
                    key.CreateSubKey("ConnectionProperties").SetValue("AttemptIntervals", 6, RegistryValueKind.DWord);
                }
                gxc.LoadConfiguration();
                configureGX.Invoke(gxc, null);
                Assert.Equal(4, gxc.BorderWidth);
                Assert.Equal(6, ((Hashtable)Field("_ConnectionProperties").GetValue(gxc))["AttemptIntervals"]);
            }
        }

        [Fact]
        public void OpenFolderAndRestoreStartupView_ReportWhatTheViewerDid()
        {
            using (GXConnect gxc = new GXConnect())
            {
                Viewer viewer = Attach(gxc);
                // Only the innermost arm is cast to object, which is enough to make every arm of
                // the nested conditional an object. FIDSearch finds one folder, id 5.
                // SelectDocument gives 0 only when its second argument is yes. The window position
                // and size feed the stored view below.
                viewer.Answer = (name, args) =>
                    name == "FIDSearch" ? new int[] { 5 } :
                    name == "SelectDocument" ? ((string)args[1] == "yes" ? 0 : 1) :
                    name == "GetWindowPos" ? new Point(10, 20) :
                    name == "GetWindowSize" ? (object)new Size(300, 200) : null;
                gxc.AddFolderSearchCriteria("CLAIMNO", "C-1001");
                gxc.AddDocumentSearchCriteria("TYPE", "no");
                gxc.AddDocumentSearchCriteria("NAME", "yes");
                // With no document named, the folder opens. With no, the Answer above gives 1 for
                // a SelectDocument call whose second argument is no, and OpenFolder is expected to
                // fail with 017.
                Assert.True(gxc.OpenFolder(FolderView.Folder, null));
                Assert.Equal("000", gxc.LastErrorId);
                Assert.False(gxc.OpenFolder(FolderView.Folder, "no"));
                Assert.Equal("017", gxc.LastErrorId);

                // StateTime is a private nested enum, so its value 0 is built with Enum.ToObject
                // before invoking the private method; the stored view then takes the position that
                // GetWindowPos answers, (10, 20).
                typeof(GXConnect).GetMethod("StoreFormViewInfo", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(gxc, new object[] { Enum.ToObject(typeof(GXConnect).GetNestedType("StateTime", BindingFlags.NonPublic), 0) });
                // Setting X to 500 and then restoring shows that RestoreStartupView brings back
                // the stored 10.
                gxc.MainViewX = 500;
                gxc.RestoreStartupView(AppForm.Main);
                Assert.Equal(10, gxc.MainViewX);
            }
        }

        [Fact]
        public void LoadConfiguration_PicksTheEnvironmentMatchingThisCommandLine()
        {
            File.WriteAllText(Path.Combine(_appDir, "IvueGX.exe"), "");
            using (RegistryKey key = WriteConnecter(_appDir, "true"))
            using (RegistryKey env = key.CreateSubKey(@"Environments\Test"))
            {
                // The filter is this process's own executable name, so the Test environment
                // matches the running command line and its values replace the base ones:
                // /store/base, BASE and 1 become /store/test, TEST and 7.
                string[] args = Environment.GetCommandLineArgs();
                env.SetValue("SelectionFilter", Path.GetFileName(args[0]));
                env.SetValue("ProviderURL", "/store/test");
                env.SetValue("Domain", "TEST");
                env.SetValue("GXAppDir", _appDir);
                env.SetValue("InitialAppID", 7, RegistryValueKind.DWord);
            }

            using (GXConnect gxc = new GXConnect())
            {
                // The failure message carries the error id and text, so a mismatched environment
                // shows why it failed.
                Assert.True(gxc.LoadConfiguration(), gxc.LastErrorId + " " + gxc.LastErrorMessage);
                Assert.Equal("/store/test", gxc.ProviderURL);
                Assert.Equal("TEST", gxc.Domain);
                Assert.Equal(7, gxc.InitialAppID);
            }
        }

        [Fact]
        public void Example_ReportsConnectErrorWithoutIvueGX()
        {
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            // The example writes to the console; its output is captured here, and Console.Out is
            // restored in finally even if Main throws.
            Console.SetOut(output);
            try
            {
                Garrador.GXConnect.Example.Program.Main(new string[] { "demo", "demo", "1", "ACCOUNT=1001" });
            }
            finally
            {
                Console.SetOut(console);
            }

            string text = output.ToString();
            // This test writes no connecter key, so Connect fails with 015, yet the example still
            // goes on to OpenFolder and Close.
            Assert.Contains("Connect -> False [015] Registry key failed to open.", text);
            Assert.Contains("OpenFolder -> False", text);
            Assert.Contains("Close -> ", text);
        }

        [Fact]
        public void IPCConnector_RegistersItsChannelAndAddressesThePublishedChannel()
        {
            // Counting channels before and after shows what closing leaves registered.
            int channels = ChannelServices.RegisteredChannels.Length;
            IPCConnector connector = new IPCConnector();
            try
            {
                Assert.True(connector.EstablishConnection());
                // The retry on an open connector still returns true.
                Assert.True(connector.EstablishConnection()); // a retry
                string url = RemotingServices.GetObjectUri((MarshalByRefObject)connector.SharedObject);
                // The shared object is addressed at the Server URI on the channel name that
                // PublishedChannel returns.
                Assert.Equal("ipc://" + IPCConnector.PublishedChannel() + "/Server", url);
                new Connector();
            }
            finally
            {
                connector.CloseConnection();
            }
            // CloseConnection drops the IPCConnector's own channel, which leaves one more channel
            // than at the start.
            Assert.Equal(channels + 1, ChannelServices.RegisteredChannels.Length); // the Connector's stays
            // A further Connector is created while the first one's channel is still registered;
            // the test only requires that this does not throw.
            new Connector();
        }
    }
}
