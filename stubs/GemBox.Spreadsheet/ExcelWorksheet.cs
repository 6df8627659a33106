/*
 * Stand-in for the commercial spreadsheet library: one sheet, its cells and its columns.
 */
namespace GemBox.Spreadsheet
{
    /// <summary>
    /// Read-only in this stub, unlike GemBox, where a sheet's Name can also be set.
    /// </summary>
    public class ExcelWorksheet
    {
        private readonly string _name;
        private readonly CellRange _cells;
        private readonly ExcelColumnCollection _columns;

        internal ExcelWorksheet(string name, int maxRows, int maxColumns)
        {
            _name = name;
            _cells = new CellRange(maxRows, maxColumns);
            _columns = new ExcelColumnCollection(maxColumns);
        }

        public string Name
        {
            get { return _name; }
        }

        public CellRange Cells
        {
            get { return _cells; }
        }

        public ExcelColumnCollection Columns
        {
            get { return _columns; }
        }
    }
}
