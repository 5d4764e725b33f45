/*
 * Carries the state of one page: its ID and flags, a rotation, extent values (description,
 * bookmark, note, access level) and a list of redaction zones. Reset clears the rotation, extents
 * and redactions but keeps PageID, Location and NonImage, and the two Contains properties report
 * whether redactions or extents are set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Garrador.Cloud.Client;
using Garrador.Cloud.WsIndex;

using Garrador.UI.ImageViewer;

namespace IvueGX
{
    public class PageEntry
	{
		// --- fields ---
		public Int32 PageID;
		public Int32 Location = 0;
		public Boolean NonImage = false;
		public Int32 ApplyRotationAngle = 0;
		public List<ZoneProps> ZonePropsList;

		// fields for extents
		public String FileDesc = String.Empty;
		public String Bookmark = String.Empty;
		public String NoteText = String.Empty;
		public Int32 PermAccessLevel = 0;

		// --- constructors ---
		public PageEntry(Int32 pageId, Boolean nonImage)
		{
			this.PageID = pageId;
            this.NonImage = nonImage;
		}

		// --- methods ---
		public void Reset()
		{
			ApplyRotationAngle = 0;

			// for extents
			PermAccessLevel = 0;
			FileDesc = String.Empty;
			Bookmark = String.Empty;
			NoteText = String.Empty;

			// for redactions
			ZonePropsList = null;
		}
        // --- overrides ---
        public override string ToString()
        {
            return PageID.ToString();
        }

		// --- properties ---
        // zoneprop list
		public Boolean ContainsRedactions
		{
			// A null list and an empty list both count as no redactions.
			get { return (ZonePropsList != null && ZonePropsList.Count > 0); }
		}
		// extents
		public Boolean ContainsExtents
		{
			get
			{
				// FileDesc is not checked, so a page whose only extent value is a description
				// reports false.
				if (!String.IsNullOrEmpty(Bookmark) || !String.IsNullOrEmpty(NoteText) || PermAccessLevel != 0) return true ; else return false ;
			}
		}

	}
}
