/*
 * Coordinates single-instance handling of protocol links for the current user. The first instance,
 * identified by counting processes with the entry assembly's name, runs a named-pipe server
 * thread; later instances forward their one command-line argument through that pipe. Every link
 * reaching the server, directly or through the pipe, is parsed into a LinkInfo and dispatched by
 * command onto the GXC object, which is created once and connected and logged in on demand. The
 * class also writes, checks and removes the protocol registration under HKEY_CLASSES_ROOT, and can
 * kill all instances.
 */
using System;
using System.Collections.Generic;

using Microsoft.Win32;

using System.Windows.Forms;

using System.Diagnostics;
using System.IO.Pipes;
using System.Threading;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Reflection;

using System.IO;

namespace webGXConnect
{
    public class webGXConnect
    {
        String sRegApplicationPath;
        /// <summary>
        /// Entry assembly name, set by defineRole. It is used to find processes of this application
        /// by name, both for the role decision and in EndAll_webGXConnects.
        /// </summary>
        String sRegApplicationName;
        String sWebRef;
        Process[] processes;
        /// <summary>
        /// Count of same-named processes taken in defineRole, this one included; a count of 1 makes
        /// this instance the server.
        /// </summary>
        int iProcesses;
        /// <summary>
        /// Number of server threads started, and also the maximum number of pipe instances each
        /// NamedPipeServerStream allows.
        /// </summary>
        int numThreads = 1;
        String _currentUserName;
        /// <summary>
        /// Per-user pipe name built in the constructor, so the server and clients running under the
        /// same account compute the same value.
        /// </summary>
        String _pipeName;
        int _iParmsCount;
        String _userId;
        String _password;
        /// <summary>
        /// InfoMessage output in this class is raised only while this is true; frmMain sets it on
        /// load.
        /// </summary>
        public Boolean guiEnabled;

        /// <summary>
        /// Result of ActivateIvueGX, holding a success flag, a numeric code and a message. The
        /// codes set there are 1 (login failed after a fresh connect), 2 (connect failed) and 3
        /// (login failed on an existing connection); the initial value is 0 with an empty message.
        /// </summary>
        private class ActivateIvueGX_RV
        {
            private Boolean _bRV;
            private int _ErrorID;
            private string _ErrorMessage;

            public ActivateIvueGX_RV()
            {
            }

            public ActivateIvueGX_RV(Boolean bRV, int ErrorID, string ErrorMessage)
            {
                _bRV = bRV;
                _ErrorID = ErrorID;
                _ErrorMessage = ErrorMessage;
            }

            public Boolean bRV
            {
                get { return _bRV; }
                set { _bRV = value; }
            }
            public int ErrorID
            {
                get { return _ErrorID; }
                set { _ErrorID = value; }
            }

            public string ErrorMessage
            {
                get { return _ErrorMessage; }
                set { _ErrorMessage = value; }
            }
        }



        #region Events

        #region GXMessage
        // GXMessage Event

        public event MessageEventHandler GXMessage;

        #endregion

        #region InfoMessage
        // InfoMessage Event

        public event MessageEventHandler InfoMessage;

        #endregion

        #endregion

        #region prop

        /// <summary>
        /// Both roles come from the snapshot taken in defineRole and are not refreshed when other
        /// instances start or exit.
        /// </summary>
        public Boolean isClient
        {
            get { return iProcesses > 1; }
        }
        public Boolean isServer
        {
            get { return iProcesses == 1; }
        }

        /// <summary>
        /// Length of the command-line array including the executable path, so 2 means one argument.
        /// </summary>
        public int ParmsCount
        {
            get { return _iParmsCount; }
        }

        public String CurrentUserName
        {
            get { return _currentUserName; }
        }

        #endregion

        /// <summary>
        /// Builds the pipe name from the Windows account name with slashes and backslashes replaced
        /// and the result lowered; for example HOST\User becomes wGXc_host_user.
        /// </summary>
        public webGXConnect()
        {
            bExitThreads = false;

            _currentUserName = System.Security.Principal.WindowsIdentity.GetCurrent().Name;

            _pipeName = "wGXc_" + _currentUserName.Replace("\\", "_").Replace("/", "_").ToLower();
        }
        /// <summary>
        /// Must run before activateRole, isServer, isClient and EndAll_webGXConnects, which read
        /// the fields it sets. The process lookup uses the assembly name, so it only finds this
        /// application if the process name matches that name.
        /// </summary>
        public void defineRole()
        {
            sRegApplicationPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
            sRegApplicationName = System.Reflection.Assembly.GetEntryAssembly().GetName().Name;

            processes = Process.GetProcessesByName(sRegApplicationName);
            iProcesses = processes.Length;

            _iParmsCount = Environment.GetCommandLineArgs().Length;
        }

        /// <summary>
        /// As server, it starts the pipe threads first and then handles its own argument directly.
        /// As client, it sends the argument to the server over the pipe. In both roles, an argument
        /// of 16 characters or fewer is ignored.
        /// </summary>
        public void activateRole()
        {
            if (iProcesses == 1)
            {
                SetupServer();

                if (_iParmsCount == 2)
                {
                    // Index 1 is the single argument, the link text placed there by the protocol
                    // command.
                    sWebRef = Environment.GetCommandLineArgs()[1];
                    if (!String.IsNullOrEmpty(sWebRef))
                    {
                        if (sWebRef.Length > 16)
                        {
                            SendMessageToIvueGX(sWebRef);
                        }
                    }
                }
            }
            else
            {
                // I am a client

                if (_iParmsCount == 2)
                {
                    sWebRef = Environment.GetCommandLineArgs()[1];
                    if (!String.IsNullOrEmpty(sWebRef))
                    {
                        if (sWebRef.Length > 16)
                        {
                            // The client hands the link to the running server and does not process
                            // it itself.
                            SendRequest(sWebRef);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The threads are created with default settings, so they are foreground threads and keep
        /// the process alive until ServerThread returns.
        /// </summary>
        private void SetupServer()
        {
            int nThread;

            Thread[] servers = new Thread[numThreads];
            for (nThread = 0; nThread < numThreads; nThread++)
            {
                servers[nThread] = new Thread(ServerThread);
                servers[nThread].Start();
            }
        }

        public Boolean bExitThreads;


        /// <summary>
        /// Serves one connection per loop pass, each with a fresh pipe instance. The exit flag is
        /// checked only between connections, since WaitForConnection blocks until a client arrives.
        /// </summary>
        private void ServerThread(object data)
        {
            int threadId = Thread.CurrentThread.ManagedThreadId;

            while (!bExitThreads)
            {
                try
                {
                    // At most numThreads instances of a pipe with this name can exist at once.
                    using (NamedPipeServerStream pipeServer = new NamedPipeServerStream(_pipeName, PipeDirection.InOut, numThreads))
                    {
                        // Wait for a client to connect
                        pipeServer.WaitForConnection();

                        StreamString ss = new StreamString(pipeServer);


                        // Verify our identity to the connected client using a
                        // string that the client anticipates.

                        ss.WriteString("I am webGXConnect.");

                        // Reads one string per connection. The request is handled on this thread
                        // before the pipe is closed, so a slow request delays the next client.
                        string request = ss.ReadString();

                        SendMessageToIvueGX(request);
                        // GXMessage carries the raw request text after it has been handled;
                        // frmMain writes it to its log.
                        if (GXMessage != null) GXMessage(this, request);

                        pipeServer.Close();
                    }
                }
                catch (System.IO.IOException)
                {

                    // An IOException, such as a client dropping during the exchange, abandons this
                    // connection and the loop builds a new pipe. Other exceptions are not caught
                    // here.
                    continue;
                }

            }
        }

        /// <summary>
        /// Connects to this user's pipe on the local machine and waits for the server's greeting.
        /// It sends messageOut only if the greeting matches exactly; a different greeting closes
        /// the pipe without sending. The Impersonation level lets the server impersonate this
        /// client.
        /// </summary>
        public void SendRequest(String messageOut)
        {
            NamedPipeClientStream pipeClient = null;
            try
            {
                pipeClient = new NamedPipeClientStream(".", _pipeName, PipeDirection.InOut, PipeOptions.None, TokenImpersonationLevel.Impersonation);

                // Waits up to 4000 ms. With no server listening this throws, and the error is
                // reported below only when guiEnabled is true.
                pipeClient.Connect(4000);

                if (pipeClient.IsConnected)
                {
                    StreamString ss = new StreamString(pipeClient);

                    // Validate the server's signature string
                    string result = ss.ReadString();
                    if (result == "I am webGXConnect.")
                    {

                        // The client security token is sent with the first write.
                        ss.WriteString(messageOut);

                    }

                    pipeClient.Close();

                }
            }
            catch (Exception ex)
            {
                if (guiEnabled)
                {
                    if (InfoMessage != null) InfoMessage(this, "ERROR Error sending the request to the webGXConnect server : " + ex.Message);
                }
            }
            finally
            {
                // Runs on every path, including a failed connect where the stream was created but
                // never connected.
                if (pipeClient != null) pipeClient.Dispose();
            }

        }

        // <summary>Check if the token is elevated, e.g. has administrator rights.</summary>
        // <returns>Returns true if elevated; otherwise, false.</returns>
        public Boolean IsElevated
        {
            get
            {
                // Evaluated fresh from the current token on each read; it is the same
                // Administrator role test Program.Main uses to decide whether to relaunch.
                return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }

        #region registry

        /// <summary>
        /// Both registering and unregistering first delete any existing IvueGX key tree under
        /// HKEY_CLASSES_ROOT; registering then rebuilds that tree for this executable. frmMain
        /// calls this only from an elevated process.
        /// </summary>
        public void updateRegistry(Boolean bRegister)
        {
            String sRegApplication;
            String sRegApplicationExeNamePath;

            RegistryKey ROOT;

            Boolean _bProceed;
            Boolean bRV = true;

            sRegApplication = System.Reflection.Assembly.GetEntryAssembly().GetName().Name;

            sRegApplicationExeNamePath = System.Reflection.Assembly.GetEntryAssembly().Location;

            if (bRegister)
            {
                // REGISTER
                if (guiEnabled)
                {
                    if (InfoMessage != null) InfoMessage(this, "Registering the IvueGX " + sRegApplication + " web protocol at " + System.IO.Path.GetDirectoryName(sRegApplicationExeNamePath) + ".");
                }
            }
            else
            {
                // UNREGISTER
                if (guiEnabled)
                {
                    if (InfoMessage != null) InfoMessage(this, "UnRegistering the IvueGX " + sRegApplication + " web protocol at " + System.IO.Path.GetDirectoryName(sRegApplicationExeNamePath) + ".");
                }
            }

            RegistryRights _rr;
            // Rights requested when opening the existing key. If opening throws, for example on
            // access denied, the delete is skipped but registering still goes on to CreateSubKey.
            _rr = RegistryRights.QueryValues | RegistryRights.SetValue | RegistryRights.CreateSubKey | RegistryRights.EnumerateSubKeys | RegistryRights.Notify | RegistryRights.Delete | RegistryRights.ReadPermissions;

            ROOT = Registry.ClassesRoot;

            try
            {
                using (RegistryKey iCAB = ROOT.OpenSubKey(@"IvueGX", RegistryKeyPermissionCheck.ReadWriteSubTree, _rr))
                {
                    if (iCAB == null)
                    {
                        _bProceed = false;
                    }
                    else
                    {
                        _bProceed = true;
                    }
                }
            }
            catch (Exception ex)
            {
                _bProceed = false;
                if (guiEnabled)
                {
                    if (InfoMessage != null) InfoMessage(this, "ERROR Error registering the IvueGX webGXConnect web protocol (OpenSubKey) : " + ex.Message);
                }
            }

            // Deleting the whole tree is what performs an unregister, and it clears old values
            // before a register. When the key is missing, this step is skipped without a message.
            if (_bProceed)
            {
                try
                {
                    ROOT.DeleteSubKeyTree(@"IvueGX");

                    if (!bRegister)
                    {
                        if (guiEnabled)
                        {
                            if (InfoMessage != null) InfoMessage(this, "UnRegistered successfully.");
                        }
                    }
                }
                catch (Exception ex)
                {
                    bRV = false;
                    if (guiEnabled)
                    {
                        if (InfoMessage != null) InfoMessage(this, "ERROR Error registering the IvueGX webGXConnect web protocol (DeleteSubKeyTree) : " + ex.Message);
                    }
                }
            }

            // At this point bRV is false only if the delete threw, and in that case nothing is
            // created.
            if (bRegister)
            {
                if (bRV)
                {
                    try
                    {
                        // REGISTER
                        using (RegistryKey iCAB = ROOT.CreateSubKey(@"IvueGX"))
                        {
                            if (iCAB == null)
                            {
                                _bProceed = false;
                                bRV = false;
                            }
                            else
                            {
                                _bProceed = true;

                                // The default value is stored with its quote characters included,
                                // and CheckRegistration compares against this exact quoted string.
                                iCAB.SetValue("", "\"URL:IvueGX Protocol\"");
                                // The presence of a URL Protocol value is what the Windows shell
                                // uses to treat the key as a URL scheme handler.
                                iCAB.SetValue("URL Protocol", "\"\"");

                                using (RegistryKey DefIcon = iCAB.CreateSubKey(@"DefaultIcon"))
                                {
                                    if (DefIcon == null)
                                    {
                                        _bProceed = false;
                                        bRV = false;
                                    }
                                    else
                                    {
                                        _bProceed = true;
                                        // The icon reference names the executable file without a
                                        // folder and uses icon index 1.
                                        DefIcon.SetValue("", "\"" + sRegApplication + ".exe,1\"");

                                        using (RegistryKey iCAB_shell = iCAB.CreateSubKey(@"shell"))
                                        {
                                            if (iCAB_shell == null)
                                            {
                                                _bProceed = false;
                                                bRV = false;
                                            }
                                            else
                                            {
                                                _bProceed = true;
                                                using (RegistryKey iCAB_shell_open = iCAB_shell.CreateSubKey(@"open"))
                                                {
                                                    if (iCAB_shell_open == null)
                                                    {
                                                        _bProceed = false;
                                                        bRV = false;
                                                    }
                                                    else
                                                    {
                                                        _bProceed = true;
                                                        using (RegistryKey iCAB_shell_open_command = iCAB_shell_open.CreateSubKey(@"command"))
                                                        {
                                                            if (iCAB_shell_open_command == null)
                                                            {
                                                                _bProceed = false;
                                                                bRV = false;
                                                            }
                                                            else
                                                            {
                                                                _bProceed = true;
                                                                // The shell substitutes the link for %1. For
                                                                // example, with the executable at
                                                                // C:\Apps\webGXConnect.exe the stored value is
                                                                // "C:\Apps\webGXConnect.exe" "%1", and
                                                                // CheckRegistration expects exactly that text.
                                                                iCAB_shell_open_command.SetValue("", "\"" + sRegApplicationExeNamePath + "\" \"%1\"");
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        bRV = false;
                        if (guiEnabled)
                        {
                            if (InfoMessage != null) InfoMessage(this, "ERROR Error registering the IvueGX webGXConnect web protocol (general) : " + ex.Message);
                        }
                    }
                }

                // Reached with bRV still true only when the delete and every key creation
                // succeeded.
                if (bRV)
                {
                    if (bRegister)
                    {
                        if (guiEnabled)
                        {
                            if (InfoMessage != null) InfoMessage(this, "Registered successfully.");
                        }
                    }
                    else
                    {
                        if (guiEnabled)
                        {
                            if (InfoMessage != null) InfoMessage(this, "UnRegistered successfully.");
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Returns true only when the key exists, its default value equals the quoted protocol
        /// string, shell\open\command has a non-empty value, and that value is the command for this
        /// executable's current location. bOutputToConsole controls messages: the button handler
        /// passes false, and form load passes true.
        /// </summary>
        public Boolean CheckRegistration(Boolean bOutputToConsole)
        {
            String sRegApplication;
            String sRegApplicationExeNamePath;

            RegistryKey ROOT;

            Boolean bRV = true;

            String _sRV_urlProtocol = String.Empty;
            String _sRV_openCommand = String.Empty;

            sRegApplication = System.Reflection.Assembly.GetEntryAssembly().GetName().Name;

            sRegApplicationExeNamePath = System.Reflection.Assembly.GetEntryAssembly().Location;


            try
            {
                RegistryRights _rr;
                // ExecuteKey grants read access, enough to read values without opening the key for
                // writing.
                _rr = RegistryRights.ExecuteKey;

                ROOT = Microsoft.Win32.Registry.ClassesRoot;


                using (RegistryKey webGXC = ROOT.OpenSubKey(@"IvueGX", RegistryKeyPermissionCheck.ReadSubTree, _rr))
                {
                    if (webGXC == null)
                    {
                        bRV = false;
                    }
                    else
                    {
                        // GetValue returns the supplied empty string when the value is missing. A
                        // non-string value makes the cast throw, which the catch turns into false.
                        _sRV_urlProtocol = (String)webGXC.GetValue("", "");
                        if (_sRV_urlProtocol != "\"URL:IvueGX Protocol\"")
                        {
                            bRV = false;
                        }
                        else
                        {
                            using (RegistryKey webGXC_shell_open_command = webGXC.OpenSubKey(@"shell\open\command"))
                            {
                                if (webGXC_shell_open_command == null)
                                {
                                    bRV = false;
                                }
                                else
                                {
                                    _sRV_openCommand = (String)webGXC_shell_open_command.GetValue("", "");
                                    if (String.IsNullOrEmpty(_sRV_openCommand))
                                    {
                                        bRV = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                bRV = false;
                if (bOutputToConsole)
                {
                    if (guiEnabled)
                    {
                        if (InfoMessage != null) InfoMessage(this, "ERROR Error checking IvueGX webGXConnect web prototol (general) : " + ex.Message);
                    }
                }
            }

            // For example, if the command points at a copy in another folder, the key passes the
            // checks above but fails this comparison. The result is then false, so the button
            // offers Register, which rewrites the command for this path.
            if (bRV)
            {
                if (_sRV_openCommand == "\"" + sRegApplicationExeNamePath + "\" \"%1\"")
                {
                    if (bOutputToConsole)
                    {
                        if (guiEnabled)
                        {
                            if (InfoMessage != null) InfoMessage(this, "The IvueGX webGXConnect web prototol is registered correctly.");
                        }
                    }
                }
                else
                {
                    if (bOutputToConsole)
                    {
                        if (guiEnabled)
                        {
                            if (InfoMessage != null) InfoMessage(this, "The webGXConnect executable location does NOT match this executables path!  " + _sRV_openCommand);
                        }
                    }
                    bRV = false;
                }
            }
            else
            {
                if (bOutputToConsole)
                {
                    if (guiEnabled)
                    {
                        if (InfoMessage != null) InfoMessage(this, "IvueGX webGXConnect web prototol is NOT registered.");
                    }
                }
            }

            return bRV;
        }

        #endregion

        /// <summary>
        /// Created on first use by ActivateIvueGX and kept for the life of this object, so one
        /// connection and session are reused across requests.
        /// </summary>
        Garrador.GXConnect.GXConnect GXC;

        /// <summary>
        /// Entry point for every link, whether from this process's command line or from the pipe:
        /// it parses the text into a LinkInfo and dispatches it.
        /// </summary>
        void SendMessageToIvueGX(String GXMessageContent)
        {
            LinkInfo linkInfo = new LinkInfo(GXMessageContent);

            processWebRequest(linkInfo);
        }


        /// <summary>
        /// Ensures GXC exists, is connected and holds a valid session, logging in when the session
        /// is not valid. Example: not connected, Connect(10000) succeeds, the session is invalid
        /// and Login fails, so the result is false with ErrorID 1.
        /// </summary>
        ActivateIvueGX_RV ActivateIvueGX()
        {
            ActivateIvueGX_RV ActivateIvueGX_RV = new ActivateIvueGX_RV(true, 0, "");

            if (GXC == null)
            {
                GXC = new Garrador.GXConnect.GXConnect();
            }

            if (!GXC.IsConnected)
            {
                ActivateIvueGX_RV.bRV = GXC.Connect(10000);
                if (ActivateIvueGX_RV.bRV)
                {
                    // After a successful connect an existing session may still be valid; Login is
                    // tried only when it is not.
                    ActivateIvueGX_RV.bRV = GXC.IsSessionStillValid;
                    if (!ActivateIvueGX_RV.bRV)
                    {
                        ActivateIvueGX_RV.bRV = GXC.Login(_userId, _password);
                    }


                    if (!ActivateIvueGX_RV.bRV)
                    {
                        ActivateIvueGX_RV.ErrorID = 1;
                        ActivateIvueGX_RV.ErrorMessage = "attempt to login to IvueGX failed";
                    }
                }
                else
                {
                    ActivateIvueGX_RV.ErrorID = 2;
                    ActivateIvueGX_RV.ErrorMessage = "attempt to connect to IvueGX failed : " + GXC.LastErrorMessage;
                    ActivateIvueGX_RV.bRV = false;
                }
            }
            else
            {
                // When already connected, only the session is checked, and a failed login here
                // gives ErrorID 3.
                ActivateIvueGX_RV.bRV = GXC.IsSessionStillValid;
                if (!ActivateIvueGX_RV.bRV)
                {
                    ActivateIvueGX_RV.bRV = GXC.Login(_userId, _password);
                }

                if (!ActivateIvueGX_RV.bRV)
                {
                    ActivateIvueGX_RV.ErrorID = 3;
                    ActivateIvueGX_RV.ErrorMessage = "attempt to login to IvueGX failed";
                }
            }

            return ActivateIvueGX_RV;
        }


        /// <summary>
        /// Logs the parsed command, AppId and index count, then, for a non-empty command, activates
        /// GXC and runs the command. Activation happens before the switch, so even close or
        /// disconnect commands connect and log in first. Exceptions inside the try are reported as
        /// messages and not rethrown.
        /// </summary>
        void processWebRequest(LinkInfo linkInfo)
        {
            if (guiEnabled)
            {
                if (InfoMessage != null) InfoMessage(this, linkInfo.command);
            }
            if (guiEnabled)
            {
                if (InfoMessage != null) InfoMessage(this, linkInfo.AppId.ToString());
            }
            if (guiEnabled)
            {
                if (InfoMessage != null) InfoMessage(this, linkInfo.Indexes.Count.ToString());
            }

            try
            {

                if (linkInfo != null && linkInfo.command != String.Empty)
                {
                    ActivateIvueGX_RV ActivateIvueGX_RV;

                    ActivateIvueGX_RV = ActivateIvueGX();
                    if (ActivateIvueGX_RV.bRV)
                    {
                        // Unrecognised commands fall to default and change nothing, but the
                        // connection details below are still logged.
                        switch (linkInfo.command)
                        {


                            case "OC":
                                // OC : Open Cabinet

                                if (linkInfo.AppId > 0)
                                {
                                    // An AppId of 0 or less leaves the current application
                                    // selection unchanged.
                                    GXC.SetApplication(linkInfo.AppId, false);
                                }

                                // These four clears reset main and folder search and view state so
                                // criteria from an earlier link do not carry over; FS and OF clear
                                // the same way.
                                GXC.ClearMainSearch();
                                GXC.ClearMainSearchCriteria();
                                GXC.ClearFolderView();
                                GXC.ClearFolderSearchCriteria();

                                bringIvueGXForward();


                                break;

                            case "FS":
                                // FS : Folder Search

                                if (linkInfo.AppId > 0)
                                {
                                    GXC.SetApplication(linkInfo.AppId, false);
                                }
                                GXC.ClearMainSearch();
                                GXC.ClearMainSearchCriteria();
                                GXC.ClearFolderView();
                                GXC.ClearFolderSearchCriteria();

                                // Each key and value from LinkInfo.Indexes is passed as given, in
                                // the dictionary's enumeration order, before the search runs.
                                foreach (KeyValuePair<string, string> entry in linkInfo.Indexes)
                                {
                                    if (guiEnabled)
                                    {
                                        if (InfoMessage != null) InfoMessage(this, " add main search keys : " + entry.Key + " - " + entry.Value);
                                    }
                                    GXC.AddMainSearchCriteria(entry.Key, entry.Value);
                                }

                                GXC.ExecuteMainSearch();

                                bringIvueGXForward();

                                break;


                            case "OF":
                                // OF : Open Folder

                                if (linkInfo.AppId > 0)
                                {
                                    GXC.SetApplication(linkInfo.AppId, false);
                                }
                                GXC.ClearMainSearch();
                                GXC.ClearMainSearchCriteria();
                                GXC.ClearFolderView();
                                GXC.ClearFolderSearchCriteria();

                                foreach (KeyValuePair<string, string> entry in linkInfo.Indexes)
                                {
                                    if (guiEnabled)
                                    {
                                        if (InfoMessage != null) InfoMessage(this, " add folder search keys : " + entry.Key + " - " + entry.Value);
                                    }
                                    GXC.AddFolderSearchCriteria(entry.Key, entry.Value);
                                }

                                // Unlike OC and FS, this branch does not call bringIvueGXForward.
                                GXC.OpenFolder(Garrador.GXConnect.FolderView.Folder, null);

                                break;

                            case "CC":
                                // CC : Close and Close Connection - Both

                                GXC.Close();

                                break;

                            case "DC":
                                // DC : DisConnect Only

                                GXC.DisConnect();

                                break;

                            // EndAll_webGXConnects also kills this process, so the logging after
                            // the switch normally never runs for EW or EA.
                            case "EW":
                                // EW : Exit webGXConnect

                                EndAll_webGXConnects();

                                break;

                            // Closes GXC first, then kills every instance including this one.
                            case "EA":
                                // EA : Exit All

                                GXC.Close();

                                EndAll_webGXConnects();

                                break;

                            default:

                                break;
                        }

                        // Logged after every successful activation, whatever the command was.
                        if (guiEnabled)
                        {
                            if (InfoMessage != null) InfoMessage(this, " provider: " + GXC.ProviderURL);
                        }
                        if (guiEnabled)
                        {
                            if (InfoMessage != null) InfoMessage(this, " domain: " + GXC.Domain);
                        }
                        if (guiEnabled)
                        {
                            if (InfoMessage != null) InfoMessage(this, " init app id: " + GXC.InitialAppID);
                        }
                    }
                    else
                    {
                        if (guiEnabled)
                        {
                            if (InfoMessage != null) InfoMessage(this, ActivateIvueGX_RV.ErrorMessage);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (guiEnabled)
                {
                    if (InfoMessage != null) InfoMessage(this, ex.Message);
                }
            }
        }


        /// <summary>
        /// Restores the main window to normal state, then switches AlwaysOnTop on and straight off,
        /// which raises the window above others without leaving it pinned. The view is refreshed
        /// before and after the toggle.
        /// </summary>
        void bringIvueGXForward()
        {
            GXC.MainViewState = Garrador.GXConnect.WindowState.Normal;
            GXC.UpdateFormView(Garrador.GXConnect.AppForm.Main);

            GXC.SetProperty("AlwaysOnTop", "True");
            GXC.SetProperty("AlwaysOnTop", "False");

            GXC.UpdateFormView(Garrador.GXConnect.AppForm.Main);


        }

        /// <summary>
        /// Activates first, so calling this while disconnected still connects and logs in before
        /// disconnecting.
        /// </summary>
        public void disconnectIvueGX()
        {
            ActivateIvueGX_RV ActivateIvueGX_RV;

            ActivateIvueGX_RV = ActivateIvueGX();
            if (ActivateIvueGX_RV.bRV)
            {
                GXC.DisConnect();
            }
        }

        /// <summary>
        /// Like disconnectIvueGX, this activates first and closes only if activation succeeded.
        /// </summary>
        void closeIvueGX()
        {
            ActivateIvueGX_RV ActivateIvueGX_RV;

            ActivateIvueGX_RV = ActivateIvueGX();
            if (ActivateIvueGX_RV.bRV)
            {
                GXC.Close();
            }
        }


        /// <summary>
        /// Takes a fresh list of processes named after the entry assembly, kills each other one,
        /// and kills the current process last so the loop can finish first. Every failure, such as
        /// a process that has already exited or an access error, is swallowed. It relies on
        /// defineRole having set sRegApplicationName.
        /// </summary>
        public void EndAll_webGXConnects()
        {
            try
            {
                Process[] processes;
                processes = Process.GetProcessesByName(sRegApplicationName);

                // Get current process, by id
                Process currentProcess = Process.GetCurrentProcess();

                foreach (Process process in processes)
                {
                    try
                    {
                        if (currentProcess.Id != process.Id)
                        {
                            process.Kill();
                        }
                    }
                    catch
                    {
                    }
                }

                try
                {
                    currentProcess.Kill();
                }
                catch
                {
                }
            }
            catch
            {
            }

        }

    }
}
