/*
 * Holds one sheet as an in-memory SpreadsheetML document of worksheet and sheetData elements and
 * fills it cell by cell. Each public SetValue overload turns its value into text and passes it
 * with a cell kind to SetTypedValue, which finds or creates the row and the cell, then adds the
 * value and a style index. Column and row arguments are zero-based and are turned into A1
 * references. Workbook reads the document through XmlWorkSheet to put it in the package; Save
 * writes it alone.
 */
namespace ExcelAccess
{
    using System;
    using System.Globalization;
    using System.Xml;

    public class Worksheet
    {
        private enum ExcelCellType
        {
            String,
            Integer,
            Double,
            Date
        }

        private const string spreadsheetML = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";

        private XmlDocument _xmlWorksheet = new XmlDocument();
        private int _id;
        private string _name = string.Empty;

        public XmlDocument XmlWorkSheet { get { return this._xmlWorksheet; } }
        public int SheetID { get { return this._id; } }
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                // Null and empty names are rejected here, and the constructor assigns through this
                // setter, so every sheet has a non-empty name.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                if (value.Length == 0)
                {
                    throw new ArgumentException();
                }

                this._name = value;
            }
        }

        public Worksheet(string name, int sheetId)
        {
            this.Name = name;
            this._id = sheetId;

            XmlElement xmlWorksheetRoot = this._xmlWorksheet.CreateElement("worksheet", spreadsheetML);
            this._xmlWorksheet.AppendChild(xmlWorksheetRoot);
            XmlElement sheetData = this._xmlWorksheet.CreateElement("sheetData", spreadsheetML);
            xmlWorksheetRoot.AppendChild(sheetData);
        }

        public void SetValue(int column, int row, string value)
        {
            this.SetTypedValue(column, row, value, ExcelCellType.String);
        }

        public void SetValue(int column, int row, int value)
        {
            this.SetTypedValue(column, row, value.ToString(), ExcelCellType.Integer);
        }

        public void SetValue(int column, int row, DateTime dateValue)
        {
            // ToOADate gives the serial day count spreadsheets use for dates; invariant culture
            // makes the decimal separator a dot whatever the machine's culture.
            this.SetTypedValue(column, row, Convert.ToString(dateValue.ToOADate(), CultureInfo.InvariantCulture), ExcelCellType.Date);
        }

        public void SetValue(int column, int row, double value)
        {
            this.SetTypedValue(column, row, Convert.ToString(value, CultureInfo.InvariantCulture), ExcelCellType.Double);
        }

        private void SetTypedValue(int column, int row, string value, ExcelCellType type)
        {
            // 676 is the largest column ColumnNumberToExcelColumn accepts; it maps to the
            // two-letter reference ZA.
            if (column > 676)
            {
                throw new ArgumentOutOfRangeException("column only supported up to 26 * 26 but is " + column);
            }

            XmlNamespaceManager nsManager = new XmlNamespaceManager(this._xmlWorksheet.NameTable);
            nsManager.AddNamespace("x", spreadsheetML);

            XmlNode sheetData = this._xmlWorksheet.GetElementsByTagName("sheetData")[0];
            // Rows are stored one-based in the r attribute, so row 0 is looked up as r=1; a
            // missing row is inserted in row order, as spreadsheet programs require.
            XmlNode existingRow = sheetData.SelectSingleNode(string.Format("x:row[@r={0}]", row + 1), nsManager);
            if (existingRow == null)
            {
                XmlElement rowElement = this._xmlWorksheet.CreateElement("row", spreadsheetML);
                XmlAttribute rowAttr = this._xmlWorksheet.CreateAttribute("r");
                rowAttr.Value = (row + 1).ToString();
                rowElement.Attributes.Append(rowAttr);
                InsertInOrder(sheetData, rowElement);
                existingRow = rowElement;
            }

            // Cell r attributes combine the column letters with the one-based row: column 1, row 0
            // becomes B1.
            XmlNode existingCellRef = existingRow.SelectSingleNode(string.Format("x:c[@r='{0}{1}']", ColumnNumberToExcelColumn(column), row + 1), nsManager);
            if (existingCellRef == null)
            {
                XmlElement cellRefElement = this._xmlWorksheet.CreateElement("c", spreadsheetML);
                XmlAttribute cellref = this._xmlWorksheet.CreateAttribute("r");
                cellref.Value = string.Format("{0}{1}", ColumnNumberToExcelColumn(column), row + 1);
                cellRefElement.Attributes.Append(cellref);
                InsertInOrder(existingRow, cellRefElement);
                existingCellRef = cellRefElement;
            }
            else
            {
                // A cell written again loses its old value and kind.
                existingCellRef.InnerXml = string.Empty;
                existingCellRef.Attributes.RemoveNamedItem("t");
                existingCellRef.Attributes.RemoveNamedItem("s");
            }

            XmlNode valueElement = null;
            // The s attribute is created for every kind but attached only when a value was
            // assigned to it, so string cells carry no style index.
            XmlAttribute attr = this._xmlWorksheet.CreateAttribute("s");

            switch (type)
            {
                case ExcelCellType.Integer:
                    // Numeric kinds store their text in a v element and differ only in style
                    // index: 3 for integers, 1 for dates, 2 for decimals, each an index into the
                    // styles text from Resource1.
                    attr.Value = "3";
                    valueElement = existingCellRef.AppendChild(this._xmlWorksheet.CreateElement("v", spreadsheetML));
                    valueElement.InnerText = value;
                    break;

                case ExcelCellType.String:
                    XmlAttribute attrType = this._xmlWorksheet.CreateAttribute("t");
                    // Strings are written inline in is and t elements with t=inlineStr, so the
                    // package needs no shared string table.
                    attrType.Value = "inlineStr";
                    existingCellRef.Attributes.Append(attrType);
                    XmlNode isElement = existingCellRef.AppendChild(this._xmlWorksheet.CreateElement("is", spreadsheetML));
                    XmlNode tElement = isElement.AppendChild(this._xmlWorksheet.CreateElement("t", spreadsheetML));
                    tElement.InnerText = value;
                    break;

                case ExcelCellType.Date:
                    attr.Value = "1";
                    valueElement = existingCellRef.AppendChild(this._xmlWorksheet.CreateElement("v", spreadsheetML));
                    valueElement.InnerText = value;
                    break;

                case ExcelCellType.Double:
                    attr.Value = "2";
                    valueElement = existingCellRef.AppendChild(this._xmlWorksheet.CreateElement("v", spreadsheetML));
                    valueElement.InnerText = value;
                    break;
            }

            if (!string.IsNullOrEmpty(attr.Value))
            {
                existingCellRef.Attributes.Append(attr);
            }
        }

        /// <summary>
        /// Inserts a row or cell before the first sibling with a greater reference; references of
        /// the same kind compare by length first, so B1 comes before AA1 and r=9 before r=10.
        /// </summary>
        private static void InsertInOrder(XmlNode parent, XmlElement child)
        {
            string reference = child.GetAttribute("r");
            foreach (XmlElement sibling in parent.ChildNodes)
            {
                string siblingReference = sibling.GetAttribute("r");
                if (siblingReference.Length > reference.Length ||
                    (siblingReference.Length == reference.Length && string.CompareOrdinal(siblingReference, reference) > 0))
                {
                    parent.InsertBefore(child, sibling);
                    return;
                }
            }
            parent.AppendChild(child);
        }

        private string ColumnNumberToExcelColumn(int column)
        {
            if (column > 676)
            {
                throw new ArgumentOutOfRangeException("column only supported up to 26 * 26 but is " + column);
            }

            string value = string.Empty;
            // Columns are zero-based: 0 gives A and 25 gives Z; from 26 on a leading letter is
            // taken at column / 26 - 1, so 27 gives A from 27 / 26 - 1 = 0 and B from 27 % 26 = 1,
            // making AB.
            if ((column / 26) > 0)
            {
                value = "ABCDEFGHIJKLMNOPQRSTUVWXYZ"[(column / 26) - 1].ToString();
            }

            value += "ABCDEFGHIJKLMNOPQRSTUVWXYZ"[column % 26];
            return value;
        }

        public void Save(string saveToFolder)
        {
            // The path joins folder and file with a backslash, and the file is named from SheetID,
            // such as sheet3.xml, the same name the sheet's part gets inside the package.
            string sheetFile = string.Format(@"{0}\sheet{1}.xml", saveToFolder, this.SheetID);
            this._xmlWorksheet.Save(sheetFile);
        }
    }
}
