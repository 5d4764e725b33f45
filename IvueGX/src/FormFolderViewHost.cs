/*
 * Hosts a folder view control in a form and reports the form's close requests, activation, moves
 * and resizes through the single OnNotify event. WndProc catches the system close command and
 * passes it on as a notification instead of closing, which leaves closing to subscribers. The
 * Activated, LocationChanged and SizeChanged handlers, wired in the designer, pass on the other
 * events. Each notification carries a NotifyEventType, plus the new Location or Size as
 * EventObject for moves and resizes.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Garrador.XUI.Folder;

namespace IvueGX
{
    #region Arguments

    /// <summary>
    /// Event data filled in by FormFolderViewHost; the setters are internal, so only this assembly
    /// can set them.
    /// </summary>
    public class NotifyEventArgs : EventArgs
    {
        #region Public Properties

        public NotifyEventType EventType { get; internal set; }
        public Object EventObject { get; internal set; }

        #endregion
    }

    public enum NotifyEventType { FormClose, FormActivated, FormMoved, FormSized }

    #endregion

    public partial class FormFolderViewHost : Form
    {
        #region Events

        public delegate void NotifyHandler(object sender, NotifyEventArgs e);

        #endregion

        #region Public Events

        /// <summary>
        /// Raised for each relayed window event; when nothing is subscribed the notification is
        /// dropped, so a system close then does nothing.
        /// </summary>
        public event NotifyHandler OnNotify = null;

        #endregion

        #region Private Members

        /// <summary>
        /// Win32 system menu functions from user32; SetLastError lets Marshal.GetLastWin32Error
        /// report why a call failed.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto,
          SetLastError = true)]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll", CharSet = CharSet.Auto,
          SetLastError = true)]
        private static extern bool AppendMenu(IntPtr hMenu, int uFlags,
          int uIDNewItem, string lpNewItem);

        [DllImport("user32.dll", CharSet = CharSet.Auto,
          SetLastError = true)]
        private static extern bool InsertMenu(IntPtr hMenu, int uPosition,
          int uFlags, int uIDNewItem, string lpNewItem);

        private const int WM_SYSCOMMAND = 0x112;
        private const int SC_CLOSE = 0xF060;
        private const int WM_KEYDOWN = 0x100;
        private const int WM_SYSKEYDOWN = 0x104;
        private const int MF_STRING = 0x0;
        private const int MF_SEPARATOR = 0x800;
        /// <summary>
        /// Custom system menu command id; WndProc compares ids below 0xF000 without masking.
        /// </summary>
        private const int SYSMENU_ALWAYSONTOP = 1;

        #endregion

        #region Construction

        public FormFolderViewHost()
        {
            InitializeComponent();
        }

        #endregion

        protected override void WndProc(ref Message m)
        {
            // Values of 0xF000 and above are masked with 0xFFF0, so 0xF063 compares as 0xF060,
            // which is SC_CLOSE; smaller values such as the custom id 1 are compared unchanged.
            if (m.Msg == WM_SYSCOMMAND)
            {
                //Trap Close Events (the four low bits of a system command are the system's own)
                switch (m.WParam.ToInt32() >= 0xF000 ? m.WParam.ToInt32() & 0xFFF0 : m.WParam.ToInt32())
                {
                    case SC_CLOSE:
                        // Returning without calling base.WndProc stops the default close;
                        // subscribers decide what happens next.
                        RelayNotification(NotifyEventType.FormClose, null);
                        return;
                    case SYSMENU_ALWAYSONTOP:
                        // The always-on-top command is absorbed here and goes no further.
                        return;
                }
            }
            // Every other message keeps the default form handling.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Gets or sets the hosted folder view control.
        /// </summary>
        public Garrador.XUI.Folder.FolderViewControl ViewControl
        {
            get { return this.folderViewControl; }
            set
            {
                // RemoveByKey matches on the control's Name, which the designer sets to
                // "folderViewControl"; the new control is added without its Name being changed.
                this.Controls.RemoveByKey("folderViewControl");
                this.folderViewControl = value;
                this.Controls.Add(folderViewControl);
            }
        }

        #region FormMain Events

        private void FormFolderViewHost_Activated(object sender, EventArgs e)
        {
            RelayNotification(NotifyEventType.FormActivated, null);
        }

        private void FormFolderViewHost_LocationChanged(object sender, EventArgs e)
        {
            // Location is a Point value, boxed into EventObject.
            RelayNotification(NotifyEventType.FormMoved, this.Location);
        }

        private void FormFolderViewHost_SizeChanged(object sender, EventArgs e)
        {
            // Size is a Size value, boxed into EventObject the same way.
            RelayNotification(NotifyEventType.FormSized, this.Size);
        }

        #endregion

        #region EventHandling

        /// <summary>
        /// Builds the arguments and calls the subscribers synchronously, on the thread that handled
        /// the window event.
        /// </summary>
        private void RelayNotification(NotifyEventType eventType, Object eventObject)
        {
            // Notify.
            if (OnNotify != null)
            {
                NotifyEventArgs args = new NotifyEventArgs();
                args.EventType = eventType;
                args.EventObject = eventObject;

                OnNotify(this, args);
            }
        }

        #endregion
    }
}
