/*
 * Exception type with no data of its own, derived from SEException.
 */
using BellaZa.Exceptions;

namespace SelvaVio.Exceptions
{
    public class SEExceptionUpgradeBsufNoRecordsFound : SEException
    {
        public SEExceptionUpgradeBsufNoRecordsFound()
        {
            
        }
    }
}
