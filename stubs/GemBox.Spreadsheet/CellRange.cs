/*
 * Stand-in for the commercial spreadsheet library: the cells of a sheet, addressed by row and
 * column from 0. Only cells that hold a value are kept. An address past the rows or columns the
 * format allows throws, which is how a reader that walks rows until it finds an end marker stops.
 */
using System;
using System.Collections.Generic;

namespace GemBox.Spreadsheet
{
    public class CellRange
    {
        private readonly Dictionary<long, ExcelCell> _used = new Dictionary<long, ExcelCell>();
        private readonly int _maxRows;
        private readonly int _maxColumns;

        internal CellRange(int maxRows, int maxColumns)
        {
            _maxRows = maxRows;
            _maxColumns = maxColumns;
        }

        public ExcelCell this[int row, int column]
        {
            get
            {
                if (row < 0 || row >= _maxRows)
                    throw new ArgumentOutOfRangeException("row");
                if (column < 0 || column >= _maxColumns)
                    throw new ArgumentOutOfRangeException("column");
                ExcelCell cell;
                if (!_used.TryGetValue(Key(row, column), out cell))
                    cell = new ExcelCell(this, row, column);
                return cell;
            }
        }

        /// <summary>
        /// The cells that hold a value.
        /// </summary>
        internal IEnumerable<ExcelCell> UsedCells
        {
            get { return _used.Values; }
        }

        /// <summary>
        /// Keeps the cell while it holds a value and forgets it once it is cleared.
        /// </summary>
        internal void Store(ExcelCell cell)
        {
            if (cell.Value == null)
                _used.Remove(Key(cell.Row, cell.Column));
            else
                _used[Key(cell.Row, cell.Column)] = cell;
        }

        private long Key(int row, int column)
        {
            return (long)row * _maxColumns + column;
        }
    }
}
