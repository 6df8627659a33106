/*
 * Stand-in for the commercial spreadsheet library: the load options of an .xls workbook.
 */
namespace GemBox.Spreadsheet
{
    public enum XlsOptions
    {
        None
    }
}
