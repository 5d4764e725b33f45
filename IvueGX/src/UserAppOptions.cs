/*
 * Per-application user preferences kept as XML in the user's settings folder, one file per
 * application under the ApplicationDomain subfolder. Load reads the file with XmlSerializer or
 * returns defaults when none exists, and Save writes every public field back to the path built
 * from appID.
 */
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using static IvueGX.Shared;

namespace IvueGX
{
    public class UserAppOptions
    {
        public int appID;
        public string lastSortColumnName;
        public int lastSortDirection;
        public string dateTimeFormat = "Default";
        public string nullValueSubstitution = string.Empty;
        public int maxFolders = 0;
        public bool pagedSearchResults = false;
        public int searchScope = 0;
        public bool includePagesetCreatetime = false;
        public bool minFolderViewerWithMainForm = false;
        public int defaultRedactZonePAL = 0;

        public bool templateAutoSortEnabled = false;
        /// <summary>
        /// This list and the two search lists have no initializer, so on fresh defaults they are
        /// null.
        /// </summary>
        public List<string> viewerPagesetAttrList;
        public bool formFolderViewAlwaysOnTop = false;
        public bool autoOpenFolder = false;
        public Point folderViewLocation = Point.Empty;
        public Size folderViewSize = Size.Empty;
        public int MultiViewOption = 0;
        public bool SearchPartialMatching = false;

        public List<string> searchIndexList;
        public List<string> resultsetColumnList;
        public List<string> searchIndexDuplication = new List<string>();

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor; it runs, with the field
        /// initializers, before stored values are applied.
        /// </summary>
        public UserAppOptions()
        {
        }

        public static UserAppOptions Load(int appId)
        {
            UserAppOptions options = null;

            try
            {
                // appId is zero-padded to four digits: appId 7 reads app0007.prefs.xml.
                string userSettingsFile = string.Format("{0}\\{1}\\app{2:D4}.prefs.xml", LocalStorage.GetLocalSettingsStorage(), InternalClient.ApplicationDomain, appId);

                if (File.Exists(userSettingsFile))
                {
                    using (FileStream fs = File.OpenRead(userSettingsFile))
                    {
                        XmlSerializer xserializer = new XmlSerializer(typeof(UserAppOptions));
                        // Fields, appID included, come from the file, so a later Save writes
                        // wherever the stored appID points.
                        options = (UserAppOptions)xserializer.Deserialize(fs);
                    }
                }
                else
                {
                    options = new UserAppOptions();
                    options.appID = appId;
                }
                return options;
            }
            catch
            {
                // Any I/O or XML error, including a malformed file, reaches the caller unchanged.
                throw;
            }
        }

        public void Save()
        {
            string userSettingsDirectory = string.Format("{0}\\{1}", LocalStorage.GetLocalSettingsStorage(), InternalClient.ApplicationDomain);
            // Makes the folder, and any missing parents, before the file is opened for writing.
            Directory.CreateDirectory(userSettingsDirectory);
            // The variable now holds the full file path, the same name Load looks for.
            userSettingsDirectory += string.Format("\\app{0:D4}.prefs.xml", appID);

            XmlSerializer xserializer = new XmlSerializer(this.GetType());
            // The writer overwrites any existing file; it is closed even when Serialize throws.
            using (XmlTextWriter xwriter = new XmlTextWriter(userSettingsDirectory, Encoding.UTF8))
            {
                xwriter.Formatting = Formatting.Indented;
                xserializer.Serialize(xwriter, this);
                xwriter.Close();
            }
        }


    }
}
