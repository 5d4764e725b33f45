/*
 * Starts the application by building the shared webGXConnect instance, choosing whether this
 * process is the pipe server or a client, and letting it act on any protocol argument. When
 * exactly one argument is present it does nothing more, so no window is shown. Otherwise it opens
 * the main form, but only in an elevated process. A non-elevated launch restarts itself through
 * the runas verb and then exits.
 */
using System;
using System.Security.Principal;


using System.Diagnostics;
using System.IO.Pipes;
using System.Security.AccessControl;
using System.Reflection;



using System.Windows.Forms;


namespace webGXConnect
{
    static class Program
    {
        /// <summary>
        /// Single shared instance, which frmMain reads through Program to subscribe to messages and
        /// to drive registration.
        /// </summary>
        public static webGXConnect webGXConnect;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            WindowsIdentity identity;
            WindowsPrincipal principal;
            Boolean administrative;

            string sApplication = string.Empty;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            webGXConnect = new webGXConnect();

            // defineRole must run before activateRole, because it sets the process count and
            // argument count that activateRole branches on.
            webGXConnect.defineRole();

            webGXConnect.activateRole();

            // ParmsCount includes the executable path, so 2 means exactly one argument: the link
            // passed as %1 by the registered protocol command.
            if (webGXConnect.ParmsCount != 2)
            {
                // Is not being used as a protocol - load the user interface
                {
                    identity = System.Security.Principal.WindowsIdentity.GetCurrent();
                    principal = new System.Security.Principal.WindowsPrincipal(identity);
                    administrative = principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);

                    sApplication = Assembly.GetEntryAssembly().Location;

                    if (!administrative)
                    {
                        // The relaunch passes no arguments, so the elevated copy sees ParmsCount 1
                        // and opens the user interface.
                        System.Diagnostics.ProcessStartInfo procInfo = new System.Diagnostics.ProcessStartInfo(sApplication);
                        procInfo.Verb = "runas";
                        procInfo.UseShellExecute = true;

                        // Start the new process
                        try
                        {
                            using (System.Diagnostics.Process proc = System.Diagnostics.Process.Start(procInfo))
                            {
                            }
                        }
                        catch (System.ComponentModel.Win32Exception)
                        {
                            // The user declined the elevation prompt
                        }

                        // Shut down the current process
                        Application.Exit();
                    }
                    else
                    {
                        Application.Run(new frmMain());
                    }
                }
            }
        }


    }
}
