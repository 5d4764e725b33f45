/*
 * Starts an external GX viewer process, connects to it over an IPCConnector and drives it through
 * the shared object that connector exposes: login, application selection, property reads and
 * writes, window placement, main searches and opening folders. Connect must run first, in this
 * order: it calls LoadConfiguration to read machine registry settings (an Environments entry may
 * override them when its SelectionFilter appears in the host's command line), kills same-session
 * viewer instances, starts a new one and retries AcquireConnection until the IPC link answers.
 * Nearly every public member clears and then sets the shared _sErrorId/_sLastErrorMessage pair, so
 * callers read LastErrorId and LastErrorMessage right after a false or empty result. Window
 * geometry is kept in a startup and a current snapshot with per-field dirty flags, and
 * UpdateFormWindowView sends only the dirty fields.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Management;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Microsoft.Win32;
using Garrador.GXConduit;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace Garrador.GXConnect
{
    /// <summary>
    /// COM registration: ClassInterfaceType.None generates no class interface, so COM clients reach
    /// the class only through GXConnectI, which ComSourceInterfaces also names as the source
    /// interface.
    /// </summary>
    [GuidAttribute("E6AAB5F0-81C0-46da-9319-E0108E922C76")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(GXConnectI))]
    public class GXConnect : GXConnectI, System.IDisposable
    {
        #region Data

        public static Int32 ConnectedGX_PID;

        /// <summary>
        /// Recreated by LoadConfiguration in read-only mode and by SaveProperties in writable mode.
        /// The GetRegistry* helpers get it as a parameter and also use this field; at their single
        /// call site both are the same object, which must be open.
        /// </summary>
        private IVueInstaller.AppRegistry _AppRegistry;
        /// <summary>
        /// Directory from the registry root or from a matching environment; _sGXAppPath is this
        /// directory with trailing backslashes trimmed and the executable name appended, so "dir"
        /// and "dir\\" give the same path.
        /// </summary>
        private string _sGXAppDir;
        private string _sGXAppPath;
        private string _sDomain;
        private string _sProviderURL;
        /// <summary>
        /// Applied only when greater than 0: at 0 or below, ResetApplication validates the session
        /// but neither sets an application nor runs ConfigureGX.
        /// </summary>
        private int _iInitialAppID;
        private string _sGXAvailable;
        /// <summary>
        /// Keyed by the name of each sub-branch under Environments. LoadConfiguration takes the
        /// first entry, in dictionary enumeration order, whose SelectionFilter occurs in the
        /// command line.
        /// </summary>
        Dictionary<string, Configuration> _Configurations;
        private string _ConnectedAppName;

        /// <summary>
        /// Maps public property names to the numeric IDs sent over IPC. The Hashtable uses the
        /// default case-sensitive comparer, so "alwaysontop" is unknown and GetProperty returns ""
        /// for it. ID 1000 is never sent; it stands for the local _BorderWidth.
        /// </summary>
        private Hashtable _PropertiesIds = new Hashtable(25);
        /// <summary>
        /// Values from the GXproperties branch as string or string[]; integer registry values are
        /// stored as their decimal text because ConfigureGX casts to string. Its keys also decide
        /// which properties SaveProperties writes back.
        /// </summary>
        private Hashtable _PropertiesValues = new Hashtable(25);
        /// <summary>
        /// Values from the ConnectionProperties branch. Integers stay boxed Int32 here, because
        /// Connect unboxes MaxIntervalWaitSeconds, AttemptIntervals and EarlyExitOnError with a
        /// direct cast outside any try, so those three must be stored as integer values.
        /// </summary>
        private Hashtable _ConnectionProperties = new Hashtable(5);

        /// <summary>
        /// Main, folder and document search criteria. Each Add* method swallows the exception from
        /// a duplicate or null key, so a repeated key keeps its first value. The folder criteria
        /// are a Dictionary&lt;string,string&gt; because they are passed unchanged to FIDSearch.
        /// </summary>
        private HybridDictionary _MSCriteria = new HybridDictionary();
        private Dictionary<string, string> _FSCriteria = new Dictionary<string, string>();
        private HybridDictionary _DSCriteria = new HybridDictionary();

        /// <summary>
        /// Folder IDs returned by the last FIDSearch; OpenFolder resets it to null first and opens
        /// only the element at index 0.
        /// </summary>
        private Int32[] _FolderFIDs;

        /// <summary>
        /// Filled by CheckForGX. When no instance runs in this session it keeps the unfiltered
        /// list, which may hold other sessions' processes, so its length can be above 0 while
        /// CheckForGX returns 0.
        /// </summary>
        private Process[] _GXplist;
        private Process _GXp;
        /// <summary>
        /// _GXpid is the ID of the process Connect started, or 0 if Process.Start returned null;
        /// _prevGXpid is the ID the current connector was built for, compared by
        /// EstablishConnection.
        /// </summary>
        private int _GXpid;
        private int _prevGXpid;

        /// <summary>
        /// Wraps the array so each snapshot is one field; indexing View[w] reaches the array
        /// element itself, so the setters below change the stored struct in place.
        /// </summary>
        private struct RootViewInfo { public ViewInfo[] View; }

        /// <summary>
        /// Window values serve both as indexes into View and as the window numbers passed to the
        /// shared object's window calls.
        /// </summary>
        private enum Window : int { Main = 0, Form = 1 }
        private enum SleepLoad : int { None = 0, FrontEnd = 1, BackEnd = 2 }
        private enum StateTime : int { Startup = 0, Current = 1 }

        /// <summary>
        /// One window's state and bounds, each field paired with a dirty flag that tells
        /// UpdateFormWindowView what to send. State holds a System.Windows.Forms.WindowState value
        /// as int; Loaded records whether the last read over IPC succeeded.
        /// </summary>
        private struct ViewInfo
        {
            public bool Loaded;
            public int State;
            public bool State_Dirty;
            public int X;
            public bool X_Dirty;
            public int Y;
            public bool Y_Dirty;
            public int W;
            public bool W_Dirty;
            public int H;
            public bool H_Dirty;
        }

        /// <summary>
        /// Startup is captured once per successful connection; Current is what the public View
        /// properties read and write. StoreFormViewInfo(Startup) gives Current its own cloned
        /// array.
        /// </summary>
        private RootViewInfo _StartupViewInfo;
        private RootViewInfo _CurrentViewInfo;

        private IPCConnector _ipcConnector = null;
        /// <summary>
        /// Every call to the viewer goes through this object. Members that check IsConnected first
        /// get false when it is null; GetProperty and SetProperty skip that check and turn the
        /// resulting exception into "" or false in their catch blocks.
        /// </summary>
        private IIPCSharedObject _iipcSharedObject;

        /// <summary>
        /// Default 4. Used as the tolerance in the off-screen tests of the Maximize methods and as
        /// the lowest X or Y that UpdateFormWindowView accepts (minus this value).
        /// </summary>
        private int _BorderWidth;

        /// <summary>
        /// Passed straight to FIDSearch by OpenFolder; false until a caller sets it.
        /// </summary>
        private bool _FolderSearchCaseSensitive;
        
        private bool disposed = false;

        //	See ErrorHandlingByVBLikeMethod
        private string _sErrorId = "000";
        /// <summary>
        /// Text from _ErrorMessage for _sErrorId; the codes whose text ends in " : " are followed
        /// by the exception message.
        /// </summary>
        private string _sLastErrorMessage = "";

        /// <summary>
        /// Error codes "000" to "019" and their text, filled by the constructor. Codes 002 and 012
        /// carry the same text and differ only in where they are set.
        /// </summary>
        private HybridDictionary _ErrorMessage = new HybridDictionary();

        #endregion Data

        #region Constructors and destructors

        /// <summary>
        /// Only fills the lookup tables; registry access and IPC begin with Connect or
        /// LoadConfiguration.
        /// </summary>
        public GXConnect()
        {
            this._BorderWidth = 4;

            this._PropertiesIds.Add("AllowAddBookmarks", 22);
            this._PropertiesIds.Add("AllowAddVirtualFiles", 23);
            this._PropertiesIds.Add("AllowDeleting", 26);
            this._PropertiesIds.Add("AllowIndexing", 24);
            this._PropertiesIds.Add("AllowModifyFolderIndexes", 20);
            this._PropertiesIds.Add("AllowModifyPermissions", 21);
            this._PropertiesIds.Add("AllowPublishing", 27);
            this._PropertiesIds.Add("AllowRedacting", 25);
            this._PropertiesIds.Add("AlwaysLoadCachedCopy", 9);
            this._PropertiesIds.Add("AlwaysOnTop", 1);
            this._PropertiesIds.Add("DatetimeFormatting", 7);
            this._PropertiesIds.Add("FormBorderWidth", 1000);
            this._PropertiesIds.Add("IncludeBookmarks", 2);
            this._PropertiesIds.Add("IncludedPagesetIndexes", 8);
            this._PropertiesIds.Add("IncludeEmptyNodes", 3);
            this._PropertiesIds.Add("NullValueSubstitution", 6);
            this._PropertiesIds.Add("PromptIfCachedCopy", 10);
            this._PropertiesIds.Add("SearchCaseSensitive", 101);
            this._PropertiesIds.Add("SearchIncludeAttributes", 100);
            this._PropertiesIds.Add("SearchORPredicate", 102);
            this._PropertiesIds.Add("ShowRedactionsOnOpen", 5);
            this._PropertiesIds.Add("UseNativeViewer", 4);

            // Every lookup below uses these three-digit string keys, so a new code must be added
            // here before it is assigned anywhere.
            this._ErrorMessage.Add("000", "Ok");
            this._ErrorMessage.Add("001", "Failed to connect to GX : ");
            this._ErrorMessage.Add("002", "Failed to confirm connect to GX : ");
            this._ErrorMessage.Add("003", "Failed to connect to GX.");
            this._ErrorMessage.Add("004", "GX application not found.");
            this._ErrorMessage.Add("005", "GXPath registry entry not found/set.");
            this._ErrorMessage.Add("006", "ProviderURL registry entry not found/set.");
            this._ErrorMessage.Add("007", "IvueGX viewer not available.");
            this._ErrorMessage.Add("008", "InitialAppID registry entry not found/set.");
            this._ErrorMessage.Add("009", "Failed to get process list : ");
            this._ErrorMessage.Add("010", "Failed to start GX client : ");
            this._ErrorMessage.Add("011", "Too many GX instances running.");
            this._ErrorMessage.Add("012", "Failed to confirm connect to GX : ");
            this._ErrorMessage.Add("013", "Failed to confirm session : ");
            this._ErrorMessage.Add("014", "Registry key not found.");
            this._ErrorMessage.Add("015", "Registry key failed to open.");
            this._ErrorMessage.Add("016", "Other : ");
            this._ErrorMessage.Add("017", "Folder, Subfolder, or Document Not Found!");
            this._ErrorMessage.Add("018", "No Folder search criteria.");
            this._ErrorMessage.Add("019", "Folder failed to open.");

            _Configurations = new Dictionary<string, Configuration>();
        }

        /// <summary>
        /// Runs only when Dispose was not called, because Dispose suppresses finalization.
        /// DisConnect closes the connector and sleeps 250 ms on the finalizer thread; the viewer
        /// process itself is left running.
        /// </summary>
        ~GXConnect()
        {
            this.DisConnect();
        }

        #endregion Constructors and destructors.

        #region Public methods

        /// <summary>
        /// Returns true only after a newly started viewer answers ConfirmConnection. Example with
        /// no registry overrides and ConnectWaitTime 30000: 30 s over 5 attempts gives a 6 s
        /// interval; a first-attempt success waits 1 s + 6 s + 0.25 s, while five failures wait
        /// about 31.25 s.
        /// </summary>
        public bool Connect(int ConnectWaitTime) // Amount of time waited before giving up (sum of sleep intervals).
        {
            bool retValue = true;
            int gxProcesses = 0;
            int sleepInterval = 0;
            int maxIntervalWaitSeconds = 0;
            // Fallback used when the registry has no AttemptIntervals entry; it must stay above 0
            // because it is the divisor below.
            int attemptIntervals = 5;
            bool earlyExitOnError = false;
            int earlyExitSetting = 0;

            this._sLastErrorMessage = "";
            this._sErrorId = "000";

            // A configuration failure skips every later step; the code LoadConfiguration set is
            // what the caller sees.
            retValue = this.LoadConfiguration();

            if (retValue)
            {
                if (_ConnectionProperties.ContainsKey("MaxIntervalWaitSeconds"))
                {
                    // The registry value is already in seconds, while the parameter is in
                    // milliseconds.
                    maxIntervalWaitSeconds = (Int32)_ConnectionProperties["MaxIntervalWaitSeconds"];
                }
                else
                {
                    // Integer division keeps whole seconds: 2500 ms gives 2.
                    maxIntervalWaitSeconds = ConnectWaitTime / 1000;
                }
                if (_ConnectionProperties.ContainsKey("AttemptIntervals"))
                {
                    attemptIntervals = (Int32)_ConnectionProperties["AttemptIntervals"];
                }
                else
                {
                    attemptIntervals = 5;
                }
                if (_ConnectionProperties.ContainsKey("EarlyExitOnError"))
                {
                    earlyExitSetting = (Int32)_ConnectionProperties["EarlyExitOnError"];
                    // Any stored value of 1 or more turns early exit on; 0 or a negative value
                    // turns it off.
                    earlyExitOnError = (earlyExitSetting < 1 ? false : true);
                }
                else
                {
                    earlyExitOnError = false;
                }

                //	Don't worry about small round off (time is relative).
                sleepInterval = maxIntervalWaitSeconds / attemptIntervals;

                //	Don't wait for every second.
                if (sleepInterval < 1)
                {
                    sleepInterval = 1;
                }
                // Values of 30 and above end up as 30 s; 29 is kept, so the cap is 30 s per
                // attempt.
                if (sleepInterval > 29)
                {
                    sleepInterval = 30;
                }
            }

            if (retValue)
            {
                try
                {
                    // Counts only instances in this process's session; an exception while listing
                    // processes is reported as 009.
                    gxProcesses = this.CheckForGX();
                }
                catch (Exception ex)
                {
                    retValue = false;
                    this._sErrorId = "009";
                    this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId] + ex.Message;
                }
            }

            if (retValue)
            {
                if (gxProcesses > 0)
                {
                    // Every same-session instance is killed before a new one starts. A failed kill
                    // sets 016 and the result to false, but the loop still tries the others.
                    foreach (Process gxp in this._GXplist)
                    {
                        try
                        {
                            gxp.Kill();
                        }
                        catch (Exception ex)
                        {
                            retValue = false;
                            this._sErrorId = "016";
                            this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId] + ex.Message;
                        }
                    }
                }
                // Reset so the start step below always runs once every kill has succeeded.
                gxProcesses = 0;
            }

            if (retValue)
            {
                if (gxProcesses == 0)
                {
                    try
                    {
                        //  Ensure that we weren't left with a connection.
                        if (this._ipcConnector != null)
                        {
                            try
                            {
                                // An old connector would still be bound to a previous process ID.
                                // It is dropped so EstablishConnection builds a new one for the
                                // new process.
                                this._ipcConnector.CloseConnection();
                            } catch { }
                            this._iipcSharedObject = null;
                            this._ipcConnector = null;
                        }

                        this._GXpid = 0;
                        // _sGXAppPath was built by LoadConfiguration from GXAppDir, or from a
                        // matching environment entry, and was checked to exist there. Its "\" join
                        // becomes the platform's separator, so that Mono starts IvueGX in its own folder.
                        this._GXp = System.Diagnostics.Process.Start(this._sGXAppPath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                        // Process.Start returns null when no new process was started; _GXpid then
                        // stays 0 and the connection attempts use "0" as the IPC name.
                        if (this._GXp != null)
                        {
                            this._GXpid = this._GXp.Id;
                        }
                    }
                    catch (Exception ex)
                    {
                        retValue = false;
                        this._sErrorId = "010";
                        this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId] + ex.Message;
                    }
                }
                else
                {
                    retValue = false;
                    this._sErrorId = "011";
                    this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId];
                }
            }

            if (retValue)
            {
                if (gxProcesses == 0)
                {
                    // One second of slack before the first attempt so the new process can create
                    // its IPC endpoint. AcquireConnection then sleeps after every attempt
                    // (BackEnd).
                    System.Threading.Thread.Sleep(new TimeSpan(0, 0, 0, 0, 1000));
                    // BackEnd makes AcquireConnection sleep after each attempt, including the
                    // successful one, so one interval is always spent.
                    retValue = this.AcquireConnection(this._GXpid, SleepLoad.BackEnd, new TimeSpan(0, 0, 0, sleepInterval), attemptIntervals, earlyExitOnError);
                }
                else
                {
                    System.Threading.Thread.Sleep(new TimeSpan(0, 0, 0, 0, 250));
                    retValue = AcquireConnection(this._GXpid, SleepLoad.BackEnd, new TimeSpan(0, 0, 0, sleepInterval), attemptIntervals, earlyExitOnError);
                }
                System.Threading.Thread.Sleep(new TimeSpan(0, 0, 0, 0, 250));
            }

            if (retValue)
            {
                // Messages left by failed attempts inside AcquireConnection are cleared once a
                // later attempt has succeeded.
                this._sLastErrorMessage = "";
                this._sErrorId = "000";
            }

            return retValue;
        }

        /// <summary>
        /// Also clears the error fields on every read, so any public method that tests IsConnected
        /// first starts from error "000". An exception from the liveness probe is reported as 012.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                bool retValue = false;
                this._sLastErrorMessage = "";
                this._sErrorId = "000";

                try
                {
                    retValue = this.ConfirmConnection();
                }
                catch (Exception ex)
                {
                    retValue = false;
                    this._sErrorId = "012";
                    this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId] + ex.Message;
                }

                return retValue;
            }
        }

        /// <summary>
        /// Sends ProviderURL and Domain from the loaded configuration with the given credentials;
        /// only a result of 0 counts as success. Success then runs ResetApplication, whose result
        /// and error code become the return value. When not connected the result is false with
        /// error "000".
        /// </summary>
        public bool Login(string UserId, string Password)
        {
            bool retValue = false;
            this._sLastErrorMessage = "";
            this._sErrorId = "000";

            if (this.IsConnected)
            {
                //?	Another way to confirm connection!
                try
                {
                    Int32 result = -1;
                    // Reaches this line only after IsConnected found a non-null shared object.
                    result = this._iipcSharedObject.Connect(this._sProviderURL, this._sDomain, UserId, Password);
                    if (result == 0)
                    {
                        retValue = true;
                    }
                }
                catch (Exception ex)
                {
                    this._sErrorId = "016";
                    this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId] + ex.Message;
                    retValue = false;
                }
                if (retValue)
                {
                    retValue = this.ResetApplication();
                }
            }

            return retValue;
        }

        /// <summary>
        /// Reports the viewer's own login state; false when the IPC link is down. Unlike the public
        /// members it does not clear the error fields itself, though IsConnected does.
        /// </summary>
        private bool HasLoggedIn
        {
            get
            {
                bool retValue = false;

                if (this.IsConnected)
                {
                    try
                    {
                        retValue = this._iipcSharedObject.IsConnected();
                    }
                    catch (Exception ex)
                    {
                        this._sErrorId = "016";
                        this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId] + ex.Message;
                        retValue = false;
                    }
                }

                return retValue;
            }
        }

        /// <summary>
        /// False with error "000" when not connected; an exception from the viewer is reported as
        /// 013.
        /// </summary>
        public bool IsSessionStillValid
        {
            get
            {
                bool retValue = false;
                this._sLastErrorMessage = "";
                this._sErrorId = "000";

                if (this.IsConnected)
                {
                    try
                    {
                        retValue = this._iipcSharedObject.IsSessionStillValid();
                    }
                    catch (Exception ex)
                    {
                        retValue = false;
                        this._sErrorId = "013";
                        this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId] + ex.Message;
                    }
                }

                return retValue;
            }
        }

        /// <summary>
        /// Requires a valid session, then applies InitialAppID and pushes the GXproperties values
        /// through ConfigureGX. Login calls this after a successful connect; callers may call it
        /// again to reapply the registry defaults.
        /// </summary>
        public bool ResetApplication()
        {
            bool retValue = false;
            this._sLastErrorMessage = "";
            this._sErrorId = "000";

            if (this.IsConnected)
            {
                try
                {
                    retValue = this._iipcSharedObject.IsSessionStillValid();
                }
                catch (Exception ex)
                {
                    retValue = false;
                    this._sErrorId = "013";
                    this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId] + ex.Message;
                }
                if (retValue)
                {
                    //	If we never used Login we shouldn't have application permission!

                    try
                    {
                        if (this._iInitialAppID > 0)
                        {
                            // Skipped when InitialAppID is 0 or less; the session check alone then
                            // decides the result.
                            this._iipcSharedObject.SetApplication(this._iInitialAppID);
                        }
                        retValue = true;
                    }
                    catch (Exception ex)
                    {
                        this._sErrorId = "016";
                        this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId] + ex.Message;
                        retValue = false;
                    }
                }
                if (retValue)
                {
                    try
                    {
                        if (this._iInitialAppID > 0)
                        {
                            // ConfigureGX catches most of its own IPC errors, so this catch mostly
                            // sees a property value of the wrong stored type, which stops the
                            // remaining properties.
                            this.ConfigureGX();
                        }
                    }
                    catch (Exception ex)
                    {
                        this._sErrorId = "016";
                        this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId] + ex.Message;
                        retValue = false;
                    }
                }
            }

            return retValue;
        }

        /// <summary>
        /// An AppId of 0 or less returns false at once with error "000". With Configure set, the
        /// GXproperties values are pushed again after the application changes.
        /// </summary>
        public bool SetApplication(int AppId, bool Configure)
        {
            bool retValue = false;
            this._sLastErrorMessage = "";
            this._sErrorId = "000";

            if ((AppId > 0) && this.IsConnected)
            {
                try
                {
                    retValue = this._iipcSharedObject.IsSessionStillValid();
                }
                catch (Exception ex)
                {
                    retValue = false;
                    this._sErrorId = "013";
                    this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId] + ex.Message;
                }
                if (retValue)
                {
                    try
                    {
                        this._iipcSharedObject.SetApplication(AppId);
                        retValue = true;
                    }
                    catch (Exception ex)
                    {
                        this._sErrorId = "016";
                        this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId] + ex.Message;
                        retValue = false;
                    }
                }
                if (Configure)
                {
                    if (retValue)
                    {
                        try
                        {
                            this.ConfigureGX();
                        }
                        catch (Exception ex)
                        {
                            this._sErrorId = "016";
                            this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId] + ex.Message;
                            retValue = false;
                        }
                    }
                }
            }

            return retValue;
        }

        /// <summary>
        /// Returns "" for an unknown name, a failing or absent IPC link, a null value or any type
        /// other than string, string[] or bool. A string[] becomes one line per element, each
        /// ending in Environment.NewLine: {"a","b"} gives "a\r\nb\r\n" on Windows, which
        /// SetProperty splits back without the empty tail. A bool becomes "True" or "False", which
        /// SetProperty accepts in any case.
        /// </summary>
        public string GetProperty(string Name)
        {
            string retValue = "";
            this._sLastErrorMessage = "";
            this._sErrorId = "000";

            bool valueB = false;
            object value;
            string[] valueA;
            int id = 0;

            if (this._PropertiesIds.Contains(Name))
            {
                try
                {
                    id = (int)this._PropertiesIds[Name];
                }
                catch
                {
                    id = 0;
                }
                if (id > 0)
                {
                    if (id == 1000)
                    {
                        // FormBorderWidth is answered locally, even without a connection.
                        retValue = this._BorderWidth.ToString();
                    }
                    else
                    {
                        try
                        {
                            value = this._iipcSharedObject.GetProperty(id);
                        }
                        catch
                        {
                            value = null;
                        }
                        if (value != null)
                        {
                            if (value.GetType() == typeof(string))
                            {
                                retValue = (string)value;
                            }
                            else if (value.GetType() == typeof(string[]))
                            {
                                valueA = (string[])value;

                                //	Don't trust Arrays or VB and their ByRef behavior!
                                StringBuilder sb = new StringBuilder("");
                                foreach (string s in valueA)
                                {
                                    sb.AppendLine(s);
                                }

                                retValue = sb.ToString();
                            }
                            else if (value.GetType() == typeof(bool))
                            {
                                valueB = (bool)value;
                                retValue = valueB.ToString();
                            }
                        }
                    }
                }
            }

            return retValue;
        }

        /// <summary>
        /// Converts the text by property ID: 1000 is parsed as the local border width, 8 is split
        /// into lines and sent as string[], "true" or "false" in any case is sent as bool, and
        /// anything else is sent as the raw string. IPC failures are swallowed and return false. A
        /// null Value or an unknown Name changes nothing.
        /// </summary>
        public bool SetProperty(string Name, string Value)
        {
            bool retValue = false;
            bool valueB = false;
            int valueI = 0;
            int id = 0;

            this._sLastErrorMessage = "";
            this._sErrorId = "000";

            if (this._PropertiesIds.Contains(Name))
            {
                try
                {
                    id = (int)this._PropertiesIds[Name];
                }
                catch
                {
                    id = 0;
                }
                if (id > 0 && Value != null)
                {
                    if (id == 1000)
                    {
                        valueI = 4;
                        // Int32.TryParse writes 0 to valueI when parsing fails, so invalid text
                        // is reported and takes the default of 4 again.
                        retValue = Int32.TryParse(Value, out valueI);
                        if (!retValue)
                        {
                            valueI = 4;
                        }
                        this._BorderWidth = valueI;
                    }
                    else if (id == 8)
                    {
                        try
                        {
                        	
                        	            		// Only "\r\n" separates entries and empty ones are
                        	            		// dropped: "a\r\n\r\nb" sends {"a","b"}, while a
                        	            		// lone "\n" stays inside an entry.
                        	            		string[] valueA = Value.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
        this._iipcSharedObject.SetProperty(id, valueA);
                            retValue = true;
        		                        }
                        catch
                        {
                        }
                    }
                    else if (Value.ToLower() == "true" || Value.ToLower() == "false")
                    {
                        if (Value.ToLower() == "true")
                        {
                            valueB = true;
                        }
                        else
                        {
                            valueB = false;
                        }
                        try
                        {
                            this._iipcSharedObject.SetProperty(id, valueB);
                            retValue = true;
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        try
                        {
                            this._iipcSharedObject.SetProperty(id, Value);
                            retValue = true;
                        }
                        catch
                        {
                        }
                    }
                }
            }

            return retValue;
        }

        /// <summary>
        /// Writes back only properties whose names were loaded from GXproperties by the last
        /// LoadConfiguration, taking their live values from the viewer; names absent from that
        /// branch are never created. A failing read or write makes the result false but the loop
        /// goes on. If the GXproperties branch does not open, the method returns true without
        /// writing anything.
        /// </summary>
        public bool SaveProperties()
        {
            bool retValue = true;
            this._sLastErrorMessage = "";
            this._sErrorId = "000";

            string prop;
            string value = "";
            int id = 0;
            object valueO = null;
            string[] valueA;
            bool valueB = false;

            try
            {
                // Replaces the read-only instance left by LoadConfiguration with a writable one.
                this._AppRegistry = new IVueInstaller.AppRegistry(IVueInstaller.Context.Machine, "Garrador", "GXConnecter");
                this._AppRegistry.ReadOnly = false;
                if (this._AppRegistry.Exists(IVueInstaller.Level.Application))
                {
                    if (this._AppRegistry.Open())
                    {
                        if (this._AppRegistry.OpenBranch("GXproperties"))
                        {
                            foreach (DictionaryEntry dic in this._PropertiesValues)
                            {
                                prop = (string)dic.Key;
                                if (this._PropertiesIds.Contains(prop))
                                {
                                    try
                                    {
                                        id = (int)this._PropertiesIds[prop];
                                    }
                                    catch
                                    {
                                        id = 0;
                                        retValue = false;
                                    }
                                    if (id > 0 && value != null)
                                    {
                                        if (id == 1000)
                                        {
                                            try
                                            {
                                                // FormBorderWidth is stored from the local field as
                                                // an integer, not read from the viewer.
                                                this._AppRegistry.CreateKey(prop, this._BorderWidth);
                                            }
                                            catch
                                            {
                                                retValue = false;
                                            }
                                            continue;
                                        }
                                        try
                                        {
                                            valueO = this._iipcSharedObject.GetProperty(id);
                                        }
                                        catch
                                        {
                                            valueO = null;
                                            retValue = false;
                                        }
                                        if (valueO != null)
                                        {
                                            if (valueO.GetType() == typeof(string))
                                            {
                                                value = (string)valueO;
                                                try
                                                {
                                                    this._AppRegistry.CreateKey(prop, value);
                                                }
                                                catch
                                                {
                                                    retValue = false;
                                                }
                                                continue;
                                            }
                                            if (valueO.GetType() == typeof(string[]))
                                            {
                                                valueA = (string[])valueO;
                                                try
                                                {
                                                    this._AppRegistry.CreateKey(prop, valueA);
                                                }
                                                catch
                                                {
                                                    retValue = false;
                                                }
                                                continue;
                                            }
                                            if (valueO.GetType() == typeof(bool))
                                            {
                                                valueB = (bool)valueO;
                                                // A bool is stored as "True" or "False", which
                                                // ConfigureGX turns back into a bool when it reads
                                                // the value again.
                                                value = valueB.ToString();
                                                try
                                                {
                                                    this._AppRegistry.CreateKey(prop, value);
                                                }
                                                catch
                                                {
                                                    retValue = false;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            this._AppRegistry.CloseBranch();
                        }
                        this._AppRegistry.Close();
                    }
                    else
                    {
                        retValue = false;
                        // A failed Open reports 014 and a missing application key 015, the same
                        // mapping LoadConfiguration uses.
                        this._sErrorId = "014";
                        this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId];
                    }
                }
                else
                {
                    retValue = false;
                    this._sErrorId = "015";
                    this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId];
                }
            }
            catch (Exception ex)
            {
                retValue = false;
                this._sErrorId = "016";
                this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId] + ex.Message;
            }

            return retValue;
        }

        /// <summary>
        /// Drops the IPC link but leaves the viewer running; a later Connect kills that instance
        /// and starts a new one. Errors from CloseConnection are ignored, and the 250 ms sleep
        /// happens in every case.
        /// </summary>
        public void DisConnect()
        {
            this._sLastErrorMessage = "";
            this._sErrorId = "000";

            if (this._ipcConnector != null)
            {
                try
                {
                    this._ipcConnector.CloseConnection();
                }
                catch { }
                this._iipcSharedObject = null;
                this._ipcConnector = null;
            }
            else
            {
                this._iipcSharedObject = null;
            }
            
            System.Threading.Thread.Sleep(new TimeSpan(0, 0, 0, 0, 250));
        }

        /// <summary>
        /// Asks the viewer to quit, disconnects, then checks once a second, up to five times, for
        /// same-session instances; if some remain it kills them for up to three more rounds.
        /// Example: a viewer that exits after 2 s is gone at the third check and the result is
        /// true. CheckForGX runs outside any try here, so a failure while listing processes
        /// propagates to the caller.
        /// </summary>
        public bool Close()
        {
            bool retValue = false;
            int restartCounter = 0;
            this._sLastErrorMessage = "";
            this._sErrorId = "000";

            if (this._iipcSharedObject != null)
            {
                try
                {
                    this._iipcSharedObject.CloseProgram();
                }
                catch { }
            }

            this.DisConnect();
            for (restartCounter = 0; restartCounter < 5; restartCounter++)
            {
                if (this.CheckForGX() == 0)
                {
                    retValue = true;
                    break;
                }
                retValue = false;
                //  Give GX time to close.
                System.Threading.Thread.Sleep(new TimeSpan(0, 0, 0, 1));
            }
            // _GXplist may hold only other sessions' processes here; the first CheckForGX in the
            // loop then returns 0 and the result is true without killing anything.
            if (this._GXplist.Length > 0)
            {
                for (restartCounter = 0; restartCounter < 3; restartCounter++)
                {
                    if (this.CheckForGX() == 0)
                    {
                        retValue = true;
                        break;
                    }
                    else
                    {
                        foreach (Process gxp in this._GXplist)
                        {
                            try
                            {
                                gxp.Kill();
                            }
                            catch { }
                        }
                        retValue = false;
                        //  Give GX time to close.
                        System.Threading.Thread.Sleep(new TimeSpan(0, 0, 0, 1));
                    }
                }
            }

            return retValue;
        }

        /// <summary>
        /// Set directly with no range check, unlike SetProperty, which parses text and falls back
        /// to 4.
        /// </summary>
        public int BorderWidth
        {
            get { return this._BorderWidth; }
            set { this._BorderWidth = value; }
        }

        /// <summary>
        /// Reloads the current snapshot from the live windows and clears every dirty flag, so call
        /// it before the View setters and then UpdateFormView; calling it between them discards
        /// pending edits.
        /// </summary>
        public void LoadFormViewInfo()
        {
            this._sLastErrorMessage = "";
            this._sErrorId = "000";

            this.StoreFormViewInfo(StateTime.Current);
        }

        /// <summary>
        /// The setters only record the value and mark it dirty; nothing reaches the viewer until
        /// UpdateFormView or RestoreStartupView. Before the first successful connection View is
        /// null, so getters return 0 (Normal for the state) and setters are ignored.
        /// </summary>
        public WindowState MainViewState
        {
            get
            {
                int state = 0;
                if (this._CurrentViewInfo.View != null)
                {
                    state = this._CurrentViewInfo.View[(int)Window.Main].State;
                }
                return (WindowState)state;
            }
            set
            {
                if (this._CurrentViewInfo.View != null)
                {
                    this._CurrentViewInfo.View[(int)Window.Main].State_Dirty = true;
                    this._CurrentViewInfo.View[(int)Window.Main].State = (int)value;
                }
            }
        }

        /// <summary>
        /// A negative X is kept as set; UpdateFormWindowView later moves anything left of minus
        /// BorderWidth to 0.
        /// </summary>
        public int MainViewX
        {
            get
            {
                int X = 0;
                if (this._CurrentViewInfo.View != null)
                {
                    X = this._CurrentViewInfo.View[(int)Window.Main].X;
                }
                return X;
            }
            set
            {
                if (this._CurrentViewInfo.View != null)
                {
                    this._CurrentViewInfo.View[(int)Window.Main].X_Dirty = true;
                    this._CurrentViewInfo.View[(int)Window.Main].X = value;
                }
            }
        }

        public int MainViewY
        {
            get
            {
                int Y = 0;
                if (this._CurrentViewInfo.View != null)
                {
                    Y = this._CurrentViewInfo.View[(int)Window.Main].Y;
                }
                return Y;
            }
            set
            {
                if (this._CurrentViewInfo.View != null)
                {
                    this._CurrentViewInfo.View[(int)Window.Main].Y_Dirty = true;
                    this._CurrentViewInfo.View[(int)Window.Main].Y = value;
                }
            }
        }

        /// <summary>
        /// Widths under 175 and heights under 30 are raised to those values when
        /// UpdateFormWindowView applies them.
        /// </summary>
        public int MainViewW
        {
            get
            {
                int W = 0;
                if (this._CurrentViewInfo.View != null)
                {
                    W = this._CurrentViewInfo.View[(int)Window.Main].W;
                }
                return W;
            }
            set
            {
                if (this._CurrentViewInfo.View != null)
                {
                    this._CurrentViewInfo.View[(int)Window.Main].W_Dirty = true;
                    this._CurrentViewInfo.View[(int)Window.Main].W = value;
                }
            }
        }

        public int MainViewH
        {
            get
            {
                int H = 0;
                if (this._CurrentViewInfo.View != null)
                {
                    H = this._CurrentViewInfo.View[(int)Window.Main].H;
                }
                return H;
            }
            set
            {
                if (this._CurrentViewInfo.View != null)
                {
                    this._CurrentViewInfo.View[(int)Window.Main].H_Dirty = true;
                    this._CurrentViewInfo.View[(int)Window.Main].H = value;
                }
            }
        }

        /// <summary>
        /// Same record-then-apply rule as the Main properties, for the second window (index 1).
        /// </summary>
        public WindowState FolderViewState
        {
            get
            {
                int state = 0;
                if (this._CurrentViewInfo.View != null)
                {
                    state = this._CurrentViewInfo.View[(int)Window.Form].State;
                }
                return (WindowState)state;
            }
            set
            {
                if (this._CurrentViewInfo.View != null)
                {
                    this._CurrentViewInfo.View[(int)Window.Form].State_Dirty = true;
                    this._CurrentViewInfo.View[(int)Window.Form].State = (int)value;
                }
            }
        }

        public int FolderViewX
        {
            get
            {
                int X = 0;
                if (this._CurrentViewInfo.View != null)
                {
                    X = this._CurrentViewInfo.View[(int)Window.Form].X;
                }
                return X;
            }
            set
            {
                if (this._CurrentViewInfo.View != null)
                {
                    this._CurrentViewInfo.View[(int)Window.Form].X_Dirty = true;
                    this._CurrentViewInfo.View[(int)Window.Form].X = value;
                }
            }
        }

        public int FolderViewY
        {
            get
            {
                int Y = 0;
                if (this._CurrentViewInfo.View != null)
                {
                    Y = this._CurrentViewInfo.View[(int)Window.Form].Y;
                }
                return Y;
            }
            set
            {
                if (this._CurrentViewInfo.View != null)
                {
                    this._CurrentViewInfo.View[(int)Window.Form].Y_Dirty = true;
                    this._CurrentViewInfo.View[(int)Window.Form].Y = value;
                }
            }
        }

        public int FolderViewW
        {
            get
            {
                int W = 0;
                if (this._CurrentViewInfo.View != null)
                {
                    W = this._CurrentViewInfo.View[(int)Window.Form].W;
                }
                return W;
            }
            set
            {
                if (this._CurrentViewInfo.View != null)
                {
                    this._CurrentViewInfo.View[(int)Window.Form].W_Dirty = true;
                    this._CurrentViewInfo.View[(int)Window.Form].W = value;
                }
            }
        }

        public int FolderViewH
        {
            get
            {
                int H = 0;
                if (this._CurrentViewInfo.View != null)
                {
                    H = this._CurrentViewInfo.View[(int)Window.Form].H;
                }
                return H;
            }
            set
            {
                if (this._CurrentViewInfo.View != null)
                {
                    this._CurrentViewInfo.View[(int)Window.Form].H_Dirty = true;
                    this._CurrentViewInfo.View[(int)Window.Form].H = value;
                }
            }
        }

        /// <summary>
        /// Applies the dirty fields of the chosen windows. It does not clear the flags, so a later
        /// call sends the same fields again until LoadFormViewInfo or RestoreStartupView resets
        /// them.
        /// </summary>
        public void UpdateFormView(AppForm af)
        {
            this._sLastErrorMessage = "";
            this._sErrorId = "000";

            if (af == AppForm.Both || af == AppForm.Main)
            {
                this.UpdateFormWindowView((int)Window.Main);
            }
            if (af == AppForm.Both || af == AppForm.Folder)
            {
                this.UpdateFormWindowView((int)Window.Form);
            }
        }

        /// <summary>
        /// Needs the startup snapshot filled by a successful connection. Each chosen window gets a
        /// value copy of its startup element, is sent with every field dirty, and then has its
        /// flags cleared. If the startup read had failed, the zeroed values are sent as Normal at
        /// 0,0 and clamped to 175 x 30.
        /// </summary>
        public void RestoreStartupView(AppForm af)
        {
            this._sLastErrorMessage = "";
            this._sErrorId = "000";

            if (this._CurrentViewInfo.View != null)
            {
                if (af == AppForm.Both || af == AppForm.Main)
                {
                    // StoreFormViewInfo(Startup) gives the current snapshot its own copy of the
                    // array, so the startup values are the bounds captured at connect time.
                    this._CurrentViewInfo.View[(int)Window.Main] = this._StartupViewInfo.View[(int)Window.Main];
                    this._CurrentViewInfo.View[(int)Window.Main].State_Dirty = true;
                    this._CurrentViewInfo.View[(int)Window.Main].X_Dirty = true;
                    this._CurrentViewInfo.View[(int)Window.Main].Y_Dirty = true;
                    this._CurrentViewInfo.View[(int)Window.Main].W_Dirty = true;
                    this._CurrentViewInfo.View[(int)Window.Main].H_Dirty = true;
                    this.UpdateFormWindowView((int)Window.Main);
                    this._CurrentViewInfo.View[(int)Window.Main].State_Dirty = false;
                    this._CurrentViewInfo.View[(int)Window.Main].X_Dirty = false;
                    this._CurrentViewInfo.View[(int)Window.Main].Y_Dirty = false;
                    this._CurrentViewInfo.View[(int)Window.Main].W_Dirty = false;
                    this._CurrentViewInfo.View[(int)Window.Main].H_Dirty = false;
                }
                if (af == AppForm.Both || af == AppForm.Folder)
                {
                    this._CurrentViewInfo.View[(int)Window.Form] = this._StartupViewInfo.View[(int)Window.Form];
                    this._CurrentViewInfo.View[(int)Window.Form].State_Dirty = true;
                    this._CurrentViewInfo.View[(int)Window.Form].X_Dirty = true;
                    this._CurrentViewInfo.View[(int)Window.Form].Y_Dirty = true;
                    this._CurrentViewInfo.View[(int)Window.Form].W_Dirty = true;
                    this._CurrentViewInfo.View[(int)Window.Form].H_Dirty = true;
                    this.UpdateFormWindowView((int)Window.Form);
                    this._CurrentViewInfo.View[(int)Window.Form].State_Dirty = false;
                    this._CurrentViewInfo.View[(int)Window.Form].X_Dirty = false;
                    this._CurrentViewInfo.View[(int)Window.Form].Y_Dirty = false;
                    this._CurrentViewInfo.View[(int)Window.Form].W_Dirty = false;
                    this._CurrentViewInfo.View[(int)Window.Form].H_Dirty = false;
                }
            }
        }

        /// <summary>
        /// Counts monitors on the local machine through SystemInformation; no IPC call is made.
        /// </summary>
        public int Monitors
        {
            get
            {
                return SystemInformation.MonitorCount;
            }
        }

        /// <summary>
        /// Refreshes the current snapshot, sets each chosen window to Normal so it can be moved,
        /// moves it to X 0 when its left edge plus BorderWidth reaches the primary width, then
        /// sends Maximized. Example with width 1920 and border 4: X 1916 moves (1920 &gt;= 1920), X
        /// 1915 stays. The SetWindowState and SetWindowPos calls are not wrapped, so an IPC failure
        /// propagates.
        /// </summary>
        public void MaximizeToPrimary(AppForm af)
        {
            this._sLastErrorMessage = "";
            this._sErrorId = "000";

            if (this.IsConnected)
            {
                this.StoreFormViewInfo(StateTime.Current);
                for (int w = 0; w < 2; w++)
                {
                    try
                    {
                        this._CurrentViewInfo.View[w].State = this._iipcSharedObject.GetWindowState(w);
                        this._CurrentViewInfo.View[w].X = this._iipcSharedObject.GetWindowPos(w).X;
                        this._CurrentViewInfo.View[w].Y = this._iipcSharedObject.GetWindowPos(w).Y;
                        this._CurrentViewInfo.View[w].W = this._iipcSharedObject.GetWindowSize(w).Width;
                        this._CurrentViewInfo.View[w].H = this._iipcSharedObject.GetWindowSize(w).Height;
                        this._CurrentViewInfo.View[w].Loaded = true;
                    }
                    catch (Exception)
                    {
                        this._CurrentViewInfo.View[w].Loaded = false;
                    }
                }
                if (af == AppForm.Both || af == AppForm.Main)
                {
                    if (this._CurrentViewInfo.View[(int)Window.Main].State != (int)WindowState.Normal)
                    {
                        this._iipcSharedObject.SetWindowState((int)Window.Main, (int)WindowState.Normal);
                    }
                    if (this._CurrentViewInfo.View[(int)Window.Main].X + this._BorderWidth >= SystemInformation.PrimaryMonitorSize.Width)
                    {
                        this._CurrentViewInfo.View[(int)Window.Main].X = 0;
                        this._iipcSharedObject.SetWindowPos((int)Window.Main, this._CurrentViewInfo.View[(int)Window.Main].X, this._CurrentViewInfo.View[(int)Window.Main].Y);
                    }
                    // The Maximized state goes out through UpdateFormView; since it differs from
                    // the live Normal state, that call also re-reads the bounds.
                    this._CurrentViewInfo.View[(int)Window.Main].State = (int)WindowState.Maximized;
                    this._CurrentViewInfo.View[(int)Window.Main].State_Dirty = true;
                }
                if (af == AppForm.Both || af == AppForm.Folder)
                {
                    if (this._CurrentViewInfo.View[(int)Window.Form].State != (int)WindowState.Normal)
                    {
                        this._iipcSharedObject.SetWindowState((int)Window.Form, (int)WindowState.Normal);
                    }
                    if (this._CurrentViewInfo.View[(int)Window.Form].X + this._BorderWidth >= SystemInformation.PrimaryMonitorSize.Width)
                    {
                        this._CurrentViewInfo.View[(int)Window.Form].X = 0;
                        this._iipcSharedObject.SetWindowPos((int)Window.Form, this._CurrentViewInfo.View[(int)Window.Form].X, this._CurrentViewInfo.View[(int)Window.Form].Y);
                    }
                    this._CurrentViewInfo.View[(int)Window.Form].State = (int)WindowState.Maximized;
                    this._CurrentViewInfo.View[(int)Window.Form].State_Dirty = true;
                }

                this.UpdateFormView(af);
            }
        }

        /// <summary>
        /// Does nothing on a single-monitor machine. A window whose left edge plus BorderWidth is
        /// at or below the primary width moves to primary width + 1, a point just right of the
        /// primary screen, and is then maximized there. Example with width 1920 and border 4: X 100
        /// moves to 1921; X 1916 also moves, as it would in MaximizeToPrimary.
        /// </summary>
        public void MaximizeToSecondary(AppForm af)
        {
            this._sLastErrorMessage = "";
            this._sErrorId = "000";

            if (SystemInformation.MonitorCount > 1 && this.IsConnected)
            {
                this.StoreFormViewInfo(StateTime.Current);
                for (int w = 0; w < 2; w++)
                {
                    try
                    {
                        this._CurrentViewInfo.View[w].State = this._iipcSharedObject.GetWindowState(w);
                        this._CurrentViewInfo.View[w].X = this._iipcSharedObject.GetWindowPos(w).X;
                        this._CurrentViewInfo.View[w].Y = this._iipcSharedObject.GetWindowPos(w).Y;
                        this._CurrentViewInfo.View[w].W = this._iipcSharedObject.GetWindowSize(w).Width;
                        this._CurrentViewInfo.View[w].H = this._iipcSharedObject.GetWindowSize(w).Height;
                        this._CurrentViewInfo.View[w].Loaded = true;
                    }
                    catch (Exception)
                    {
                        this._CurrentViewInfo.View[w].Loaded = false;
                    }
                }
                if (af == AppForm.Both || af == AppForm.Main)
                {
                    if (this._CurrentViewInfo.View[(int)Window.Main].State != (int)WindowState.Normal)
                    {
                        this._iipcSharedObject.SetWindowState((int)Window.Main, (int)WindowState.Normal);
                    }
                    if (this._CurrentViewInfo.View[(int)Window.Main].X + this._BorderWidth <= SystemInformation.PrimaryMonitorSize.Width)
                    {
                        this._CurrentViewInfo.View[(int)Window.Main].X = SystemInformation.PrimaryMonitorSize.Width + 1;
                        this._iipcSharedObject.SetWindowPos((int)Window.Main, this._CurrentViewInfo.View[(int)Window.Main].X, this._CurrentViewInfo.View[(int)Window.Main].Y);
                    }
                    this._CurrentViewInfo.View[(int)Window.Main].State = (int)WindowState.Maximized;
                    this._CurrentViewInfo.View[(int)Window.Main].State_Dirty = true;
                }
                if (af == AppForm.Both || af == AppForm.Folder)
                {
                    if (this._CurrentViewInfo.View[(int)Window.Form].State != (int)WindowState.Normal)
                    {
                        this._iipcSharedObject.SetWindowState((int)Window.Form, (int)WindowState.Normal);
                    }
                    if (this._CurrentViewInfo.View[(int)Window.Form].X + this._BorderWidth <= SystemInformation.PrimaryMonitorSize.Width)
                    {
                        this._CurrentViewInfo.View[(int)Window.Form].X = SystemInformation.PrimaryMonitorSize.Width + 1;
                        this._iipcSharedObject.SetWindowPos((int)Window.Form, this._CurrentViewInfo.View[(int)Window.Form].X, this._CurrentViewInfo.View[(int)Window.Form].Y);
                    }
                    this._CurrentViewInfo.View[(int)Window.Form].State = (int)WindowState.Maximized;
                    this._CurrentViewInfo.View[(int)Window.Form].State_Dirty = true;
                }

                this.UpdateFormView(af);
            }
        }

        /// <summary>
        /// Clears only the local list; ClearMainSearch clears the search inside the viewer.
        /// </summary>
        public void ClearMainSearchCriteria()
        {
            try
            {
                this._sLastErrorMessage = "";
                this._sErrorId = "000";

                this._MSCriteria.Clear();
            }
            catch { }
        }

        /// <summary>
        /// Returns the count after the add. Example: adding ("A","1") returns 1; adding ("A","2")
        /// then also returns 1 and "A" keeps "1".
        /// </summary>
        public Int32 AddMainSearchCriteria(string Key, string Value)
        {
            this._sLastErrorMessage = "";
            this._sErrorId = "000";

            Int32 retValue = 0;

            try
            {
                this._MSCriteria.Add(Key, Value);
            }
            catch { }

            try
            {
                retValue = this._MSCriteria.Count;
            }
            catch
            {
                retValue = 0;
            }

            return retValue;
        }

        public void ClearMainSearch()
        {
            this._sLastErrorMessage = "";
            this._sErrorId = "000";

            if (this.IsConnected)
            {
                try
                {
                    this._iipcSharedObject.ResetSearch();
                }
                catch { }
            }
        }

        /// <summary>
        /// Resets the viewer's search, sends every criterion, then runs the search; each step has
        /// its own try, so a failure in one still lets the next run, but a failing PutIndexValue
        /// skips the remaining criteria. The criteria stay stored for later calls. When not
        /// connected nothing is sent and the result stays true.
        /// </summary>
        public bool ExecuteMainSearch()
        {
            this._sLastErrorMessage = "";
            this._sErrorId = "000";

            bool retValue = true;

            if (this.IsConnected)
            {
                try
                {
                    this._iipcSharedObject.ResetSearch();
                }
                catch
                {
                    retValue = false;
                }

                try
                {
                    foreach (DictionaryEntry searchCriteria in this._MSCriteria)
                    {
                        this._iipcSharedObject.PutIndexValue((string)searchCriteria.Key, (string)searchCriteria.Value);
                    }
                }
                catch
                {
                    retValue = false;
                }

                try
                {
                    this._iipcSharedObject.ExecuteSearch();
                }
                catch
                {
                    retValue = false;
                }
            }

            return retValue;
        }

        public bool FolderSearchCaseSensitive
        {
            get { return this._FolderSearchCaseSensitive; }
            set { this._FolderSearchCaseSensitive = value; }
        }

        public void ClearFolderSearchCriteria()
        {
            this._sLastErrorMessage = "";
            this._sErrorId = "000";

            try
            {
                this._FSCriteria.Clear();
            }
            catch { }
        }

        /// <summary>
        /// Returns the count after the add; a duplicate or null key leaves the dictionary and the
        /// count unchanged.
        /// </summary>
        public Int32 AddFolderSearchCriteria(string Key, string Value)
        {
            this._sLastErrorMessage = "";
            this._sErrorId = "000";

            Int32 retValue = 0;

            try
            {
                this._FSCriteria.Add(Key, Value);
            }
            catch { }

            try
            {
                retValue = this._FSCriteria.Count;
            }
            catch
            {
                retValue = 0;
            }

            return retValue;
        }

        public void ClearDocumentSearchCriteria()
        {
            this._sLastErrorMessage = "";
            this._sErrorId = "000";

            try
            {
                this._DSCriteria.Clear();
            }
            catch { }
        }

        /// <summary>
        /// Document criteria are tried in OpenFolder only after the folder has opened; same
        /// duplicate and count rules as the other Add methods.
        /// </summary>
        public Int32 AddDocumentSearchCriteria(string Key, string Value)
        {
            this._sLastErrorMessage = "";
            this._sErrorId = "000";

            Int32 retValue = 0;

            try
            {
                this._DSCriteria.Add(Key, Value);
            }
            catch { }

            try
            {
                retValue = this._DSCriteria.Count;
            }
            catch
            {
                retValue = 0;
            }

            return retValue;
        }

        /// <summary>
        /// Not wrapped in a try, so an IPC failure propagates to the caller.
        /// </summary>
        public void ClearFolderView()
        {
            this._sLastErrorMessage = "";
            this._sErrorId = "000";

            if (this.IsConnected)
            {
                this._iipcSharedObject.ClearFolderViewer();
            }
        }

        /// <summary>
        /// Requires folder criteria (else 018). It searches folder IDs, opens the first (nonzero
        /// result gives 019), optionally selects the subfolder by name, then tries the document
        /// criteria. Example: criteria match three folders, only the first opens; no subfolder and
        /// an empty document list give true. All document criteria failing gives false with 017
        /// although the folder stays open.
        /// </summary>
        public bool OpenFolder(FolderView View, string subFolder)
        {
            bool retValue = false;
            this._sLastErrorMessage = "";
            this._sErrorId = "000";

            this._FolderFIDs = null;
            bool isDocSearch = false;

            if (this.IsConnected)
            {
                try
                {
                    if (this._FSCriteria.Count > 0)
                    {
                        // Called with the requested View before the search, after the folder opens
                        // and at the end; its action number is passed as given.
                        this._iipcSharedObject.PerformAction(101, (Int32)View);
                        this._FolderFIDs = this._iipcSharedObject.FIDSearch(this._FSCriteria, this.FolderSearchCaseSensitive);
                        if (this._FolderFIDs.Length > 0)
                        {
                            retValue = true;
                            if (this._iipcSharedObject.OpenFolder(this._FolderFIDs[0], 0) == 0)
                            {
                                retValue = true;
                                this._iipcSharedObject.PerformAction(101, (Int32)View);
                                if (subFolder != null && subFolder.Length > 0)
                                {
                                    if (this._iipcSharedObject.SelectDocument("subfolder", subFolder) == 0)
                                    {
                                        retValue = true;
                                        isDocSearch = true;
                                    }
                                    else
                                    {
                                        this._sErrorId = "017";
                                        this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId];
                                        retValue = false;
                                    }
                                }
                                // True exactly when retValue is true: document criteria run when
                                // no subfolder was requested or the named subfolder was selected.
                                if ((isDocSearch == false && retValue) || (isDocSearch == true))
                                {
                                    if (this._DSCriteria != null)
                                    {
                                        // Stops at the first criterion that selects a document.
                                        // Each failed criterion sets 017 until one succeeds, which
                                        // then returns true and clears that error.
                                        foreach (DictionaryEntry searchCriteria in this._DSCriteria)
                                        {
                                            if (this._iipcSharedObject.SelectDocument((string)searchCriteria.Key, (string)searchCriteria.Value) == 0)
                                            {
                                                this._sErrorId = "000";
                                                this._sLastErrorMessage = "";
                                                retValue = true;
                                                break;
                                            }
                                            else
                                            {
                                                this._sErrorId = "017";
                                                this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId];
                                                retValue = false;
                                            }
                                        }
                                    }
                                }
                                // Runs even after a failed subfolder or document selection, as
                                // long as the folder itself opened.
                                this._iipcSharedObject.PerformAction(101, (Int32)View);
                            }
                            else
                            {
                                this._sErrorId = "019";
                                this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId];
                                retValue = false;
                            }
                        }
                        else
                        {
                            this._sErrorId = "017";
                            this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId];
                            retValue = false;
                        }
                    }
                    else
                    {
                        this._sErrorId = "018";
                        this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId];
                        retValue = false;
                    }
                }
                catch (Exception ex)
                {
                    // A NullReferenceException, recognized by its English message text, such as
                    // a search that returns no list, is reported as error 019. Any other exception
                    // becomes error 016.
                    if (ex.Message != "Object reference not set to an instance of an object.")
                    {
                        this._sErrorId = "016";
                        this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId] + ex.Message;
                        retValue = false;
                    }
                    else
                    {
                        this._sErrorId = "019";
                        this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId];
                        retValue = false;
                    }
                }
            }

            return retValue;
        }

        public string Version
        {
            // The version of this connector assembly, not of the viewer.
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        public void ClearLastErrorMessage()
        {
            this._sLastErrorMessage = "";
            this._sErrorId = "000";
        }

        /// <summary>
        /// Three-digit code from _ErrorMessage; "000" after success or after any call that clears
        /// the fields.
        /// </summary>
        public string LastErrorId
        {
            get { return this._sErrorId; }
        }

        public string LastErrorMessage
        {
            get { return this._sLastErrorMessage; }
        }

        /// <summary>
        /// The values from the last LoadConfiguration, possibly overridden by an environment; null
        /// or 0 before the first call and after a failed read.
        /// </summary>
        public string ProviderURL
        {
            get { return this._sProviderURL; }
        }

        public string Domain
        {
            get { return this._sDomain; }
        }

        public Int32 InitialAppID
        {
            get { return this._iInitialAppID; }
        }

        #endregion Public methods.

        #region Private methods

        //  See ErrorHandlingByVBLikeMethod

        //	FrontEnd means before the processing, backend after.
        private bool AcquireConnection(int GXpid, SleepLoad sleepAt, TimeSpan sleepTime, int Attempts, bool EarlyExitOnError)
        {
            // Each attempt clears the error fields, so after a total failure only the last
            // attempt's error remains; a false result without an exception keeps "000" unless
            // EstablishConnection set 003. Only an exception from ConfirmConnection can end the
            // loop early, and that exit skips the BackEnd sleep. Example: 5 attempts of 6 s with
            // BackEnd where the second succeeds take 12 s.
            bool bResult = true;

            //	We have to wait until we find GX ready to connect to!
            for (int attempt = 0; attempt < Attempts; attempt++)
            {
                bResult = true;

                this._sLastErrorMessage = "";
                this._sErrorId = "000";

                if (sleepAt == SleepLoad.FrontEnd)
                {
                    System.Threading.Thread.Sleep(sleepTime);
                }

                if (bResult)
                {
                    try
                    {
                        bResult = this.EstablishConnection(GXpid);
                    }
                    catch (Exception ex)
                    {
                        bResult = false;
                        this._sErrorId = "001";
                        this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId] + ex.Message;
                    }
                }
                
                if (bResult)
                {
                    try
                    {
                        bResult = this.ConfirmConnection();
                        if (bResult)
                        {
                            // The startup snapshot is taken as soon as the link answers, which is
                            // what RestoreStartupView later returns to.
                            this.StoreFormViewInfo(StateTime.Startup);
                        }
                    }
                    catch (Exception ex)
                    {
                        bResult = false;
                        this._sErrorId = "002";
                        this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId] + ex.Message;
                        if (EarlyExitOnError)
                        {
                            break;
                        }
                    }
                }
                
                if (sleepAt == SleepLoad.BackEnd)
                {
                    System.Threading.Thread.Sleep(sleepTime);
                }

                if (bResult)
                {
                    break;
                }
            }
            return bResult;
        }


        private bool EstablishConnection(int GXpid)
        {
            // Builds a connector only when none exists or the pid it was built for differs from
            // _GXpid; the IPC name is the pid as decimal text. A failed build leaves _prevGXpid
            // unchanged, so the next attempt builds a fresh connector. A connector without a
            // shared object counts as failure 003.
            bool bResult = true;

            if (this._ipcConnector == null || this._prevGXpid != this._GXpid)
            {
                this._ipcConnector = new IPCConnector();
                bResult = this._ipcConnector.EstablishConnection(GXpid.ToString());
                if (bResult)
                {
                    this._prevGXpid = this._GXpid;
                }
            }

            if (bResult)
            {
                this._iipcSharedObject = this._ipcConnector.SharedObject;

                if (this._iipcSharedObject == null)
                {
                    this._sErrorId = "003";
                    this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId];
                    bResult = false;
                }
            }
            return bResult;
        }
        
        private bool ConfirmConnection()
        {
            // Uses the Form window's state as a liveness probe: any value but -1 counts as
            // connected. Exceptions are not caught here; callers turn them into 002 or 012.
            bool bResult = false;
            Int32 result = -1;
            
            if (this._ipcConnector != null && this._iipcSharedObject != null)
            {
                result = this._iipcSharedObject.GetWindowState((int)Window.Form);
                if (result != -1)
                {
                    bResult = true;
                }
            }

            return bResult;
        }

        public bool LoadConfiguration()
        {
            // Clears the connection settings, then reads them from the registry root. Each failed
            // check sets false with its code, and a later failure overwrites the code, so only the
            // last one is reported (order 004/005, 006, 007, 008); properties are still loaded
            // after a failed check. The environment override runs only when every check passed.
            bool bResult = true;
            this._sLastErrorMessage = "";
            this._sErrorId = "000";

            this._sGXAppDir = null;
            this._sGXAppPath = null;
            this._sDomain = null;
            this._sProviderURL = null;
            this._iInitialAppID = 0;

            try
            {
                this._AppRegistry = new IVueInstaller.AppRegistry(IVueInstaller.Context.Machine, "Garrador", "GXConnecter");
                this._AppRegistry.ReadOnly = true;
                if (this._AppRegistry.Exists(IVueInstaller.Level.Application))
                {
                    if (this._AppRegistry.Open())
                    {
                        this._sGXAppDir = this._AppRegistry.GetStringValue("GXAppDir");
                        if (this._sGXAppDir != null)
                        {
                            // TrimEnd removes every trailing backslash, so a stored directory with
                            // or without one gives the same path; the file must exist or 004 is
                            // reported.
                            this._sGXAppPath = this._sGXAppDir.TrimEnd(new char[] { '\\' }) + "\\IvueGX.exe";
                            if (!System.IO.File.Exists(this._sGXAppPath))
                            {
                                bResult = false;
                                this._sErrorId = "004";
                                this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId];
                            }
                        }
                        else
                        {
                            bResult = false;
                            this._sErrorId = "005";
                            this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId];
                        }

                        this._sProviderURL = this._AppRegistry.GetStringValue("ProviderURL");
                        if (this._sProviderURL == null)
                        {
                            bResult = false;
                            this._sErrorId = "006";
                            this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId];
                        }

                        this._sGXAvailable = this._AppRegistry.GetStringValue("GXAvailable");
                        // The comparison is case-insensitive. Only "true" keeps the viewer
                        // available; a missing value does not.
                        if (this._sGXAvailable == null || this._sGXAvailable.ToLower() != "true")
                        {
                            bResult = false;
                            this._sErrorId = "007";
                            this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId];
                        }

                        // Domain is not checked and may stay null; Login passes it on as it is.
                        this._sDomain = this._AppRegistry.GetStringValue("Domain");
                    
                        // A value of -12345 from GetIntValue is reported as error 008.
                        this._iInitialAppID = this._AppRegistry.GetIntValue("InitialAppID");
                        if (this._iInitialAppID == -12345)
                        {
                            bResult = false;
                            this._sErrorId = "008";
                            this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId];
                        }

                        // Both loaders clear what an earlier call read, so a second call on the
                        // same instance takes the registry's current values.
                        this.GetRegistryProperties(this._AppRegistry);
                        // Loads the integer settings that Connect reads right after this method
                        // returns.
                        this.GetRegistryConnectionProperties(this._AppRegistry);
                        this.GetRegistryEnvironments(this._AppRegistry);

                        this._AppRegistry.Close();
                    }
                    else
                    {
                        bResult = false;
                        this._sErrorId = "014";
                        this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId];
                    }
                }
                else
                {
                    bResult = false;
                    this._sErrorId = "015";
                    this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId];
                }
            }
            catch (Exception ex)
            {
                bResult = false;
                this._sErrorId = "016";
                this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId] + ex.Message;
            }

            if (bResult)
            {
                try
                {
                    Process CurrentProcess = System.Diagnostics.Process.GetCurrentProcess();
                    string ProcessName = CurrentProcess.Modules[0].ModuleName;

                    // The host's own command line is read through Environment.CommandLine, which
                    // both runtimes serve, because the SelectionFilter is matched against it.
                    foreach (
                        string cmdLine
                        in new string[] { Environment.CommandLine })
                    {
                        // The match is a case-sensitive substring test, so a filter "test" also
                        // matches a command line holding "test2". The first match replaces
                        // directory, path, URL, domain and InitialAppID; GXAvailable and the
                        // loaded properties stay as read from the root.
                        if (!string.IsNullOrEmpty(cmdLine))
                        {
                            if (this._Configurations != null)
                            {
                                foreach (KeyValuePair<string, Configuration> configuration in this._Configurations)
                                {
                                    if (!string.IsNullOrEmpty(configuration.Value.SelectionFilter))
                                    {
                                        if (cmdLine.Contains(configuration.Value.SelectionFilter))
                                        {
                                            this._sGXAppDir = configuration.Value.GXAppDir;
                                            if (this._sGXAppDir != null)
                                            {
                                                this._sGXAppPath = this._sGXAppDir.TrimEnd(new char[] { '\\' }) + "\\IvueGX.exe";
                                                if (!System.IO.File.Exists(this._sGXAppPath))
                                                {
                                                    bResult = false;
                                                    this._sErrorId = "004";
                                                    this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId];
                                                }
                                            }
                                            else
                                            {
                                                bResult = false;
                                                this._sErrorId = "005";
                                                this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId];
                                            }

                                            this._sProviderURL = configuration.Value.ProviderURL;
                                            if (this._sProviderURL == null)
                                            {
                                                bResult = false;
                                                this._sErrorId = "006";
                                                this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId];
                                            }

                                            this._sDomain = configuration.Value.Domain;

                                            this._iInitialAppID = configuration.Value.InitialAppID;
                                            if (this._iInitialAppID == -12345)
                                            {
                                                bResult = false;
                                                this._sErrorId = "008";
                                                this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId];
                                            }

                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    bResult = false;
                    this._sErrorId = "016";
                    this._sLastErrorMessage = "" + this._ErrorMessage[this._sErrorId] + ex.Message;
                }
            }

            return bResult;
        }

        private void GetRegistryProperties(IVueInstaller.AppRegistry AppRegistry)
        {
            // Replaces _PropertiesValues with the GXproperties branch; each value is checked
            // against three types and others are skipped. A value that fails to read is skipped on
            // its own, while a failure to open or list the branch leaves the collection empty.
            try
            {
                this._PropertiesValues.Clear();
                this._AppRegistry.OpenBranch("GXproperties");
                string stringValue;
                Int32 intValue;
                string[] stringsValue;
                foreach (string keyName in AppRegistry.KeyNames())
                {
                    try
                    {
                        if (this._AppRegistry.ValueType(keyName) == typeof(string[]))
                        {
                            stringsValue = this._AppRegistry.GetStringArrayValue(keyName);
                            this._PropertiesValues.Add(keyName, stringsValue);
                        }
                        if (this._AppRegistry.ValueType(keyName) == typeof(string))
                        {
                            stringValue = this._AppRegistry.GetStringValue(keyName);
                            this._PropertiesValues.Add(keyName, stringValue);
                        }
                        if (this._AppRegistry.ValueType(keyName) == typeof(Int32))
                        {
                            intValue = this._AppRegistry.GetIntValue(keyName);
                            stringValue = intValue.ToString();
                            this._PropertiesValues.Add(keyName, stringValue);
                        }
                    }
                    catch { }
                }
                this._AppRegistry.CloseBranch();
            }
            catch { }
        }

        private void GetRegistryConnectionProperties(IVueInstaller.AppRegistry AppRegistry)
        {
            // Same scan as GetRegistryProperties, but integers stay boxed Int32 because Connect
            // unboxes them directly.
            try
            {
                this._ConnectionProperties.Clear();
                this._AppRegistry.OpenBranch("ConnectionProperties");
                string stringValue;
                Int32 intValue;
                string[] stringsValue;
                foreach (string keyName in AppRegistry.KeyNames())
                {
                    try
                    {
                        if (this._AppRegistry.ValueType(keyName) == typeof(string[]))
                        {
                            stringsValue = this._AppRegistry.GetStringArrayValue(keyName);
                            this._ConnectionProperties.Add(keyName, stringsValue);
                        }
                        if (this._AppRegistry.ValueType(keyName) == typeof(string))
                        {
                            stringValue = this._AppRegistry.GetStringValue(keyName);
                            this._ConnectionProperties.Add(keyName, stringValue);
                        }
                        if (this._AppRegistry.ValueType(keyName) == typeof(Int32))
                        {
                            intValue = this._AppRegistry.GetIntValue(keyName);
                            this._ConnectionProperties.Add(keyName, intValue);
                        }
                    }
                    catch { }
                }
                this._AppRegistry.CloseBranch();
            }
            catch { }
        }

        private void GetRegistryEnvironments(IVueInstaller.AppRegistry AppRegistry)
        {
            // Lists the sub-branch names first, closes Environments, then opens each one by its
            // full path and reads its five values. An exception stops the scan, keeping the
            // entries added before it.
            try
            {
                this._Configurations.Clear();

                if (this._AppRegistry.OpenBranch("Environments"))
                {
                    string sectionKey;

                    string selectionFilter, gxAppDir, providerURL, domain;
                    Int32 initialAppID;

                    string[] branchNames;
                    branchNames = AppRegistry.BranchNames();
                    this._AppRegistry.CloseBranch();

                    foreach (string branch in branchNames)
                    {
                        this._AppRegistry.OpenBranch("Environments\\" + branch);
                        selectionFilter = this._AppRegistry.GetStringValue("SelectionFilter");
                        providerURL = this._AppRegistry.GetStringValue("ProviderURL");
                        domain = this._AppRegistry.GetStringValue("Domain");
                        gxAppDir = this._AppRegistry.GetStringValue("GXAppDir");
                        initialAppID = this._AppRegistry.GetIntValue("InitialAppID");
                        this._Configurations.Add(branch, new Configuration(selectionFilter, gxAppDir, providerURL, domain, initialAppID));
                        this._AppRegistry.CloseBranch();
                    }
                }
            }
            catch { }
        }

        private void ConfigureGX()
        {
            // Pushes every loaded GXproperties value to the viewer. A name not in _PropertiesIds
            // gives a null lookup whose int cast throws, is caught and skipped. Values are
            // trimmed, and "true" or "false" in any case become bools, so a DWORD 1 arrives as the
            // text "1" while a stored "True" becomes true. Every ID except 8 must be stored as
            // text or an integer: a string[] fails the string cast outside the try and stops the
            // loop.
            string propName;
            Int32 intValue;
            int propId = 0;
            string stringValue = null;
            string[] stringsValue = null;
            object value = null;
            bool boolValue = false;

            foreach (DictionaryEntry dic in this._PropertiesValues)
            {
                try
                {
                    propName = (string)dic.Key;
                    propId = (int)this._PropertiesIds[propName];
                    value = dic.Value;
                }
                catch
                {
                    propId = 0;
                }
                if (propId > 0 && value != null)
                {
                    // FormBorderWidth is applied locally and never sent to the viewer.
                    if (propId == 1000)
                    {
                        intValue = 4;
                        stringValue = (string)value;
                        stringValue = stringValue.Trim();
                        // TryParse writes 0 on invalid text, so invalid or blank text takes the
                        // default of 4 again.
                        if (!Int32.TryParse(stringValue, out intValue))
                        {
                            intValue = 4;
                        }
                        this._BorderWidth = intValue;
                    }
                    else
                    {
                        if (propId == 8)
                        {
                            try
                            {
                                // IncludedPagesetIndexes must be a multi-string value; a plain
                                // string fails this cast and is skipped.
                                stringsValue = (string[])value;
                                this._iipcSharedObject.SetProperty(propId, stringsValue);
                            }
                            catch { }
                            continue;
                        }
                        stringValue = (string)value;
                        stringValue = stringValue.Trim();
                        if (stringValue.ToLower() == "true" || stringValue.ToLower() == "false")
                        {
                            if (stringValue.ToLower() == "true")
                            {
                                boolValue = true;
                            }
                            else
                            {
                                boolValue = false;
                            }
                            try
                            {
                                this._iipcSharedObject.SetProperty(propId, boolValue);
                            }
                            catch { }
                            continue;
                        }
                        try
                        {
                            this._iipcSharedObject.SetProperty(propId, stringValue);
                        }
                        catch { }
                    }
                }
            }
        }

        private int CheckForGX()
        {
        	            // Lists all processes with the viewer's name, then keeps those in this
        	            // process's session. Example: one instance here and one in another session
        	            // gives 1 and a one-element list; only the other session's instance gives
        	            // 0 but leaves the full list in _GXplist.
        	            this._GXplist = null;
            this._GXplist = Process.GetProcessesByName("IvueGX");

            int currentSessionId = 0;
            currentSessionId = Process.GetCurrentProcess().SessionId;
            
            List<Process> curUserProcesses = new List<Process>();
            foreach (Process GXp in this._GXplist)
            {
                if (GXp.SessionId == currentSessionId)
                {
                    curUserProcesses.Add(GXp);
                }
            }

            int arrLen=0;
        	arrLen=curUserProcesses.Count;
        	if(arrLen>0)
        	{
        		this._GXplist = curUserProcesses.ToArray();
        	}
        	curUserProcesses=null;
        	
            return arrLen;
        }

        /// <summary>
        /// Resets one snapshot to 'nothing loaded'. Counts outside 1 to 9 leave the existing array
        /// untouched. It always allocates a new array.
        /// </summary>
        private void InitFormViewInfo(StateTime StateTime, Int32 Forms)
        {
            if (Forms > 0 && Forms < 10)
            {
                //	Class structure to pass info received from the Main GX Window.
                if (StateTime == StateTime.Startup)
                {
                    this._StartupViewInfo.View = new ViewInfo[Forms];
                }
                else
                {
                    this._CurrentViewInfo.View = new ViewInfo[Forms];
                }
                for (int w = 0; w < Forms; w++)
                {
                    if (StateTime == StateTime.Startup)
                    {
                        this._StartupViewInfo.View[w].Loaded = false;
                        this._StartupViewInfo.View[w].State = 0;
                        this._StartupViewInfo.View[w].State_Dirty = false;
                        this._StartupViewInfo.View[w].X = 0;
                        this._StartupViewInfo.View[w].X_Dirty = false;
                        this._StartupViewInfo.View[w].Y = 0;
                        this._StartupViewInfo.View[w].Y_Dirty = false;
                        this._StartupViewInfo.View[w].W = 0;
                        this._StartupViewInfo.View[w].W_Dirty = false;
                        this._StartupViewInfo.View[w].H = 0;
                        this._StartupViewInfo.View[w].H_Dirty = false;
                    }
                    else
                    {
                        this._CurrentViewInfo.View[w].Loaded = false;
                        this._CurrentViewInfo.View[w].State = 0;
                        this._CurrentViewInfo.View[w].State_Dirty = false;
                        this._CurrentViewInfo.View[w].X = 0;
                        this._CurrentViewInfo.View[w].X_Dirty = false;
                        this._CurrentViewInfo.View[w].Y = 0;
                        this._CurrentViewInfo.View[w].Y_Dirty = false;
                        this._CurrentViewInfo.View[w].W = 0;
                        this._CurrentViewInfo.View[w].W_Dirty = false;
                        this._CurrentViewInfo.View[w].H = 0;
                        this._CurrentViewInfo.View[w].H_Dirty = false;
                    }
                }
            }
        }

        //	Store the bounds effectively capping required Form Inflation.  Shouldn't be user visible (user wants this behavior).
        private void StoreFormViewInfo(StateTime StateTime)
        {
            // Always reads exactly two windows. A read failure marks that window not loaded but
            // keeps the fields already written before the exception. Without a link the snapshot
            // stays zeroed and not loaded, and a Startup call still clones it into Current.
            this.InitFormViewInfo(StateTime, 2);
            if (this._ipcConnector != null && this._iipcSharedObject != null)
            {
                for (int w = 0; w < 2; w++)
                {
                    try
                    {
                        if (StateTime == StateTime.Startup)
                        {
                            this._StartupViewInfo.View[w].State = this._iipcSharedObject.GetWindowState(w);
                            this._StartupViewInfo.View[w].X = this._iipcSharedObject.GetWindowPos(w).X;
                            this._StartupViewInfo.View[w].Y = this._iipcSharedObject.GetWindowPos(w).Y;
                            this._StartupViewInfo.View[w].W = this._iipcSharedObject.GetWindowSize(w).Width;
                            this._StartupViewInfo.View[w].H = this._iipcSharedObject.GetWindowSize(w).Height;
                            this._StartupViewInfo.View[w].Loaded = true;
                        }
                        else
                        {
                            this._CurrentViewInfo.View[w].State = this._iipcSharedObject.GetWindowState(w);
                            this._CurrentViewInfo.View[w].X = this._iipcSharedObject.GetWindowPos(w).X;
                            this._CurrentViewInfo.View[w].Y = this._iipcSharedObject.GetWindowPos(w).Y;
                            this._CurrentViewInfo.View[w].W = this._iipcSharedObject.GetWindowSize(w).Width;
                            this._CurrentViewInfo.View[w].H = this._iipcSharedObject.GetWindowSize(w).Height;
                            this._CurrentViewInfo.View[w].Loaded = true;
                        }
                    }
                    catch (Exception)
                    {
                        if (StateTime == StateTime.Startup)
                        {
                            this._StartupViewInfo.View[w].Loaded = false;
                        }
                        else
                        {
                            this._CurrentViewInfo.View[w].Loaded = false;
                        }
                    }
                }
            }
            if (StateTime == StateTime.Startup)
            {
                // The current snapshot starts out equal to the startup one, in its own copy of the
                // array, so edits to the current snapshot leave the startup bounds as they were.
                this._CurrentViewInfo.View = (ViewInfo[])this._StartupViewInfo.View.Clone();
            }
        }

        //	Using Negative values (to save the postion), and failed load are protected.
        //	If the bounds are not on a monitor it will attempted correction.
        private void UpdateFormWindowView(Int32 FormNbr)
        {
            // The state goes first because changing it moves and resizes the window; after a state
            // change the live bounds are re-read into the snapshot, replacing pending X/Y/W/H
            // values, while their dirty flags remain set. The clamps then apply to fields that are
            // dirty, or to all four when the new state is Normal. With border 4, X -4 is kept and
            // X -5 becomes 0. Every exception is swallowed, including an index outside 0 to 1.
            if (this._ipcConnector != null && this._iipcSharedObject != null)
            {
                try
                {
                    if (this._CurrentViewInfo.View[FormNbr].State_Dirty)
                    {
                        if (this._iipcSharedObject.GetWindowState(FormNbr) != this._CurrentViewInfo.View[FormNbr].State)
                        {
                            this._iipcSharedObject.SetWindowState(FormNbr, this._CurrentViewInfo.View[FormNbr].State);
                            this._CurrentViewInfo.View[FormNbr].X = this._iipcSharedObject.GetWindowPos(FormNbr).X;
                            this._CurrentViewInfo.View[FormNbr].Y = this._iipcSharedObject.GetWindowPos(FormNbr).Y;
                            this._CurrentViewInfo.View[FormNbr].W = this._iipcSharedObject.GetWindowSize(FormNbr).Width;
                            this._CurrentViewInfo.View[FormNbr].H = this._iipcSharedObject.GetWindowSize(FormNbr).Height;
                        }
                        else
                        {
                            //?	Questionable for both Main and Folder form.
                            this._iipcSharedObject.SetWindowState(FormNbr, this._CurrentViewInfo.View[FormNbr].State);
                        }
                    }

                    //?	Min Values (-_BorderWith to 175 x 30).
                    if (this._CurrentViewInfo.View[FormNbr].X_Dirty ||
                        (this._CurrentViewInfo.View[FormNbr].State_Dirty && (this._CurrentViewInfo.View[FormNbr].State == (int)WindowState.Normal)))
                    {
                        if (this._CurrentViewInfo.View[FormNbr].X < -this._BorderWidth)
                        {
                            this._CurrentViewInfo.View[FormNbr].X_Dirty = true;
                            this._CurrentViewInfo.View[FormNbr].X = 0;
                        }
                    }
                    if (this._CurrentViewInfo.View[FormNbr].Y_Dirty ||
                        (this._CurrentViewInfo.View[FormNbr].State_Dirty && (this._CurrentViewInfo.View[FormNbr].State == (int)WindowState.Normal)))
                    {
                        if (this._CurrentViewInfo.View[FormNbr].Y < -this._BorderWidth)
                        {
                            this._CurrentViewInfo.View[FormNbr].Y_Dirty = true;
                            this._CurrentViewInfo.View[FormNbr].Y = 0;
                        }
                    }
                    if (this._CurrentViewInfo.View[FormNbr].W_Dirty ||
                        (this._CurrentViewInfo.View[FormNbr].State_Dirty && (this._CurrentViewInfo.View[FormNbr].State == (int)WindowState.Normal)))
                    {
                        if (this._CurrentViewInfo.View[FormNbr].W < 175)
                        {
                            this._CurrentViewInfo.View[FormNbr].W_Dirty = true;
                            this._CurrentViewInfo.View[FormNbr].W = 175;
                        }
                    }
                    if (this._CurrentViewInfo.View[FormNbr].H_Dirty ||
                        (this._CurrentViewInfo.View[FormNbr].State_Dirty && (this._CurrentViewInfo.View[FormNbr].State == (int)WindowState.Normal)))
                    {
                        if (this._CurrentViewInfo.View[FormNbr].H < 30)
                        {
                            this._CurrentViewInfo.View[FormNbr].H_Dirty = true;
                            this._CurrentViewInfo.View[FormNbr].H = 30;
                        }
                    }
                    if (this._CurrentViewInfo.View[FormNbr].X_Dirty || this._CurrentViewInfo.View[FormNbr].Y_Dirty)
                    {
                        // Position and size go out as separate calls, each only when one of its
                        // two fields is dirty.
                        this._iipcSharedObject.SetWindowPos(FormNbr, this._CurrentViewInfo.View[FormNbr].X, this._CurrentViewInfo.View[FormNbr].Y);
                    }
                    if (this._CurrentViewInfo.View[FormNbr].W_Dirty || this._CurrentViewInfo.View[FormNbr].H_Dirty)
                    {
                        this._iipcSharedObject.SetWindowSize(FormNbr, this._CurrentViewInfo.View[FormNbr].W, this._CurrentViewInfo.View[FormNbr].H);
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        
        #endregion Private methods.

        #region Implement IDisposable.
		
        /// <summary>
        /// Standard dispose pattern: the managed cleanup runs once and finalization is suppressed,
        /// so the finalizer's DisConnect does not run afterwards. The viewer process is left
        /// running.
        /// </summary>
        public void	Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

		/// <summary>
		/// The disposed flag makes repeated calls no-ops; with disposing false only the flag is
		/// set.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
            if(!this.disposed)
            {
                if (disposing)
                {
                    // 	Cleanup managed resources.
                    this._PropertiesIds.Clear();
                    this._PropertiesIds=null;
                    
                    this._ErrorMessage.Clear();
                    this._ErrorMessage=null;
                    
                    if (this._ipcConnector != null)
                    {
                        try
                        {
                            this._ipcConnector.CloseConnection();
                        } catch { }
                        this._iipcSharedObject = null;
                        this._ipcConnector = null;
                    }
                    else
                    {
                        this._iipcSharedObject = null;
                    }
                }
                disposed=true;
            }
        }

        #endregion Implement IDisposable.
        
       
        
         /// <summary>
         /// Appends one timestamped line to a fixed log file, using ASCII so the byte count equals
         /// the string length; characters outside ASCII are written as '?'. Any failure, such as a
         /// missing folder, is ignored.
         /// </summary>
         void WriteLogLine(string message)
        {
            try
            {
            string logMessage = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss") + " - " + message + Environment.NewLine;
            ASCIIEncoding enc = new ASCIIEncoding();
            FileStream fileStream = new FileStream(@"C:\temp\GXConnect\log.txt", FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            using (fileStream)
            {
                fileStream.Write(enc.GetBytes(logMessage), 0, logMessage.Length);
                fileStream.Close();
            }
            }
            catch { }
        }

        /// <summary>
        /// One Environments sub-branch; any field may be null, and InitialAppID holds whatever
        /// GetIntValue returned, which LoadConfiguration checks for -12345.
        /// </summary>
        private class Configuration
        {
            public Configuration(string SelectionFilter, string GXAppDir, string ProviderURL, string Domain, int InitialAppID)
            {
                this.SelectionFilter = SelectionFilter;
                this.GXAppDir = GXAppDir;
                this.ProviderURL = ProviderURL;
                this.Domain = Domain;
                this.InitialAppID = InitialAppID;
            }

            public string SelectionFilter
            {
                get;
                set;
            }

            public string GXAppDir
            {
                get;
                set; 
            }

            public string ProviderURL
            {
                get;
                set;
            }

            public string Domain
            {
                get;
                set;
            }

            public int InitialAppID
            {
                get;
                set;
            }
        }

    }
}
