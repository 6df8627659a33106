/*
 * Board replacement exception type with no data beyond its base class.
 */
namespace SelvaVio.Exceptions
{
    public class SEExceptionBoardReplacementDeviceIsNotMarkedAsReplacable : SEExceptionBoardReplacement
    {
        public SEExceptionBoardReplacementDeviceIsNotMarkedAsReplacable()
        {
        }
    }
}
