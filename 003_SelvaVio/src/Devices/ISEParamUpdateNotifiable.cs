/*
 * Callbacks for a parameter update on one device type: start with the indexes, progress per
 * retrieved value, end, or an error key.
 */
namespace SelvaVio.Devices
{
    public interface ISEParamUpdateNotifiable
    {
        void ParamUpdateStarted(ushort[] paramsToUpdate, DeviceType type);
        void ParamUpdateDataRetrieved(ushort paramIndex, int index, int max, DeviceType type);
        void ParamUpdateEnded(DeviceType type);
        void ParamUpdateError(string errorKey, DeviceType type);
    }
}
