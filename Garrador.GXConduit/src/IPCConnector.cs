using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;




namespace Garrador.GXConduit
{
    /// <summary>
    /// Opens a client IPC channel and holds a remoting proxy to the object the running client
    /// publishes. Callers use SharedObject once EstablishConnection has returned true.
    /// </summary>
    public class IPCConnector
    {
        private const string _IPC_NAME = "GXChannel1";
        private const string _OBJECT_URI = "Server";

        // Private data members
        private IpcClientChannel _ipcChannel = null;
        private IIPCSharedObject _ipcSharedObject = null;


        // Destructor - closes the IPC connection if open
        ~IPCConnector() 
        {
            CloseConnection();
        }

        // This is a public method used to open the connection to the running client
        public bool EstablishConnection() 
        {
            return EstablishConnection(PublishedChannel());
        }

        /// <summary>
        /// The channel the running client publishes, "GXChannel" + its process id. The client is
        /// found by its process name, or under Mono, which names every Mono program "mono-sgen",
        /// by its command line; without a running client, GXChannel1.
        /// </summary>
        public static string PublishedChannel()
        {
            foreach (Process p in Process.GetProcesses())
            {
                try
                {
                    string cmdline = "/proc/" + p.Id + "/cmdline";
                    if (p.ProcessName == "IvueGX" || (p.ProcessName.StartsWith("mono") && File.Exists(cmdline) && File.ReadAllText(cmdline).Contains("IvueGX.exe")))
                        return "GXChannel" + p.Id;
                }
                catch (Exception) { }   // the process has ended
            }
            return _IPC_NAME;
        }

        public bool EstablishConnection(string ipcChannelName)
        {
            try
            {
                string path = String.Format("ipc://GXChannel" + "{0}/" + _OBJECT_URI, ipcChannelName.Replace("GXChannel", ""));

                // A retry releases the channel of the call before. The channel has no name, so that
                // more than one can be registered in the process.
                CloseConnection();
                _ipcChannel = new IpcClientChannel(new Dictionary<string, object> { { "name", "" } }, null);
                ChannelServices.RegisterChannel(_ipcChannel, Type.GetType("Mono.Runtime") == null);

                // Activator.GetObject only builds a proxy and does not contact the server. A true
                // result does not mean the client is running. An unreachable server shows up as an
                // exception on the first call made through SharedObject.
                _ipcSharedObject = (IIPCSharedObject) Activator.GetObject(typeof(IIPCSharedObject),
                                                                 path);
                return true;
            }
            catch (Exception)
            {
                // Any failure is reported as false and the exception is discarded.
                return false;
            }
        }

        public IIPCSharedObject SharedObject {
            get { return _ipcSharedObject; }
        }



        // This is a public method used to close the connection.
        public void CloseConnection()
        {
            if (_ipcChannel != null)
            {
                try
                {
                    // The reference is cleared only after unregistering succeeds. If it throws,
                    // the channel stays referenced and a later call tries again.
                    ChannelServices.UnregisterChannel(_ipcChannel);
                    _ipcChannel = null;
                }
                catch
                {
                    // Not much we can do really.
                }
            }
        }



    }
}
