/*
 * Describes a serial port together with the device found on it. Every string starts empty rather
 * than null. The copy constructor gives a caller a separate snapshot whose description object is
 * duplicated as well.
 */
using System;


namespace ConfigurationTool.Src.Data
{
    public class COMPortData
    {
        private string _portName = "";
        public string Name
        {
            get { return _portName; }
            set { _portName = value; }
        }

        private COMPortDescData _portDescData = new COMPortDescData();
        public COMPortDescData DescData
        {
            get { return _portDescData; }
            set { _portDescData = value; }
        }

        private string _portiaID = "";
        public string PortiaID
        {
            get { return _portiaID; }
            set { _portiaID = value; }
        }

        private string _deviceType = "";
        public string DeviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }

        public COMPortData()
        {
        }

        /// <summary>
        /// A null source leaves the defaults in place, so the copy is an empty port that IsValid
        /// rejects.
        /// </summary>
        public COMPortData(COMPortData data)
        {
            if (data != null)
            {
                _portName = data.Name;
                _portDescData = new COMPortDescData(data._portDescData);
                _portiaID = data.PortiaID;
                _deviceType = data.DeviceType;
            }
        }

        /// <summary>
        /// A port counts as valid once it has a name, so setting Name to null or an empty string
        /// makes it invalid again.
        /// </summary>
        public bool IsValid()
        {
            return !System.String.IsNullOrEmpty(_portName);
        }
    }
}
