/*
 * Holds one application's folder-viewer preferences as a single static instance reached through
 * Current. Load(path, domain, appId) reads an XML file named from its arguments, or builds
 * defaults when that file is absent, and then sets _saveEnabled to true. Load(appId) always builds
 * defaults and sets it to false. XmlSerializer runs the parameterless constructor before applying
 * the file's elements, so properties the file omits keep the constructor's values. Current is null
 * until one of the Load overloads has run.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;


namespace IvueGX
{
    [Serializable()]
    public class UserAppSettings
    {
        #region static readonly data
        /// <summary>
        /// Each Load replaces this with a new object, so references taken from Current earlier
        /// still point to the old one.
        /// </summary>
        private static UserAppSettings _settingsInstance;
        /// <summary>
        /// _path, _domain and _appId are assigned at the start of the three-argument Load, before
        /// the file is touched, so they change even when that Load throws.
        /// </summary>
        private static string _path;
        private static string _domain;
        private static int _appId;
        /// <summary>
        /// Becomes true only when a three-argument Load completes. Load(appId) sets it to false,
        /// and a Load that throws leaves the earlier value in place.
        /// </summary>
        private static bool _saveEnabled;
        #endregion

        #region data
        [XmlAttribute]
        private int appID = 0;
        [XmlAttribute]
        private bool enableExpandFolderIndexes = false;
        [XmlAttribute]
        private bool enableShowFolderNotes = false;
        [XmlAttribute]
        private bool enableShowPageNotes = false;
        [XmlAttribute]
        private bool enableRedactMode = false;
        [XmlAttribute]
        private bool enableOpenFirstPage = false;
        [XmlAttribute]
        private bool enableUseNativeViewer = false;
        [XmlAttribute]
        private bool enableTemplateAnnotations = false;
        [XmlAttribute]
        private int portfolioWidth = 0;
        [XmlAttribute]
        private int pageLoadDefaultFit = 0;
        [XmlAttribute]
        private Garrador.SSP.AttributeDisplayOrder addContentADO;
        [XmlAttribute]
        private Garrador.SSP.AttributeDisplayOrder editADO;
        [XmlAttribute]
        private string addContentLastDir;
        [XmlAttribute]
        private bool enableExpandSubfolders = false;
        [XmlAttribute]
        private bool enableExpandPagesets = false;
        [XmlAttribute]
        private string fileInitDir = "C:";
        [XmlAttribute]
        private string cpExportPath = "C:";
        [XmlAttribute]
        private int cpAltPALPageset = 0;
        [XmlAttribute]
        private int cpAltPALPage = 0;
        [XmlAttribute]
        private int cpAltPALRedaction = 0;
        [XmlAttribute]
        private string cpPrinterName = null;
        [XmlAttribute]
        private string portfolioPagesetSort;
        [XmlAttribute]
        private int imageViewerInteractMode = 1;
        [XmlAttribute]
        private bool addContentDeleteSourceChecked = false;
        [XmlAttribute]
        private bool addContentEachImageSinglePageset = false;
        [XmlAttribute]
        private bool hideCreateUserAndTime = false;
        #endregion
        
        #region constructor
        /// <summary>
        /// Besides repeating the field initializers, these assignments are the only source of
        /// AddContentADO, EditADO, FileInitDir and CPExportPath after deserialization, because
        /// those properties are XmlIgnore. The two ADO values get the zero value of
        /// AttributeDisplayOrder.
        /// </summary>
        public UserAppSettings()
        {
            this.PortfolioWidth = 0;
            this.PageLoadDefaultFit = 0;
            this.AddContentADO = 0;
            this.EditADO = 0;
            this.FileInitDir = "C:";
            this.CPExportPath = "C:";
            this.CPAltPALPageset = 0;
            this.CPAltPALPage = 0;
            this.CPAltPALRedaction = 0;
            this.ImageViewerInteractMode = 1;
            this.HideCreateUserAndTime = false;
        }


        #endregion
        #region static method
        public static UserAppSettings Current
        {
            get
            {
                return _settingsInstance;
            }
        }
        

        /// <summary>
        /// Builds a default instance for appId without reading the disk, and leaves any earlier
        /// _path, _domain and _appId unchanged.
        /// </summary>
        public static void Load(int appId)
        {
            _settingsInstance = new UserAppSettings();
            _settingsInstance.AppID = appId;
            _saveEnabled = false;
        }

        public static void Load(string path, string domain, int appId)
        {
            _path = path;
            _domain = domain;
            _appId = appId;

            try
            {
                // For example, path "D:\Store", domain "north" and appId 7 give
                // "D:\Store\north\FVC_App0007_Settings.xml". D4 pads to at least four digits, so
                // 12345 stays 12345 and -7 becomes -0007.
                string settingsFile = String.Format(@"{0}\{1}\FVC_App{2:D4}_Settings.xml", path, domain, appId);
                if (File.Exists(settingsFile))
                {
                    using (FileStream fs = File.OpenRead(settingsFile))
                    {
                        XmlReaderSettings readerSettings = new XmlReaderSettings();
                        // A document containing a DTD makes the reader throw. With XmlResolver
                        // null, no external resource is fetched. Any such failure leaves through
                        // the rethrow below.
                        readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                        readerSettings.XmlResolver = null;
                        using (XmlReader reader = XmlReader.Create(fs, readerSettings))
                        {
                            XmlSerializer xmlSerializer = new XmlSerializer(typeof(UserAppSettings));
                            // AppID comes from the file rather than from appId, and it is 0 when
                            // the file has no AppID element. Malformed XML surfaces from
                            // Deserialize as InvalidOperationException.
                            _settingsInstance = (UserAppSettings)xmlSerializer.Deserialize(reader);
                        }
                    }
                }
                else
                {
                    // A missing file is not an error. Defaults are used, and AppID is set
                    // explicitly because the constructor leaves it at 0.
                    _settingsInstance = new UserAppSettings();
                    _settingsInstance.AppID = appId;
                }
                _saveEnabled = true;
            }
            catch
            {
                // Rethrows with the original stack trace, and _settingsInstance keeps whatever an
                // earlier Load produced, possibly null.
                throw; // let outer handler manage it
            }
        }
        #endregion

        public int AppID
        {
            get { return appID; }
            set { appID = value; }
        }

       
        public bool EnableExpandFolderIndexes
        {
            get { return enableExpandFolderIndexes; }
            set { enableExpandFolderIndexes = value; }
        }
        
        public bool EnableShowFolderNotes
        {
            get { return enableShowFolderNotes; }
            set { enableShowFolderNotes = value; }
        }
       
        public bool EnableShowPageNotes
        {
            get { return enableShowPageNotes; }
            set { enableShowPageNotes = value; }
        }
        
        public bool EnableRedactMode
        {
            get { return enableRedactMode; }
            set { enableRedactMode = value; }
        }
        
        public bool EnableOpenFirstPage
        {
            get { return enableOpenFirstPage; }
            set { enableOpenFirstPage = value; }
        }
       
        public bool EnableUseNativeViewer
        {
            get { return enableUseNativeViewer; }
            set { enableUseNativeViewer = value; }
        }
       
        public bool EnableTemplateAnnotations
        {
            get { return enableTemplateAnnotations; }
            set { enableTemplateAnnotations = value; }
        }
        
        public int PortfolioWidth
        {
            get { return portfolioWidth; }
            set { portfolioWidth = value; }
        }
        
        public int PageLoadDefaultFit
        {
            get { return pageLoadDefaultFit; }
            set { pageLoadDefaultFit = value; }
        }
       /// <summary>
       /// XmlIgnore keeps this property out of both XmlSerializer reading and writing. EditADO,
       /// FileInitDir and CPExportPath below are treated the same way.
       /// </summary>
       [XmlIgnore]
        public Garrador.SSP.AttributeDisplayOrder AddContentADO
        {
            get { return addContentADO; }
            set { addContentADO = value; }
        }

      [XmlIgnore]
        public Garrador.SSP.AttributeDisplayOrder EditADO
        {
            get { return editADO; }
            set { editADO = value; }
        }
      
        public string AddContentLastDir
        {
            get { return addContentLastDir; }
            set { addContentLastDir = value; }
        }
       
        public bool EnableExpandSubfolders
        {
            get { return enableExpandSubfolders; }
            set { enableExpandSubfolders = value; }
        }
     
        public bool EnableExpandPagesets
        {
            get { return enableExpandPagesets; }
            set { enableExpandPagesets = value; }
        }
       [XmlIgnore]
        public string FileInitDir
        {
            get { return fileInitDir; }
            set { fileInitDir = value; }
        }
      [XmlIgnore]
        public string CPExportPath
        {
            get { return cpExportPath; }
            set { cpExportPath = value; }
        }
   
        public int CPAltPALPageset
        {
            get { return cpAltPALPageset; }
            set { cpAltPALPageset = value; }
        }
      
        public int CPAltPALPage
        {
            get { return cpAltPALPage; }
            set { cpAltPALPage = value; }
        }
       
        public int CPAltPALRedaction
        {
            get { return cpAltPALRedaction; }
            set { cpAltPALRedaction = value; }
        }
      
        /// <summary>
        /// CPPrinterName, AddContentLastDir and PortfolioPagesetSort start null unless a settings
        /// file supplies them, so readers must allow for null.
        /// </summary>
        public string CPPrinterName
        {
            get { return cpPrinterName; }
            set { cpPrinterName = value; }
        }
       
        public string PortfolioPagesetSort
        {
            get { return portfolioPagesetSort; }
            set { portfolioPagesetSort = value; }
        }
       
        /// <summary>
        /// Defaults to 1, the only numeric default in the class that is not 0.
        /// </summary>
        public int ImageViewerInteractMode
        {
            get { return imageViewerInteractMode; }
            set { imageViewerInteractMode = value; }
        }
       
        public bool AddContentDeleteSourceChecked
        {
            get { return addContentDeleteSourceChecked; }
            set { addContentDeleteSourceChecked = value; }
        }
       
        public bool AddContentEachImageSinglePageset
        {
            get { return addContentEachImageSinglePageset; }
            set { addContentEachImageSinglePageset = value; }
        }
       
        public bool HideCreateUserAndTime
        {
            get { return hideCreateUserAndTime; }
            set { hideCreateUserAndTime = value; }
        }
    }
}
