using System;
using System.Linq;
using System.Data;
using System.IO;
using System.Xml;

using Garrador.Cloud.Client;

namespace IvueGX
{
    public class Export
    {
        /// <summary>
        /// export presentation of the current result list to csv
        /// 
        /// changes 06.29.11: 3.3.17 - Changes needed to export values for data dictionaries.  
        /// </summary>
        /// <param name="dt">The datatable containing the result values we like to export</param>
        /// <param name="exportFile">The exportfile</param>
        /// <param name="quoteFields">signals whether fields are to be quoted or not</param>
        /// <param name="appMetadata">The metadata of the current application</param>
        public static void ExportResultListAsCSV(DataTable dt, String exportFile, Boolean quoteFields, IcmApplicationMetadata appMetadata)
        {
            // -1 means the column is not in the table.
            Int32 fidOrdinal = -1;
            Int32 folderIdOrdinal = -1;

            if (dt.Columns.Contains("fid"))
            {
                fidOrdinal = dt.Columns["fid"].Ordinal;
            }
            if (dt.Columns.Contains("refobjid"))
            {
                folderIdOrdinal = dt.Columns["refobjid"].Ordinal;
            }

            // false overwrites any existing file.
            using (StreamWriter sw = new StreamWriter(exportFile, false))
            {
                Boolean fieldWritten = false;
                // write header
                for (int j = 0; j < dt.Columns.Count; ++j)
                {
                    // fid and refobjid are left out here and written as the last two columns, in
                    // that order, in every row as well. refobjid is headed "objid".
                    if (dt.Columns[j].ColumnName == "fid") continue;
                    if (dt.Columns[j].ColumnName == "refobjid") continue;
                    if (fieldWritten) sw.Write(",");
                    if (quoteFields) sw.Write("\"");
                    sw.Write(dt.Columns[j].ColumnName);
                    if (quoteFields) sw.Write("\"");
                    fieldWritten = true;
                }
                if (fidOrdinal != -1)
                {
                    sw.Write(",");
                    if (quoteFields) sw.Write("\"");
                    sw.Write("fid");
                    if (quoteFields) sw.Write("\"");
                }
                if (folderIdOrdinal != -1)
                {
                    sw.Write(",");
                    if (quoteFields) sw.Write("\"");
                    sw.Write("objid");
                    if (quoteFields) sw.Write("\"");
                }
                sw.WriteLine();

                for (int i = 0; i < dt.Rows.Count; ++i)
                {
                    Int32 fid = -1;
                    Int32 folderobjid = -1;
                    fieldWritten = false;

                    for (int j = 0; j < dt.Columns.Count; ++j)
                    {
                        if (dt.Columns[j].ColumnName == "fid")
                        {
                            // A DBNull value here throws. A value of -1 leaves that row without
                            // the trailing fid field.
                            fid = Convert.ToInt32(dt.Rows[i][j]);
                            continue;
                        }
                        if (dt.Columns[j].ColumnName == "refobjid")
                        {
                            folderobjid = Convert.ToInt32(dt.Rows[i][j]);
                            continue;
                        }

                        if (fieldWritten) sw.Write(",");
                        if (quoteFields) sw.Write("\"");

                        // DBNull becomes an empty string.
                        String columnValue = Convert.ToString(dt.Rows[i][j]);

                        //if a list field has a value we should export the label of the list field not the key value
                        if (folderIdOrdinal != -1 && j >= folderIdOrdinal) //we're already into the index fields
                        {
                            // The name match is case-sensitive. SingleOrDefault throws if two
                            // attribute fields share the column name, and returns null when none
                            // match.
                            IcmFieldMetadata fm = appMetadata.AttributeFields.SingleOrDefault(p => p.ColumnName.Equals(dt.Columns[j].ColumnName));
                            if (fm != null)
                            {
                                Int32 keyValue;
                                if (fm.FieldType == IcmFieldType.ListInteger || fm.FieldType == IcmFieldType.ListString)
                                {
                                    // Only values that parse as integers are replaced by their
                                    // list label. Anything else is written unchanged.
                                    if (Int32.TryParse(columnValue, out keyValue))
                                    {
                                        columnValue = fm.LookupLiteral(keyValue);
                                    }
                                }
                            }
                        }
                        // A quote inside a quoted value is doubled.
                        sw.Write(quoteFields ? columnValue.Replace("\"", "\"\"") : columnValue);
                        if (quoteFields) sw.Write("\"");
                        fieldWritten = true;
                    }

                    // Written only when the table has a fid column and this row's value is not -1.
                    // The same holds for refobjid below.
                    if (fid != -1)
                    {
                        sw.Write(",");
                        if (quoteFields) sw.Write("\"");
                        sw.Write(fid.ToString());
                        if (quoteFields) sw.Write("\"");
                    }
                    if (folderobjid != -1)
                    {
                        sw.Write(",");
                        if (quoteFields) sw.Write("\"");
                        sw.Write(folderobjid.ToString());
                        if (quoteFields) sw.Write("\"");
                    }
                    sw.WriteLine();
                }
                sw.Flush();
            }
        }

        /// <summary>
        /// export presentation of the result list as xml
        /// </summary>
        /// <param name="dt">The datatable containing the result values we like to export</param>
        /// <param name="exportFile">The exportfile</param>
        /// <param name="writeSchema">signals whether to export a xml schema as well</param>
        /// <param name="appMetadata">The metadata of the current application</param>
        public static void ExportResultListAsXML(DataTable dt, String exportFile, Boolean writeSchema, IcmApplicationMetadata appMetadata)
        {
            Int32 folderIdOrdinal = -1;

            if (dt.Columns.Contains("refobjid"))
            {
                folderIdOrdinal = dt.Columns["refobjid"].Ordinal;
            }

            // Each value becomes an element directly under ResultsExport, with no element per row,
            // so rows are told apart only by the repeating column sequence.
            // Closed even when a value or lookup fails partway.
            using (XmlWriter xw = XmlWriter.Create(exportFile))
            {
                xw.WriteStartDocument();
                xw.WriteStartElement("ResultsExport");

                foreach (DataRow dr in dt.Rows)
                {
                    foreach (DataColumn dc in dt.Columns)
                    {
                        // DBNull becomes an empty string.
                        String columnValue = dr[dc].ToString();

                        // Unlike the CSV export, fid and refobjid stay in their table position as
                        // ordinary elements.
                        if (folderIdOrdinal != -1 && dc.Ordinal >= folderIdOrdinal) //we're already into the index fields
                        {
                            IcmFieldMetadata fm = appMetadata.AttributeFields.SingleOrDefault(p => p.ColumnName.Equals(dc.ColumnName));
                            if (fm != null)
                            {
                                Int32 keyValue;
                                if (fm.FieldType == IcmFieldType.ListInteger || fm.FieldType == IcmFieldType.ListString)
                                {
                                    if (Int32.TryParse(columnValue, out keyValue))
                                    {
                                        columnValue = fm.LookupLiteral(keyValue);
                                    }
                                }
                            }
                        }
                        String columnName = dc.ColumnName;
                        // '#' cannot appear in an XML element name, so "Invoice#" becomes
                        // "InvoiceNUM". Any other character a name cannot hold, such as a space or a
                        // leading digit, is encoded ("Claim No" becomes "Claim_x0020_No").
                        if (dc.ColumnName.Contains("#"))
                            columnName = columnName.Replace("#", "NUM");
                        xw.WriteElementString(XmlConvert.EncodeLocalName(columnName), columnValue);
                    }
                }
                xw.WriteEndElement();
                xw.WriteEndDocument();

                xw.Flush();
                xw.Close();
            }
        }
    }
}
