/*
 * An SEException subtype with only an empty constructor. It carries nothing beyond what
 * SEException provides, and its type alone identifies it.
 */
namespace SelvaVio.Exceptions
{
    #region Using Directives

    using BellaZa.Exceptions;

    #endregion

    public class SEExceptionUpgradeFileSizeTooSmallException : BellaZa.Exceptions.SEException
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public SEExceptionUpgradeFileSizeTooSmallException() { }

        #endregion //Constructors
    }
}
