using System;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using Garrador.GXConduit;
using Garrador.GXConnect;
using Microsoft.Win32;
using Xunit;

namespace GX.Tests
{
    [Collection("Registry")]
    public class GXConnectTests : IDisposable
    {
        const string ConnecterKey = @"Software\Garrador\GXConnecter";
        readonly string _appDir = Path.Combine(Path.GetTempPath(), "gx-appdir-" + Guid.NewGuid().ToString("N"));

        public GXConnectTests()
        {
            TestRegistry.Use();
            Directory.CreateDirectory(_appDir);
        }

        public void Dispose()
        {
            Registry.LocalMachine.DeleteSubKeyTree(ConnecterKey, false);
            Directory.Delete(_appDir, true);
        }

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
                gxc.LoadConfiguration();
                return gxc.LastErrorId;
            }
        }

        [Fact]
        public void LoadConfiguration_ReportsEachRegistryFault()
        {
            Assert.Equal("015", LoadConfigurationErrorId());

            WriteConnecter(_appDir, "true").Close();
            Assert.Equal("004", LoadConfigurationErrorId());

            File.WriteAllText(Path.Combine(_appDir, "IvueGX.exe"), "");
            WriteConnecter(_appDir, "false").Close();
            Assert.Equal("007", LoadConfigurationErrorId());

            WriteConnecter(_appDir, "true").Close();
            Assert.Equal("000", LoadConfigurationErrorId());
        }

        [Fact]
        public void LoadConfiguration_PicksTheEnvironmentMatchingThisCommandLine()
        {
            File.WriteAllText(Path.Combine(_appDir, "IvueGX.exe"), "");
            using (RegistryKey key = WriteConnecter(_appDir, "true"))
            using (RegistryKey env = key.CreateSubKey(@"Environments\Test"))
            {
                string[] args = Environment.GetCommandLineArgs();
                env.SetValue("SelectionFilter", Path.GetFileName(args[0]));
                env.SetValue("ProviderURL", "/store/test");
                env.SetValue("Domain", "TEST");
                env.SetValue("GXAppDir", _appDir);
                env.SetValue("InitialAppID", 7, RegistryValueKind.DWord);
            }

            using (GXConnect gxc = new GXConnect())
            {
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
            Assert.Contains("Connect -> False [015] Registry key failed to open.", text);
            Assert.Contains("OpenFolder -> False", text);
            Assert.Contains("Close -> ", text);
        }

        [Fact]
        public void IPCConnector_RegistersItsChannelAndAddressesThePublishedChannel()
        {
            int channels = ChannelServices.RegisteredChannels.Length;
            IPCConnector connector = new IPCConnector();
            try
            {
                Assert.True(connector.EstablishConnection());
                Assert.True(connector.EstablishConnection()); // a retry
                string url = RemotingServices.GetObjectUri((MarshalByRefObject)connector.SharedObject);
                Assert.Equal("ipc://" + IPCConnector.PublishedChannel() + "/Server", url);
                new Connector();
            }
            finally
            {
                connector.CloseConnection();
            }
            Assert.Equal(channels + 1, ChannelServices.RegisteredChannels.Length); // the Connector's stays
            new Connector();
        }
    }
}
