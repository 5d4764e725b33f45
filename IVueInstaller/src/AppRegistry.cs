using System;
using System.Text;
using System.Linq;
using Microsoft.Win32;
using System.Reflection;

namespace IVueInstaller
{
    /// <summary>
    /// Application Registry Permissions Settings
    /// </summary>
    public class AppRegistry
    {
        #region  IVueInstaller.AppRegistry Class Declarations

        #region  IVueInstaller.AppRegistry Constant Declarations

        /// <summary>
        /// Default app registry root key
        /// </summary>
        private const string _sRegRootPart = "Software";

        /// <summary>
        /// App registry root key for 32-bit applications on 64-bit Windows systems
        /// </summary>
        private const string _sRegRootPart6432 = "Software\\WOW6432Node";

        /// <summary>
        /// Separator character for branches in registry
        /// </summary>
        public const string BrSep = "\\";

        #endregion  "IVueInstaller.AppRegistry Constant Declarations"
        #region  IVueInstaller.AppRegistry Variable Declarations

        /// <summary>
        /// Registry branch for the company
        /// </summary>
        private string _sRegCompanyPart;
        /// <summary>
        /// Registry branch for the application
        /// </summary>
        private string _sRegApplicationPart;
        /// <summary>
        /// Calculated registry key path for company settings
        /// </summary>
        private string _sRegCompany;
        /// <summary>
        /// Calculated registry key path for application settings
        /// </summary>
        private string _sRegApplication;
        /// <summary>
        /// Whether user or machine settings are to be used
        /// </summary>
        private Context _context;
        /// <summary>
        /// Root key for machine key
        /// </summary>
        private RegistryKey _rkRoot;
        /// <summary>
        /// Registry key for the application
        /// </summary>
        private RegistryKey _rkApplication;
        /// <summary>
        /// Opened branch in registry for application
        /// </summary>
        private RegistryKey _rkBranch;
        /// <summary>
        /// `True` if the application registry key is opened
        /// </summary>
        private bool _bAppOpen;
        /// <summary>
        /// `True` if `_rkBranch` has a registry key in it
        /// </summary>
        private bool bBranchOpen;
        /// <summary>
        /// `True` if registry keys are writable
        /// </summary>
        private bool _bWritable;
        /// <summary>
        /// String of opened branch settings
        /// </summary>
        private string _sBranch;
        /// <summary>
        /// `True` if the code is running on a 32-bit process on a 64-bit Windows system
        /// </summary>
        private bool _b6432Node;

        #endregion  "IVueInstaller.AppRegistry Variable Declarations"

        #endregion  "IVueInstaller.AppRegistry Class Declarations"

        /// <summary>
        /// Company and application names are joined into registry paths as given, so a name that
        /// holds a backslash adds a level to the path. The application name here comes from the
        /// entry assembly, which has no value when the code is hosted without one.
        /// </summary>
        public AppRegistry(Context context, string Company)
        {
            _b6432Node = false;
            _rkRoot = null;
            if (context == Context.Machine)
            {
                _rkRoot = Registry.LocalMachine;
            }
            else
            {
                _rkRoot = Registry.CurrentUser;
            }
            _context = context;
            _sRegApplicationPart = Assembly.GetEntryAssembly().GetName().Name;
            _sRegCompanyPart = Company;
            // Initialize must run after the root key, context and both name parts are set, because
            // it builds the company and application paths from them.
            Initialize();
        }

        public AppRegistry(Context context, string Company, string Application)
        {
            _b6432Node = false;
            _rkRoot = null;
            if (context == Context.Machine)
            {
                _rkRoot = Registry.LocalMachine;
            }
            else
            {
                _rkRoot = Registry.CurrentUser;
            }
            _context = context;
            _sRegApplicationPart = Application;
            _sRegCompanyPart = Company;
            Initialize();
        }

        public AppRegistry(Context context, string Company, bool b6432Node)
        {
            _b6432Node = b6432Node;
            _rkRoot = null;
            if (context == Context.Machine)
            {
                _rkRoot = Registry.LocalMachine;
            }
            else
            {
                _rkRoot = Registry.CurrentUser;
            }
            _context = context;
            _sRegApplicationPart = Assembly.GetEntryAssembly().GetName().Name;
            _sRegCompanyPart = Company;
            Initialize();
        }

        /// <summary>
        /// With b6432Node true the paths go under Software\WOW6432Node by text, so the key is
        /// reached directly instead of through the registry's own 32-bit view redirection.
        /// </summary>
        public AppRegistry(Context context, string Company, string Application, bool b6432Node)
        {
            _b6432Node = b6432Node;
            _rkRoot = null;
            if (context == Context.Machine)
            {
                _rkRoot = Registry.LocalMachine;
            }
            else
            {
                _rkRoot = Registry.CurrentUser;
            }
            _context = context;
            _sRegApplicationPart = Application;
            _sRegCompanyPart = Company;
            Initialize();
        }

        /// <summary>
        /// Resets every open-state flag, so an instance starts read-only with nothing open until
        /// ReadOnly is set to false and Open succeeds. For example, company "Acme" and application
        /// "Setup" give "Software\Acme\Setup", or "Software\WOW6432Node\Acme\Setup" in the 32-bit
        /// form.
        /// </summary>
        private void Initialize()
        {
            _rkApplication = null;
            _rkBranch = null;
            _bWritable = false;
            _sBranch = "";
            _bAppOpen = false;
            bBranchOpen = false;

            if (!_b6432Node)
            {
                _sRegCompany = _sRegRootPart + BrSep + _sRegCompanyPart;
                _sRegApplication = _sRegRootPart + BrSep + _sRegCompanyPart + BrSep + _sRegApplicationPart;
            }
            else
            {
                _sRegCompany = _sRegRootPart6432 + BrSep + _sRegCompanyPart;
                _sRegApplication = _sRegRootPart6432 + BrSep + _sRegCompanyPart + BrSep + _sRegApplicationPart;
            }
        }

        /// <summary>
        /// Whether registry key is to be written to machine or user settings
        /// </summary>
        public Context Context
        {
            get { return _context; }
        }

        /// <summary>
        /// The company whose registry section we're recording to
        /// </summary>
        public string CompanyName
        {
            get { return _sRegCompanyPart; }
        }

        /// <summary>
        /// The checked-out application to register
        /// </summary>
        public string ApplicationName
        {
            get { return _sRegApplicationPart; }
        }

        /// <summary>
        /// Test for existence of the company or application key
        /// </summary>
        public bool Exists(Level level)
        {
            // Any failure to open, such as missing access rights, is reported the same as a
            // missing key, so false does not prove the key is absent.
            bool retVal = false;
            RegistryKey rk = null;

            try
            {
                if (level == Level.Company)
                {
                    rk = _rkRoot.OpenSubKey(_sRegCompany, false);
                }
                else
                {
                    rk = _rkRoot.OpenSubKey(_sRegApplication, false);
                }
            }
            catch
            {
                rk = null;
            }


            if (rk != null)
            {
                // The key was opened only to prove it exists, so it is closed at once and no
                // handle is kept.
                rk.Close();
                rk = null;
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// `True` if registry cannot be written to
        /// </summary>
        public bool ReadOnly
        {
            // Writable is stored and ReadOnly is its inverse, so the default after construction is
            // read-only; every create and delete method returns false until this is set to false.
            get { return !_bWritable; }
            // Takes effect for keys opened after this point; a key already opened by Open or
            // OpenBranch keeps the access it was opened with.
            set { _bWritable = !value; }
        }

        /// <summary>
        /// Creates and adds a company entry if necessary
        /// </summary>
        public bool CreateCompanyEntry()
        {
            bool retVal = false;
            RegistryKey rk = null;

            // When read-only this returns false without touching the registry, the same result as
            // a failed create.
            if (_bWritable)
            {
                try
                {
                    rk = _rkRoot.CreateSubKey(_sRegCompany);
                }
                catch (Exception ex)
                {
                    rk = null;
                    // Rethrowing with "throw ex" resets the stack trace to this method.
                    throw ex;
                }

                if (rk != null)
                {
                    rk.Close();
                    retVal = true;
                }
            }
            return retVal;
        }


        /// <summary>
        /// Deletes the company's own registry hive (or branch)
        /// </summary>
        public bool DeleteCompanyEntry()
        {
            return DeleteCompanyEntry(false);
        }

        /// <summary>
        /// Deletes the company's own registry hive (or branch)
        /// </summary>
        /// <param name="Recursive">Account for complex registry structure</param>
        public bool DeleteCompanyEntry(bool Recursive)
        {
            // Read-only returns false; otherwise failures propagate as exceptions, so a true
            // result means the delete was carried out.
            bool retVal = false;

            if (_bWritable)
            {
                try
                {
                    if (Recursive)
                    {
                        // DeleteSubKeyTree removes the company key with every application under
                        // it.
                        _rkRoot.DeleteSubKeyTree(_sRegCompany);
                    }
                    else
                    {
                        // The non-recursive delete throws when the company key still has subkeys,
                        // for example any application entry.
                        _rkRoot.DeleteSubKey(_sRegCompany);
                    }
                    retVal = true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            return retVal;
        }


        /// <summary>
        /// Create and add an application's entry under a company registry hive
        /// </summary>
        public bool CreateApplicationEntry()
        {
            bool retVal = false;
            RegistryKey rk = null;
            RegistryKey rkApp = null;

            if (_bWritable)
            {
                try
                {
                    // The company key must already exist; if it cannot be opened for writing, this
                    // returns false rather than creating it, so call CreateCompanyEntry first.
                    rk = _rkRoot.OpenSubKey(_sRegCompany, true);
                }
                catch
                {
                    rk = null;
                }

                if (rk != null)
                {
                    try
                    {
                        rkApp = rk.CreateSubKey(_sRegApplicationPart);
                    }
                    catch (Exception ex)
                    {
                        rkApp = null;
                        throw ex;
                    }
                }
                // Both keys are closed on success, and only the company key when the create step
                // produced nothing, so no handle outlives the call.
                if (rkApp != null)
                {
                    rkApp.Close();
                    rkApp = null;
                    rk.Close();
                    rk = null;
                    retVal = true;
                }
                else if (rk != null) // Cleanup if needed
                {
                    rk.Close();
                    rk = null;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Deletes a company's application entry from a registry hive
        /// </summary>
        public bool DeleteApplicationEntry()
        {
            return DeleteApplicationEntry(false);
        }

        /// <summary>
        /// Deletes a company's application entry from a registry hive
        /// </summary>
        /// <param name="Recursive">Account for complex registry structure</param>
        public bool DeleteApplicationEntry(bool Recursive)
        {
            bool retVal = false;

            if (_bWritable)
            {
                try
                {
                    if (Recursive)
                    {
                        _rkRoot.DeleteSubKeyTree(_sRegApplication);
                    }
                    else
                    {
                        _rkRoot.DeleteSubKey(_sRegApplication);
                    }
                    retVal = true;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Open the application branch in the registry
        /// </summary>
        /// <remarks>
        /// This does not open a branch within an application, but after
        /// the application is open call `OpenBranch` to open one of those.
        /// </remarks>
        public bool Open()
        {
            bool retVal = false;

            try
            {
                // OpenSubKey returns null without throwing when the key is missing, so a missing
                // key is reported as a failed open.
                _rkApplication = _rkRoot.OpenSubKey(_sRegApplication, _bWritable);
                retVal = _rkApplication != null;
            }
            catch
            {
                retVal = false;
            }
            _bAppOpen = retVal;

            return retVal;
        }

        /// <summary>
        /// Whether the application's root branch is open
        /// </summary>
        /// <remarks>
        /// This does not mean if a branch of that is open
        /// </remarks>
        public bool IsAppOpen
        {
            get { return _bAppOpen; }
        }

        /// <summary>
        /// Add a new, closed branch to a company/application branch
        /// </summary>
        /// <param name="Branch">The registry hive within the application</param>
        /// <remarks>
        /// This will add the branch to the currently open branch if one exists,
        /// otherwise to the root application branch.
        /// </remarks>
        public bool CreateBranch(string Branch)
        {
            bool retVal = false;

            // Needs an open application and write access; an empty or null name returns false
            // instead of creating a key at the parent level.
            if (_bAppOpen && _bWritable && Branch != "" && Branch != null)
            {
                try
                {
                    if (bBranchOpen)
                    {
                        // The created key handle is closed at once; the branch is left closed,
                        // matching the summary, and must be opened with OpenBranch.
                        _rkBranch.CreateSubKey(Branch).Close();
                    }
                    else
                    {
                        _rkApplication.CreateSubKey(Branch).Close();
                    }
                    retVal = true;
                }
                catch
                {
                    retVal = false;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Delete a close branch and its keys
        /// </summary>
        /// <param name="Branch">The hive to delete</param>
        /// <remarks>
        /// This will delete from the currently open branch if one exists,
        /// otherwise from the root application level.
        /// </remarks>
        public bool DeleteBranch(string Branch)
        {
            return DeleteBranch(Branch, false);
        }

        /// <summary>
        /// Delete a close branch and its keys
        /// </summary>
        /// <param name="Branch">The hive to delete</param>
        /// <param name="Recursive">Account for complex registry structure</param>
        /// <remarks>
        /// This will delete from the currently open branch if one exists,
        /// otherwise from the root application level.
        /// </remarks>
        public bool DeleteBranch(string Branch, bool Recursive)
        {
            bool retVal = false;

            // Unlike CreateBranch, failures here propagate to the caller through the bare rethrow,
            // which keeps the original stack trace.
            if (_bAppOpen && _bWritable && Branch != "" && Branch != null)
            {
                try
                {
                    if (Recursive)
                    {
                        if (bBranchOpen)
                        {
                            _rkBranch.DeleteSubKeyTree(Branch);
                        }
                        else
                        {
                            _rkApplication.DeleteSubKeyTree(Branch);
                        }
                        retVal = true;
                    }
                    else
                    {
                        if (bBranchOpen)
                        {
                            _rkBranch.DeleteSubKey(Branch);
                        }
                        else
                        {
                            _rkApplication.DeleteSubKey(Branch);
                        }
                        retVal = true;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Open a branch for active settings or its child branches
        /// </summary>
        /// <param name="Branch">The registry hive to open</param>
        /// <remarks>
        /// When opening a branch for child branches, if any are somehow open, they are closed.
        /// </remarks>
        public bool OpenBranch(string Branch)
        {
            // sOpened remembers the previous branch path so a relative name can be resolved
            // against it after that branch is closed.
            string sOpened = "";
            var loc = new StringBuilder();

            if (Branch != null)
            {
                // Trailing spaces and backslashes are trimmed, so "Settings\" and "Settings" open
                // the same branch.
                Branch = Branch.TrimEnd(new char[] { ' ', BrSep[0] });
            }

            // Any open branch is closed first, even when the new open fails, so after a failed
            // call no branch is open.
            if (bBranchOpen)
            {
                sOpened = _sBranch.Trim(new char[] { ' ', BrSep[0] });
                _rkBranch.Close();
                _rkBranch = null;
                _sBranch = "";
            }

            // A null, empty or lone-separator name yields "\" as the path, which is then passed to
            // OpenSubKey on the application key.
            if (Branch == null || Branch == "" || Branch == BrSep)
            {
                loc.Append(BrSep);
            }
            else if (Branch.Substring(0, 1) == BrSep)
            {
                loc.Append(Branch.Substring(1));
            }
            else
            {
                // A relative name is appended to the previous branch: with "A" open, "B" opens
                // "A\B"; with nothing open it opens "B".
                if (sOpened != "")
                {
                    loc.Append(sOpened);
                    loc.Append(BrSep);
                }
                loc.Append(Branch);
            }

            _sBranch = loc.ToString();
            // Opened with the current write flag, so toggling ReadOnly later does not change this
            // handle's access.
            _rkBranch = _rkApplication.OpenSubKey(_sBranch, _bWritable);
            if (_rkBranch != null)
            {
                bBranchOpen = true;
            }
            else
            {
                // OpenSubKey returns null for a missing key, and the branch state is cleared so
                // later calls fall back to the application key.
                bBranchOpen = false;
                _sBranch = "";
            }
            return bBranchOpen;
        }

        /// <summary>
        /// Name of the opened branch
        /// </summary>
        public string OpenedBranchName
        {
            get { return _sBranch; }
        }

        /// <summary>
        /// Whether a branch is open
        /// </summary>
        public bool BranchIsOpen
        {
            get { return bBranchOpen; }
        }

        /// <summary>
        /// Number of branches in the current open hive
        /// </summary>
        public int BranchCount
        {
            get
            {
                // Counts subkeys of the open branch, or of the application key when none is open;
                // zero also covers errors and a closed application.
                int retVal = 0;
                if (_bAppOpen)
                {
                    try
                    {
                        if (bBranchOpen)
                        {
                            retVal = _rkBranch.SubKeyCount;
                        }
                        else
                        {
                            retVal = _rkApplication.SubKeyCount;
                        }
                    }
                    catch
                    {
                        retVal = 0;
                    }
                }
                return retVal;
            }
        }

        /// <summary>
        /// Retrieves a list of branch names
        /// </summary>
        public string[] BranchNames()
        {
            // When the application is closed or the read fails, the result is a one-element array
            // holding an empty string, not an empty array, so callers should not count on its
            // length.
            string[] aBranches = new string[] { "" };

            if (_bAppOpen)
            {
                try
                {
                    if (bBranchOpen)
                    {
                        aBranches = _rkBranch.GetSubKeyNames();
                    }
                    else
                    {
                        aBranches = _rkApplication.GetSubKeyNames();
                    }
                }
                catch
                {
                }
            }
            return aBranches;
        }

        /// <summary>
        /// Registry key count
        /// </summary>
        public int KeyCount
        {
            // Counts values, not subkeys, despite the Key naming used in this class for registry
            // values.
            get
            {
                int retVal = 0;
                if (_bAppOpen)
                {
                    if (bBranchOpen)
                    {
                        try
                        {
                            retVal = _rkBranch.ValueCount;
                        }
                        catch
                        {
                            retVal = 0;
                        }
                    }
                    else
                    {
                        try
                        {
                            retVal = _rkApplication.ValueCount;
                        }
                        catch
                        {
                            retVal = 0;
                        }
                    }
                }
                return retVal;
            }
        }

        /// <summary>
        /// Retrieves list of registry key names
        /// </summary>
        public string[] KeyNames()
        {
            // Like BranchNames, failure yields a single empty-string element rather than an empty
            // array.
            string[] aKeys = new string[] { "" };

            if (_bAppOpen)
            {
                try
                {
                    if (bBranchOpen)
                    {
                        aKeys = _rkBranch.GetValueNames();
                    }
                    else
                    {
                        aKeys = _rkApplication.GetValueNames();
                    }
                }
                catch
                {
                }
            }

            return aKeys;
        }

        /// <summary>
        /// Writes or overwrites a REG_DWORD value in the open branch, or the application key when
        /// none is open. Errors are swallowed and reported as false.
        /// </summary>
        public bool CreateKey(string Key, int Value)
        {
            bool retVal = false;

            if (_bAppOpen && _bWritable && Key != "" && Key != null)
            {
                try
                {
                    if (bBranchOpen)
                    {
                        _rkBranch.SetValue(Key, Value, RegistryValueKind.DWord);
                        retVal = true;
                    }
                    else
                    {
                        _rkApplication.SetValue(Key, Value, RegistryValueKind.DWord);
                        retVal = true;
                    }
                }
                catch
                {
                    retVal = false;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Stored as REG_QWORD, so GetLongValue reads it back, while GetIntValue's int cast fails
        /// on it.
        /// </summary>
        public bool CreateKey(string Key, long Value)
        {
            bool retVal = false;

            if (_bAppOpen && _bWritable && Key != "" && Key != null)
            {
                try
                {
                    if (bBranchOpen)
                    {
                        _rkBranch.SetValue(Key, Value, RegistryValueKind.QWord);
                        retVal = true;
                    }
                    else
                    {
                        _rkApplication.SetValue(Key, Value, RegistryValueKind.QWord);
                        retVal = true;
                    }
                }
                catch
                {
                    retVal = false;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Stored as REG_MULTI_SZ; GetStringArrayValue returns it only when its runtime type is
        /// string[].
        /// </summary>
        public bool CreateKey(string Key, string[] Value)
        {
            bool retVal = false;

            if (_bAppOpen && _bWritable && Key != "" && Key != null)
            {
                try
                {
                    if (bBranchOpen)
                    {
                        _rkBranch.SetValue(Key, Value, RegistryValueKind.MultiString);
                        retVal = true;
                    }
                    else
                    {
                        _rkApplication.SetValue(Key, Value, RegistryValueKind.MultiString);
                        retVal = true;
                    }
                }
                catch
                {
                    retVal = false;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Stored as REG_SZ. A value that equals "not set" reads back as null through
        /// GetStringValue.
        /// </summary>
        public bool CreateKey(string Key, string Value)
        {
            bool retVal = false;

            if (_bAppOpen && _bWritable && Key != "" && Key != null)
            {
                try
                {
                    if (bBranchOpen)
                    {
                        _rkBranch.SetValue(Key, Value, RegistryValueKind.String);
                        retVal = true;
                    }
                    else
                    {
                        _rkApplication.SetValue(Key, Value, RegistryValueKind.String);
                        retVal = true;
                    }
                }
                catch
                {
                    retVal = false;
                }
            }

            return retVal;
        }

        /// <summary>
        /// A missing value or any other error returns false rather than throwing.
        /// </summary>
        public bool DeleteKey(string Key)
        {
            bool retVal = false;

            if (_bAppOpen && _bWritable && Key != "" && Key != null)
            {
                if (bBranchOpen)
                {
                    try
                    {
                        _rkBranch.DeleteValue(Key);
                        retVal = true;
                    }
                    catch
                    {
                        retVal = false;
                    }
                }
                else
                {
                    try
                    {
                        _rkApplication.DeleteValue(Key);
                        retVal = true;
                    }
                    catch
                    {
                        retVal = false;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Missing value, a closed application or a read error leave the kind as Unknown and return
        /// typeof(object); Binary and None also map to object.
        /// </summary>
        public Type ValueType(string Key)
        {
            RegistryValueKind VK = RegistryValueKind.Unknown;
            Type RetV = Type.GetType("System.Object");

            if (_bAppOpen)
            {
                try
                {
                    if (bBranchOpen)
                    {
                        VK = _rkBranch.GetValueKind(Key);
                    }
                    else
                    {
                        VK = _rkApplication.GetValueKind(Key);
                    }
                }
                catch
                {
                }
            }

            switch (VK)
            {
                case RegistryValueKind.DWord:
                    RetV = typeof(int);
                    break;
                // ExpandString is reported as string, but its stored text is returned expanded by
                // GetValue by default.
                case RegistryValueKind.ExpandString:
                    RetV = typeof(string);
                    break;
                case RegistryValueKind.MultiString:
                    RetV = typeof(string[]);
                    break;
                case RegistryValueKind.QWord:
                    RetV = typeof(long);
                    break;
                case RegistryValueKind.String:
                    RetV = typeof(string);
                    break;
            }
            return RetV;
        }

        public int GetIntValue(string Key)
        {
            // -12345 is the default for a missing value and is returned to the caller unchanged,
            // so it marks absence. Any read error, including a value of a different type, becomes
            // -1234 and then -1.
            int RetV = -12345;

            if (_bAppOpen)
            {
                try
                {
                    if (bBranchOpen)
                    {
                        RetV = (int)_rkBranch.GetValue(Key, -12345);
                    }
                    else
                    {
                        RetV = (int)_rkApplication.GetValue(Key, -12345);
                    }
                }
                catch
                {
                    RetV = -1234;
                }
            }
            // A stored value that really equals -1234 is also turned into -1.
            if (RetV == -1234)
            {
                RetV = -1;      // default in case it is just broken.
            }
            return RetV;
        }

        public long GetLongValue(string Key)
        {
            long RetV = -12345;

            if (_bAppOpen)
            {
                try
                {
                    if (bBranchOpen)
                    {
                        // Converted rather than unboxed, so a missing value gives -12345 and a
                        // REG_DWORD value is read as well as a REG_QWORD one.
                        RetV = Convert.ToInt64(_rkBranch.GetValue(Key, -12345));
                    }
                    else
                    {
                        RetV = Convert.ToInt64(_rkApplication.GetValue(Key, -12345));
                    }
                }
                catch
                {
                    RetV = -1234;
                }
            }
            if (RetV == -1234)
            {
                RetV = -1; // default in case it is just broken.
            }
            return RetV;
        }

        public string GetStringValue(string Key)
        {
            // "not set" is the marker for both missing and failed reads and becomes null, so null
            // covers a missing value, a read error and a stored value of "not set".
            string RetV = "not set";

            if (_bAppOpen)
            {
                try
                {
                    if (bBranchOpen)
                    {
                        RetV = (string)_rkBranch.GetValue(Key, "not set");
                    }
                    else
                    {
                        RetV = (string)_rkApplication.GetValue(Key, "not set");
                    }
                }
                catch
                {
                    RetV = "not set";
                }
            }
            if (RetV == "not set")
            {
                RetV = null;      // default in case it is just broken.
            }
            return RetV;
        }

        public string[] GetStringArrayValue(string Key)
        {
            object RetV = "not set";
            string[] aValues = null;

            if (_bAppOpen)
            {
                try
                {
                    if (bBranchOpen)
                    {
                        RetV = _rkBranch.GetValue(Key, "not set");
                    }
                    else
                    {
                        RetV = _rkApplication.GetValue(Key, "not set");
                    }
                }
                catch
                {
                    RetV = "not set";
                }
            }
            // Only a true string[] is returned; the marker string, another value type or a null
            // all give null.
            if (RetV == null)
            {
                aValues = null;
            }
            else if (RetV.GetType() != Type.GetType("System.String[]"))
            {
                aValues = null;
            }
            else
            {
                aValues = (string[])RetV;
            }
            return aValues;
        }

        /// <summary>
        /// Closes the currently open branch.
        /// </summary>
        public void CloseBranch()
        {
            // Clears the branch state so later reads and writes target the application key again.
            if (_rkBranch != null)
            {
                _rkBranch.Close();
                _rkBranch = null;
                _sBranch = "";
                bBranchOpen = false;
            }
        }

        /// <summary>
        /// Closes the registry.
        /// </summary>
        public void Close()
        {
            // Any open branch is closed first, so a later Open starts at the application key.
            CloseBranch();
            if (_rkApplication != null)
            {
                _rkApplication.Close();
                _rkApplication = null;
                _bAppOpen = false;
            }
        }

        /// <summary>
        /// The finalizer closes only the root hive key; application and branch handles are not
        /// released here, so callers should use Close and CloseBranch.
        /// </summary>
        ~AppRegistry()
        {
            if (_rkRoot != null)
            {
                _rkRoot.Close();
                _rkRoot = null;
            }
        }
    }
}
