/*
 * Assembles a SpreadsheetML workbook in memory and writes it out as an Office Open XML package.
 * The constructor builds the workbook.xml document with an empty sheets list. Each AppendWorksheet
 * call creates a Worksheet, keeps it in order and adds a sheet entry whose r:id must match a
 * relationship that CreateExcelFile later creates with the same id. CreateExcelFile needs at least
 * one appended sheet; it writes the workbook, the styles text from Resource1 and every sheet's XML
 * into separate parts and links them by relationships.
 */
namespace ExcelAccess
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Packaging;
    using System.Xml;

    public class Workbook
    {
        private const string xmlnsSchema = "http://www.w3.org/2000/xmlns/";
        private const string spreadsheetML = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        private const string mainRelationshipSchema = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        private const string mainContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml";
        private const string styleContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml";
        private const string sheetContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml";

        /// <summary>
        /// Matches names exactly, case included, and returns null when no sheet matches;
        /// AppendWorksheet, by contrast, compares names ignoring case.
        /// </summary>
        public Worksheet this[string sheetName]
        {
            get
            {
                foreach (Worksheet w in this._worksheets)
                {
                    if (w.Name == sheetName)
                    {
                        return w;
                    }
                }
                return null;
            }
        }

        private XmlDocument _xmlDocument = new XmlDocument();
        /// <summary>
        /// Sheets in the order they were appended; a sheet's position plus one is its SheetID.
        /// </summary>
        private List<Worksheet> _worksheets = new List<Worksheet>();

        public Workbook()
        {
            // The root and its sheets child are created in the SpreadsheetML namespace, and the r
            // prefix is declared for the relationships namespace so the sheet entries can carry
            // r:id attributes.
            XmlElement rootElement = this._xmlDocument.CreateElement("workbook", spreadsheetML);
            XmlAttribute xmlnsAttribute = this._xmlDocument.CreateAttribute("xmlns", "r", xmlnsSchema);
            xmlnsAttribute.Value = mainRelationshipSchema;
            XmlElement sheets = this._xmlDocument.CreateElement("sheets", spreadsheetML);

            rootElement.Attributes.Append(xmlnsAttribute);
            rootElement.AppendChild(sheets);
            this._xmlDocument.AppendChild(rootElement);
        }

        public Worksheet AppendWorksheet(string name)
        {
            // Duplicates are found ignoring case, so adding "Data" after "data" throws.
            foreach (Worksheet w in this._worksheets)
            {
                if (w.Name.ToLower() == name.ToLower())
                {
                    throw new ArgumentException("A sheet with this name already exists.");
                }
            }
            // A name longer than 31 characters, or any of the characters / * : [ ] \ ? in the
            // name, throws an ArgumentException before anything is added.
            if (name.Length > 31)
            {
                throw new ArgumentException("The worksheet name " + name + " is longer than 31 characters.");
            }
            foreach (char c in "/*:[]\\?")
            {
                if (name.Contains(Convert.ToString(c)))
                {
                    throw new ArgumentException("The worksheet name " + name + "contains an invalid character (" + c + ") .");
                }
            }

            // IDs run 1, 2, 3 in append order; the ID names both the sheet's part file (sheet2.xml
            // for the second sheet) and its relationship id (rId2).
            Worksheet sheet = new Worksheet(name, this._worksheets.Count + 1);
            this._worksheets.Add(sheet);
            XmlElement sheetsElement = (XmlElement)this._xmlDocument.GetElementsByTagName("sheets")[0];
            XmlElement sheetElement = this._xmlDocument.CreateElement("sheet", spreadsheetML);

            sheetElement.SetAttribute("name", name);
            sheetElement.SetAttribute("sheetId", sheet.SheetID.ToString());

            XmlAttribute sheetRelAttr = this._xmlDocument.CreateAttribute("r", "id", mainRelationshipSchema);
            // This value has to equal the id CreateExcelFile gives the workbook-to-sheet
            // relationship, which it builds from the same SheetID.
            sheetRelAttr.Value = "rId" + sheet.SheetID.ToString();
            sheetElement.Attributes.Append(sheetRelAttr);

            sheetsElement.AppendChild(sheetElement);
            return sheet;
        }

        public void CreateExcelFile(string filename)
        {
            if (this._worksheets.Count == 0)
            {
                throw new ArgumentNullException("In this workbook, there is no worksheet included. Use AppendWorksheet(string name) to include a worksheet.");
            }

            // FileMode.Create replaces any existing file at this path; disposing the package at
            // the end of the block closes it.
            using (Package xlsxDocument = Package.Open(filename, FileMode.Create, FileAccess.ReadWrite))
            {
                // create default document 
                Uri defaultDocument = new Uri("/default.xml", UriKind.Relative);
                // This part is deleted just before Flush, so it never appears in the saved file.
                xlsxDocument.CreatePart(defaultDocument, "application/xml");

                // create workbook file
                Uri workbookDocument = new Uri("/xl/workbook.xml", UriKind.Relative);
                PackagePart workbookPart = xlsxDocument.CreatePart(workbookDocument, mainContentType);
                using (StreamWriter sw = new StreamWriter(workbookPart.GetStream(FileMode.Create, FileAccess.ReadWrite)))
                {
                    this._xmlDocument.Save(sw);
                }

                // create styles file
                Uri stylesDocument = new Uri("/xl/styles.xml", UriKind.Relative);
                PackagePart stylePart = xlsxDocument.CreatePart(stylesDocument, styleContentType);
                using (StreamWriter sw = new StreamWriter(stylePart.GetStream(FileMode.Create, FileAccess.ReadWrite)))
                {
                    sw.WriteLine(Resource1.styles);
                }

                // create relationship for workbook to root
                xlsxDocument.CreateRelationship(workbookDocument, TargetMode.Internal, "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument", "rId1");

                string styleId = "";
                // create sheet files
                foreach (Worksheet ws in this._worksheets)
                {
                    string sheetPath = string.Format("/xl/worksheets/sheet{0}.xml", ws.SheetID);
                    Uri sheet = new Uri(sheetPath, UriKind.Relative);
                    PackagePart worksheetPart = xlsxDocument.CreatePart(sheet, sheetContentType);
                    using (StreamWriter sw = new StreamWriter(worksheetPart.GetStream(FileMode.Create, FileAccess.ReadWrite)))
                    {
                        ws.XmlWorkSheet.Save(sw);
                    }

                    // create relationship between workbook and the sheet
                    string sheetId = string.Format("rId{0}", ws.SheetID);
                    // Overwritten on every pass, so after the loop it holds the last sheet's ID
                    // plus one: with three sheets the sheets use rId1 to rId3 and styles gets
                    // rId4, keeping ids unique within the workbook part.
                    styleId = string.Format("rId{0}", ws.SheetID + 1);
                    workbookPart.CreateRelationship(sheet, TargetMode.Internal, "http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet", sheetId);
                }

                // create relationship between workbook and the stylefile
                workbookPart.CreateRelationship(stylesDocument, TargetMode.Internal, "http://schemas.openxmlformats.org/officeDocument/2006/relationships/styles", styleId);

                // remove default file and save documents
                xlsxDocument.DeletePart(defaultDocument);
                xlsxDocument.Flush();
            }
        }
    }
}
