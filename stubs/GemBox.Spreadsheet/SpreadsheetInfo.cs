/*
 * Stand-in for the commercial spreadsheet library's licence entry point. The stand-in needs no
 * licence, so the key DBExcel passes is taken and nothing more is done with it.
 */
namespace GemBox.Spreadsheet
{
    public static class SpreadsheetInfo
    {
        /// <summary>
        /// Takes the licence key the caller holds.
        /// </summary>
        public static void SetLicense(string serialKey)
        {
        }
    }
}
