/*
 * Thrown when an upgrade is started with no upgrade script for the board.
 */
namespace SelvaVio.Exceptions
{
    #region Using Directives

    using BellaZa.Exceptions;

    #endregion

    public class SEExceptionUpgradeNoScriptFound : BellaZa.Exceptions.SEException
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public SEExceptionUpgradeNoScriptFound() { }

        #endregion //Constructors
    }
}
