/*
 * Parameterless exception deriving directly from SEException and carrying no data.
 */
using BellaZa.Exceptions;

namespace SelvaVio.Exceptions
{
    public class SEExceptionUpgradeBsufIdentifierNoMatch : SEException
    {
        public SEExceptionUpgradeBsufIdentifierNoMatch() : base() { }
    }
}
