/*
 * Checks which server files FileManager.FilesToDownload chooses, against client copies written
 * into a fresh temporary folder. ServerItem writes a client file, reads back its real size, write
 * time and version fields, and returns a server FileItem that differs only by the given deltas or
 * versions. FilesToDownload loads that folder into both client lists, adds the server items and
 * returns the chosen names. With one server item, a result of length 1 means that item was chosen.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using IVueInstaller;
using IVueInstaller.IVueInstallerService;
using Xunit;

namespace GX.Tests
{
    /// <summary>
    /// FileManager.FilesToDownload's rules, with the client list read from a real folder the way the installer reads it.
    /// </summary>
    public class InstallerFilesToDownloadTests : IDisposable
    {
        /// <summary>
        /// A GUID in "N" form gives each test instance its own folder, so no test sees another's
        /// client copies.
        /// </summary>
        private readonly string _sFolder = Path.Combine(Path.GetTempPath(), "gx-installer-rules-" + Guid.NewGuid().ToString("N"));

        public InstallerFilesToDownloadTests()
        {
            Directory.CreateDirectory(_sFolder);
        }

        public void Dispose()
        {
            Directory.Delete(_sFolder, true);
        }

        /// <summary>
        /// Writes the client copy, then gives the server's item for it: the client's own values with the given changes.
        /// </summary>
        private FileItem ServerItem(string sName, int iSizeDelta, int iSecondsDelta, string sFileVersion = null, string sProductVersion = null)
        {
            string sPath = Path.Combine(_sFolder, sName);
            // .exe and .dll names get a copy of a real assembly, so FileVersionInfo has version
            // values to read; other names get a short text file.
            if (sName.EndsWith(".exe") || sName.EndsWith(".dll"))
            {
                File.Copy(typeof(FactAttribute).Assembly.Location, sPath);
            }
            else
            {
                File.WriteAllText(sPath, "client copy");
            }
            // A fixed write time is the base for the date deltas: iSecondsDelta -60 makes the
            // server item one minute older than the client copy.
            File.SetLastWriteTime(sPath, new DateTime(2024, 5, 6, 7, 8, 9));
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(sPath);
            FileInfo fi = new FileInfo(sPath);
            // The upper-cased name differs in case from the file on disk, so the name comparison
            // must ignore case for the file to count as present. A null version keeps the client's
            // own value.
            return new FileItem
            {
                FileName = sName.ToUpper(),
                FileSize = fi.Length + iSizeDelta,
                FileModified = fi.LastWriteTime.AddSeconds(iSecondsDelta),
                FileVersion = sFileVersion ?? fvi.FileVersion,
                ProductVersion = sProductVersion ?? fvi.ProductVersion,
            };
        }

        private string[] FilesToDownload(params FileItem[] serverItems)
        {
            FileManager fileManager = new FileManager();
            fileManager.AddToClientListUUC(_sFolder);
            fileManager.AddToClientList(_sFolder);
            fileManager.AddToServerList(serverItems);
            return fileManager.FilesToDownload().Cast<FileItem>().Select(item => item.FileName).ToArray();
        }

        [Fact]
        public void FilesToDownload_IncludesAFileTheClientLacks()
        {
            FileItem present = ServerItem("present.txt", 0, 0);
            // missing.dll has no client copy, while present.txt matches its copy exactly, so only
            // missing.dll is expected.
            FileItem missing = new FileItem { FileName = "missing.dll", FileSize = 1, FileModified = DateTime.Now };

            Assert.Equal(new[] { "missing.dll" }, FilesToDownload(present, missing));
        }

        /// <summary>
        /// The rule differs by kind. One extra byte downloads app.config and forms.rtr. Being 60 s
        /// older downloads design.xml and UpdateUserConnection.xml, but 5 extra bytes leave the
        /// latter. notes.txt downloads only when 60 s newer. Unchanged setup.reg stays.
        /// </summary>
        [Theory]
        [InlineData("app.config", 1, 0, true)]
        [InlineData("design.xml", 0, -60, true)]
        [InlineData("setup.reg", 0, 0, false)]
        [InlineData("UpdateUserConnection.xml", 5, 0, false)]
        [InlineData("UpdateUserConnection.xml", 0, -60, true)]
        [InlineData("forms.rtr", 0, 60, false)]
        [InlineData("forms.rtr", 1, 0, true)]
        [InlineData("notes.txt", 1, -60, false)]
        [InlineData("notes.txt", 0, 60, true)]
        public void FilesToDownload_ComparesSizeAndDateByFileKind(string sName, int iSizeDelta, int iSecondsDelta, bool bDownloaded)
        {
            FileItem item = ServerItem(sName, iSizeDelta, iSecondsDelta);

            Assert.Equal(bDownloaded, FilesToDownload(item).Length == 1);
        }

        /// <summary>
        /// For .exe and .dll, a different FileVersion or ProductVersion, or a write time 60 s
        /// newer, causes a download, while identical values do not. The last row repeats the
        /// version case for a .dll through sName.
        /// </summary>
        [Theory]
        [InlineData("9.9.9.9", null, 0, true)]
        [InlineData(null, "9.9.9.9", 0, true)]
        [InlineData(null, null, 60, true)]
        [InlineData(null, null, 0, false)]
        [InlineData("9.9.9.9", null, 0, true, "IvueGX.XmlSerializers.dll")]
        public void FilesToDownload_ComparesVersionsOfExeAndDll(string sFileVersion, string sProductVersion, int iSecondsDelta, bool bDownloaded, string sName = "IvueGX.exe")
        {
            FileItem item = ServerItem(sName, 0, iSecondsDelta, sFileVersion, sProductVersion);

            Assert.Equal(bDownloaded, FilesToDownload(item).Length == 1);
        }
    }
}
