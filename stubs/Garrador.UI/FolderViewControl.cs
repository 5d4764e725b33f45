// Stand-in for the maker's folder viewer control (Garrador.XUI.Folder): a plain control holding the settings its host gives it.
using System.Windows.Forms;

namespace Garrador.XUI.Folder
{
    public class FolderViewControl : UserControl
    {
        public bool DisplayLogo { get; set; }
        public string LocalFileStorePath { get; set; }
        public string LocalSettingsPath { get; set; }
        public bool PassiveMode { get; set; }
    }
}
