/*
 * Writes a two-sheet workbook with cells set out of order, then opens the .xlsx with
 * System.IO.Packaging and checks its parts. It checks that the workbook relates to both sheets and
 * the styles part, that rows and cells come out in reference order, and that a date is stored as a
 * styled number. It also checks that a cell written twice keeps only its last value, as an inline
 * string without a style.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Xml;
using ExcelAccess;
using Xunit;

namespace DaliControl.Tests.ExcelAccess
{
    // L5: a workbook written with cells out of order reads back as a valid package whose rows and
    // cells are in order, with one value per cell and the styles part the cells refer to.
    public class WorkbookTests
    {
        private const string Main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";

        [Fact]
        public void WrittenWorkbookReadsBackInOrder()
        {
            // A GUID in the file name keeps runs apart; the folder is created first because the
            // workbook writer is handed a file path.
            string path = Path.Combine(Path.GetTempPath(), "DaliControlTests", "wb-" + Guid.NewGuid() + ".xlsx");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var workbook = new Workbook();
            Worksheet devices = workbook.AppendWorksheet("Devices");
            // The second sheet gets one cell so it is written as sheet2 next to the first.
            workbook.AppendWorksheet("Empty").SetValue(0, 0, "none");
            // SetValue takes zero-based column then row: column 27, row 9 is AB10, column 1, row 0
            // is B1, and column 1, row 9 is B10.
            devices.SetValue(27, 9, 2.5);
            devices.SetValue(1, 0, new DateTime(2020, 1, 2));
            devices.SetValue(0, 0, "Name");
            devices.SetValue(1, 9, 7);
            // B10 is written twice; only the string "seven" is expected in the file.
            devices.SetValue(1, 9, "seven");
            workbook.CreateExcelFile(path);

            using (Package package = Package.Open(path, FileMode.Open, FileAccess.Read))
            {
                PackageRelationship office = package.GetRelationships().Single();
                PackagePart book = package.GetPart(office.TargetUri);
                var targets = book.GetRelationships().Select(r => PackUriHelper.ResolvePartUri(book.Uri, r.TargetUri).ToString()).ToList();
                Assert.Equal(new[] { "/xl/worksheets/sheet1.xml", "/xl/worksheets/sheet2.xml", "/xl/styles.xml" }, targets);
                // The styles part must hold exactly four cell formats.
                Assert.Equal(4, Load(package, "/xl/styles.xml").GetElementsByTagName("cellXfs", Main)[0].ChildNodes.Count);

                XmlDocument sheet = Load(package, "/xl/worksheets/sheet1.xml");
                var rows = sheet.GetElementsByTagName("row", Main).Cast<XmlElement>().Select(r => r.GetAttribute("r"));
                Assert.Equal(new[] { "1", "10" }, rows);
                var cells = sheet.GetElementsByTagName("c", Main).Cast<XmlElement>().ToList();
                // Cells come out in order within rows 1 and 10, although AB10 was set first.
                Assert.Equal(new[] { "A1", "B1", "B10", "AB10" }, cells.Select(c => c.GetAttribute("r")));
                // The date in B1 is written as its serial day number 43832 and uses style 1.
                Assert.Equal("43832", cells[1].InnerText);
                Assert.Equal("1", cells[1].GetAttribute("s"));
                Assert.Equal("<is xmlns=\"" + Main + "\"><t>seven</t></is>", cells[2].InnerXml);
                Assert.Equal("inlineStr", cells[2].GetAttribute("t"));
                // The string in B10 is an inline string with no style attribute.
                Assert.Equal("", cells[2].GetAttribute("s"));
            }
        }

        /// <summary>
        /// Reads one part of the package, named by its path, into an XmlDocument.
        /// </summary>
        private static XmlDocument Load(Package package, string part)
        {
            var doc = new XmlDocument();
            using (Stream s = package.GetPart(new Uri(part, UriKind.Relative)).GetStream())
                doc.Load(s);
            return doc;
        }
    }
}
