using System;
using System.Runtime.InteropServices;

namespace Garrador.GXConnect {

  /// <summary>
  /// DispIds are the late-bound contract; renumbering one breaks existing scripted callers.
  /// </summary>
  [Guid("CAE6EF6A-57ED-4708-95B5-A339BFA9BF91")]
  public interface GXConnectI {
    /// <summary>
    /// Establishes a connection to the GX Web Service.
    /// </summary>
    /// <returns>True if the connection could be established, false otherwise</returns>
    [DispId(1)]
    bool Connect(int ConnectWaitTime);

    /// <summary>
    /// Detects whether a connection to the web service has been established.
    /// </summary>
    /// <returns>True if the connection has been established, false otherwise</returns>
    [DispId(2)]
    bool IsConnected { get; }

    /// <summary>
    /// Sets the login credentials to connect to the GX Web Service. Needs to be called prior to Connect.
    /// </summary>
    /// <returns>True if the login format is correct</returns>
    [DispId(3)]
    bool Login(string UserId, string Password);

    /// <summary>
    /// Detects whether the session is still valid with the web service or not.
    /// When an API is called while the session has ended, it cancels the user current Client session and establishes a new one.
    /// </summary>
    /// <returns>True if the login session is still valid, false otherwise</returns>
    [DispId(4)]
    bool IsSessionStillValid { get; }

    /// <summary>
    /// Resets the application reloading all AIW configurations values.
    /// </summary>
    /// <returns>True if the operation succeded without errors</returns>
    [DispId(5)]
    bool ResetApplication();

    /// <summary>
    /// Gets the value of a property that has been previously set.
    /// </summary>
    [DispId(6)]
    String GetProperty(String Name);

    /// <summary>
    /// Sets the value returned by GetProperty().
    /// </summary>
    /// <param name="Name">Property name</param>
    /// <param name="Value">Value to be set</param>
    /// <returns>True if the value is set, False if not</returns>
    [DispId(7)]
    bool SetProperty(String Name, String Value);

    /// <summary>
    /// Saves all the properties that have previously set in SetProperty().
    /// </summary>
    [DispId(8)]
    bool SaveProperties();
    /// <summary>
    /// Ends the connection made by Connect.
    /// </summary>
    [DispId(9)]
    void DisConnect();

    /// <summary>
    /// Closes the client.
    /// </summary>
    /// <returns>True if the app closed succefully, false otherwise</returns>
    [DispId(10)]
    bool Close();

    /// <summary>
    /// Gets and sets the external width of the client border.
    /// </summary>
    [DispId(11)]
    int BorderWidth { get; set; }

    /// <summary>
    /// Loads the position and state of the main window
    /// </summary>
    [DispId(12)]
    void LoadFormViewInfo();

    /// <summary>
    /// Main window placement; LoadFormViewInfo fills these and UpdateFormView saves them.
    /// </summary>
    [DispId(13)]
    WindowState MainViewState { get; set; }
    [DispId(14)]
    int MainViewX { get; set; }
    [DispId(15)]
    int MainViewY { get; set; }
    [DispId(16)]
    int MainViewW { get; set; }
    [DispId(17)]
    int MainViewH { get; set; }

    /// <summary>
    /// Folder window placement, kept separately from the main window's.
    /// </summary>
    [DispId(18)]
    WindowState FolderViewState { get; set; }
    [DispId(19)]
    int FolderViewX { get; set; }
    [DispId(20)]
    int FolderViewY { get; set; }
    [DispId(21)]
    int FolderViewW { get; set; }
    [DispId(22)]
    int FolderViewH { get; set; }

    /// <summary>
    /// Saves the current view settings.
    /// </summary>
    [DispId(23)]
    void UpdateFormView(AppForm af);

    /// <summary>
    /// Restores the last saved view states, sizes, positions and menu settings.
    /// </summary>
    [DispId(24)]
    void RestoreStartupView(AppForm af);

    /// <summary>
    /// Number of monitors; MaximizeToSecondary needs at least two.
    /// </summary>
    [DispId(25)]
    int Monitors { get; }
    [DispId(26)]
    void MaximizeToPrimary(AppForm af);
    [DispId(27)]
    void MaximizeToSecondary(AppForm af);

    /// <summary>
    /// Clears the key/value criteria before a new set is added for ExecuteMainSearch.
    /// </summary>
    [DispId(28)]
    void ClearMainSearchCriteria();
    /// <summary>
    /// The int result is returned to the caller as the outcome of adding the criterion.
    /// </summary>
    [DispId(29)]
    int AddMainSearchCriteria(String Key, String Value);
    /// <summary>
    /// Resets the interface to the main search window.
    /// </summary>
    [DispId(30)]
    void ClearMainSearch();

    /// <summary>
    /// Runs the main search with the criteria added since the last clear.
    /// </summary>
    [DispId(31)]
    bool ExecuteMainSearch();

    /// <summary>
    /// Chooses whether folder search criteria match case exactly.
    /// </summary>
    [DispId(32)]
    bool FolderSearchCaseSensitive { get; set; }
    [DispId(33)]
    void ClearFolderSearchCriteria();
    [DispId(34)]
    int AddFolderSearchCriteria(String Key, String Value);
    [DispId(35)]
    void ClearDocumentSearchCriteria();
    [DispId(36)]
    int AddDocumentSearchCriteria(String Key, String Value);

    /// <summary>
    /// Clears the folder window before another folder is opened.
    /// </summary>
    [DispId(37)]
    void ClearFolderView();
    /// <summary>
    /// subFolder names the folder within the chosen view to open.
    /// </summary>
    [DispId(38)]
    bool OpenFolder(FolderView View, string subFolder);

    [DispId(39)]
    string Version { get; }

    /// <summary>
    /// Clearing before a call keeps LastErrorId and LastErrorMessage tied to that call.
    /// </summary>
    [DispId(40)]
    void ClearLastErrorMessage();
    [DispId(41)]
    string LastErrorId { get; }
    [DispId(42)]
    string LastErrorMessage { get; }

    /// <summary>
    /// Configure chooses whether the chosen application's configuration is also applied.
    /// </summary>
    [DispId(43)]
    bool SetApplication(int AppId, bool Configure);

    /// <summary>
    /// Reads the configuration from the registry; Connect calls it first.
    /// </summary>
    [DispId(47)]
    bool LoadConfiguration();

    /// <summary>
    /// Returns the web service provider URL.
    /// </summary>
    [DispId(44)]
    string ProviderURL { get; }

    /// <summary>
    /// Returns the user domain.
    /// </summary>
    [DispId(45)]
    string Domain { get; }

    /// <summary>
    /// Return the initial application ID provided by the web service.
    /// </summary>
    [DispId(46)]
    int InitialAppID { get; }
  }
}
