/*
 * XML-serializable power reduction settings with Active, Power and CosPhi elements. The copy
 * constructor takes all three values from another instance.
 */
using System;
using System.Xml.Serialization;

namespace SelvaVio.Records.Extra
{
    [Serializable]
    public class PowerReducerData
    {
        [XmlElement("Active")]
        public bool Active {
            get { return _isActive; }
            set { _isActive = value; }
        }

        [XmlElement("Power")]
        public int Power {
            get { return _powerPercente; }
            set { _powerPercente = value; }
        }

        [XmlElement("CosPhi")]
        public float CosPhi {
            get { return _cosPhi; }
            set { _cosPhi = value; }
        }
        
        private bool    _isActive;
        private int     _powerPercente;
        /// <summary>
        /// Starts at -1 rather than 0, and an object built without values keeps -1.
        /// </summary>
        private float   _cosPhi     = -1;

        public PowerReducerData() { }

        public PowerReducerData(PowerReducerData data)
        {
            // A null source throws on the first line; the exception is swallowed and the object
            // keeps its defaults.
            try
            {
                Active = data.Active;
                Power = data.Power;
                CosPhi = data.CosPhi;
            }
            catch(Exception){ }
        }
    }
}
