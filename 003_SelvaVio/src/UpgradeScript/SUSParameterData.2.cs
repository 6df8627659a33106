/*
 * Holds one parameter index and its value string for an upgrade script, serialized by
 * XmlSerializer as Index and Value elements, with value equality over both fields.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace SelvaVio.UpgradeScript
{
    [Serializable()]
    public class SUSParameterData
    {
        private UInt16 _index;
        private string _value;

        [XmlElement("Index")]
        public UInt16 Index
        {
            get { return _index; }
            set { _index = value; }
        }

        [XmlElement("Value")]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public SUSParameterData()
        {
        }

        public SUSParameterData(UInt16 index, string value)
        {
            _index = index;
            _value = value;
        }

        /// <summary>
        /// A null source leaves index 0 and a null value.
        /// </summary>
        public SUSParameterData(SUSParameterData parameterData)
        {
            if (parameterData != null)
            {
                _index = parameterData.Index;
                _value = parameterData.Value;
            }
        }
        #region Override base string functions

        public override string ToString()
        {
            // Returns what object.ToString gives, the full type name, not the index or value.
            return base.ToString();
        }
        #endregion

        #region Equals

        public override bool Equals(object obj) // Equals
        {
            // A null argument casts fine and compares as unequal; any other type makes the cast
            // throw, and the catch turns that into false as well.
            try
            {
                return Equals((SUSParameterData)obj);
            }
            catch (Exception)
            {
                return Equals((SUSParameterData)null);
            }
        }

        public bool Equals(SUSParameterData paramData)
        {
            if (object.ReferenceEquals(paramData, null))
                return false;
            if (object.ReferenceEquals(this, paramData))
                return true;

            bool theSame = true;

            if (_index != paramData.Index)
                return false;

            // String.Equals compares ordinally, and two null values count as equal.
            if (!String.Equals(_value, paramData.Value))
                return false;

            return theSame;
        }

        /// <summary>
        /// Two nulls are equal, a null first argument is unequal, and otherwise the instance
        /// comparison decides.
        /// </summary>
        public static bool Equals(SUSParameterData s1, SUSParameterData s2)
        {
            if (s1 == null && s2 == null)
                return true;

            if (s1 == null)
                return false;

            return s1.Equals(s2);
        }
        #endregion       
    }
}
