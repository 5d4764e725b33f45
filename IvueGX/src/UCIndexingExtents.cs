/*
 * Lets a user edit an access level, a bookmark and a note, then hands the result to the hosting
 * code through OnActionEvent instead of storing anything itself. The host fills the fields with
 * InitControl before showing the control. Apply sends the current values, while Remove and Close
 * send only their event type. Nothing is raised when no handler is attached.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace IvueGX
{
    public partial class UCIndexingExtents : UserControl
    {
        public UCIndexingExtents()
        {
            InitializeComponent();
        }

        private void UCIndexingExtents_Load(object sender, EventArgs e)
        {
        }

        #region events

        public event ActionEventHandler OnActionEvent;

        /// <summary>
        /// Appends predefinedBookmarks to the sorted combo list, and a null or empty array leaves
        /// the list as it is. Items is not cleared here, so a second call adds the same entries
        /// again. The combo accepts typed text, so bookmark may be a value that is not in the list.
        /// </summary>
        public void InitControl(string[] predefinedBookmarks, bool allowPal, int pal, string bookmark, string notetext)
        {
            if (predefinedBookmarks != null && predefinedBookmarks.Length > 0)
                cbxBookmark.Items.AddRange(predefinedBookmarks);
            // The designer limits this control to 0 through 99, so a pal outside that range makes
            // NumericUpDown throw. Without allowPal the level and its Max and Min buttons are locked.
            this.nudLevel.Value = pal;
            this.nudLevel.Enabled = this.btnMax.Enabled = this.btnMin.Enabled = allowPal;
            this.cbxBookmark.Text = bookmark;
            this.tbxNote.Text = notetext;
        }

        private void btExtApply_Click(object sender, EventArgs e)
        {
            if (OnActionEvent != null)
            {
                // With no decimal places set on nudLevel, the decimal holds a whole number from 0
                // to 99, so the int cast loses nothing. BookmarkValue is the combo's text, which
                // can be typed rather than picked from the list.
                ActionEventArgs eventArgs = new ActionEventArgs();
                eventArgs.EventType = ActionEventTypes.Apply;
                eventArgs.PermAccessLevel = (int)this.nudLevel.Value;
                eventArgs.BookmarkValue = this.cbxBookmark.Text;
                eventArgs.NoteTextValue = this.tbxNote.Text;
                OnActionEvent(this, eventArgs);
            }
        }

        private void btnExtRemove_Click(object sender, EventArgs e)
        {
            if (OnActionEvent != null)
            {
                // Remove and Close leave PermAccessLevel at 0 and both strings null, so handlers
                // must check EventType before reading those fields.
                ActionEventArgs eventArgs = new ActionEventArgs();
                eventArgs.EventType = ActionEventTypes.Remove;
                OnActionEvent(this, eventArgs);
            }
        }

        private void btnExtClose_Click(object sender, EventArgs e)
        {
            if (OnActionEvent != null)
            {
                ActionEventArgs eventArgs = new ActionEventArgs();
                eventArgs.EventType = ActionEventTypes.Close;
                OnActionEvent(this, eventArgs);
            }
        }

        private void btnMax_Click(object sender, EventArgs e)
        {
            this.nudLevel.Value = 0;
        }

        private void btnMin_Click(object sender, EventArgs e)
        {
            this.nudLevel.Value = 99;
        }

        #endregion

        #region delegates

        public delegate void ActionEventHandler(object sender, ActionEventArgs e);

        #endregion
    }

    public enum ActionEventTypes { Apply, Remove, Close }

    public class ActionEventArgs : EventArgs
    {
        public ActionEventTypes EventType;
        public int PermAccessLevel;
        public string BookmarkValue;
        public string NoteTextValue;
    }
}
