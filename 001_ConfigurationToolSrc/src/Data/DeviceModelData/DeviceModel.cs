/*
 * Holds a device model name that XML serialization writes as a Model element; the empty
 * constructor lets the serializer create instances.
 */
using System.Xml;
using System.Xml.Serialization;

namespace ConfigurationTool.Src.Data.DeviceModelData
{
    public class DeviceModel
    {
        private string _model = "";

        [XmlElement("Model")]
        public string Model
        {
            get { return _model; }
            set { _model = value; }
        }        

        public DeviceModel() 
        {
        }

        public DeviceModel(string model)
        {
            _model = model;
        }

        /// <summary>
        /// Copies the name from another instance; a null source keeps the default value instead of
        /// throwing.
        /// </summary>
        public DeviceModel(DeviceModel deviceModel)
        {
            if (deviceModel != null)
            {
                _model = deviceModel.Model;
            }
        }
    }
}
