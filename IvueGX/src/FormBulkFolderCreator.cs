/*
 * Reads a delimited text file, lets the user map its columns onto the selected application's
 * folder fields, saves that mapping per application as XML, and then validates each row and
 * creates it as a new folder through the cloud application service. On the Configure tab the grid
 * previews the first rows, and each index row keeps its mapped column position in the Tag of its
 * second sub-item: -1 means unmapped and null means never set. Save writes these positions out,
 * and ReadConfig loads them into _currIndexFieldPosMappings, which is the list the import path
 * reads. The Run Import tab validates every record and collects the passing rows in _recordsList,
 * and PerformImport sends them only after the user confirms. The preview loop and the validation
 * loop share one TextFieldParser field, so OpenFileReader must run before ReadNextRecord.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Garrador.Cloud.Client;
using Garrador.Cloud.WsCore;

using Microsoft.VisualBasic.FileIO;

namespace IvueGX {
    public partial class FormBulkFolderCreator : Form {
        public FormBulkFolderCreator() {
            InitializeComponent();

            // Zero selects no application at load unless an application has id 0; callers set
            // InitAppId after construction and before the form is shown to preselect one.
            this.InitAppId = 0;
        }

        /// <summary>
        /// Index-to-column mappings that the import uses, loaded only by ReadConfig; an empty list
        /// blocks the Run Import button.
        /// </summary>
        private List<IndexFieldPos> _currIndexFieldPosMappings = new List<IndexFieldPos>();

        /// <summary>
        /// Grid column whose header was last clicked, or -1 when none; a double-click on an index
        /// row maps that index to this column.
        /// </summary>
        int _selectedColumnIndex = -1;
        /// <summary>
        /// Parser shared by the preview and validation loops; OpenFileReader replaces it on each
        /// file open.
        /// </summary>
        TextFieldParser _tfp = null;

        /// <summary>
        /// Log file for the current import run, set by ProcessImportFile before the first WriteLog
        /// call.
        /// </summary>
        string _logPath = string.Empty;

        /// <summary>
        /// Rows that passed validation, including any corrected values, waiting for PerformImport.
        /// </summary>
        List<string[]> _recordsList = new List<string[]>();

        /// <summary>
        /// Setting SelectedItem below raises cbxApps_SelectedIndexChanged, which fills the index
        /// list and loads the saved configuration for that application.
        /// </summary>
        private void FormBulkFolderCreator_Load(object sender, EventArgs e) {

            // Clear AddFolder UI
            ResetImportUI();

            // Visual styles must be off, or the grid ignores the custom header colours set below.
            dgvFileView.EnableHeadersVisualStyles = false;

            dgvFileView.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(84, 109, 142);
            dgvFileView.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            dgvFileView.ColumnHeadersDefaultCellStyle.Font = new Font("MS Reference Sans Serif", 8F, FontStyle.Regular);

            // Populate list of "Apps Combo Box"
            ListItemEx lx;
            // Each entry keeps the application id with its display name so the selection handlers
            // can look the metadata up again by key.
            foreach (KeyValuePair<Int32, IcmApplicationMetadata> kvp in Shared.ApplicationDict) {
                lx = new ListItemEx();
                lx.Id = kvp.Key;
                lx.Value = kvp.Value.Design.Name;
                cbxApps.Items.Add(lx);
            }

            // Select the item matching the app id to start with
            foreach (ListItemEx it in cbxApps.Items) {
                // If no entry matches InitAppId, nothing is selected, and the index list and
                // configuration stay empty until the user picks an application.
                if (it.Id == InitAppId) {
                    cbxApps.SelectedItem = it;
                    break;
                }
            }

            return;
        }
        int _initAppId;

        /// <summary>
        /// Holds the id of the current application: cbxApps_SelectedIndexChanged assigns it, and
        /// validation and import read it to find metadata and to set the folder's application.
        /// </summary>
        public int InitAppId {
            get { return _initAppId; }
            set { _initAppId = value; }
        }

        /// <summary>
        /// Shows a preview only; the validation path reads the file again from the start with its
        /// own parser.
        /// </summary>
        private void btnFileOpen_Click(object sender, EventArgs e) {

            // Select the file first
            String openFile = SelectFile();
            if (openFile == null) return;

            //Clear OpenFile UI
            lblDgv.Text = string.Empty;
            // Clearing the columns as well as the rows lets the first record of the new file
            // define a fresh column set.
            ResetGrid();

            Boolean firstTime = true;

            // Uses whichever delimiter is selected when the button is pressed, so changing the
            // delimiter requires opening the file again.
            OpenFileReader(openFile);

            // We don't want the DataGrid to get flooded just for browsing purposes
            try {
                int i = 0;
                // ReadNextRecord returns null at end of data, and that ends the loop.
                while (true) {
                    string[] fields = ReadNextRecord();

                    // read returns null at EOF
                    if (fields == null) {
                        break;
                    }

                    InsertIntoGrid(fields, firstTime);

                    firstTime = false;

                    // The check happens after the row is added, so at most 22 rows are shown: on
                    // the 22nd record i is 21, the test 21 > 20 passes, and i becomes 22. A
                    // 5-record file ends with i = 5.
                    if (i++ > 20) break;
                }

                // i equals the number of rows inserted, so the label matches what the grid shows.
                lblDgv.Text = string.Format("First {0} rows of '{1}'", i, openFile);
            }
            finally {
                // This runs on both exits; at end of data ReadNextRecord has already closed the
                // parser.
                _tfp.Close();
            }
        }

        /// <summary>
        /// Columns are named Field1, Field2 and so on, which matches the "FieldN / (N-1)" text that
        /// ReadConfig builds for saved mappings.
        /// </summary>
        private void InsertIntoGrid(string[] fieldData, Boolean firstRecord) {

            int i;
            DataGridViewColumn dgvCol;

            // Only the first record creates columns, so a later record with more fields than the
            // first would not fit the grid.
            if (firstRecord) {
                // Add Columns first
                for (i = 0; i < fieldData.Length; i++) {
                    dgvCol = new DataGridViewColumn();
                    dgvCol.CellTemplate = new DataGridViewTextBoxCell();
                    dgvCol.HeaderText = string.Format("Field{0}", (i + 1));
                    dgvCol.Name = dgvCol.HeaderText;

                    dgvCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                    dgvCol.ValueType = typeof(string);

                    dgvFileView.Columns.Add(dgvCol);
                }
            }

            // Then Rows
            int rowIndex = dgvFileView.Rows.Add(fieldData);

            // Row 0 is yellow only when Has Headers is checked at the moment the file is opened;
            // toggling the box afterwards does not repaint the row.
            if (rowIndex == 0) {
                // Highlight header column row
                if (ckbHasHeaders.Checked) {
                    for (int j = 0; j < dgvFileView.ColumnCount; j++) {
                        dgvFileView.Rows[rowIndex].Cells[j].Style.BackColor = Color.Yellow;
                    }
                }
            }


        }

        /// <summary>
        /// Maps indexes automatically by matching header text, using grid row 0 as the header row.
        /// </summary>
        private void btnUpdateMappings_Click(object sender, EventArgs e) {

            // No need to bother about anything
            if (dgvFileView.RowCount == 0) return;

            ListViewItem lvItem;
            // Every index is first set to unmapped (Tag -1) with no default value, so after this
            // step no Tag is null and Save can proceed.
            foreach (object lv in lvAppIndexes.Items) {
                lvItem = (ListViewItem)lv;

                // Reset first
                lvItem.SubItems[1].Text = "NoMapping";
                lvItem.SubItems[1].Tag = -1;
                lvItem.SubItems[2].Text = string.Empty;
            }

            // We apply the default matching by MagicModeOnly -> If on then cols with same name as index will be mapped
            if (!ckbHasHeaders.Checked) return;

            // Without headers, the mappings stay at NoMapping and must be set by a header click
            // followed by a double-click.
            int col;
            String colVal;
            int row;

            // Carry out the MagicMode
            for (col = 0; col < dgvFileView.ColumnCount; col++) {
                colVal = dgvFileView.Rows[0].Cells[col].Value.ToString();

                // The lookup uses each ListView item's Name, which cbxApps_SelectedIndexChanged
                // sets to the field's display name.
                if (lvAppIndexes.Items.ContainsKey(colVal)) {
                    lvItem = lvAppIndexes.Items[colVal];
                    lvItem.SubItems[1].Text = string.Format("{0} / ({1})", dgvFileView.Columns[col].HeaderText, col);
                    lvItem.SubItems[1].Tag = col;
                    lvItem.SubItems[2].Text = string.Empty;
                }
                else {
                    // Unmatched columns are painted green and each one gets its own warning, so a
                    // file with three unknown headers shows three message boxes.
                    for (row = 0; row < dgvFileView.RowCount; row++) {
                        dgvFileView.Rows[row].Cells[col].Style.BackColor = Color.PaleGreen;
                    }

                    MessageBox.Show(string.Format("No corresponding index for header value: {0}", colVal), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            return;
        }

        /// <summary>
        /// Resetting the selected column stops a stale index from pointing at a column of the
        /// previous file.
        /// </summary>
        private void ResetGrid() {
            dgvFileView.Rows.Clear();
            dgvFileView.Columns.Clear();

            // Reset the selected column id
            _selectedColumnIndex = -1;

            return;
        }

        /// <summary>
        /// Rebuilds the index list from the application's folder fields with two empty sub-items
        /// each, so their Tags start as null.
        /// </summary>
        private void cbxApps_SelectedIndexChanged(object sender, EventArgs e) {

            // Update properties
            ResetGrid();

            lvAppIndexes.Items.Clear();

            ListItemEx lx = (ListItemEx)cbxApps.SelectedItem;
            // Assigns InitAppId inline; from here on, validation and import use the application
            // chosen in the combo box.
            IcmApplicationMetadata amd = Shared.ApplicationDict[InitAppId = lx.Id];
            foreach (IcmFieldMetadata fmd in amd.FolderFields) {
                var lvItem = lvAppIndexes.Items.Add(fmd.DisplayName);
                lvItem.Name = fmd.DisplayName;
                lvItem.SubItems.Add("");
                lvItem.SubItems.Add("");
            }

            // Try to read the config file
            // If false then reset config UI
            if (!ReadConfig()) {
                // When no saved configuration can be read, both the import mappings and the
                // configuration controls return to their defaults, and Run Import refuses to
                // start.
                _currIndexFieldPosMappings.Clear();
                tbxImportDir.Text = string.Empty;
                cbxFieldDelimiter.SelectedIndex = 0;
                ckbHasHeaders.Checked = false;
            }

            return;
        }

        /// <summary>
        /// Saves requires an import location and every index to have a Tag, which comes from Update
        /// Mappings, a double-click or a loaded configuration.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e) {

            if (tbxImportDir.TextLength == 0) {
                MessageBox.Show("Missing : Import File Location", "Save", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // A null Tag on any index row blocks the save, even when other rows are mapped.
            foreach (ListViewItem lvItem in lvAppIndexes.Items) {

                // Check if mappings are done
                if (lvItem.SubItems[1].Tag == null) {
                    MessageBox.Show("Missing : Index/Field Mappings", "Save", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            ListItemEx li = (ListItemEx)cbxApps.SelectedItem;

            // Construct the BFC object with all the necessary configurations
            BFCConfig bcfg = new BFCConfig();
            bcfg.ImportPath = tbxImportDir.Text;
            // Stores the display text, such as "Tab", and ReadConfig selects the combo box entry
            // by that same text.
            bcfg.Delimiter = cbxFieldDelimiter.SelectedItem.ToString();
            bcfg.HasHeaders = ckbHasHeaders.Checked;

            List<IndexFieldPos> ifmList = new List<IndexFieldPos>();
            foreach (ListViewItem lvItem in lvAppIndexes.Items) {

                IndexFieldPos ifp = new IndexFieldPos();
                ifp.IndexName = lvItem.Text;
                // Unmapped rows carry -1 here, and PerformImport reads that as a signal to use
                // DefaultValue.
                ifp.FieldPos = (int)lvItem.SubItems[1].Tag;
                ifp.DefaultValue = lvItem.SubItems[2].Text;

                ifmList.Add(ifp);
            }

            bcfg.IndexFieldPosMappings = ifmList.ToArray();

            // Serialize the object and save it to a file
            string serializedConfig = BFCConfig.Serialize(bcfg);
            // The file name holds the application id padded to four digits, so id 7 is stored as
            // BFC0007.XML under the settings folder for the client's application domain.
            string cfgFilePath = string.Format(@"{0}\{1}\BFC{2:D4}.XML", LocalStorage.GetLocalSettingsStorage(), Shared.InternalClient.ApplicationDomain, li.Id);
            Directory.CreateDirectory(Path.GetDirectoryName(cfgFilePath));
            // Writing replaces any earlier file for this application; the ReadConfig call that
            // follows reloads _currIndexFieldPosMappings, so an import can use the new mapping
            // without reselecting the application.
            File.WriteAllText(cfgFilePath, serializedConfig);

            // Reread
            ReadConfig();

            return;
        }

        /// <summary>
        /// Returns true only when the file is read, deserialized and applied. Any exception, such
        /// as a missing file, yields false, and the controls may be left partly updated.
        /// </summary>
        private Boolean ReadConfig() {
            ListItemEx li = (ListItemEx)cbxApps.SelectedItem;

            // Builds the same path as btnSave_Click, so both must change together.
            string cfgFilePath = string.Format(@"{0}\{1}\BFC{2:D4}.XML", LocalStorage.GetLocalSettingsStorage(), Shared.InternalClient.ApplicationDomain, li.Id);
            Console.WriteLine(cfgFilePath);
            try {
                string textFileContents = File.ReadAllText(cfgFilePath);
                BFCConfig bcfg = BFCConfig.Deserialize(textFileContents);

                tbxImportDir.Text = bcfg.ImportPath;
                // Selecting by text works only when the stored delimiter matches one of the four
                // combo box entries.
                cbxFieldDelimiter.SelectedItem = bcfg.Delimiter;
                ckbHasHeaders.Checked = bcfg.HasHeaders;

                // The cached mappings drive the import; when loading fails the application's
                // selection handler clears them.
                _currIndexFieldPosMappings.Clear();
                _currIndexFieldPosMappings.AddRange(bcfg.IndexFieldPosMappings);

                foreach (IndexFieldPos ifp in bcfg.IndexFieldPosMappings) {
                    // Saved mappings whose index name no longer exists in the application still go
                    // into _currIndexFieldPosMappings but get no row in the list.
                    if (lvAppIndexes.Items.ContainsKey(ifp.IndexName)) {
                        ListViewItem lvItem = lvAppIndexes.Items[ifp.IndexName];
                        if (ifp.FieldPos == -1) lvItem.SubItems[1].Text = "NoMapping";
                        else lvItem.SubItems[1].Text = string.Format("Field{0} / ({1})", (ifp.FieldPos + 1), ifp.FieldPos);

                        // Cache the field position as tags incase user wants two saves without doing a Update Mappings adjustment
                        lvItem.SubItems[1].Tag = ifp.FieldPos;
                        lvItem.SubItems[2].Text = ifp.DefaultValue;
                    }
                }
            }
            catch {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Records only the column index; the mapping is applied by the next double-click on an
        /// index row.
        /// </summary>
        private void dgvFileView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
            _selectedColumnIndex = e.ColumnIndex;
        }

        /// <summary>
        /// Does nothing until a grid column header has been clicked since the last grid reset.
        /// </summary>
        private void lvAppIndexes_MouseDoubleClick(object sender, MouseEventArgs e) {

            if (_selectedColumnIndex == -1) return;

            // Hit-testing at the mouse position finds the row under the pointer; a click on empty
            // space returns null and changes nothing.
            var lvItem = lvAppIndexes.GetItemAt(e.X, e.Y);
            if (lvItem == null) return;

            // We will be using 'Tag' to cache the field position to avoid having to always display the value
            // represented by last two chars e.g. FieldPos '3' would be shown  'Field4 / (3)
            lvItem.SubItems[1].Text = string.Format("{0} / ({1})", dgvFileView.Columns[_selectedColumnIndex].HeaderText, _selectedColumnIndex);
            lvItem.SubItems[1].Tag = _selectedColumnIndex;

            return;
        }

        private void lvAppIndexes_SelectedIndexChanged(object sender, EventArgs e) {

        }

        /// <summary>
        /// When the number of selected rows is not exactly one, the menu still opens, but its click
        /// handler then does nothing.
        /// </summary>
        private void lvCtxtMenu_Opening(object sender, CancelEventArgs e) {
            if (lvAppIndexes.SelectedItems.Count == 1) {
                // The default-value menu is offered only for unmapped indexes; an index whose Tag
                // was never set gets no menu either.
                if (!Equals(lvAppIndexes.SelectedItems[0].SubItems[1].Tag, -1)) {
                    e.Cancel = true;
                }
            }
            return;
        }

        private void lvCtxtMenuSetDefaultValue_Click(object sender, EventArgs e) {

            if (lvAppIndexes.SelectedItems.Count == 1) {
                // The Opening handler lets the menu appear only for a Tag of -1, so this cast
                // always finds an int.
                if ((int)(lvAppIndexes.SelectedItems[0].SubItems[1].Tag) == -1) {
                    using (FormBFCDefault fdv = new FormBFCDefault()) {
                        fdv.IndexName = lvAppIndexes.SelectedItems[0].SubItems[0].Text;
                        fdv.DefaultValue = lvAppIndexes.SelectedItems[0].SubItems[2].Text;
                        // The default value changes only on OK, and it reaches the saved
                        // configuration only after the next Save.
                        if (DialogResult.OK == fdv.ShowDialog()) {
                            lvAppIndexes.SelectedItems[0].SubItems[2].Text = fdv.DefaultValue;
                        }
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Only an OK result replaces the import location text; cancelling keeps the old path.
        /// </summary>
        private void btnLocationSelect_Click(object sender, EventArgs e) {

            using (FolderBrowserDialog fbd = new FolderBrowserDialog()) {
                if (DialogResult.OK == fbd.ShowDialog()) {
                    tbxImportDir.Text = fbd.SelectedPath;
                }
            }
            return;
        }

        /// <summary>
        /// Returns null if no import location is set or the dialog is cancelled, and each caller
        /// then stops without any message.
        /// </summary>
        private string SelectFile() {
            if (tbxImportDir.Text.Length > 0) {
                using (OpenFileDialog ofd = new OpenFileDialog()) {
                    ofd.InitialDirectory = tbxImportDir.Text;
                    ofd.Multiselect = false;
                    if (DialogResult.OK == ofd.ShowDialog()) {
                        // SafeFileName holds only the file name part, so a blank name is treated
                        // the same as a cancel.
                        if (!String.IsNullOrWhiteSpace(ofd.SafeFileName)) {
                            return ofd.FileName;
                        }
                    }
                }
            }

            return null;
        }

        private void OpenFileReader(string path) {
            // The parser is stored in a field; the reading loops close it in their finally, also
            // when they stop early.
            _tfp = new TextFieldParser(path);
            _tfp.SetDelimiters(GetDelimiterChoice());

            // Quoted fields may contain the delimiter, so "a,b" in a comma file is read as one
            // field.
            _tfp.HasFieldsEnclosedInQuotes = true;

            return;
        }

        private string[] GetDelimiterChoice() {
            string[] delimiters = new string[1];

            // The cases follow the order of the combo box items: Comma, Tab, Pipe, Semi Colon.
            switch (cbxFieldDelimiter.SelectedIndex) {
                case 0:
                    delimiters[0] = ",";
                    break;
                case 1:
                    delimiters[0] = "\t";
                    break;
                case 2:
                    delimiters[0] = "|";
                    break;
                case 3:
                    delimiters[0] = ";";
                    break;
            }

            return delimiters;
        }

        /// <summary>
        /// Returns null at end of data and closes the parser at that point, so the callers' finally
        /// blocks close it a second time.
        /// </summary>
        private string[] ReadNextRecord() {
            if (_tfp.EndOfData) {
                _tfp.Close();
                return null;
            }

            return _tfp.ReadFields();
        }

        private void btnOpenFileRun_Click(object sender, EventArgs e) {
            // The list is empty when no saved configuration loaded, so a mapping must be saved
            // before importing.
            if (_currIndexFieldPosMappings.Count == 0) {
                MessageBox.Show("Missing or invalid configuration", "Import", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Exceptions from reading the file, validation or the service call are shown as a
            // warning instead of reaching the caller.
            try {
                ProcessImportFile();
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "Import", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return;
        }

        /// <summary>
        /// Validates the whole file before anything is sent; a critical error or a cancelled
        /// correction stops the run and leaves the log as the record.
        /// </summary>
        private void ProcessImportFile() {
            // Reset error display
            pbar.Value = 0;

            // Select the file first
            string openFile = SelectFile();
            if (openFile == null) return;

            // The log is placed under the import location, so data.csv gets logs\data.csv.log
            // there.
            Directory.CreateDirectory(tbxImportDir.Text + @"\logs");
            _logPath = tbxImportDir.Text + @"\logs\" + Path.GetFileName(openFile) + ".log";
            // Deleting first gives each run a fresh log, since WriteLog only appends.
            File.Delete(_logPath);

            WriteLog("---- IMPORT VALIDATION ----");

            _recordsList.Clear();
            int rowCount = 0;
            Boolean validateOk = false;
            Boolean breakOut = false;

            // The delimiter and header settings in effect right now apply to this run.
            OpenFileReader(openFile);

            try {
                while (true) {
                    string[] fields = ReadNextRecord();

                    // read returns null at EOF
                    if (fields == null) {
                        break;
                    }

                    // With headers on, the first record is skipped but still counted, so data
                    // rows are numbered from 1 either way.
                    if (rowCount == 0) {
                        if (ckbHasHeaders.Checked) {
                            rowCount++;
                            continue;
                        }
                    }

                    // Begin validating
                    if (ValidateFolderData(rowCount, fields)) {
                        validateOk = true;
                    }
                    else {
                        breakOut = true;
                        break;
                    }

                    rowCount++;
                }
            }
            finally {
                _tfp.Close();
            }

            // validateOk becomes true once any row passes, and breakOut becomes true when a row
            // fails. An empty file or one with only a header row leaves both false and takes the
            // else branch.
            if (validateOk && !breakOut) {
                ResetImportUI();

                lblStatus.Text = string.Format("Validated {0} rows", _recordsList.Count);

                DialogResult dr = MessageBox.Show("The import file has been validated. Do you want to continue with the import?", "Import", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dr == DialogResult.Yes) {
                    PerformImport();
                }
            }
            else if (!breakOut) {
                // When breakOut is true, ValidateFolderData has already set the message or status,
                // so no extra box is shown.
                ResetImportUI();

                MessageBox.Show("There was a problem processing the file.", "Import", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return;
        }

        /// <summary>
        /// Returns true when the row is accepted, either clean or after every non-critical error is
        /// corrected, and adds it to _recordsList. Returns false for a critical error or when the
        /// user cancels a correction.
        /// </summary>
        private Boolean ValidateFolderData(int row, string[] fieldData) {

            // Always clear last error
            lvRecordError.Items.Clear();

            UpdateStatus("Validating row " + row.ToString());

            // Uses the application selected now, which may differ from the one whose mappings were
            // loaded if the selection changed after loading.
            IcmApplicationMetadata amd = Shared.ApplicationDict[this.InitAppId];

            int criticalErrorCount = 0;
            int nonCriticalErrorCount = 0;

            string fieldValue;

            // Loop through all the fields
            for (int i = 0; i < fieldData.Length; i++) {

                fieldValue = string.Empty;
                // SingleOrDefault throws when two mappings share a position, and
                // btnOpenFileRun_Click shows that as a warning. Mappings at -1 never match, so
                // default values are never validated.
                IndexFieldPos ifp = _currIndexFieldPosMappings.SingleOrDefault(p => p.FieldPos == i);
                // Columns without a mapping are neither checked nor listed.
                if (ifp == null) continue;

                fieldValue = fieldData[i];

                Boolean isCriticalError = false;
                Boolean isNonCriticalError = false;
                string message = string.Empty;

                IcmFieldMetadata fmd = amd.FolderFields.SingleOrDefault(p => p.DisplayName.Equals(ifp.IndexName));
                // Results not named in the switch, including Ok, leave both flags false, and the
                // row is listed with an empty message and severity 0.
                switch (fmd.ValidateFolderField(fieldValue)) {

                    case IcmFieldMetadata.ValidateFieldResult.EmptyRequired:
                        message = "* Required missing";
                        isCriticalError = true;
                        break;
                    case IcmFieldMetadata.ValidateFieldResult.ExceedsMaxLength:
                        message = "* Exceeds max length of " + fmd.MaxLength;
                        isCriticalError = true;
                        break;
                    case IcmFieldMetadata.ValidateFieldResult.InvalidLookupValue:
                        message = "* Invalid Lookup";
                        isCriticalError = true;
                        break;

                    case IcmFieldMetadata.ValidateFieldResult.ConversionError:
                        message = "Failed conversion";
                        isNonCriticalError = true;
                        break;
                    case IcmFieldMetadata.ValidateFieldResult.ImproperlyFormatted:
                        message = "Improperly Formatted";
                        isNonCriticalError = true;
                        break;
                    case IcmFieldMetadata.ValidateFieldResult.InvalidChoice:
                        message = "Invalid Choice";
                        isNonCriticalError = true;
                        break;
                    case IcmFieldMetadata.ValidateFieldResult.InvalidCurrency:
                        message = "Invalid Currency";
                        isNonCriticalError = true;
                        break;
                    case IcmFieldMetadata.ValidateFieldResult.InvalidDate:
                        message = "Invalid Date";
                        isNonCriticalError = true;
                        break;
                    case IcmFieldMetadata.ValidateFieldResult.InvalidDecimal:
                        message = "Invalid Decimal";
                        isNonCriticalError = true;
                        break;
                    case IcmFieldMetadata.ValidateFieldResult.InvalidNumber:
                    case IcmFieldMetadata.ValidateFieldResult.InvalidNumericType:
                    case IcmFieldMetadata.ValidateFieldResult.InvalidNumericValue:
                    case IcmFieldMetadata.ValidateFieldResult.InvalidTime:
                        message = "Invalid Number";
                        isNonCriticalError = true;
                        break;
                    case IcmFieldMetadata.ValidateFieldResult.OutOfRange:
                        message = "Out of range";
                        isNonCriticalError = true;
                        break;
                    case IcmFieldMetadata.ValidateFieldResult.ViolateRule:
                        message = "Violates rule";
                        isNonCriticalError = true;
                        break;

                }

                // The first column shows the one-based position; with fields ["A","B","C"] mapped
                // at 0 and 2, rows 1 and 3 are listed. The correction loop parses this text back
                // to find the array slot.
                var li = lvRecordError.Items.Add((i + 1).ToString());
                li.SubItems.Add(ifp.IndexName);
                li.SubItems.Add(fieldValue);
                li.SubItems.Add(message);
                li.SubItems.Add(fmd.FieldType.ToString());

                // The Tag holds severity (2 critical, 1 non-critical, 0 fine), and the loops below
                // filter on it.
                if (isCriticalError) {
                    li.Tag = 2;
                    criticalErrorCount++;
                }
                else if (isNonCriticalError) {
                    li.Tag = 1;
                    nonCriticalErrorCount++;
                }
                else {
                    li.Tag = 0;
                }

            }

            // If critical errors are found then import is terminated
            // Otherwise a confirmation window opens allowing the user to either:
            // - Cancel the operation
            // - Edit error value and re-read and loop until okay
            if (criticalErrorCount > 0) {
                WriteLog(string.Format("Row {0} Critical Error", row));
                foreach (ListViewItem lvItem in lvRecordError.Items) {
                    if ((int)lvItem.Tag == 2) {
                        WriteLog(string.Format("Error: {0} FieldPos: {1} IndexName: {2} Value: {3} ", lvItem.SubItems[3].Text, lvItem.SubItems[0].Text, lvItem.SubItems[1].Text, lvItem.SubItems[2].Text));
                    }
                }

                lnklblMessage.Text = "Due to a critical data error (*), the import has been terminated. Click to see log for details.";
                return false;
            }

            // With no errors the original array is kept as it is.
            if (nonCriticalErrorCount == 0) {

                _recordsList.Add(fieldData);
                return true;
            }
            else {
                // Goes through the non-critical errors in list order and holds each one until the
                // user corrects it or cancels.
                foreach (ListViewItem lvItem in lvRecordError.Items) {
                    if ((int)lvItem.Tag == 1) {
                        lvItem.Selected = true;
                        lvItem.EnsureVisible();

                        // Repeats until a non-empty value passes validation; OK with an empty or
                        // still invalid value simply shows the dialog again.
                        while (true) {
                            using (FormBFCCorrect fc = new FormBFCCorrect()) {

                                // Places the dialog just below the error list in screen
                                // coordinates so the highlighted row stays in view.
                                Point p = new Point(lvRecordError.Bounds.X, lvRecordError.Bounds.Bottom + 8);
                                fc.Location = tabPage2.PointToScreen(p);

                                fc.ActualValue = lvItem.SubItems[2].Text;

                                if (DialogResult.OK == fc.ShowDialog()) {
                                    if (fc.CorrectValue.Length > 0) {
                                        IcmFieldMetadata fmd = amd.FolderFields.SingleOrDefault(f => f.DisplayName.Equals(lvItem.SubItems[1].Text));

                                        if (fmd.ValidateFolderField(fc.CorrectValue) == IcmFieldMetadata.ValidateFieldResult.Ok) {
                                            // Log the change
                                            WriteLog(string.Format("Row {0} Corrected", row));
                                            WriteLog(string.Format("Error: {0} FieldPos: {1} IndexName: {2} Value: {3} CorrectValue: {4}", lvItem.SubItems[3].Text, lvItem.SubItems[0].Text, lvItem.SubItems[1].Text, lvItem.SubItems[2].Text, fc.CorrectValue));

                                            lvItem.SubItems[2].Text = fc.CorrectValue;
                                            // Position text "3" writes to fieldData[2]; the array
                                            // is the same one that is then added to _recordsList,
                                            // so the corrected value is what gets imported.
                                            fieldData[int.Parse(lvItem.SubItems[0].Text) - 1] = fc.CorrectValue;

                                            lvItem.Selected = false;
                                            break;
                                        }
                                    }
                                }
                                else {
                                    // Cancel ends the whole import, not just this row, and the
                                    // caller treats it as a stop.
                                    ResetImportUI();

                                    UpdateStatus("Import terminated");

                                    return false;
                                }
                            }
                        }
                    }
                }

                // Added only after every non-critical field has been corrected.
                _recordsList.Add(fieldData);

            }

            return true;
        }

        /// <summary>
        /// Opens the log with whatever program the shell associates with the .log extension.
        /// </summary>
        private void lnklblMessage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            System.Diagnostics.Process.Start(_logPath);
            return;
        }

        /// <summary>
        /// Opens the log in append mode and closes it on every call, so each line is on disk before
        /// the next step runs.
        /// </summary>
        private void WriteLog(string s) {
            using (StreamWriter file = new StreamWriter(_logPath, true)) {
                file.AutoFlush = true;
                file.WriteLine(s);
            }
        }

        private void ResetImportUI() {
            lblStatus.ResetText();
            lvRecordError.Items.Clear();
            lnklblMessage.ResetText();
        }

        /// <summary>
        /// Sends one folder-create request per validated row and counts successes and failures; a
        /// failed row is logged and the loop moves on to the next row.
        /// </summary>
        private void PerformImport() {

            WriteLog("---- IMPORT EXECUTE ----");

            // Configure our progress bar
            pbar.Minimum = 0;
            // The bar runs from 0 to count - 1 while PerformStep is called once per record; with
            // 10 records the maximum is 9.
            pbar.Maximum = _recordsList.Count - 1;
            pbar.Step = 1;

            // One dictionary is reused across records; Add throws if two mappings share an index
            // name.
            Dictionary<string, string> indexValues = new Dictionary<string, string>();

            int imCount = 0;
            int exCount = 0;
            int recordIndex = 0;
            foreach (string[] record in _recordsList) {

                UpdateStatus(string.Format("Importing row {0} of {1}", (recordIndex + 1), _recordsList.Count));
                indexValues.Clear();

                foreach (IndexFieldPos ifp in _currIndexFieldPosMappings) {
                    // Mapped fields take the record value at their position and unmapped ones
                    // (position -1) take the stored default value, as does a mapped position past
                    // the end of a short record.
                    if (ifp.FieldPos >= 0 && ifp.FieldPos < record.Length) indexValues.Add(ifp.IndexName, record[ifp.FieldPos]);
                    else indexValues.Add(ifp.IndexName, ifp.DefaultValue);
                }

                // Create the folder
                FolderUpdateRequest fr = new FolderUpdateRequest();
                // FolderId is 0 on every request, and ExecuteFolderUpdate receives one request per
                // record.
                fr.AppId = this.InitAppId;
                fr.FolderId = 0;
                fr.AccessLevel = 0;

                List<Garrador.Cloud.WsCore.FieldInput> finList = new List<FieldInput>();

                foreach (KeyValuePair<string, string> k in indexValues) {
                    FieldInput fin = new FieldInput();

                    fin.Name = k.Key;
                    fin.Value = k.Value;

                    finList.Add(fin);
                }

                fr.FieldInputs = finList.ToArray();

                // The call is synchronous on the UI thread; UpdateStatus pumps messages once per
                // row so the screen keeps updating.
                FolderUpdateResponse fur = CloudClient.ApplicationService.ExecuteFolderUpdate(fr);
                if (fur == null) {
                    exCount++;
                    WriteLog(string.Format("Row: {0} Null response from ExecuteFolderUpdate", (recordIndex + 1)));
                }
                else {
                    // Field errors are checked before the result code, so a response carrying both
                    // is logged as a data error.
                    if ((fur.FieldErrors != null) && (fur.FieldErrors.Length > 0)) {
                        StringBuilder sb = new StringBuilder();
                        foreach (FieldError fe in fur.FieldErrors)
                            sb.AppendFormat("Source: '{0}' Message: '{1}' Code: {2} ", fe.Source, fe.Message, fe.Code);

                        exCount++;
                        WriteLog(string.Format("Row: {0} Add Folder Failed - (Data Error) {1} ", (recordIndex + 1), sb.ToString()));
                    }
                    else if (fur.ResultCode == 2) {
                        // A result code of 2 is logged as a duplicate together with the folder id
                        // from the response.
                        exCount++;
                        WriteLog(string.Format("Row: {0} Add Folder Failed - Duplicate fid={1}", (recordIndex + 1), fur.FolderId));
                    }
                    else {
                        WriteLog(string.Format("Row: {0} Add Folder Success - fid={1}", (recordIndex + 1), fur.FolderId));
                        imCount++;
                    }
                }

                recordIndex++;
                pbar.PerformStep();
            }

            // The bar returns to empty at the end, and the final counts are shown in the status
            // label.
            pbar.Value = 0;

            UpdateStatus(string.Format("Folders(Rows) added: {0} Failed: {1}", imCount, exCount));

            // The link colour shows the outcome, and clicking the link opens the log written
            // during this run.
            if (exCount > 0) {
                lnklblMessage.Text = "Import completed with errors. Click to see log for details.";
                lnklblMessage.LinkColor = Color.Red;
            }
            else {
                lnklblMessage.Text = "Import completed successfully. Click to see log for details.";
                lnklblMessage.LinkColor = Color.Green;
            }
        }

        /// <summary>
        /// DoEvents processes pending window messages so the label repaints inside long loops;
        /// clicks on the form can also be handled while this runs.
        /// </summary>
        private void UpdateStatus(string s) {
            lblStatus.Text = s;
            Application.DoEvents();
        }

    }
}
