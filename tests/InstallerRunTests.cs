/*
 * Runs IVueInstaller.exe under mono against InstallerService.exe, which offers the files in
 * _sRoot/served on a free loopback port. RunInstaller copies the installer into _sRoot/app with a
 * .config naming that port and AppRoot = _sRoot. It runs the installer with Mono's registry kept
 * under _sRoot/registry and returns the exit code and the log text. The tests cover a first full
 * install, a rerun with nothing to do and a rerun after one file changes. They also drive the
 * installer's AppRegistry class through reflection and run without any service. Dispose stops the
 * service before removing _sRoot.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace GX.Tests
{
    /// <summary>
    /// Runs IVueInstaller.exe, as its start command does, against the installer service stand-in
    /// (stubs/InstallerService, copied beside the tests), into a temporary folder and a private MONO_REGISTRY_PATH.
    /// </summary>
    public class InstallerRunTests : IDisposable
    {
        private readonly string _sRoot = Path.Combine(Path.GetTempPath(), "gx-installer-run-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Stays null in tests that never call StartService; StopService checks for that.
        /// </summary>
        private Process _service;

        public InstallerRunTests()
        {
            Directory.CreateDirectory(Path.Combine(_sRoot, "served"));
            Directory.CreateDirectory(Path.Combine(_sRoot, "app"));
        }

        public void Dispose()
        {
            StopService();
            Directory.Delete(_sRoot, true);
        }

        /// <summary>
        /// Binding to port 0 lets the system pick an unused loopback port. Stopping the listener
        /// frees it for the service, or leaves it with nothing listening when no service is
        /// started.
        /// </summary>
        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int iPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return iPort;
        }

        private void StartService(int iPort)
        {
            string sService = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InstallerService.exe");
            _service = Process.Start(new ProcessStartInfo("mono", "\"" + sService + "\" \"" + Path.Combine(_sRoot, "served") + "\" " + iPort) { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the service writes its first line of output, so the installer is
            // started only after that.
            _service.StandardOutput.ReadLine();
        }

        private void StopService()
        {
            if (_service != null && !_service.HasExited)
            {
                _service.Kill();
                _service.WaitForExit();
            }
        }

        /// <summary>
        /// One run of the installer with its .config pointing at the service's port; gives its exit code and its log.
        /// </summary>
        private int RunInstaller(int iPort, out string sLog)
        {
            string sApp = Path.Combine(_sRoot, "app");
            // The installer is copied over any earlier copy. The new .config points the web
            // service URL at this port and AppRoot at _sRoot, so the install lands in
            // _sRoot/IVueGX; IvueLogging turns the log on.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IVueInstaller.exe"), Path.Combine(sApp, "IVueInstaller.exe"), true);
            File.WriteAllText(Path.Combine(sApp, "IVueInstaller.exe.config"),
                "<configuration><configSections><sectionGroup name=\"applicationSettings\" type=\"System.Configuration.ApplicationSettingsGroup, System\">" +
                "<section name=\"IVueInstaller.Properties.Settings\" type=\"System.Configuration.ClientSettingsSection, System\" /></sectionGroup></configSections>" +
                "<applicationSettings><IVueInstaller.Properties.Settings>" +
                "<setting name=\"IVueInstaller_IVueInstallerService_IVueInstallerService\" serializeAs=\"String\"><value>http://127.0.0.1:" + iPort + "/IVueInstallerService.asmx</value></setting>" +
                "<setting name=\"AppRoot\" serializeAs=\"String\"><value>" + _sRoot + "</value></setting>" +
                "<setting name=\"IvueLogging\" serializeAs=\"String\"><value>True</value></setting>" +
                "</IVueInstaller.Properties.Settings></applicationSettings></configuration>");
            string sLogFile = Path.Combine(sApp, "IVueInstaller.log");
            // The previous run's log is removed, so sLog holds only this run's lines.
            File.Delete(sLogFile);

            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(sApp, "IVueInstaller.exe") + "\"") { UseShellExecute = false, RedirectStandardError = true };
            // MONO_IOMAP=all makes Mono tolerant of Windows-style path case and separators.
            // MONO_REGISTRY_PATH puts registry writes under _sRoot/registry, where the test reads
            // values.xml.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(_sRoot, "registry");
            using (Process installer = Process.Start(start))
            {
                // Standard error is read to the end before waiting, so a full pipe cannot stall
                // the child. The wait allows two minutes (120000 ms), and any unhandled exception
                // text fails the test.
                string sError = installer.StandardError.ReadToEnd();
                Assert.True(installer.WaitForExit(120000));
                Assert.DoesNotContain("Unhandled", sError);
                // A run that wrote no log gives an empty string.
                sLog = File.Exists(sLogFile) ? File.ReadAllText(sLogFile) : "";
                return installer.ExitCode;
            }
        }

        [Fact]
        public void InstallerRun_InstallsEveryFileThenOnlyWhatChangedAndRecordsTheInstall()
        {
            string sServed = Path.Combine(_sRoot, "served");
            string sInstalled = Path.Combine(_sRoot, "IVueGX");
            // Three files are served. The first run must copy all of them, the second none, and
            // the third only notes.txt after it changes.
            File.Copy(typeof(FactAttribute).Assembly.Location, Path.Combine(sServed, "IvueGX.exe"));
            File.WriteAllText(Path.Combine(sServed, "IvueGX.exe.config"), "<configuration />");
            File.WriteAllText(Path.Combine(sServed, "notes.txt"), "first");
            int iPort = FreePort();
            StartService(iPort);
            string sLog;

            Assert.Equal(0, RunInstaller(iPort, out sLog));
            foreach (string sName in new[] { "IvueGX.exe", "IvueGX.exe.config", "notes.txt" })
            {
                Assert.Equal(File.ReadAllBytes(Path.Combine(sServed, sName)), File.ReadAllBytes(Path.Combine(sInstalled, sName)));
            }
            // The install as recorded in Mono's file-backed registry: the installed folder path,
            // GXAvailable set to true, and an InitialAppID value.
            string sValues = File.ReadAllText(Path.Combine(_sRoot, "registry", "LocalMachine", "software", "garrador", "gxconnecter", "values.xml"));
            Assert.Contains(">" + sInstalled + "<", sValues);
            // Carriage returns are removed so the match does not depend on the file's line
            // endings.
            Assert.Contains("name=\"GXAvailable\"\ntype=\"string\">true<", sValues.Replace("\r", ""));
            Assert.Contains("name=\"InitialAppID\"", sValues);

            Assert.Equal(0, RunInstaller(iPort, out sLog));
            Assert.Contains("Info downloaded 0 files", sLog);

            File.WriteAllText(Path.Combine(sServed, "notes.txt"), "second");
            // Besides the new content, notes.txt gets a write time one minute ahead, which the
            // text-file rule treats as a reason to download.
            File.SetLastWriteTime(Path.Combine(sServed, "notes.txt"), DateTime.Now.AddMinutes(1));
            Assert.Equal(0, RunInstaller(iPort, out sLog));
            Assert.Contains("Info downloading notes.txt", sLog);
            Assert.Contains("Info downloaded 1 files", sLog);
            Assert.Equal("second", File.ReadAllText(Path.Combine(sInstalled, "notes.txt")));
        }

        [Fact]
        public void AppRegistry_OpensOnlyAnExistingKeyReadsLongValuesAndCloseEndsTheBranch()
        {
            TestRegistry.Use();
            // GXConnect compiles the same class, so the installer's copy is taken by its assembly.
            Type tRegistry = typeof(IVueInstaller.FileManager).Assembly.GetType("IVueInstaller.AppRegistry");
            // AppRegistry is created by reflection with Context.Machine, "GXTests" and "App" and
            // used through dynamic. Open fails while no key exists yet.
            dynamic appRegistry = Activator.CreateInstance(tRegistry, Enum.Parse(tRegistry.Assembly.GetType("IVueInstaller.Context"), "Machine"), "GXTests", "App");
            appRegistry.ReadOnly = false;
            Assert.False(appRegistry.Open());

            appRegistry.CreateCompanyEntry();
            appRegistry.CreateApplicationEntry();
            // Once the company and application entries exist, Open, writing Count = 7,
            // CreateBranch and OpenBranch all succeed. A missing value reads as -12345.
            Assert.True(appRegistry.Open() && appRegistry.CreateKey("Count", 7) && appRegistry.CreateBranch("Branch") && appRegistry.OpenBranch("Branch"));
            Assert.Equal(-12345L, appRegistry.GetLongValue("Missing"));
            // Close ends the branch: after reopening, Count is read from the application key
            // again.
            appRegistry.Close();
            Assert.True(appRegistry.Open());
            Assert.Equal(7L, appRegistry.GetLongValue("Count"));
            appRegistry.Close();
            // Removes the company entry the test created, with its keys.
            appRegistry.DeleteCompanyEntry(true);
        }

        [Fact]
        public void InstallerRun_WithTheServiceStopped_LogsTheErrorAndEnds()
        {
            string sLog;

            // The port is free but nothing listens on it, so the run ends with exit code 1 and an
            // error line in the log.
            Assert.Equal(1, RunInstaller(FreePort(), out sLog));
            Assert.Contains("Error installing into", sLog);
        }
    }
}
