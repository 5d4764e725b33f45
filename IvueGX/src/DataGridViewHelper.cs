/*
 * Prepares one WinForms DataGridView, held in _dgv, for display: header styling, typed text-box
 * columns with formats and alignment, row and cell highlighting, and rows filled from string
 * dictionaries. Each CreateColumn overload sets a column's Name and Tag to the same cleaned key.
 * InsertRowData later reads that Tag to look up values and the column's ValueType to choose a
 * parser, so rows are added only after the columns exist. _dgv must be assigned before any method
 * runs. _dateTimeFormat and _nullValueSubstitution must be set before columns are created, because
 * they are copied into the column styles at creation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Garrador.GXConduit;

namespace IvueGX
{
    /// <summary>
    /// Helper class for preparing a DataGridView for use in Ivue
    /// </summary>
    public class DataGridViewHelper
    {
        #region - FIELDS (INTERNAL)

        internal DataGridView _dgv;
        /// <summary>
        /// Empty, or the literal "Default", leaves DateTime columns with the grid's own format; any
        /// other value becomes the column's format string.
        /// </summary>
        internal string _dateTimeFormat = string.Empty;
        /// <summary>
        /// When not empty, this text is shown in place of null values in columns made by the first
        /// two CreateColumn overloads, for example values InsertRowData could not parse.
        /// </summary>
        internal string _nullValueSubstitution = string.Empty;
        #endregion

        public DataGridViewHelper()
        {

        }

        /// <summary>
        /// Must be called after _dgv is set; it affects only the header row.
        /// </summary>
        public void PreConfigure()
        {
            // Header visual styles have to be off, or the grid ignores the header BackColor and
            // ForeColor set on the next lines.
            _dgv.EnableHeadersVisualStyles = false;
            _dgv.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(84, 109, 142);
            _dgv.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;

            _dgv.ColumnHeadersDefaultCellStyle.Font = new Font("MS Reference Sans Serif", 8.0f, FontStyle.Regular);
        }


        /// <summary>
        /// Removes all rows and all column definitions, so CreateColumn calls can rebuild the
        /// layout from nothing.
        /// </summary>
        public void ClearAll()
        {
            _dgv.Rows.Clear();
            _dgv.Columns.Clear();
        }

        /// <summary>
        /// Builds a text-box column keyed by tag and formatted according to dataTypeCode; fm is
        /// read only for Decimal columns, to choose between currency and plain number format.
        /// </summary>
        public void CreateColumn(string heading, string tag, TypeCode dataTypeCode, int headerStyle, Garrador.Cloud.Client.IcmFieldMetadata fm)
        {
            // A bracketed tag loses its first and last characters, so "[Amount]" becomes "Amount";
            // only the opening bracket is checked.
            if (tag.StartsWith("["))
            {
                tag = tag.Substring(1, tag.Length - 2);
            }
            // If a column with the same key already exists, the call does nothing, so repeated
            // calls don't duplicate columns and the first column's heading and format are kept.
            if (_dgv.Columns.Contains(tag))
                return;
            // Setup a new DataGridView Column
            DataGridViewColumn column = new DataGridViewColumn();

            // register the template
            column.CellTemplate = new DataGridViewTextBoxCell();

            // configure the display
            column.HeaderText = heading;
            // Name and Tag hold the same key: Name lets Columns.Contains and Cells[name] find the
            // column, and Tag is the key InsertRowData looks up in its dictionary.
            column.Name = tag;

            // tag that can be at runtime filtering and application logic
            column.Tag = tag;

            // enable sorting
            column.SortMode = DataGridViewColumnSortMode.Automatic;

            if (!string.IsNullOrEmpty(_nullValueSubstitution)) column.DefaultCellStyle.NullValue = _nullValueSubstitution;
            // headerStyle 1 gives a SteelBlue header, 2 gives CadetBlue; any other value keeps the
            // default.
            if (headerStyle > 0)
            {
                if (headerStyle == 2) column.HeaderCell.Style.BackColor = Color.CadetBlue;
                else if (headerStyle == 1) column.HeaderCell.Style.BackColor = Color.SteelBlue;
            }


            switch (dataTypeCode)
            {
                case TypeCode.String:
                    break;
                case TypeCode.DateTime:
                    if (!string.IsNullOrEmpty(_dateTimeFormat))
                        if (_dateTimeFormat != "Default")
                            column.DefaultCellStyle.Format = _dateTimeFormat;
                    break;
                // Currency fields use "C", formatted for the current culture; other decimals use
                // "F0", which shows no decimal places, so 1234.56 displays as 1235.
                case TypeCode.Decimal:
                    if (fm.FieldType == Garrador.Cloud.Client.IcmFieldType.Currency)
                    {
                        column.DefaultCellStyle.Format = "C";
                    }
                    else
                    {
                        column.DefaultCellStyle.Format = "F0";
                    }
                    // Numbers are right-aligned in both the cells and the header so the heading
                    // sits over the digits.
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    break;
                // Every other type code that is not a string or a date, for example Int32 or
                // Double, is right-aligned but given no format.
                default:
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    break;
            }

            //mark the data type for the column
            column.ValueType = Type.GetType("System." + Enum.GetName(typeof(TypeCode), dataTypeCode));


            // get the DataGridView to take ownership for the column
            _dgv.Columns.Add(column);
        }
        /// <summary>
        /// Works like the first overload, but takes the heading, key and type from fm and prefixes
        /// the key with fieldDataSource, so the same field from two sources gives two columns:
        /// "Orders" and "[Total]" give "Orders.Total".
        /// </summary>
        public void CreateColumn( int headerStyle, Garrador.Cloud.Client.IcmFieldMetadata fm, string fieldDataSource)
        {
            string theName = string.Empty;
            if (fm.ColumnName.StartsWith("["))
            {
                theName = fm.ColumnName.Substring(1,fm.ColumnName.Length-2);
            }
            else
            {
                theName = fm.ColumnName;
            }
            theName = theName.Insert(0, fieldDataSource + ".");

            // The duplicate check uses the prefixed name, so only a repeat of the same source and
            // field is skipped.
            if (_dgv.Columns.Contains(theName))
                return;

            // Setup a new DataGridView Column
            DataGridViewColumn column = new DataGridViewColumn();
            // register the template
            column.CellTemplate = new DataGridViewTextBoxCell();
            // configure the display
            column.HeaderText = fm.DisplayName;
            column.Name = theName;
            // tag that can be at runtime filtering and application logic
            column.Tag = theName;
            // enable sorting
            column.SortMode = DataGridViewColumnSortMode.Automatic;

            if (!string.IsNullOrEmpty(_nullValueSubstitution)) column.DefaultCellStyle.NullValue = _nullValueSubstitution;
            if (headerStyle > 0)
            {
                if (headerStyle == 2) column.HeaderCell.Style.BackColor = Color.CadetBlue;
                else if (headerStyle == 1) column.HeaderCell.Style.BackColor = Color.SteelBlue;
            }

            // Same formatting rules as the first overload, chosen here by fm.ProgramTypeCode.
            switch (fm.ProgramTypeCode)
            {
                case TypeCode.String:
                    break;
                case TypeCode.DateTime:
                    if (!string.IsNullOrEmpty(_dateTimeFormat))
                        if (_dateTimeFormat != "Default")
                            column.DefaultCellStyle.Format = _dateTimeFormat;
                    break;
                case TypeCode.Decimal:
                    if (fm.FieldType == Garrador.Cloud.Client.IcmFieldType.Currency)
                    {
                        column.DefaultCellStyle.Format = "C";
                    }
                    else
                    {
                        column.DefaultCellStyle.Format = "F0";
                    }
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    break;
                default:
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    break;
            }

            //mark the data type for the column
            column.ValueType = Type.GetType("System." + Enum.GetName(typeof(TypeCode), fm.ProgramTypeCode));


            // get the DataGridView to take ownership for the column
            _dgv.Columns.Add(column);
        }

        /// <summary>
        /// Takes the column Type directly, adds header style 3 (SkyBlue), and does not apply
        /// _nullValueSubstitution.
        /// </summary>
        public void CreateColumn(int headerStyle, string displayName, string columnName, Type columnType)
        {
            string theName = columnName;

            if (_dgv.Columns.Contains(theName))
                return;

            // Setup a new DataGridView Column
            DataGridViewColumn column = new DataGridViewColumn();
            // register the template
            column.CellTemplate = new DataGridViewTextBoxCell();
            // configure the display
            column.HeaderText = displayName;
            column.Name = theName;
            // tag that can be at runtime filtering and application logic
            column.Tag = theName;
            // enable sorting
            column.SortMode = DataGridViewColumnSortMode.Automatic;

            if (headerStyle > 0)
            {
                if (headerStyle == 3) column.HeaderCell.Style.BackColor = Color.SkyBlue;
                else if (headerStyle == 2) column.HeaderCell.Style.BackColor = Color.CadetBlue;
                else if (headerStyle == 1) column.HeaderCell.Style.BackColor = Color.SteelBlue;
            }
            // The given Type becomes ValueType, so InsertRowData also parses DateTime, Decimal and
            // Int32 values for columns made here.
            column.ValueType = columnType;

            // Matched on the full type name: only DateTime gets a format and only Int32 is
            // right-aligned, so Decimal or Double columns made by this overload keep the grid's
            // default alignment.
            switch (columnType.ToString())
            {
                case "System.DateTime":
                    if (!string.IsNullOrEmpty(_dateTimeFormat))
                        if (_dateTimeFormat != "Default")
                            column.DefaultCellStyle.Format = _dateTimeFormat;
                    break;
                case "System.Int32":
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    break;
                default:
                    break;
            }


            // get the DataGridView to take ownership for the column
            _dgv.Columns.Add(column);
        }

        /// <summary>
        /// Replaces each '#' with "_x0023_", the XML name encoding of that character, so "Item#"
        /// becomes "Item_x0023_".
        /// </summary>
        private string FixElementName(string s)
        {
            if (s.IndexOf('#') >= 0)
                return s.Replace("#", "_x0023_");
            else
                return s;
        }

        /// <summary>
        /// Sets the back color of every cell in one row; rowIndex must be a valid row index.
        /// </summary>
        public void SetRowHighlighting(int rowIndex, Color clrHighlight)
        {
            //highlight the entire row
            for (int j = 0; j < _dgv.ColumnCount; j++)
                _dgv.Rows[rowIndex].Cells[j].Style.BackColor = clrHighlight;
        }

        /// <summary>
        /// Colors the cells at the given column indices in every row; a null array does nothing,
        /// and each index must be below the column count.
        /// </summary>
        public void SetColumnHighlighting(int[] highlightCols, Color clrHighlight)
        {
            if (highlightCols != null)
            {
                for (int i = 0; i < _dgv.Rows.Count; i++)
                {
                    //highlight a subset of the row

                    for (int j = 0; j < highlightCols.Length; j++)
                        _dgv.Rows[i].Cells[highlightCols[j]].Style.BackColor = clrHighlight;
                }
            }
        }

        /// <summary>
        /// Names that match no column are skipped, so the list may mention columns this grid does
        /// not have.
        /// </summary>
        public void SetColumnHighlighting(int rowIndex, List<string> colFilterList, Color clrHighlight)
        {
            if (colFilterList.Count > 0)
            {
                foreach (string filterCol in colFilterList)
                    if (_dgv.Columns.Contains(filterCol))
                        _dgv.Rows[rowIndex].Cells[filterCol].Style.BackColor = clrHighlight;
            }
        }

        /// <summary>
        /// A column name the grid doesn't have is ignored rather than raising an error.
        /// </summary>
        public void SetColumnHighlighting(int rowIndex, string columnName, Color clrHighlight)
        {
            if (_dgv.Columns.Contains(columnName)) _dgv.Rows[rowIndex].Cells[columnName].Style.BackColor = clrHighlight;
        }

        /// <summary>
        /// Returns the Tag that InsertRowData attached, but only when exactly one row is selected;
        /// no selection or several selected rows give null.
        /// </summary>
        public object GetSelectedRowTag()
        {
            if (_dgv.SelectedRows.Count == 1)
                if (_dgv.SelectedRows[0].Selected) return _dgv.SelectedRows[0].Tag;
            return null;
        }

        /// <summary>
        /// Builds one value for each grid column, in column order, and adds them as a new row.
        /// </summary>
        public int InsertRowData(Dictionary<string, string> dict, object rowTag)
        {
            List<object> lst = new List<object>();

            foreach (DataGridViewColumn dgvc in _dgv.Columns)
            {
                String key = dgvc.Tag as String;

                // Each column's Tag must be a string key; a column whose key is not in dict gets
                // null, which shows the null substitution if one is set.
                if (!dict.ContainsKey(key)) { lst.Add(null); continue; }
                String val = dict[key];

                // Values are parsed by the column's ValueType using the current culture; text that
                // fails to parse becomes null instead of throwing, for example "abc" in an Int32
                // column.
                switch (dgvc.ValueType.ToString())
                {
                    case "System.DateTime":
                        DateTime datVal;
                        if (DateTime.TryParse(val, out datVal))
                        { lst.Add(datVal); }
                        else
                        { lst.Add(null); }
                        break;
                    case "System.Decimal":
                        Decimal decVal;
                        if (Decimal.TryParse(val, out decVal))
                        { lst.Add(decVal); }
                        else
                        { lst.Add(null); }
                        break;
                    case "System.Int32":
                        Int32 intVal;
                        if (Int32.TryParse(val, out intVal))
                        { lst.Add(intVal); }
                        else
                        { lst.Add(null); }
                        break;
                    // String columns and every other type keep the raw text unchanged.
                    default:
                        lst.Add(val);
                        break;
                }
            }
            // Rows.Add returns the new row's index, which is used to attach rowTag and is also
            // returned to the caller.
            int rownum = _dgv.Rows.Add(lst.ToArray());
            _dgv.Rows[rownum].Tag = rowTag;
            return rownum;

        }
    }
}
