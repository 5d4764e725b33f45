/*
 * Builds the per-user folder paths the program writes to and reports the Windows profile type.
 * Settings, work-temp and error-log paths all hang off GetLocalSettingsStorage, which points at
 * roaming or local AppData depending on a user setting, while GetLocalFileStorage is always local.
 * Create makes the settings folder and its two subfolders; the path getters create nothing.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IvueGX
{
	class LocalStorage
	{
		public static readonly string _ROOTDIR = "LocalStorage";
		public static readonly string _WORKTEMPDIR = "_WorkTemp";
        public static readonly string _ERRORLOGSDIR = "_ErrorLogs";

        /// <summary>
        /// Profile type flags as set by the Userenv GetProfileType call; PT_LOCAL is zero, meaning
        /// no flag set.
        /// </summary>
        private const uint PT_LOCAL = 0x00000000;
        private const uint PT_TEMPORARY = 0x00000001;
        private const uint PT_ROAMING = 0x00000002;
        private const uint PT_MANDATORY = 0x00000004;

		[DllImport("Userenv.dll", SetLastError = true, CharSet = CharSet.Auto)]
		public static extern bool GetProfileType(ref uint pdwflags);

		public static string GetLocalSettingsStorage()
		{
			bool useAppDataFolder = false;
            // If the setting cannot be read, storage falls back to local AppData.
            try { useAppDataFolder = Properties.Settings.Default.RoamingProfiles; }
            catch { }

            // Gives AppData or LocalAppData, then CompanyName, ProductName and LocalStorage,
            // joined with backslashes.
            return string.Format("{0}\\{1}\\{2}\\{3}",
                Environment.GetFolderPath(useAppDataFolder ? Environment.SpecialFolder.ApplicationData : Environment.SpecialFolder.LocalApplicationData),
				Application.CompanyName,
				Application.ProductName,
				_ROOTDIR);
		}

		public static string GetLocalFileStorage()
		{
			return string.Format("{0}\\{1}\\{2}\\{3}",
				Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
				Application.CompanyName,
				Application.ProductName,
				_ROOTDIR);
		}

		public static void Create()
		{
			string userLocalSettings = GetLocalSettingsStorage();

			// Directory.CreateDirectory also makes missing parent folders, so the company and
			// product levels appear on first run.
			if (!Directory.Exists(userLocalSettings))
				Directory.CreateDirectory(userLocalSettings);

			if (!Directory.Exists(userLocalSettings + "\\" + _WORKTEMPDIR))
				Directory.CreateDirectory(userLocalSettings + "\\" + _WORKTEMPDIR);

			if (!Directory.Exists(userLocalSettings + "\\" + _ERRORLOGSDIR))
				Directory.CreateDirectory(userLocalSettings + "\\" + _ERRORLOGSDIR);
		}

		public static string GetWorkTempPath()
		{
			return string.Format("{0}\\{1}", GetLocalSettingsStorage(), _WORKTEMPDIR);
		}

        public static string GetErrorLogsStorage()
        {
            return string.Format("{0}\\{1}", GetLocalSettingsStorage(), _ERRORLOGSDIR);
        }

        public static string GetUserProfileType()
        {
            uint flags = PT_LOCAL;
            
            string s = string.Empty;
            try
            {
                if (GetProfileType(ref flags))
                {
                    //on success, false otherwise
                    switch (flags)
                    {
                        case PT_LOCAL :
                            s = "Local Profile";
                            break;
                        case PT_TEMPORARY :
                            s = "Temporary Profile";
                            break;
                        case PT_ROAMING :
                            s = "Roaming Profile";
                            break;
                        case PT_MANDATORY :
                            s = "Mandatory Profile";
                            break;
                    }

                    return s;
                }
                else
                {
                    // A failed call becomes a Win32Exception carrying the last error so its
                    // message is returned below; the method returns text rather than throwing.
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
            }
            catch (Exception ex)
            {
                //failed to retrieve the user profile type
                s = ex.Message;
            }

            return s;
        }
	}
}
