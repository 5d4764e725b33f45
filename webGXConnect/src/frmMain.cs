/*
 * Main window that shows a timestamped log of messages raised by the shared webGXConnect. It
 * offers registering or unregistering the protocol handler, closing, and ending all instances.
 * Loading subscribes the log to both message events. Closing unsubscribes and tells the pipe
 * server thread to stop.
 */
using System;
using System.Text;
using System.Windows.Forms;

using Microsoft.Win32;


namespace webGXConnect
{
    public partial class frmMain : Form
    {
        public frmMain()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            Boolean bIvueWebProtocolRegistered = false;

            Program.webGXConnect.InfoMessage += new MessageEventHandler(InfoMessage);
            Program.webGXConnect.GXMessage += new MessageEventHandler(InfoMessage);

            // guiEnabled gates the InfoMessage output of webGXConnect. It is true here unless
            // exactly one argument was passed.
            if (Program.webGXConnect.ParmsCount != 2)
            {
                Program.webGXConnect.guiEnabled = true;
            }
            else
            {
                Program.webGXConnect.guiEnabled = false;
            }

            // Registration status and this instance's role are reported only when the program
            // started without arguments.
            if (Environment.GetCommandLineArgs().Length < 2)
            {
                bIvueWebProtocolRegistered = Program.webGXConnect.CheckRegistration(true);

                // Changing the registry entry is offered only to an elevated process; otherwise
                // the button stays disabled and hidden.
                if (Program.webGXConnect.IsElevated)
                {
                    btnRegister.Enabled = true;
                    btnRegister.Visible = true;
                    if (bIvueWebProtocolRegistered)
                    {
                        btnRegister.Text = "UnRegister";
                    }
                    else
                    {
                        btnRegister.Text = "Register";
                    }
                }

                if (Program.webGXConnect.isServer)
                {
                    outputMessage("I am the server.");
                }
                else
                {
                    outputMessage("I am not the server.");
                }

            }

        }

        public void InfoMessage(Object sender, String message)
        {
            outputMessage(message);
        }

        /// <summary>
        /// Each line is the current time as MM/dd/yyyy HH:mm:ss with a trailing space, then one
        /// more space, so two spaces separate the time from the message.
        /// </summary>
        void outputMessage(string message)
        {
            StringBuilder sbMessage;

            sbMessage = new StringBuilder("");

            sbMessage.AppendFormat("{0:MM/dd/yyyy HH:mm:ss} ", DateTime.Now);
            sbMessage.Append(" ");

            sbMessage.Append(message);

            if (txtConsole != null)
            {
                // Messages may be raised on the pipe server thread, so the append goes through the
                // InvokeRequired extension to run on the UI thread.
                txtConsole.InvokeRequired(c =>
                {
                    c.AppendText(sbMessage.ToString());
                    c.AppendText(Environment.NewLine);
                });
            }
        }

        void outputCR()
        {
            StringBuilder sbMessage;

            sbMessage = new StringBuilder("");

            if (txtConsole != null)
            {
                txtConsole.InvokeRequired(c =>
                {
                    c.AppendText(Environment.NewLine);
                });
            }
        }

        /// <summary>
        /// Toggles the registration. A correct registration is removed; anything else, whether
        /// missing or pointing at another executable, is rewritten for this one. Status is then
        /// rechecked with output suppressed to set the button label.
        /// </summary>
        private void btnRegister_Click(object sender, EventArgs e)
        {
            Boolean bIvueWebProtocolRegistered;
            bIvueWebProtocolRegistered = Program.webGXConnect.CheckRegistration(false);

            if (bIvueWebProtocolRegistered)
            {
                Program.webGXConnect.updateRegistry(false);
            }
            else
            {
                Program.webGXConnect.updateRegistry(true);
            }

            bIvueWebProtocolRegistered = Program.webGXConnect.CheckRegistration(false);

            if (bIvueWebProtocolRegistered)
            {
                btnRegister.Text = "UnRegister";
            }
            else
            {
                btnRegister.Text = "Register";
            }

            // Repaints the button at once so the new label shows before the handler returns.
            btnRegister.Update();

            outputCR();

        }



        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Removing a newly created delegate works because delegate equality compares target and
        /// method. After the exit flag is set, sending EXIT through the pipe wakes a server thread
        /// blocked waiting for a connection, so it can see the flag and leave its loop.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            Program.webGXConnect.InfoMessage -= new MessageEventHandler(InfoMessage);
            Program.webGXConnect.GXMessage -= new MessageEventHandler(InfoMessage);
            Program.webGXConnect.bExitThreads = true;
            Program.webGXConnect.SendRequest("EXIT");
        }

        /// <summary>
        /// Kills every other instance of this application and then this process.
        /// </summary>
        private void btnEndAll_Click(object sender, EventArgs e)
        {
            Program.webGXConnect.EndAll_webGXConnects();
        }
    }
}
