/*
 * An SEException subtype with only an empty constructor and no data of its own, so catching it by
 * type is its only use.
 */
namespace SelvaVio.Exceptions
{
    #region Using Directives

    using BellaZa.Exceptions;

    #endregion

    public class SEExceptionUpgradeNoDeviceToUpgrade : BellaZa.Exceptions.SEException
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public SEExceptionUpgradeNoDeviceToUpgrade() { }

        #endregion //Constructors
    }
}
