//===========================================================================
//
//                           IPCSharedObject
//
//  Provides IPC methods that provide methods to allow both Conduit and
//  Windows Applications to interact with our compiled module in real time.
//
//===========================================================================


using System;
using System.Drawing;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Services;

namespace IvueGX
{
	#region RemoteObject

		/// <summary>
		/// Remoting singleton served over the IPC channel; each call arrives on a remoting worker
		/// thread, so anything that touches the main form is marshalled onto the UI thread.
		/// </summary>
		public class IPCSharedObject : MarshalByRefObject,
                                        Garrador.GXConduit.IIPCSharedObject
		{
			#region IIPCSharedObject Members

				/// <summary>
				/// BeginInvoke posts the call to the UI thread and EndInvoke blocks this remoting
				/// thread until it finishes, returning its result and rethrowing any exception it
				/// raised.
				/// </summary>
				public int Connect(string providerUrl, string domain, string uid, string pwd)
				{
						// The argument array must match the delegate's parameter order and types,
						// or the call fails only when it runs on the UI thread.
						IAsyncResult result = FormMain.Instance.BeginInvoke(new FormMain.FireConnectProvider(
																			FormMain.Instance.InternalConnectProvider),
																			new object[] {providerUrl, domain, uid, pwd});
						// The cast assumes the delegate returns an int; a different return type
						// throws InvalidCastException here, in the caller's thread.
						return (int)FormMain.Instance.EndInvoke(result);
				}

				public void CloseProgram()
				{
						IAsyncResult result = FormMain.Instance.BeginInvoke(new FormMain.FireCloseProgram(
														FormMain.Instance.InternalCloseProgram));
						FormMain.Instance.EndInvoke(result);
				}

				public void SetProperty(int propId, object propValue)
				{
						IAsyncResult result = FormMain.Instance.BeginInvoke(new FormMain.FireSetProperty(
															FormMain.Instance.InternalSetProperty),
															new object[] { propId, propValue});
						FormMain.Instance.EndInvoke(result);
				}

				/// <summary>
				/// Runs directly on the remoting thread, not through BeginInvoke, so whatever it
				/// reads is read off the UI thread.
				/// </summary>
				public object GetProperty(int propId)
				{
						return FormMain.Instance.InternalGetProperty(propId);
				}

				public int SetApplication(int id)
				{
						IAsyncResult result = FormMain.Instance.BeginInvoke(new FormMain.FireSetApplication(
															FormMain.Instance.InternalSetApplication),
															new object[] { id });
						return (int)FormMain.Instance.EndInvoke(result);
				}

				public int OpenFolder(int folderId, int pagesetId)
				{
						IAsyncResult result = FormMain.Instance.BeginInvoke(new FormMain.FireOpenFolder(
															FormMain.Instance.InternalOpenFolder),
															new object[] { folderId, pagesetId });
						return (int)FormMain.Instance.EndInvoke(result);
				}

				public int SelectPage(int subfolderId, int pageNum)
				{
						IAsyncResult result = FormMain.Instance.BeginInvoke(new FormMain.FireSelectPage(
															FormMain.Instance.InternalSelectPage),
															new object[] { subfolderId, pageNum});
						return (int)FormMain.Instance.EndInvoke(result);
				}

				public void ClearFolderViewer()
				{
						IAsyncResult result = FormMain.Instance.BeginInvoke(new FormMain.FireClearFolderViewer(
															FormMain.Instance.InternalClearFolderViewer));
						FormMain.Instance.EndInvoke(result);
				}

				public void PutIndexValue(string indexName, string indexValue)
				{
						IAsyncResult result = FormMain.Instance.BeginInvoke(new FormMain.FirePutIndexValue(
															FormMain.Instance.InternalPutIndexValue),
															new object[]{indexName, indexValue}
															);
						FormMain.Instance.EndInvoke(result);
				}

				public void ExecuteSearch()
				{
						IAsyncResult result = FormMain.Instance.BeginInvoke(new FormMain.FireExecuteSearch(
															FormMain.Instance.InternalExecuteSearch)
															);
						FormMain.Instance.EndInvoke(result);
				}

				public void ResetSearch()
				{
						IAsyncResult result = FormMain.Instance.BeginInvoke(new FormMain.FireResetSearch(
															FormMain.Instance.InternalResetSearch)
															);
						FormMain.Instance.EndInvoke(result);
				}

				public void SetWindowState(int window, int state)
				{
						IAsyncResult result = FormMain.Instance.BeginInvoke(new FormMain.FireSetWindowState(
																FormMain.Instance.InternalSetWindowState),
																new object[] { window, state });
						FormMain.Instance.EndInvoke(result);
				}

				/// <summary>
				/// Called directly on the remoting thread, like the other getters.
				/// </summary>
				public int GetWindowState(int window)
				{
						return FormMain.Instance.InternalGetWindowState(window);
				}

				public void SetWindowPos(int window, int x, int y)
				{
						IAsyncResult result = FormMain.Instance.BeginInvoke(new FormMain.FireSetWindowPos(
																FormMain.Instance.InternalSetWindowPos),
																new object[] {window, x, y});
						FormMain.Instance.EndInvoke(result);
				}

				public Point GetWindowPos(int window)
				{
						return FormMain.Instance.InternalGetWindowPos(window);
				}

				public void SetWindowSize(int window, int w, int h)
				{
						IAsyncResult result = FormMain.Instance.BeginInvoke(new FormMain.FireSetWindowSize(
																FormMain.Instance.InternalSetWindowSize),
																new object[] {window, w, h});
						FormMain.Instance.EndInvoke(result);
				}

				public Size GetWindowSize(int window)
				{
						return FormMain.Instance.InternalGetWindowSize(window);
				}

				public int SelectDocument(string key, string value)
				{
						IAsyncResult result = FormMain.Instance.BeginInvoke(new FormMain.FireSelectDocument(
															FormMain.Instance.InternalSelectDocument),
															new object[] { key, value });
						return (int)FormMain.Instance.EndInvoke(result);
				}

				/// <summary>
				/// The dictionary is sent across the remoting boundary, so its keys and values must
				/// be serializable.
				/// </summary>
				public int[] FIDSearch(System.Collections.Generic.Dictionary<string, string> dict, bool caseSensitive)
				{
						IAsyncResult result = FormMain.Instance.BeginInvoke(new FormMain.FireFIDSearch(FormMain.Instance.InternalFIDSearch),
															new object[] { dict, caseSensitive });
						// The delegate must return an int array; a null result passes through the
						// cast unchanged.
						return (int[])FormMain.Instance.EndInvoke(result);
				}

				public bool IsConnected()
				{
						return FormMain.Instance.InternalIsConnected();
				}

				/// <summary>
				/// Part of the interface contract; it accepts any arguments and does nothing.
				/// </summary>
				public void PerformAction(int actionId, object actionValue)
				{
						// not used

				}

				public bool IsSessionStillValid()
				{
						return FormMain.Instance.InternalIsSessionStillValid();
				}

			#endregion

		}
		#endregion

		#region RemoteServices
		/// <summary>
		/// Handles the creation of the remoting services.  This is a static class.
		/// </summary>
		internal class RemotingServices
		{
			/// <summary>
			/// Registers the IPC server channel and the singleton service, and returns the channel
			/// URI that clients use to reach it.
			/// </summary>
			public static string CreateIPCServerChannel()
			{
				try
				{
					// Use the process ID in constructing the channel to lessen the chance that we are
					// stepping on another instance of this program.
					int procID = System.Diagnostics.Process.GetCurrentProcess().Id;

					// Channel properties are passed in a dictionary so that exclusiveAddressUse
					// can be set, which the port-name-only constructor does not allow.
					System.Collections.IDictionary channelProperties = new System.Collections.Hashtable();
					// A port name that includes the process ID lets several instances run at once,
					// each on its own pipe.
					channelProperties["portName"] = "GXChannel" + procID.ToString();
					// A pipe of that name made by another process first makes the channel fail
					// instead of sharing it with that process.
					channelProperties["exclusiveAddressUse"] = true;

					// Create an IPC server channel with a null sink provider and the corrsponding security descriptor
					// (Mono lacks that constructor, so it is named only inside the lambda, and refuses a secured
					// channel, so Mono gets the two-argument one).
					bool mono = Type.GetType("Mono.Runtime") != null;
					Func<IpcServerChannel> secured = () => new IpcServerChannel(channelProperties, null, null);
					IpcServerChannel ipcChannel = mono ? new IpcServerChannel(channelProperties, null) : secured();

					// The second argument turns on channel security, so clients must register
					// their channel with a matching security setting.
					ChannelServices.RegisterChannel(ipcChannel, !mono);

					// The object URI "Server" is appended to the channel URI; clients connect to
					// the returned URI followed by "/Server".
					RemotingConfiguration.RegisterWellKnownServiceType(
						typeof(IPCSharedObject),
						"Server",
						WellKnownObjectMode.Singleton);

					// Return the channel uri we just created.  THis way the client can find
					// us based on the procID and port name.
					return ipcChannel.GetChannelUri();
				}
				catch
				{
					// Rethrowing with a bare throw keeps the original stack trace, so a failure
					// here reaches the caller unchanged.
					throw;
				}
			}
		}

	#endregion
}
