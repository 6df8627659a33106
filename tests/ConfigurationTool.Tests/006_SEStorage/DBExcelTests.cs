/*
 * Writes small workbooks through TestWorkbook, reopens them from disk and checks how DBExcel and
 * SEDictionary read them back. The first test covers value types and missing cells in an .xls
 * file. The second builds the KEYS, LANGUAGES and TRANSLATIONS sheets that SEDictionary loads from
 * an .xlsx file, and checks lookup, REF: redirection and the fallback for an unknown key.
 */
using System;
using System.IO;
using SEStorage;
using Xunit;

namespace ConfigurationTool.Tests.SEStorageTests
{
    /// <summary>
    /// A writable workbook that can save itself, as 001's OptimizerDataExcel does.
    /// </summary>
    internal class TestWorkbook : DBExcel
    {
        public TestWorkbook() : base(null, FileTypes.XLS) { }

        public string Save(string extension)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
            // Only the exact string ".xls" picks the XLS writer; any other extension, ".XLS"
            // included, is saved as XLSX.
            if (extension == ".xls")
                SaveXLSDatabase(path);
            else
                SaveXLSXDatabase(path);
            return path;
        }
    }

    public class DBExcelTests
    {
        [Fact]
        public void WrittenXlsReadsBackWithNumbersAsDoubleAndEmptyCellsAsNull()
        {
            TestWorkbook book = new TestWorkbook();
            book.AddWorkSheet("Optimizers");
            book.SetCell("Optimizers", 0, 0, "Serial");
            book.SetCell("Optimizers", 1, 0, "1234ABCD-56");
            book.SetCell("Optimizers", 1, 1, 42);
            book.SetCell("Optimizers", 1, 2, 3.5f);
            string path = book.Save(".xls");

            DBExcel read = new DBExcel(path, FileTypes.XLS);
            // The file is gone before any cell is read, so the reads below depend on the
            // constructor having loaded the whole workbook.
            File.Delete(path);

            // The int 42 and the float 3.5f come back as doubles.
            Assert.Equal(new object[] { "1234ABCD-56", 42.0, 3.5 }, read.GetRow("Optimizers", 1));
            Assert.Null(read.GetCell("Optimizers", 0, 1));
            Assert.Null(read.GetCell("NoSuchSheet", 0, 0));
        }

        [Fact]
        public void DictionaryTranslatesFollowsRedirectsAndReturnsUnknownKeys()
        {
            TestWorkbook book = new TestWorkbook();
            foreach (string sheet in new[] { "KEYS", "LANGUAGES", "TRANSLATIONS" })
                book.AddWorkSheet(sheet);
            book.SetCell("LANGUAGES", 1, 0, "English");
            book.SetCell("LANGUAGES", 1, 1, "English");
            book.SetCell("LANGUAGES", 1, 2, "EN_US");
            book.SetCell("LANGUAGES", 2, 0, "*/");
            string[] keys = { "// remark", "Connect", "ConnectButton", "*/" };
            string[] texts = { null, "Connect", "REF:Connect", null };
            // Row r of KEYS pairs with row r of TRANSLATIONS, whose column 1 holds the text; rows
            // 0 and 3 get no text.
            for (int row = 0; row < keys.Length; row++)
            {
                book.SetCell("KEYS", row, 0, keys[row]);
                book.SetCell("TRANSLATIONS", row, 1, texts[row]);
            }
            string path = book.Save(".xlsx");

            SEDictionary dictionary = new SEDictionary(path);
            File.Delete(path);
            dictionary.SelectedLanguage = "EN_US";

            Assert.Equal("Connect", dictionary["Connect"]);
            // ConnectButton's text REF:Connect is followed to the Connect key, which gives
            // "Connect".
            Assert.Equal("Connect", dictionary["ConnectButton"]);
            Assert.Equal("NoSuchKey", dictionary["NoSuchKey"]);
        }
    }
}
