/*
 * Extension helpers that run an action against a Windows Forms control on the control's UI thread.
 */
using System;

using System.Windows.Forms;


namespace webGXConnect
{
    static class clsExtensions
    {
        #region Windows Forms UI Elements

        /// <summary>
        /// Off the UI thread, this marshals itself onto it through Control.Invoke, which blocks
        /// until the action completes, and the re-entered call then runs the action directly.
        /// frmMain relies on this because messages can arrive from the pipe server thread.
        /// </summary>
        public static void InvokeRequired<T>(this T control, Action<T> action) where T : System.Windows.Forms.Control
        {
            try
            {
                if (control.InvokeRequired)
                {
                    control.Invoke(new Action<T>((c) => { InvokeRequired<T>(c, action); }), control);
                }
                else
                {
                    action(control);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static void Invoke<T>(this T control, Action<T> action) where T : System.Windows.Forms.Control
        {
            action(control);
        }

        public static void InvokeRequired<T>(this System.Windows.Forms.NotifyIcon control, Action<System.Windows.Forms.NotifyIcon> action)
        {
            action(control);
        }

        #endregion
    }
}
