/*
 * Declares a base SUS exception and a subclass for a missing SUS file, neither carrying data.
 */
using BellaZa.Exceptions;

namespace SelvaVio.Exceptions
{
    public class SEExceptionSUS : SEException
    {
        public SEExceptionSUS()
        {
        }
    }

    public class SEExceptionSUSNoSUSFile : SEExceptionSUS
    {
        public SEExceptionSUSNoSUSFile()
        {
        }
    }
}
