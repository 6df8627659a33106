/*
 * Holds one parameter's index, its value as text and whether that value is decimal. BRDFile keeps
 * these entries in its XML-serialized parameter list.
 */
namespace SelvaVio.BoardReplacement.BRDData
{
    #region Using Directives

    using System;
    using System.Xml.Serialization;

    #endregion

    public class BRDParameterData
    {
        #region Private Fields

        private UInt16 _index = 0;
        private string _value = null;
        /// <summary>
        /// Defaults to true, so an entry built by the parameterless constructor, or copied from a
        /// null source, counts as decimal.
        /// </summary>
        private bool _isParamDecimal = true;

        #endregion //Private Fields

        #region Public Properties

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

        [XmlElement("IsParamDecimal")]
        public bool IsParamDecimal
        {
            get { return _isParamDecimal; }
            set { _isParamDecimal = value; }
        }

        #endregion //Public Properties

        #region Public Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public BRDParameterData()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public BRDParameterData(UInt16 index, string value, bool isParamDecimal)
        {
            _index = index;
            _value = value;
            _isParamDecimal = isParamDecimal;
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        public BRDParameterData(BRDParameterData parameterData)
        {
            // With a null source the fields keep their defaults: index 0, value null, decimal
            // true.
            if (parameterData != null)
            {
                _index = parameterData.Index;
                _value = parameterData.Value;
                _isParamDecimal = parameterData.IsParamDecimal;
            }
        }

        #endregion //Public Methods
    }
}
