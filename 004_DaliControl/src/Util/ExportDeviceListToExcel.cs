/*
 * Writes the project's device list as an Excel 2007 workbook: a "Devices" sheet with one row per
 * planned device whose template is meant for the part list (name, device type, order number,
 * floor, room) and a "Parts" sheet with one row per device type and the number of such devices.
 * The user picks the file; cancelling returns false with no ExportException, a failed write
 * returns false and keeps the exception for the caller to show.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Repository;
using DaliControl.Core.VirtualDevices;
using ExcelAccess;
using Log;
using XmlLibraryMappingFunctions;

namespace DaliControl.Util
{
    /// <summary>
    /// Builds the workbook in memory, and the chosen file name is passed only to the final
    /// CreateExcelFile call. ExportException holds the last run's error and is reset at each start.
    /// A caller reads it right after ExecutePrepareExport returns false: null means the user
    /// cancelled, and non-null means the export failed.
    /// </summary>
    internal static class ExportDeviceListToExcel
    {
        private static Exception exportException;

        public static Exception ExportException
        {
            get { return exportException; }
        }

        public static bool ExecutePrepareExport()
        {
            exportException = null;
            ICommandEnvironment environment = CommandManager.Instance.Environment;
            string filename;
            if (!environment.RequestFilename(false, Resources.Forms.MainForm.ExcelExport, out filename, environment.Excel2007FilesFilter, "excel"))
            {
                return false;
            }

            try
            {
                Workbook workbook = new Workbook();
                Worksheet devices = workbook.AppendWorksheet("Devices");
                Worksheet parts = workbook.AppendWorksheet("Parts");
                // SetValue takes the column first, then the row. Row 0 holds the headers, and data
                // starts at row 1.
                string[] header = { "Name", "Type", "Order number", "Floor", "Room" };
                for (int column = 0; column < header.Length; column++)
                {
                    devices.SetValue(column, 0, header[column]);
                }

                // The list keeps templates in the order they are first met, because the dictionary
                // gives no order for the Parts sheet. The dictionary holds each template's device
                // count.
                List<IVirtualDeviceTemplate> templates = new List<IVirtualDeviceTemplate>();
                Dictionary<IVirtualDeviceTemplate, int> counts = new Dictionary<IVirtualDeviceTemplate, int>();
                int row = 1;
                foreach (IVirtualDevice virtualDevice in RepositoryService.GetVirtualDeviceRepository())
                {
                    IVirtualDeviceTemplate template = virtualDevice.VirtualDeviceTemplate;
                    // Devices whose template is not marked for the part list get no row on either
                    // sheet.
                    if (!template.PartlistExport)
                    {
                        continue;
                    }
                    devices.SetValue(0, row, virtualDevice.Name);
                    devices.SetValue(1, row, template.Name);
                    // A template without an order number writes an empty cell rather than leaving
                    // it unset.
                    devices.SetValue(2, row, template.PartListOrderNumber ?? string.Empty);
                    // A device without a placement leaves the floor and room cells unset. A
                    // placement without a floor or room writes an empty cell.
                    if (virtualDevice.Placement != null)
                    {
                        devices.SetValue(3, row, virtualDevice.Placement.Floor != null ? virtualDevice.Placement.Floor.Name : string.Empty);
                        devices.SetValue(4, row, virtualDevice.Placement.Room != null ? virtualDevice.Placement.Room.Name : string.Empty);
                    }
                    // The row advances only for written devices, so skipped ones leave no gaps.
                    row++;

                    // Example: devices of templates A, A, B, A give the Parts rows A with 3 and B
                    // with 1, in that order.
                    if (!counts.ContainsKey(template))
                    {
                        templates.Add(template);
                        counts[template] = 0;
                    }
                    counts[template]++;
                }

                parts.SetValue(0, 0, "Type");
                parts.SetValue(1, 0, "Order number");
                parts.SetValue(2, 0, "Count");
                // The Parts sheet starts again at row 1, under its own header row.
                row = 1;
                foreach (IVirtualDeviceTemplate template in templates)
                {
                    parts.SetValue(0, row, template.Name);
                    parts.SetValue(1, row, template.PartListOrderNumber ?? string.Empty);
                    parts.SetValue(2, row, counts[template]);
                    row++;
                }

                workbook.CreateExcelFile(filename);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from building or writing ends up here, including one from a device
                // without a template. It is kept for the caller and logged with the target file
                // name.
                exportException = ex;
                Logger.SLogByLine(TraceLevel.Error, ex, "device list export to {0} failed", filename);
                return false;
            }
        }
    }
}
