/*
 * Commands a device accepts. Parameters are read by index, or by virtual index for name and info.
 * One parameter can be set with optional save and acknowledgement wait, and all can be reset or
 * saved. The device can be reset, stopped or asked for its version. Getters and setters cover
 * default timeout, retries, next ID and source ID.
 */
using BellaZa.Common;
using SelvaVio.Records.Parameter;

namespace SelvaVio.Devices
{
    public interface ISECommCommandable
    {
        SEParam    Command_Params_Get(ushort index);
        int Command_Params_Get_Count();
        string Command_Params_Get_Name(ushort virtualIndex);
        SEParamInfo Command_Params_Get_Info(ushort virtualIndex);

        void Command_Params_Set(SEParam param, bool withSave, bool waitForAck);
        void Command_Params_Reset();
        void Command_Params_Save();

        void Command_Device_Reset(bool withDelayForAck);
        void Command_Device_Stop();
        SWVersion Command_Device_Version();

        // Base device functions
        SWVersion GetDeviceVersion();

        void SetDefaultTimeout(uint defaultTimeout);
        uint GetDefaultTimeout();

        void SetDefaultRetries(uint defaultRetries);
        uint GetDefaultRetries();

        void SetNextID(ushort nextID);
        ushort GetNextID();

        void SetSourceID(uint sourceID);
        uint GetSourceID();
    }
}
