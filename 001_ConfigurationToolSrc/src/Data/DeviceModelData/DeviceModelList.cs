/*
 * One entry of the device model data: a DSP device type and the models a device of that type may
 * be set to, in the order the tool lists them. XML serialization writes it as DeviceType and a
 * Models list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using SelvaVio.Devices;

namespace ConfigurationTool.Src.Data.DeviceModelData
{
    public class DeviceModelList
    {
        private DeviceType _deviceType = DeviceType.NONE;
        private List<DeviceModel> _models = new List<DeviceModel>(0);

        [XmlElement("DeviceType")]
        public DeviceType DeviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }

        [XmlArray("Models")]
        public List<DeviceModel> Models
        {
            get { return _models; }
            set { _models = value; }
        }

        /// <summary>
        /// Explicit constructor used by XmlSerializer.
        /// </summary>
        public DeviceModelList()
        {
        }

        /// <summary>
        /// Copies the type and gives the copy its own list of copied models. A null source keeps
        /// DeviceType.NONE and an empty list, and a null list becomes an empty one.
        /// </summary>
        public DeviceModelList(DeviceModelList deviceModelList)
        {
            if (deviceModelList != null)
            {
                _deviceType = deviceModelList.DeviceType;
                if (deviceModelList.Models != null)
                {
                    foreach (DeviceModel deviceModel in deviceModelList.Models)
                    {
                        _models.Add(new DeviceModel(deviceModel));
                    }
                }
            }
        }
    }
}
