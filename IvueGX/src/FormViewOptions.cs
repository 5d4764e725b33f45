/*
 * Edits a user options object in a tabbed dialog. On load, FormViewOptions_Load copies the saved
 * lists and settings from _uao into the controls and fills each picker's available side from the
 * index and attribute names in _ad. On OK, Apply writes the controls back into _uao before it is
 * saved. Two of the pickers tag each name with a two-character prefix marking it as a folder index
 * or a pageset attribute. The duplication button prunes and saves the duplication list by itself,
 * then opens a separate dialog with the search names stripped of their prefixes.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using Garrador.Cloud.WsCore;
using Microsoft.VisualBasic;

namespace IvueGX
{
    /// <summary>
    /// Options tab dialog.
    /// </summary>
    public partial class FormViewOptions : System.Windows.Forms.Form
    {
        /// <summary>
        /// Tags a folder index name in the search and result-column lists, and the tagged string is
        /// what gets stored in _uao. Both prefixes are two characters long, which the Remove(0, 2)
        /// calls rely on: "1 Account" becomes "Account".
        /// </summary>
        private const string PREFIX_IX = "1 ";
        /// <summary>
        /// Tags a pageset attribute name the same way. The viewer attribute picker stores bare
        /// display names with no prefix.
        /// </summary>
        private const string PREFIX_AX = "2 ";

        /// <summary>
        /// Both fields must be set before the form loads, because FormViewOptions_Load dereferences
        /// them without null checks.
        /// </summary>
        public ApplicationDesign _ad;
        public UserAppOptions _uao;

        public FormViewOptions()
        {
            InitializeComponent();
        }

        private void FormViewOptions_Load(object sender, System.EventArgs e)
        {
            // pass <field> to combobox
            DateTimeFormatInfo dtfi = CultureInfo.CurrentCulture.DateTimeFormat;
            // These patterns are added after the single item the designer loads from resources, so
            // that item comes first in the list.
            foreach (string dt in dtfi.GetAllDateTimePatterns())
                comboBoxDateTimeFormat.Items.Add(dt);
            
            // pass data before any data binding, but after updating listbox controls
            ucAvInSX.listBoxAvailable.BeginUpdate();
            // BeginUpdate holds off repainting during the bulk adds, and each one is paired with
            // an EndUpdate after its block.
            ucAvInSX.listBoxIncluded.BeginUpdate();
            if (_uao.searchIndexList != null && _uao.searchIndexList.Count > 0)
            {
                // Saved entries go in first, in their stored order, even when the name no longer
                // exists in _ad. Such entries stay included until the user removes them.
                foreach (string ix in _uao.searchIndexList)
                {
                    ucAvInSX.listBoxIncluded.Items.Add(ix);
                }
            }
            foreach (FolderIndex fi in _ad.FolderIndexes)
            {
                // Names already on the included side are skipped, so each name sits on only one
                // side. For example, with "1 Account" saved, "1 Account" is not offered as
                // available.
                if (ucAvInSX.listBoxIncluded.Items.IndexOf(PREFIX_IX + fi.Name) == -1)
                    ucAvInSX.listBoxAvailable.Items.Add(PREFIX_IX + fi.Name);
            }
            if (_ad.PagesetAttributes != null && _ad.PagesetAttributes.Length > 0)
            {
                foreach (PagesetAttribute pa in _ad.PagesetAttributes)
                {
                    if (ucAvInSX.listBoxIncluded.Items.IndexOf(PREFIX_AX + pa.DisplayName) == -1)
                        ucAvInSX.listBoxAvailable.Items.Add(PREFIX_AX + pa.DisplayName);
                }
                // The create-time option can only be changed when the design has at least one
                // pageset attribute.
                checkBoxIncludePagesetCreateTime.Enabled = true;
            }
            else
                checkBoxIncludePagesetCreateTime.Enabled = false;
            ucAvInSX.listBoxAvailable.EndUpdate();
            ucAvInSX.listBoxIncluded.EndUpdate();

            ucAvInRC.listBoxAvailable.BeginUpdate();
            ucAvInRC.listBoxIncluded.BeginUpdate();
            if (_uao.resultsetColumnList != null && _uao.resultsetColumnList.Count > 0)
            {
                foreach (string rc in _uao.resultsetColumnList)
                {
                    ucAvInRC.listBoxIncluded.Items.Add(rc);
                }
            }
            foreach (FolderIndex fi in _ad.FolderIndexes)
            {
                if (ucAvInRC.listBoxIncluded.Items.IndexOf(PREFIX_IX + fi.Name) == -1)
                    ucAvInRC.listBoxAvailable.Items.Add(PREFIX_IX + fi.Name);
            }
            if (_ad.PagesetAttributes != null && _ad.PagesetAttributes.Length > 0)
            {
                foreach (PagesetAttribute pa in _ad.PagesetAttributes)
                {
                    if (ucAvInRC.listBoxIncluded.Items.IndexOf(PREFIX_AX + pa.DisplayName) == -1)
                        ucAvInRC.listBoxAvailable.Items.Add(PREFIX_AX + pa.DisplayName);
                }
            }
            ucAvInRC.listBoxAvailable.EndUpdate();
            ucAvInRC.listBoxIncluded.EndUpdate();

            ucAvInPA.listBoxAvailable.BeginUpdate();
            ucAvInPA.listBoxIncluded.BeginUpdate();
            // With no pageset attributes, this picker stays empty and any saved viewer attributes
            // are not shown.
            if (_ad.PagesetAttributes != null && _ad.PagesetAttributes.Length > 0)
            {
                if (_uao.viewerPagesetAttrList != null && _uao.viewerPagesetAttrList.Count > 0)
                {
                    foreach (string attr in _uao.viewerPagesetAttrList)
                    {
                        ucAvInPA.listBoxIncluded.Items.Add(attr);
                    }
                }
                foreach (PagesetAttribute pa in _ad.PagesetAttributes)
                {
                    if (ucAvInPA.listBoxIncluded.Items.IndexOf(pa.DisplayName) == -1)
                        ucAvInPA.listBoxAvailable.Items.Add(pa.DisplayName);
                }
            }
            ucAvInPA.listBoxAvailable.EndUpdate();
            ucAvInPA.listBoxIncluded.EndUpdate();

            // If the saved pattern is not one of the items, nothing is selected and Apply then
            // reads null.
            comboBoxDateTimeFormat.SelectedItem = _uao.dateTimeFormat;
            textBoxNullValue.Text = _uao.nullValueSubstitution;
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its
            // Minimum..Maximum range. Maximum is 10000 here and 99 for the redaction level below.
            numericUpDownMaxFolders.Value = (decimal)_uao.maxFolders;
            checkBoxSearchPaged.Checked = _uao.pagedSearchResults;
            checkBoxIncludePagesetCreateTime.Checked = _uao.includePagesetCreatetime;
            checkBoxMinFVWithMain.Checked = _uao.minFolderViewerWithMainForm;
            nudRedactionZoneLevel.Value = _uao.defaultRedactZonePAL;
            checkBoxTemplateSort.Checked = _uao.templateAutoSortEnabled;
            checkBoxAutoOpenFolder.Checked = _uao.autoOpenFolder;
        }

        /// <summary>
        /// Copies the controls back into _uao, clearing and refilling the existing lists instead of
        /// replacing them. It does not save.
        /// </summary>
        private void Apply()
        {
            // pass <field> to _uao
            if (_uao.searchIndexList == null)
                _uao.searchIndexList = new List<string>();
            _uao.searchIndexList.Clear();
            foreach (string s in ucAvInSX.listBoxIncluded.Items)
            {
                _uao.searchIndexList.Add(s);
            }
            // The duplication list is pruned only when the search list is non-empty, and is left
            // as it is otherwise. An entry "Account" is kept if "1 Account" or "2 Account" is
            // included.
            if (_uao.searchIndexList.Count > 0)
            {
                List<string> includeDupIndex = new List<string>();
                foreach (string index in _uao.searchIndexDuplication)
                    if (_uao.searchIndexList.Contains(PREFIX_IX + index) || _uao.searchIndexList.Contains(PREFIX_AX + index))
                        includeDupIndex.Add(index);
                _uao.searchIndexDuplication = new List<string>(includeDupIndex);
            }

            if (_uao.resultsetColumnList == null)
                _uao.resultsetColumnList = new List<string>();
            _uao.resultsetColumnList.Clear();
            foreach (string s in ucAvInRC.listBoxIncluded.Items)
            {
                _uao.resultsetColumnList.Add(s);
            }

            if (_uao.viewerPagesetAttrList == null)
                _uao.viewerPagesetAttrList = new List<string>();
            _uao.viewerPagesetAttrList.Clear();
            foreach (string s in ucAvInPA.listBoxIncluded.Items)
            {
                _uao.viewerPagesetAttrList.Add(s);
            }

            _uao.dateTimeFormat = (string)comboBoxDateTimeFormat.SelectedItem;
            _uao.nullValueSubstitution = textBoxNullValue.Text;
            _uao.maxFolders = (int)numericUpDownMaxFolders.Value;
            _uao.pagedSearchResults = checkBoxSearchPaged.Checked;
            _uao.includePagesetCreatetime = checkBoxIncludePagesetCreateTime.Checked;
            _uao.minFolderViewerWithMainForm = checkBoxMinFVWithMain.Checked;
            _uao.defaultRedactZonePAL = (int)nudRedactionZoneLevel.Value;
            _uao.templateAutoSortEnabled = checkBoxTemplateSort.Checked;
            _uao.autoOpenFolder = checkBoxAutoOpenFolder.Checked;
        }

        /// <summary>
        /// buttonOK carries DialogResult.OK, so the form closes after this handler returns. Apply
        /// must come before Save so that the saved options match the controls.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            Apply();
            _uao.Save();
        }

        private void btnIndexDuplication_Click(object sender, EventArgs e)
        {
            // Keeps only duplication entries whose bare name is still included, and saves at once.
            // A later Cancel does not undo this.
            if(ucAvInSX.listBoxIncluded.Items.Count > 0)
            {
                List<string> includeIndex = new List<string>();
                List<string> duplicationSearchIndex = new List<string>();
                foreach (string strItem in ucAvInSX.listBoxIncluded.Items)
                {
                    // Stripping the prefix means an index and an attribute with the same name both
                    // become one bare name.
                    includeIndex.Add(strItem.Remove(0, 2));
                }
                foreach (string index in _uao.searchIndexDuplication)
                    if(includeIndex.Contains(index))
                        duplicationSearchIndex.Add(index);
                _uao.searchIndexDuplication = new List<string>(duplicationSearchIndex);
                _uao.Save();
            }
            
            // The dialog is given _ad, _uao and the bare included names, shown modally, and
            // disposed when the using block ends.
            using (FormSearchIndexDup formSearchIndexDup = new FormSearchIndexDup())
            {
                formSearchIndexDup.AppDesign = _ad;
                formSearchIndexDup.AppOptions = _uao;
                formSearchIndexDup.IncludeList = new List<string>();
                foreach (string strItem in ucAvInSX.listBoxIncluded.Items)
                {
                    formSearchIndexDup.IncludeList.Add(strItem.Remove(0, 2));
                }
                formSearchIndexDup.ShowDialog();
            }
        }
    }
}
