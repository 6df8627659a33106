using BellaZa.Exceptions;

namespace SelvaVio.Exceptions
{
    /// <summary>
    /// Thrown when the given upgrade command is null.
    /// </summary>
    public class SEExceptionUpgradeCommandIsNullException : SEException
    {
        #region FUNCTIONS
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SEExceptionUpgradeCommandIsNullException()
        {
        }
        #endregion
    }

    /// <summary>
    /// Thrown when the board file's software type does not match the device to replace.
    /// </summary>
    public class SEExceptionBoardReplacementBrdFileSWTypeDoesNotMatchDeviceToReplace : SEExceptionBoardReplacement
    {
        #region FUNCTIONS
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SEExceptionBoardReplacementBrdFileSWTypeDoesNotMatchDeviceToReplace()
        {
        }
        #endregion
    }
}
