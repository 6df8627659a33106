/*
 * Declares an empty internal class with only a parameterless constructor.
 */
namespace SEStorage
{
    internal class DBExcelRow
    {
        public DBExcelRow()
        {
        }
    }
}
