/*
 * Carries one telemetry reading from a single panel optimizer: its numeric ID, power, input and
 * output voltage, input current and the reading time. It is XML-serializable, and each property is
 * written under the element name in its attribute. A derived hex ID string, built from the numeric
 * ID plus a checksum, follows OptimizerId. A copy constructor duplicates a reading with its time
 * cut to whole seconds.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using BellaZa.Common;

namespace ConfigurationTool.Src.Model.Data
{
    [Serializable]
    public class OptimizerTelemetryData
    {
        #region Variables
        private UInt32 _optimizerId;
        private float _p;
        private float _vIn;
        private float _vOut;
        private float _iIn;
        /// <summary>
        /// The earliest DateTime value, which this field keeps when no time is given.
        /// </summary>
        private DateTime _telemTime = new DateTime(1, 1, 1, 0, 0, 0);
        #endregion

        #region Properties
        [XmlElement("OptimizerId")]
        public UInt32 OptimizerId
        {
            get {return _optimizerId;}
            set {_optimizerId = value;}
        }

        /// <summary>
        /// The setter discards what is assigned, so the text always follows OptimizerId;
        /// XmlSerializer only writes public properties that have both a getter and a setter.
        /// </summary>
        [XmlElement("OptimizerIDHex")]
        public string OptimizerIDHex
        {
            get
            {
                return GetOptimizerHexID(true);
            }
            set
            {
                value = GetOptimizerHexID(true);
            }

        }

        [XmlElement("Power")]
        public float Power
        {
            get { return _p; }
            set { _p = value; }
        }

        [XmlElement("Vin")]
        public float VIn
        {
            get { return _vIn; }
            set { _vIn = value; }
        }

        [XmlElement("Vout")]
        public float VOut
        {
            get { return _vOut; }
            set { _vOut= value; }
        }

        [XmlElement("Iin")]
        public float IIn
        {
            get { return _iIn; }
            set { _iIn = value; }
        }

        [XmlElement("TelemTime")]
        public DateTime TelemTime
        {
            get { return _telemTime; }
            set { _telemTime = value; }
        }

        #endregion
        
        #region Methods

        /// <summary>
        /// default c'tor
        /// </summary>
        public OptimizerTelemetryData()
        {
        }

        /// <summary>
        /// const c'tor
        /// </summary>
        /// <param name="optimizerId"></param>
        /// <param name="power"></param>
        /// <param name="vIn"></param>
        /// <param name="vOut"></param>
        /// <param name="iIn"></param>
        /// <param name="telemTime"></param>
        public OptimizerTelemetryData(UInt32 optimizerId, float power, float vIn, float vOut, float iIn, DateTime telemTime)
        {
            _optimizerId = optimizerId;
            _p = power;
            _vIn = vIn;
            _vOut = vOut;
            _iIn = iIn;
            _telemTime = telemTime;
        }

        /// <summary>
        /// A null source leaves every field at its default, including the earliest-DateTime time.
        /// </summary>
        public OptimizerTelemetryData(OptimizerTelemetryData data)
        {
            if (data != null)
            {
                _optimizerId = data.OptimizerId;
                _p = data.Power;
                _vIn = data.VIn;
                _vOut = data.VOut;
                _iIn = data.IIn;
                // The time is rebuilt from its parts, so fractions of a second are dropped and
                // Kind becomes Unspecified: 12:00:05.750 is copied as 12:00:05.
                _telemTime = new DateTime(data.TelemTime.Year, data.TelemTime.Month,  data.TelemTime.Day, data.TelemTime.Hour, data.TelemTime.Minute, data.TelemTime.Second);
            }
        }

        /// <summary>
        /// Gets the optimizer id string. 
        /// the string represents the id in hex and the checksum if it was sent
        /// </summary>
        /// <param name="withCheckSum">if true adds the checksum of the id in the end of the string</param>
        /// <returns>the optimizer id string. 
        /// the string represents the id in hex and the checksum if it was sent</returns>
        public string GetOptimizerHexID(bool withCheckSum)
        {
            // x8 pads the ID to eight lowercase hex digits, and ToUpper then raises them: ID 6699
            // (0x1A2B) gives "00001A2B".
            string idHexString = string.Format("{0:x8}", _optimizerId).ToUpper();
            // The checksum is taken from the padded uppercase text and is computed even when it
            // will not be appended.
            string checkSum = Utils.GetCheckSum(idHexString).ToUpper();
            return withCheckSum ? string.Format("{0}-{1}", idHexString, checkSum) : idHexString;
        }

        #endregion
    }
}
