/*
 * Stand-in for the commercial spreadsheet library: the sheets of a workbook, by position or by
 * name. An unknown name gives null.
 */
using System.Collections;
using System.Collections.Generic;

namespace GemBox.Spreadsheet
{
    public class ExcelWorksheetCollection : IEnumerable<ExcelWorksheet>
    {
        private readonly List<ExcelWorksheet> _sheets = new List<ExcelWorksheet>();
        private int _maxRows;
        private int _maxColumns;

        internal ExcelWorksheetCollection(int maxRows, int maxColumns)
        {
            Reset(maxRows, maxColumns);
        }

        public int Count
        {
            get { return _sheets.Count; }
        }

        public ExcelWorksheet this[int index]
        {
            get { return _sheets[index]; }
        }

        public ExcelWorksheet this[string name]
        {
            get { return _sheets.Find(ws => ws.Name == name); }
        }

        /// <summary>
        /// Adds an empty sheet with the row and column limits of the workbook's format.
        /// </summary>
        public ExcelWorksheet Add(string name)
        {
            ExcelWorksheet ws = new ExcelWorksheet(name, _maxRows, _maxColumns);
            _sheets.Add(ws);
            return ws;
        }

        /// <summary>
        /// Drops every sheet and takes the limits of the format about to be loaded.
        /// </summary>
        internal void Reset(int maxRows, int maxColumns)
        {
            _sheets.Clear();
            _maxRows = maxRows;
            _maxColumns = maxColumns;
        }

        public IEnumerator<ExcelWorksheet> GetEnumerator()
        {
            return _sheets.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
