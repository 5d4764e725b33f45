/*
 * Exposes a COM class that can be created by its ProgId, whose every method passes its arguments
 * unchanged to a .NET remoting proxy for an object in another process and returns that object's
 * answer. The constructor registers an IPC client channel and builds the proxy once. Every later
 * call travels over that channel, so results and exceptions come from the server side. IConnector
 * is the COM-facing contract and IIPCSharedObject the remoted one. Both declare the same members
 * in the same order, so a member added to one must be added to the other and forwarded in
 * Connector.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Drawing;
using System.Collections.Generic;

namespace Garrador.GXConduit
{
    /// <summary>
    /// Being IUnknown-based, COM callers reach these members through vtable slots in declaration
    /// order, so inserting or reordering members breaks COM clients already built against it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("AFCEAB61-CDB5-40cd-9EE7-575E6ECFBF51")]
    public interface IConnector
    {
        int Connect(string providerUrl, string domain, string uid, string pwd);
        void CloseProgram();
        void SetProperty(int propId, Object propValue);
        Object GetProperty(int propId);
        int SetApplication(int id);
        int OpenFolder(int folderId, int pagesetId);
        int SelectPage(int subfolderId, int pageNum);
        void ClearFolderViewer();
        void PutIndexValue(string indexName, string indexValue);
        void ExecuteSearch();
        void ResetSearch();
        void SetWindowState(int window, int state);
        void SetWindowPos(int window, int x, int y);
        void SetWindowSize(int window, int w, int h);
        int GetWindowState(int window);
        Point GetWindowPos(int window);
        Size GetWindowSize(int window);
        int SelectDocument(String key, String value);

        int[] FIDSearch(Dictionary<string, string> dict, bool caseSensitive);
        bool IsConnected();
        void PerformAction(int actionId, object actionValue);
        bool IsSessionStillValid();

    }

    /// <summary>
    /// This is the type the remoting proxy is cast to, so the server object must implement it.
    /// Point, Size and Dictionary values cross the channel by serialization, so callers work on
    /// copies, not shared instances.
    /// </summary>
    public interface IIPCSharedObject
    {
        int Connect(string providerUrl, string domain, string uid, string pwd);
        void CloseProgram();
        void SetProperty(int propId, Object propValue);
        Object GetProperty(int propId);
        int SetApplication(int id);
        int OpenFolder(int folderId, int pagesetId);
        int SelectPage(int subfolderId, int pageNum);
        void ClearFolderViewer();
        void PutIndexValue(string indexName, string indexValue);
        void ExecuteSearch();
        void ResetSearch();
        void SetWindowState(int window, int state);
        void SetWindowPos(int window, int x, int y);
        void SetWindowSize(int window, int w, int h);
        int GetWindowState(int window);
        Point GetWindowPos(int window);
        Size GetWindowSize(int window);
        int SelectDocument(String key, String value);
        
        int[] FIDSearch(Dictionary<string, string> dict, bool caseSensitive);
        bool IsConnected();
        void PerformAction(int actionId, object actionValue);
        bool IsSessionStillValid();

    }

    /// <summary>
    /// With no class interface generated, COM clients see only the IConnector members.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("GXConduit.Connector")]
    [Guid("55f6b208-9800-4f4f-a94a-5d3b6dd64290")]
    [ComVisible(true)]
    public class Connector : IConnector
    {
        /// <summary>
        /// Set once in the constructor and never replaced. If the server process is restarted under
        /// a new process id, this proxy still targets the old channel name, so a fresh Connector
        /// must be created to reach it.
        /// </summary>
        private IIPCSharedObject _ipcSharedObject;

        // Add an constructor
        public Connector()
        {
            // A channel is registered each time a Connector is created, and nothing in this class
            // unregisters it. It has no name, so that a second Connector can register its own.
            IpcClientChannel ipcChannel = new IpcClientChannel(new Dictionary<string, object> { { "name", "" } }, null);
            // The second argument turns on channel security everywhere except under Mono, where
            // Type.GetType("Mono.Runtime") finds a type and the comparison yields false.
            ChannelServices.RegisterChannel(ipcChannel, Type.GetType("Mono.Runtime") == null);

            // The address is the channel of the running client (GXChannel1 when none runs). GetObject
            // makes no contact here. A missing server surfaces as a remoting exception from
            // whichever method is called first, not from the constructor.
            _ipcSharedObject = (IIPCSharedObject) Activator.GetObject(typeof(IIPCSharedObject),
                                                              "ipc://" + IPCConnector.PublishedChannel() + "/Server");
        }

        /// <summary>
        /// The returned code is whatever the server object produces; nothing here interprets it.
        /// </summary>
        public int Connect(string providerUrl, string domain, string uid, string pwd)
        {
            return _ipcSharedObject.Connect(providerUrl, domain, uid, pwd);
        }

        public void CloseProgram()
        {
            _ipcSharedObject.CloseProgram();
        }

        public void SetProperty(int propId, Object propValue)
        {
            _ipcSharedObject.SetProperty(propId, propValue);
        }

        public Object GetProperty(int propId)
        {
            return _ipcSharedObject.GetProperty(propId);
        }

        public int SetApplication(int id)
        {
            return _ipcSharedObject.SetApplication(id);
        }

        public int OpenFolder(int folderId, int pagesetId)
        {
            return _ipcSharedObject.OpenFolder(folderId, pagesetId);
        }

        public int SelectPage(int subfolderId, int pageNum)
        {
            return _ipcSharedObject.SelectPage(subfolderId, pageNum);
        }

        public void ClearFolderViewer()
        {
            _ipcSharedObject.ClearFolderViewer();
        }

        public void PutIndexValue(string indexName, string indexValue)
        {
            _ipcSharedObject.PutIndexValue(indexName, indexValue);
        }

        public void ExecuteSearch()
        {
            _ipcSharedObject.ExecuteSearch();
        }

        public void ResetSearch()
        {
            _ipcSharedObject.ResetSearch();
        }

        public void SetWindowState(int window, int state)
        {
            _ipcSharedObject.SetWindowState(window, state);
        }
        
        public void SetWindowPos(int window, int x, int y)
        {
            _ipcSharedObject.SetWindowPos(window, x, y);
        }

        public void SetWindowSize(int window, int w, int h)
        {
            _ipcSharedObject.SetWindowSize(window, w, h);
        }

        public int GetWindowState(int window)
        {
            return _ipcSharedObject.GetWindowState(window);
        }

        public Point GetWindowPos(int window)
        {
            return _ipcSharedObject.GetWindowPos(window);
        }

        public Size GetWindowSize(int window)
        {
            return _ipcSharedObject.GetWindowSize(window);
        }

        public int SelectDocument(String key, String value)
        {
            return _ipcSharedObject.SelectDocument(key, value);
        }

        public int[] FIDSearch(Dictionary<string, string> dict, bool caseSensitive)
        {
            return _ipcSharedObject.FIDSearch(dict, caseSensitive);
        }

        /// <summary>
        /// The answer comes from the server. If that process cannot be reached, this throws a
        /// remoting exception instead of returning false.
        /// </summary>
        public bool IsConnected() {
          return _ipcSharedObject.IsConnected();
        }

        public void PerformAction(int actionId, object actionValue)
        {
            _ipcSharedObject.PerformAction(actionId, actionValue);
        }

        /// <summary>
        /// As with IsConnected, an unreachable server shows up as an exception, not as a false
        /// result.
        /// </summary>
        public bool IsSessionStillValid()
        {
            return _ipcSharedObject.IsSessionStillValid();
        }
    }

}
