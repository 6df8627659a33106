/*
 * Feeds scanner keystrokes to BarCodeChecker one at a time and checks how the scan is split into
 * its parts.
 */
using System.Windows.Forms;
using SEInput.BarCode;
using Xunit;

namespace ConfigurationTool.Tests.SEInputBarCodeTests
{
    public class BarCodeCheckerTests
    {
        /// <summary>
        /// Wraps a key in KeyEventArgs. Both tests ignore the returned bool and read ParsingDone
        /// and result once the whole scan has been fed.
        /// </summary>
        private static bool Feed(BarCodeChecker checker, Keys key, ref string[] result)
        {
            return checker.CheckBarCodeForIDAndCheckSum(new KeyEventArgs(key), ref result);
        }

        [Fact]
        public void ShiftPrefixedScanGivesIdAndChecksum()
        {
            BarCodeChecker checker = new BarCodeChecker();
            string[] result = null;
            // Trace: after the Shift prefix, neither S nor the dashes appear in the result; 7 and
            // A give "7A", the next dash starts "4", and Return ends the scan with {"7A", "4"}.
            Keys[] scan = { Keys.ShiftKey, Keys.S, Keys.OemMinus, Keys.D7, Keys.A, Keys.OemMinus, Keys.D4, Keys.Return };
            foreach (Keys key in scan)
                Feed(checker, key, ref result);

            Assert.True(checker.ParsingDone);
            Assert.Equal(new[] { "7A", "4" }, result);
        }

        [Fact]
        public void ScanWithoutShiftPrefixIsIgnored()
        {
            BarCodeChecker checker = new BarCodeChecker();
            string[] result = null;
            // The same keys without ShiftKey leave ParsingDone false and result still null.
            Keys[] scan = { Keys.S, Keys.OemMinus, Keys.D7, Keys.OemMinus, Keys.D4, Keys.Return };
            foreach (Keys key in scan)
                Feed(checker, key, ref result);

            Assert.False(checker.ParsingDone);
            Assert.Null(result);
        }
    }
}
