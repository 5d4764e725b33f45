using System;
using System.Windows.Forms;

namespace IVueInstaller
{
    static class Program
    {
        /// <summary>
        /// Set from the IvueLogging setting; every log line of the installer is written only when it is true.
        /// </summary>
        public static bool EnableLogging = Properties.Settings.Default.IvueLogging;

        private static readonly object _oLogLock = new object();

        /// <summary>
        /// The main entry point for the application. Returns 0 when the install is done, 1 when it failed.
        /// </summary>
        [STAThread]
        static int Main()
        {
            if (Properties.Settings.Default.InstallType.ToLower().Contains("gui"))
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                FormInstall form = new FormInstall();
                Application.Run(form);
                return form.Result;
            }
            return Install(null);
        }

        /// <summary>
        /// Appends one line to IVueInstaller.log beside the program. A failure to write is ignored, so
        /// logging never stops the install.
        /// </summary>
        public static void WriteLine(string sLine)
        {
            try
            {
                lock (_oLogLock)
                {
                    System.IO.File.AppendAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IVueInstaller.log"), DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss ") + sLine + Environment.NewLine);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The install folder: AppName under AppRoot, where AppRoot is the name of a special folder
        /// (ProgramFiles by default) or else a path. A relative or empty root (Mono gives no ProgramFiles
        /// folder) is taken from the current folder.
        /// </summary>
        public static string InstallDirectory()
        {
            string sRoot = Properties.Settings.Default.AppRoot;
            Environment.SpecialFolder folder;
            if (Enum.TryParse(sRoot, out folder))
            {
                sRoot = Environment.GetFolderPath(folder);
            }
            return System.IO.Path.GetFullPath(System.IO.Path.Combine(sRoot, Properties.Settings.Default.AppName));
        }

        /// <summary>
        /// Compares the install folder with the service's file list, downloads every file that
        /// FilesToDownload names (keeping the server's date on it) and records the install in the
        /// registry. Progress goes to the given callback (percent, text) when there is one.
        /// </summary>
        public static int Install(Action<int, string> progress)
        {
            string sDirectory = InstallDirectory();
            try
            {
                if (progress != null) { progress(0, "Checking " + sDirectory); }
                FileManager fileManager = new FileManager();
                fileManager.AddToClientListUUC(sDirectory);
                fileManager.AddToClientList(sDirectory);

                IVueInstallerService.IVueInstallerService service = new IVueInstallerService.IVueInstallerService();
                if (EnableLogging) { WriteLine("Info querying the installer service " + service.Url); }
                fileManager.AddToServerList(service.Query());

                System.Collections.ArrayList files = fileManager.FilesToDownload();
                for (int i = 0; i < files.Count; i++)
                {
                    IVueInstallerService.FileItem item = (IVueInstallerService.FileItem)files[i];
                    string sPath = System.IO.Path.Combine(sDirectory, item.FileName);
                    if (progress != null) { progress(i * 100 / files.Count, "Downloading " + item.FileName); }
                    if (EnableLogging) { WriteLine("Info downloading " + item.FileName + " to " + sPath); }
                    System.IO.File.WriteAllBytes(sPath, service.GetFile(item.FileName));
                    System.IO.File.SetLastWriteTime(sPath, item.FileModified);
                }
                if (EnableLogging) { WriteLine("Info downloaded " + files.Count + " files"); }

                if (progress != null) { progress(100, "Registering " + sDirectory); }
                Register(sDirectory);
                if (EnableLogging) { WriteLine("Info install done in " + sDirectory); }
                return 0;
            }
            catch (Exception ex)
            {
                if (EnableLogging) { WriteLine("Error installing into " + sDirectory + " : " + ex.Message); }
                if (progress != null) { progress(100, "Error: " + ex.Message); }
                return 1;
            }
        }

        /// <summary>
        /// Writes the values GXConnect reads from HKLM\Software\Garrador\GXConnecter.
        /// </summary>
        private static void Register(string sDirectory)
        {
            AppRegistry appRegistry = new AppRegistry(Context.Machine, "Garrador", "GXConnecter");
            appRegistry.ReadOnly = false;
            appRegistry.CreateCompanyEntry();
            appRegistry.CreateApplicationEntry();
            bool bResult = appRegistry.Open()
                && appRegistry.CreateKey("GXAppDir", sDirectory)
                && appRegistry.CreateKey("ProviderURL", Properties.Settings.Default.URL)
                && appRegistry.CreateKey("Domain", Properties.Settings.Default.Domain)
                && appRegistry.CreateKey("InitialAppID", Properties.Settings.Default.DefaultApplicationID)
                && appRegistry.CreateKey("GXAvailable", "true");
            appRegistry.Close();
            if (!bResult)
            {
                throw new InvalidOperationException("could not write the registry values under HKLM\\Software\\Garrador\\GXConnecter");
            }
            if (EnableLogging) { WriteLine("Info registered GXAppDir " + sDirectory + " under HKLM\\Software\\Garrador\\GXConnecter"); }
        }
    }
}
