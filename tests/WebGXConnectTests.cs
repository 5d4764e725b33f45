/*
 * Exercises the link-handling program end to end: parsing link text into LinkInfo, length-prefixed
 * strings over a real named pipe, handing a link to the private send path, the pipe server's
 * receive loop, and registering and unregistering the link handler from the live window. Private
 * members are reached by reflection, since the tests drive the same code paths the program uses.
 * Every test shares the Registry collection, so each one sees only the private registry folder
 * that TestRegistry sets up and none of them run at the same time.
 */
using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xunit;
using webGXConnect;
using WebGX = webGXConnect.webGXConnect;

namespace GX.Tests
{
    [Collection("Registry")]
    public class WebGXConnectTests
    {
        /// <summary>
        /// Carries two indexes, and the "%20" in NAME must come back as a space once parsed.
        /// </summary>
        const string FSLink = "IvueGX:command=FS&appid=12&ACCOUNT=1001&NAME=Smith%20John";

        public WebGXConnectTests()
        {
            TestRegistry.Use();
        }

        /// <summary>
        /// Looks up a non-public instance method by name; a wrong name makes GetMethod return null,
        /// and exceptions thrown inside the method arrive wrapped in TargetInvocationException.
        /// </summary>
        static void CallPrivate(WebGX wgx, string method, params object[] args)
        {
            typeof(WebGX).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(wgx, args);
        }

        [Fact]
        public void LinkInfo_ParsesLinksAndIgnoresAnyOtherText()
        {
            LinkInfo full = new LinkInfo(FSLink);
            Assert.Equal("FS", full.command);
            Assert.Equal(12, full.AppId);
            Assert.Equal(new[] { "ACCOUNT=1001", "NAME=Smith John" }, full.Indexes.Select(i => i.Key + "=" + i.Value));

            LinkInfo close = new LinkInfo("IvueGX://command=cc&appid=0/");
            // The lower-case "cc" comes back upper-cased, and the "//" and trailing "/" around the
            // query are accepted.
            Assert.Equal("CC", close.command);
            Assert.Equal(0, close.AppId);
            Assert.Empty(close.Indexes);

            // Bad input of any kind is not thrown on: no command, a non-numeric appid, an index
            // without "=", or null all give the empty defaults.
            foreach (string text in new[] { "EXIT", "IvueGX:", "IvueGX:command=FS", "IvueGX:command=FS&appid=x&A=1", "IvueGX:command=FS&appid=1&broken", null })
            {
                LinkInfo other = new LinkInfo(text);
                Assert.Equal("", other.command);
                Assert.Equal(0, other.AppId);
                Assert.Empty(other.Indexes);
            }
        }

        [Fact]
        public void StreamString_FramesWholeStringsOverThePipe()
        {
            string name = "gxtest_" + Guid.NewGuid().ToString("N");
            using (NamedPipeServerStream server = new NamedPipeServerStream(name, PipeDirection.InOut, 1))
            using (NamedPipeClientStream client = new NamedPipeClientStream(".", name, PipeDirection.InOut))
            {
                // WaitForConnection blocks until a client arrives, so the client has to connect
                // from another thread, with a 4-second limit.
                Thread connect = new Thread(() => client.Connect(4000));
                connect.Start();
                server.WaitForConnection();
                connect.Join();

                // 70000 'x' plus a two-byte "é" makes 70002 UTF-8 bytes against 70001 chars, so
                // the length prefix must count bytes, not chars.
                string longText = new string('x', 70000) + "é";
                new StreamString(server).WriteString(longText);
                // An empty string is sent as a zero length with no body and reads back as "".
                new StreamString(server).WriteString("");
                StreamString clientSide = new StreamString(client);
                Assert.Equal(longText, clientSide.ReadString());
                Assert.Equal("", clientSide.ReadString());

                clientSide.WriteString(FSLink);
                Assert.Equal(FSLink, new StreamString(server).ReadString());

                client.Close();
                // Once the client closes, the read hits the end of the stream and also yields "",
                // just as an empty message does.
                Assert.Equal("", new StreamString(server).ReadString());
            }
        }

        [Fact]
        public void Link_IsParsedAndHandedToGXConnect_WhichReportsItsOwnError()
        {
            List<string> log = new List<string>();
            WebGX wgx = new WebGX();
            wgx.guiEnabled = true;
            wgx.InfoMessage += (s, m) => log.Add(m);

            CallPrivate(wgx, "SendMessageToIvueGX", FSLink);

            // The first three info messages are the command, the app id and "2".
            Assert.Equal(new[] { "FS", "12", "2" }, log.Take(3));
            // The private registry folder has no key for the connection, so the attempt reports
            // the open failure.
            Assert.Equal("attempt to connect to IvueGX failed : Registry key failed to open.", log.Last());

            // the window's EXIT is no link and reaches no IvueGX; a link that no server takes is reported
            log.Clear();
            CallPrivate(wgx, "SendMessageToIvueGX", "EXIT");
            Assert.DoesNotContain(log, m => m.StartsWith("attempt"));
            // A fresh random pipe name has no server listening, so SendRequest can only report an
            // ERROR.
            typeof(WebGX).GetField("_pipeName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(wgx, "gxtest_" + Guid.NewGuid().ToString("N"));
            wgx.SendRequest(FSLink);
            Assert.StartsWith("ERROR", log.Last());
        }

        [Fact]
        public void PipeServer_ReceivesALinkAndEndsOnExit()
        {
            List<string> received = new List<string>();
            WebGX wgx = new WebGX();
            // GXMessage is raised on the server thread, so the list is locked against the polling
            // reads.
            wgx.GXMessage += (s, m) => { lock (received) received.Add(m); };

            CallPrivate(wgx, "SetupServer");
            wgx.SendRequest(FSLink);
            WaitFor(() => received.Count == 1);
            Thread.Sleep(2000); // the server thread goes back to waiting for the next client
            // Set before EXIT is sent, so the server loop stops after delivering it; EXIT still
            // reaches GXMessage.
            wgx.bExitThreads = true;
            wgx.SendRequest("EXIT");
            WaitFor(() => received.Count == 2);

            Assert.Equal(new[] { FSLink, "EXIT" }, received);
        }

        static void WaitFor(Func<bool> condition)
        {
            // Polls at most 200 times 50 ms, about 10 seconds, then returns without failing; the
            // caller's assertions report a timeout.
            for (int i = 0; i < 200 && !condition(); i++)
            {
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void Window_RegistersUnRegistersAndCloses()
        {
            // The program runs from its own Main in a second application domain, so that its
            // entry assembly, and so the registered command, is webGXConnect.exe. The test host's
            // command line has more than one argument, so its Load does not check the
            // registration and leaves the Register button hidden: the test calls its handler.
            string exe = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "webGXConnect.exe");
            // ApplicationBase is the test folder so the program's assemblies resolve there;
            // MONO_REGISTRY_PATH is process-wide, so the program writes the same private registry.
            AppDomain domain = AppDomain.CreateDomain("webGXConnect", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            // ExecuteAssembly blocks until the program's Main returns; WinForms needs the STA
            // thread.
            Thread program = new Thread(() => domain.ExecuteAssembly(exe));
            program.SetApartmentState(ApartmentState.STA);
            program.Start();
            // Read sets "text" only once the window exists with a handle, so this waits for the
            // form to be up.
            WaitFor(() => { domain.DoCallBack(Window.Read); return domain.GetData("text") != null; });

            domain.DoCallBack(Window.Register);
            Assert.Contains("Registered successfully.", (string)domain.GetData("log"));
            Assert.Equal("UnRegister", domain.GetData("text"));
            Assert.Equal("\"" + exe + "\" \"%1\"", Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"IvueGX\shell\open\command").GetValue(""));

            // The same button toggles, so a second click removes the whole IvueGX key.
            domain.DoCallBack(Window.Register);
            Assert.Contains("UnRegistered successfully.", (string)domain.GetData("log"));
            Assert.Equal("Register", domain.GetData("text"));
            Assert.Null(Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("IvueGX"));

            domain.DoCallBack(Window.Close);
            Assert.True(program.Join(20000));
            AppDomain.Unload(domain);
        }

        // Runs inside the program's domain, on its window's thread.
        static class Window
        {
            /// <summary>
            /// Invoke runs the action on the window's thread and waits; the console text and button
            /// caption are then copied into this domain's data for the test's GetData calls.
            /// </summary>
            static void OnWindow(Action<System.Windows.Forms.Form> action)
            {
                System.Windows.Forms.Form form = System.Windows.Forms.Application.OpenForms["frmMain"];
                if (form != null && form.IsHandleCreated)
                {
                    form.Invoke(new Action(() =>
                    {
                        action(form);
                        AppDomain.CurrentDomain.SetData("log", form.Controls["txtConsole"].Text);
                        AppDomain.CurrentDomain.SetData("text", form.Controls["btnRegister"].Text);
                    }));
                }
            }

            public static void Read()
            {
                OnWindow(form => { });
            }

            public static void Register()
            {
                OnWindow(form => form.GetType().GetMethod("btnRegister_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty }));
            }

            public static void Close()
            {
                System.Windows.Forms.Form form = System.Windows.Forms.Application.OpenForms["frmMain"];
                // BeginInvoke queues the click and returns at once, and the test then waits on the
                // program thread's Join.
                form.BeginInvoke(new Action(() => ((System.Windows.Forms.Button)form.Controls["btnClose"]).PerformClick()));
            }
        }
    }
}
