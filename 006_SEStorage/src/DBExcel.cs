/*
 * Wraps a GemBox.Spreadsheet workbook loaded from a file path or a Stream, giving cell and row
 * access by sheet index or sheet name. When the constructor is asked to preload, rows 0 to 1000
 * and columns 0 to 30 of each sheet are copied as strings into ExcelLoadedWorkbook, keyed by sheet
 * name and then row. Later reads inside that range come from this copy, while writes update both
 * the workbook and the copy. Reads outside the range, or without preloading, go to the workbook
 * itself. Saving is exposed only to subclasses.
 */
using System;
using System.Collections.Generic;

using System.IO;

namespace SEStorage
{
    public class DBExcel
    {
        private const string STRING_EMPTY = "";

        private const string XL_LICENSE = "YOUR-GEMBOX-LICENSE-KEY";

        /// <summary>
        /// Both bounds are inclusive in LoadXLWorkbook, so each preloaded sheet holds 1001 rows of
        /// 31 cells, which takes 31,031 reads per sheet.
        /// </summary>
        private const int NUM_OF_ROWS_FOR_PRELOAD_SUPPORT = 1000;
        private const int NUM_OF_COLS_FOR_PRELOAD_SUPPORT = 30;

        private string _dbFilePath = STRING_EMPTY;

        private GemBox.Spreadsheet.ExcelFile _dbFile;
        /// <summary>
        /// Maps sheet name to row index to cell strings, with null for an empty cell; it is filled
        /// only when sheets are preloaded.
        /// </summary>
        private readonly Dictionary<string, Dictionary<int, List<string>>> _excelLoadedWorkbook = new Dictionary<string, Dictionary<int, List<string>>>(0);
        private readonly bool _writable;
        private readonly bool _wereSheetsPreloaded;
        public bool Writable
        {
            get { return _writable; }
        }
        public Dictionary<string, Dictionary<int, List<string>>> ExcelLoadedWorkbook
        {
            get { return _excelLoadedWorkbook; }
        }

        public DBExcel(object fileInfo, FileTypes type)
            : this(fileInfo, type, false)
        {
        }

        /// <summary>
        /// The license is set and an empty workbook created before loading, so a null fileInfo
        /// leaves an empty workbook. A non-null fileInfo that is not a string is cast to Stream.
        /// Preloading runs last so it sees the loaded sheets, and only the constructor can set
        /// _wereSheetsPreloaded.
        /// </summary>
        public DBExcel(object fileInfo, FileTypes type, bool preloadSheets)
        {
            // Only a string path or a null source counts as writable; any other source does not.
            _writable = (fileInfo == null ? true : fileInfo.GetType().Equals(typeof(string)));
            SetupDatabase();
            switch (type)
            {
                case FileTypes.XLS:
                    {
                        LoadXLSDatabase(fileInfo);
                        break;
                    }
                default:
                    {
                        LoadXLSXDatabase(fileInfo);
                        break;
                    }
            }
            if (preloadSheets)
            {
                LoadXLDB();
                _wereSheetsPreloaded = true;
            }
        }

        private void SetupDatabase()
        {
            GemBox.Spreadsheet.SpreadsheetInfo.SetLicense(XL_LICENSE);
            _dbFile = new GemBox.Spreadsheet.ExcelFile();
        }

        protected void LoadXLSDatabase(object path)
        {
            Type objType = (path == null ? null : path.GetType());
            if (objType != null && objType.Equals(typeof(string)))
            {
                _dbFilePath = path.ToString();
                _dbFile.LoadXls(_dbFilePath, GemBox.Spreadsheet.XlsOptions.None);
            }
            else if (objType != null)
            {
                _dbFile.LoadXls((Stream)path, GemBox.Spreadsheet.XlsOptions.None);
            }
        }

        protected void LoadXLSXDatabase(object path)
        {
            Type objType = (path == null ? null : path.GetType());
            if (objType != null && objType.Equals(typeof(string)))
            {
                _dbFilePath = path.ToString();
                _dbFile.LoadXlsx(_dbFilePath, GemBox.Spreadsheet.XlsxOptions.None);
            }
            else if (objType != null)
            {
                _dbFile.LoadXlsx((Stream)path, GemBox.Spreadsheet.XlsxOptions.None);
            }
        }

        /// <summary>
        /// A sheet that fails to load is written to the console and skipped, so it is absent from
        /// the cache and its reads go to the workbook.
        /// </summary>
        private void LoadXLDB()
        {
            if (_dbFile == null) { return; }
            int sheetsCount = _dbFile.Worksheets.Count;
            for (int i = 0; i < sheetsCount; i++)
            {
                try
                {
                    GemBox.Spreadsheet.ExcelWorksheet ws = _dbFile.Worksheets[i];
                    LoadXLWorkbook(ws);
                }
                catch (Exception exc)
                {
                    Console.WriteLine(exc.Message);
                }
            }
        }

        /// <summary>
        /// Empty cells are stored as null. Dictionary.Add throws if a sheet with the same name is
        /// already cached.
        /// </summary>
        private void LoadXLWorkbook(GemBox.Spreadsheet.ExcelWorksheet ws)
        {
            if (ws == null) { return; }
            string name = ws.Name;
            Dictionary<int, List<string>> sheetLog = new Dictionary<int, List<string>>(0);
            for (int i = 0; i <= NUM_OF_ROWS_FOR_PRELOAD_SUPPORT; i++)
            {
                List<string> rowLog = new List<string>(0);
                for (int j = 0; j <= NUM_OF_COLS_FOR_PRELOAD_SUPPORT; j++)
                {
                    object result = GetCellValue(ws, i, j);
                    string dataStr = (result == null ? null : result.ToString());
                    rowLog.Add(dataStr);
                }
                sheetLog.Add(i, rowLog);
            }
            _excelLoadedWorkbook.Add(name, sheetLog);
        }

        protected void SaveXLSDatabase(string path)
        {
            _dbFile.SaveXls(path);
        }

        protected void SaveXLSXDatabase(string path)
        {
            _dbFile.SaveXlsx(path);
        }

        /// <summary>
        /// Returns null for a null sheet or a negative row or column without asking the workbook.
        /// </summary>
        private object GetCellValue(GemBox.Spreadsheet.ExcelWorksheet ws, int row, int column)
        {
            object result = null;
            if (ws != null && row >= 0 && column >= 0)
            {
                result = ws.Cells[row, column].Value;
            }
            return result;
        }

        /// <summary>
        /// Null data is ignored, so this method cannot clear a cell. The cache stores
        /// data.ToString(), so a cached read returns a string even where the workbook holds a
        /// number.
        /// </summary>
        private void SetCellValue(GemBox.Spreadsheet.ExcelWorksheet ws, int row, int column, object data)
        {
            if (ws != null && row >= 0 && column >= 0 && data != null)
            {
                ws.Cells[row, column].Value = data;
                if (_wereSheetsPreloaded && IsCached(ws.Name, row, column))
                {
                    _excelLoadedWorkbook[ws.Name][row][column] = data.ToString();
                }
            }
        }

        /// <summary>
        /// True only when the sheet was cached, the row is 0 to 1000 and the column falls within
        /// that row's 31 entries; a false result sends a read to the workbook.
        /// </summary>
        private bool IsCached(string worksheetName, int row, int column)
        {
            Dictionary<int, List<string>> sheetLog;
            List<string> rowLog;
            return _excelLoadedWorkbook.TryGetValue(worksheetName, out sheetLog)
                && sheetLog.TryGetValue(row, out rowLog)
                && column >= 0 && column < rowLog.Count;
        }

        /// <summary>
        /// Starts a new empty workbook and empties the cache; preloading stays on, so sheets added
        /// later are still cached.
        /// </summary>
        public void ResetWorkbook()
        {
            _dbFile = new GemBox.Spreadsheet.ExcelFile();
            _excelLoadedWorkbook.Clear();
        }

        /// <summary>
        /// When preloading is on, a new sheet is cached at once, so its cells are found through
        /// IsCached like those of the other sheets.
        /// </summary>
        public bool AddWorkSheet(string worksheetName)
        {
            var worksheet = _dbFile.Worksheets.Add(worksheetName);
            if (worksheet != null && _wereSheetsPreloaded)
            {
                LoadXLWorkbook(worksheet);
            }
            return worksheet != null;
        }

        /// <summary>
        /// Cached cells come back as strings or null; uncached cells come back as the workbook's
        /// own value object.
        /// </summary>
        public object GetCell(string worksheetName, int row, int column)
        {
            object retVal = null;
            if (_dbFile != null && !string.IsNullOrEmpty(worksheetName))
            {
                if (_wereSheetsPreloaded && IsCached(worksheetName, row, column))
                {
                    retVal = _excelLoadedWorkbook[worksheetName][row][column];
                }
                else
                {
                    GemBox.Spreadsheet.ExcelWorksheet ws = _dbFile.Worksheets[worksheetName];
                    retVal = GetCellValue(ws, row, column);
                }
            }
            return retVal;
        }

        public object GetCell(int worksheetIndex, int row, int column)
        {
            object retVal = null;
            if (_dbFile != null && (worksheetIndex >= 0 && worksheetIndex < _dbFile.Worksheets.Count))
            {
                GemBox.Spreadsheet.ExcelWorksheet ws = _dbFile.Worksheets[worksheetIndex];
                if (_wereSheetsPreloaded && IsCached(ws.Name, row, column))
                {
                    string name = ws.Name;
                    retVal = _excelLoadedWorkbook[name][row][column];
                }
                else
                {
                    retVal = GetCellValue(ws, row, column);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Reads columns from 0 up to the first null cell, so a gap ends the row: cells "a", "b",
        /// empty, "d" give ["a", "b"]. Returns null rather than an empty array when column 0 is
        /// empty or the sheet index is out of range.
        /// </summary>
        public object[] GetRow(int worksheetIndex, int row)
        {
            List<object> result = null;
            if (_dbFile != null && (worksheetIndex >= 0 && worksheetIndex < _dbFile.Worksheets.Count))
            {
                GemBox.Spreadsheet.ExcelWorksheet ws = _dbFile.Worksheets[worksheetIndex];
                int column = 0;
                object data = null;
                while ((data = GetCell(worksheetIndex, row, column)) != null)
                {
                    if (result == null)
                    {
                        result = new List<object>(0);
                    }
                    result.Add(data);
                    column++;
                }
            }
            return (result == null ? null : result.ToArray());
        }

        public object[] GetRow(string worksheetName, int row)
        {
            List<object> result = null;
            if (_dbFile != null && !string.IsNullOrEmpty(worksheetName))
            {
                GemBox.Spreadsheet.ExcelWorksheet ws = _dbFile.Worksheets[worksheetName];
                int column = 0;
                object data = null;
                while ((data = GetCell(worksheetName, row, column)) != null)
                {
                    if (result == null)
                    {
                        result = new List<object>(0);
                    }
                    result.Add(data);
                    column++;
                }
            }
            return (result == null ? null : result.ToArray());
        }

        /// <summary>
        /// An index outside the sheet count is ignored without error.
        /// </summary>
        public void SetCell(int worksheetIndex, int row, int column, object data)
        {
            if (_dbFile != null && (worksheetIndex >= 0 && worksheetIndex < _dbFile.Worksheets.Count))
            {
                GemBox.Spreadsheet.ExcelWorksheet ws = _dbFile.Worksheets[worksheetIndex];
                SetCellValue(ws, row, column, data);
            }
        }

        public void SetCell(string worksheetName, int row, int column, object data)
        {
            if (_dbFile != null && !string.IsNullOrEmpty(worksheetName))
            {
                GemBox.Spreadsheet.ExcelWorksheet ws = _dbFile.Worksheets[worksheetName];
                SetCellValue(ws, row, column, data);
            }
        }

        /// <summary>
        /// data[i] goes to column i, starting at 0; null entries are skipped by SetCellValue and
        /// leave those cells unchanged. A null or empty array writes nothing.
        /// </summary>
        public void SetRow(int worksheetIndex, int row, object[] data)
        {
            if (_dbFile != null
                && (worksheetIndex >= 0 && worksheetIndex < _dbFile.Worksheets.Count)
                && data != null && data.Length > 0)
            {
                GemBox.Spreadsheet.ExcelWorksheet ws = _dbFile.Worksheets[worksheetIndex];
                for (int column = 0; column < data.Length; column++)
                {
                    SetCellValue(ws, row, column, data[column]);
                }
            }
        }

        public void SetRow(string worksheetName, int row, object[] data)
        {
            if (_dbFile != null && !string.IsNullOrEmpty(worksheetName)
                && data != null && data.Length > 0)
            {
                GemBox.Spreadsheet.ExcelWorksheet ws = _dbFile.Worksheets[worksheetName];
                for (int column = 0; column < data.Length; column++)
                {
                    SetCellValue(ws, row, column, data[column]);
                }
            }
        }
    }

    /// <summary>
    /// Picks the loader in the constructor, where only XLS is tested and every other value loads as
    /// XLSX.
    /// </summary>
    public enum FileTypes
    {
        XLS,
        XLSX
    }
}
