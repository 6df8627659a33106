/*
 * Writes one optimizer's telemetry list to a single worksheet and saves the workbook through the
 * DBExcel base. ExportDataToWorksheet clears the workbook before filling it, so each export
 * replaces earlier content, and SaveWorksheet writes whatever was last exported. A header row
 * comes from the column enum names looked up in the DataManager dictionary, followed by one
 * numbered row per telemetry entry.
 */
using ConfigurationTool.Src.Data;
using GalroMex;
using SEStorage;
using System;
using System.Collections.Generic;

namespace ConfigurationTool.Src.Model.Data
{
    public class OptimizerDataExcel : DBExcel
    {
        public const string WS_TELEM_NAME = "Optimizer Telemetries";
        DataManager _dm = DataManager.Instance;

        /// <summary>
        /// Member order fixes the column positions, from Index at 0 to Time at 6. Count (7) is only
        /// the column total for the header loop, so a new column goes before Count and needs
        /// matching SetCell indexes.
        /// </summary>
        private enum OptimizerDataTableColumns
        {
            Index,
            OptimizerHexId,
            Power,
            Vin,
            Vout,
            Iin,
            Time,
            Count
        }

        public OptimizerDataExcel() : base(null, default(FileTypes))
        {

        }

        private void SetupWorksheet(OptimizerData optimizerData)
        {
            int numColumns = (int)OptimizerDataTableColumns.Count;

            // The header and data rows are written only when the base reports that the sheet was
            // added.
            if (AddWorkSheet(WS_TELEM_NAME))
            {
                for (int col = 0; col < numColumns; col++)
                {
                    string columnText = ((OptimizerDataTableColumns)col).ToString();
                    string header = _dm.Dictionary[columnText];

                    SetCell(WS_TELEM_NAME, 0, col, header);
                }
                List<OptimizerTelemetryData> telemetryData = optimizerData.GetTelemetryData();
                int rowCount = telemetryData == null ? 0 : telemetryData.Count;
                for (int i = 0; i < rowCount; i++)
                {
                    OptimizerTelemetryData telem = telemetryData[i];
                    // Data rows start below the header, and column 0 shows the 1-based position:
                    // list item 0 goes to row 1 and shows 1.
                    SetCell(WS_TELEM_NAME, i + 1, 0, i + 1);
                    // A null entry keeps its numbered row and marks all six data columns instead
                    // of being dropped.
                    if (telem == null)
                    {
                        SetCell(WS_TELEM_NAME, i + 1, 1, "Bad Telemetry");
                        SetCell(WS_TELEM_NAME, i + 1, 2, "Bad Telemetry");
                        SetCell(WS_TELEM_NAME, i + 1, 3, "Bad Telemetry");
                        SetCell(WS_TELEM_NAME, i + 1, 4, "Bad Telemetry");
                        SetCell(WS_TELEM_NAME, i + 1, 5, "Bad Telemetry");
                        SetCell(WS_TELEM_NAME, i + 1, 6, "Bad Telemetry");
                        continue;
                    }

                    SetCell(WS_TELEM_NAME, i + 1, 1, telem.GetOptimizerHexID(true));
                    SetCell(WS_TELEM_NAME, i + 1, 2, telem.Power);
                    SetCell(WS_TELEM_NAME, i + 1, 3, telem.VIn);
                    SetCell(WS_TELEM_NAME, i + 1, 4, telem.VOut);
                    SetCell(WS_TELEM_NAME, i + 1, 5, telem.IIn);
                    // A default DateTime has year 1 and keeps the no-data text. Other times read
                    // day/month/year, with hours, minutes and seconds padded to two digits, so 7
                    // seconds shows as 07.
                    string time = _dm.Dictionary["msgOptDataTableNoDataYet"];
                    if (telem.TelemTime != null)
                    {
                        DateTime t = telem.TelemTime;
                        if (t.Year != 1)
                            time = String.Format("{0}/{1}/{2} {3:00}:{4:00}:{5:00}", telem.TelemTime.Day, telem.TelemTime.Month,
                                                                                     telem.TelemTime.Year, telem.TelemTime.Hour,
                                                                                     telem.TelemTime.Minute, telem.TelemTime.Second);
                    }
                    SetCell(WS_TELEM_NAME, i + 1, 6, time);
                }
            }
        }

        public void ExportDataToWorksheet(OptimizerData optimizerData)
        {
            ResetWorkbook();
            if (optimizerData == null)
                return;
            SetupWorksheet(optimizerData);
        }

        public void SaveWorksheet(string fileName)
        {
            // A null or empty name saves nothing and reports no error.
            if (!String.IsNullOrEmpty(fileName))
                SaveXLSDatabase(fileName);
        }

    }
}
