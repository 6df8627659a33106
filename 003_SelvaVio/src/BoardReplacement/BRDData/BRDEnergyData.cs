/*
 * Carries one day's energy entry, a day index and its value kept as a string, serialized by
 * XmlSerializer as DayIndex and DayValue elements; XmlSerializer needs the parameterless
 * constructor when reading.
 */
using System;
using System.Xml.Serialization;

namespace SelvaVio.BoardReplacement.BRDData
{
    public class BRDEnergyData
    {
        private UInt16 _dayIndex;
        private string _dayValue;

        [XmlElement("DayIndex")]
        public UInt16 DayIndex
        {
            get { return _dayIndex; }
            set { _dayIndex = value; }
        }

        [XmlElement("DayValue")]
        public string DayValue
        {
            get { return _dayValue; }
            set { _dayValue = value; }
        } 
        
        public BRDEnergyData() { }
        public BRDEnergyData(UInt16 dayIndex, string dayValue)
        { 
            _dayIndex = dayIndex;
            _dayValue = dayValue; 
        } 

    }
}
