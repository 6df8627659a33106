/*
 * Stand-in for the commercial spreadsheet library: the load options of an .xlsx or .xlsm workbook.
 */
namespace GemBox.Spreadsheet
{
    public enum XlsxOptions
    {
        None
    }
}
