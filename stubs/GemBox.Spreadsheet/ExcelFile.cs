/*
 * Stand-in for the commercial spreadsheet library's workbook, over NPOI. A load reads every sheet's
 * cells into memory (numbers as double, text as string, empty cells left out so they read as null);
 * a save writes them into a new .xls or .xlsx workbook. The format of the last load sets how many
 * rows and columns a sheet may address; a workbook never loaded has the .xls limits.
 */
using System;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace GemBox.Spreadsheet
{
    /// <summary>
    /// Loads and saves workbooks through NPOI but keeps only cell values: a formula cell loads as
    /// its cached result, and a save writes plain text, boolean or number values into a new
    /// workbook, so formulas and formatting are lost, whereas GemBox itself keeps formulas and
    /// styles.
    /// </summary>
    public class ExcelFile
    {
        private const int XLS_MAX_ROWS = 65536;
        private const int XLS_MAX_COLUMNS = 256;
        private const int XLSX_MAX_ROWS = 1048576;
        private const int XLSX_MAX_COLUMNS = 16384;

        private readonly ExcelWorksheetCollection _worksheets;

        public ExcelFile()
        {
            _worksheets = new ExcelWorksheetCollection(XLS_MAX_ROWS, XLS_MAX_COLUMNS);
        }

        public ExcelWorksheetCollection Worksheets
        {
            get { return _worksheets; }
        }

        public void LoadXls(string fileName, XlsOptions options)
        {
            using (FileStream stream = File.OpenRead(fileName))
            {
                LoadXls(stream, options);
            }
        }

        public void LoadXls(Stream stream, XlsOptions options)
        {
            Load(new HSSFWorkbook(stream), XLS_MAX_ROWS, XLS_MAX_COLUMNS);
        }

        public void LoadXlsx(string fileName, XlsxOptions options)
        {
            using (FileStream stream = File.OpenRead(fileName))
            {
                LoadXlsx(stream, options);
            }
        }

        public void LoadXlsx(Stream stream, XlsxOptions options)
        {
            Load(new XSSFWorkbook(stream), XLSX_MAX_ROWS, XLSX_MAX_COLUMNS);
        }

        public void SaveXls(string fileName)
        {
            Save(new HSSFWorkbook(), fileName);
        }

        public void SaveXlsx(string fileName)
        {
            Save(new XSSFWorkbook(), fileName);
        }

        private void Load(IWorkbook workbook, int maxRows, int maxColumns)
        {
            _worksheets.Reset(maxRows, maxColumns);
            for (int i = 0; i < workbook.NumberOfSheets; i++)
            {
                ISheet sheet = workbook.GetSheetAt(i);
                ExcelWorksheet ws = _worksheets.Add(sheet.SheetName);
                foreach (IRow row in sheet)
                {
                    foreach (ICell cell in row)
                    {
                        object value = ReadValue(cell, cell.CellType);
                        if (value != null)
                        {
                            ws.Cells[cell.RowIndex, cell.ColumnIndex].Value = value;
                        }
                    }
                }
            }
        }

        private static object ReadValue(ICell cell, CellType type)
        {
            switch (type)
            {
                case CellType.Numeric:
                    return cell.NumericCellValue;
                case CellType.String:
                    string text = cell.StringCellValue;
                    return (string.IsNullOrEmpty(text) ? null : text);
                case CellType.Boolean:
                    return cell.BooleanCellValue;
                case CellType.Formula:
                    return ReadValue(cell, cell.CachedFormulaResultType);
                default:
                    return null;
            }
        }

        private void Save(IWorkbook workbook, string fileName)
        {
            foreach (ExcelWorksheet ws in _worksheets)
            {
                ISheet sheet = workbook.CreateSheet(ws.Name);
                foreach (ExcelCell cell in ws.Cells.UsedCells)
                {
                    IRow row = sheet.GetRow(cell.Row) ?? sheet.CreateRow(cell.Row);
                    ICell target = row.CreateCell(cell.Column);
                    if (cell.Value is string)
                        target.SetCellValue((string)cell.Value);
                    else if (cell.Value is bool)
                        target.SetCellValue((bool)cell.Value);
                    else if (cell.Value is IConvertible)
                        target.SetCellValue(Convert.ToDouble(cell.Value));
                    else
                        target.SetCellValue(cell.Value.ToString());
                }
            }
            using (FileStream stream = File.Create(fileName))
            {
                workbook.Write(stream);
            }
        }
    }
}
