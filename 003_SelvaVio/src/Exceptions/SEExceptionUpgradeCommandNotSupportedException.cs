/*
 * Exception for an upgrade command that is not supported, carrying the IsVital flag given to its
 * constructor, which a handler can read when deciding how to treat the failure.
 */
using BellaZa.Exceptions;

namespace SelvaVio.Exceptions
{
    public class SEExceptionUpgradeCommandNotSupportedException : SEException
    {
        private bool _isVital;

        #region Properties
        public bool IsVital
        {
            get { return _isVital; }
            set { _isVital = value; }
        }
        #endregion

        public SEExceptionUpgradeCommandNotSupportedException(bool isVital) : base()
        {
            this._isVital = isVital;
        }        
    }
}
