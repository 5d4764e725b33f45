/*
 * Runs one fixed sequence of GXConnect calls: connect, log in, pick an application, set and read a
 * property, build search criteria, run the main search, open a folder, adjust the main form view
 * and close. Each step goes through Report, which prints its result beside the LastErrorId and
 * LastErrorMessage read straight after the call. The using block disposes the connection when the
 * sequence ends or a call throws.
 */
using System;

namespace Garrador.GXConnect.Example
{
    /// <summary>
    /// Drives IvueGX through GXConnect, as a COM caller would, and prints LastErrorId and
    /// LastErrorMessage after each call.
    /// Usage: GXConnectExample [user] [password] [application id] [index=value ...]
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string user = args.Length > 0 ? args[0] : "";
            string password = args.Length > 1 ? args[1] : "";
            // Missing arguments fall back to empty credentials and application 0; a third argument
            // that is not an integer makes int.Parse throw before any connection is made.
            int appId = args.Length > 2 ? int.Parse(args[2]) : 0;

            using (GXConnect gxc = new GXConnect())
            {
                Report(gxc, "Connect", gxc.Connect(10000));
                Report(gxc, "Login", gxc.Login(user, password));
                Report(gxc, "SetApplication", gxc.SetApplication(appId, true));
                Report(gxc, "SetProperty AlwaysOnTop", gxc.SetProperty("AlwaysOnTop", "False"));
                Report(gxc, "GetProperty AlwaysOnTop", gxc.GetProperty("AlwaysOnTop"));

                gxc.ClearMainSearch();
                gxc.ClearMainSearchCriteria();
                gxc.ClearFolderSearchCriteria();
                for (int i = 3; i < args.Length; i++)
                {
                    // Splitting into at most two parts keeps any later '=' in the value, so
                    // "Name=a=b" gives "Name" and "a=b"; an argument with no '=' gives one part,
                    // and pair[1] then throws.
                    string[] pair = args[i].Split(new char[] { '=' }, 2);
                    Report(gxc, "AddMainSearchCriteria " + pair[0], gxc.AddMainSearchCriteria(pair[0], pair[1]));
                    Report(gxc, "AddFolderSearchCriteria " + pair[0], gxc.AddFolderSearchCriteria(pair[0], pair[1]));
                }
                Report(gxc, "ExecuteMainSearch", gxc.ExecuteMainSearch());
                Report(gxc, "OpenFolder", gxc.OpenFolder(FolderView.Folder, null));

                gxc.LoadFormViewInfo();
                Report(gxc, "MainViewState", gxc.MainViewState);
                gxc.MainViewState = WindowState.Normal;
                gxc.UpdateFormView(AppForm.Main);
                Report(gxc, "UpdateFormView Main", gxc.MainViewX + "," + gxc.MainViewY + " " + gxc.MainViewW + "x" + gxc.MainViewH);
                Report(gxc, "FolderViewState", gxc.FolderViewState);
                gxc.ClearFolderView();
                // ClearFolderView returns nothing, so only the error fields carry information
                // here.
                Report(gxc, "ClearFolderView", "");
                Report(gxc, "Close", gxc.Close());
            }
            return 0;
        }

        static void Report(GXConnect gxc, string call, object result)
        {
            Console.WriteLine("{0} -> {1} [{2}] {3}", call, result, gxc.LastErrorId, gxc.LastErrorMessage);
        }
    }
}
