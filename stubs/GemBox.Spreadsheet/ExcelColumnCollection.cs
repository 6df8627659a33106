/*
 * Stand-in for the commercial spreadsheet library: the columns of a sheet, as many as its format
 * allows.
 */
namespace GemBox.Spreadsheet
{
    public class ExcelColumnCollection
    {
        private readonly int _count;

        internal ExcelColumnCollection(int count)
        {
            _count = count;
        }

        public int Count
        {
            get { return _count; }
        }
    }
}
