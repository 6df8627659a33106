/*
 * Stand-in for the commercial spreadsheet library: one cell. An empty cell's value is null.
 */
namespace GemBox.Spreadsheet
{
    /// <summary>
    /// Holds only a value, unlike GemBox cells, which also carry formulas and styles.
    /// </summary>
    public class ExcelCell
    {
        private readonly CellRange _owner;
        private readonly int _row;
        private readonly int _column;
        private object _value;

        internal ExcelCell(CellRange owner, int row, int column)
        {
            _owner = owner;
            _row = row;
            _column = column;
        }

        internal int Row
        {
            get { return _row; }
        }

        internal int Column
        {
            get { return _column; }
        }

        public object Value
        {
            get { return _value; }
            set
            {
                _value = value;
                _owner.Store(this);
            }
        }
    }
}
