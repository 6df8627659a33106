using System;
using BellaZa.Common;
using System.Xml.Serialization;

namespace SelvaVio.Records.Parameter {
    [Serializable]
    public class SEParam {
        public const int DATA_LENGTH_PARAM_NON_STRING = 6;

        private ushort _index;
        private short _paramType; // ParamType : UINT32/FLOAT/CHAR
        private uint _value;
        private string _strValue;
        private float _rate = 1.0F;
        private float _a = 1.0F; // a * (val / rate) + b
        private float _b; // a * (val / rate) + b
 
        #region Properties

        [XmlElement("Index")]
        public ushort Index {
            get { return _index; }
            set { _index = value; }
        }

        [XmlElement("ParamType")]
        public short ParameterType {
            get { return _paramType; }
            set { _paramType = value; }
        }

        [XmlElement("ValueUInt32")]
        public uint ValueUInt32 {
            get { return _value; }
            set { _value = value; }
        }

        [XmlIgnore]
        public float ValueFloat {
            get { return Utils.ConvertUInt32ToFloat(_value); }
            set { _value = Utils.ConvertFloatToUInt32(value); }
        }

        [XmlIgnore]
        public int ValueInt32 {
            get { return Utils.ConvertUInt32ToInt32(_value); }
            set { _value = Utils.ConvertInt32ToUInt32(value); }
        }

        [XmlElement("StringValue")]
        public string ValueString {
            get { return _strValue; }
            set { _strValue = value; }
        }

        [XmlElement("Rate")]
        public float Rate {
            get { return _rate; }
            set { _rate = value; }
        }

        /// <summary>
        /// Slope.
        /// </summary>
        [XmlElement("A")]
        public float A {
            get { return _a; }
            set { _a = value; }
        }

        /// <summary>
        /// Intercept.
        /// </summary>
        [XmlElement("B")]
        public float B {
            get { return _b; }
            set { _b = value; }
        }

        /// <summary>
        /// The converted parameter will have A, B, and rate applied (if applicable) to it.
        /// </summary>
        [XmlIgnore]
        public double ValueConverted {
            get {
                double val = 0;
                ParamType type = (ParamType)this.ParameterType;
                // get the value
                switch (type) {
                    case ParamType.UINT32: {
                            val = Convert.ToDouble(ValueUInt32);
                        }
                        break;
                    case ParamType.FLOAT: {
                            val = Convert.ToDouble(ValueFloat);
                        }
                        break;
                    case ParamType.INT: {
                            val = Convert.ToDouble(ValueInt32);
                        }
                        break;
                }

                // a * (val / rate) + b
                if (type != ParamType.STRING) {
                    if (_a != 1 || _b != 0 || _rate != 1) {
                        float tempRate = (float)val;
                        val = _a * (tempRate / _rate) + _b;

                        // convert the double to a float first since float holds less precision (usually more accurate for the purpose of conversion)
                        string doubleStr = string.Format("{0:0.0000}", val);
                        val = double.Parse(doubleStr);
                    }
                }

                return val;
            }
        }

        #endregion

        #region Constructor

        public SEParam() {
        }

        /// <summary>
        /// Initializes the Param class with an index and uint value and what type it is.
        /// </summary>
        public SEParam(ushort index, uint value) {
            _index = index;
            _value = value;
            _strValue = null;
            _paramType = (short)ParamType.UINT32;
        }

        /// <summary>
        /// Initializes the Param class with an index and a float value and what type it is.
        /// </summary>
        public SEParam(ushort index, float value) {
            _index = index;
            _value = Utils.ConvertFloatToUInt32(value);
            _strValue = null;
            _paramType = (short)ParamType.FLOAT;
        }

        /// <summary>
        /// Initializes the Param class with an index and int value and what type it is.
        /// </summary>
        public SEParam(ushort index, int value) {
            _index = index;
            _value = Utils.ConvertInt32ToUInt32(value);
            _strValue = null;
            _paramType = (short)ParamType.INT;
        }

        /// <summary>
        /// Initializes the Param class with an index and string and what type it is.
        /// </summary>
        public SEParam(ushort index, string value) {
            _index = index;
            _value = 0;
            _strValue = value;
            _paramType = (short)ParamType.STRING;
        }

        /// <summary>
        /// Default versions do not have feedback, step values, and min/max. Initializes the Param via reflection and taking in an object and its type.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        /// <param name="type"></param>
        public SEParam(ushort index, object value, Type type) {
            _index = index;
            _strValue = null;

            if (type.Equals(typeof(UInt32))) {
                _value = UInt32.Parse(value.ToString());
            }
            if (type.Equals(typeof(float))) {
                _value = Utils.ConvertFloatToUInt32(float.Parse(value.ToString()));
            }
            if (type.Equals(typeof(int))) {
                _value = Utils.ConvertInt32ToUInt32(int.Parse(value.ToString()));
            }
            if (type.Equals(typeof(string))) {
                _value = 0;
                _strValue = value.ToString();
            }

            _paramType = (short)GetParamTypeByType(type);
        }

        /// <summary>
        /// Creates a new copy of this parameter.
        /// </summary>
        public SEParam Copy() {
            SEParam newParam = null;

            switch ((ParamType)(ParameterType)) {
                case ParamType.UINT32:
                    newParam = new SEParam(Index, ValueUInt32);
                    break;
                case ParamType.FLOAT:
                    newParam = new SEParam(Index, ValueFloat);
                    break;
                case ParamType.INT:
                    newParam = new SEParam(Index, ValueInt32);
                    break;
                case ParamType.STRING:
                    newParam = new SEParam(Index, ValueString);
                    break;
            }

            return newParam;
        }

        #endregion Constructor

        #region Public Methods

        public void SetValue(uint value) {
            _value = value;
            _strValue = null;
        }

        public void SetValue(float value) {
            _value = Utils.ConvertFloatToUInt32(value);
            _strValue = null;
        }

        public void SetValue(int value) {
            _value = Utils.ConvertInt32ToUInt32(value);
            _strValue = null;
        }

        public void SetValue(string value) {
            _value = 0;
            _strValue = value;
        }

        public void SetValueConverted(double value) {
            ParamType type = (ParamType)this.ParameterType;
            // val = (value - b) / a * rate
            if (_a != 1 || _b != 0 || _rate != 1) {
                value = (value - _b) / _a * _rate;
            }
            switch (type) {
                case ParamType.UINT32: {
                        this.SetValue((uint)value);
                    }
                    break;
                case ParamType.FLOAT: {
                        this.SetValue((float)value);
                    }
                    break;
                case ParamType.INT: {
                        this.SetValue((int)value);
                    }
                    break;
            }
        }

        /// <summary>
        /// This function returns the corresponding type's ParamType object when supplied with a System.Type object.
        /// </summary>
        /// <param name="type">The type to convert from.</param>
        /// <returns>The corresponding parameter type.</returns>
        public static ParamType GetParamTypeByType(System.Type type) {
            ParamType paramType = ParamType.COUNT;
            if (null == type) { return ParamType.COUNT; }

            if (type.Equals(typeof(uint)))
                paramType = ParamType.UINT32;
            else if (type.Equals(typeof(float)))
                paramType = ParamType.FLOAT;
            else if (type.Equals(typeof(int)))
                paramType = ParamType.INT;
            else if (type.Equals(typeof(string)))
                paramType = ParamType.STRING;

            return paramType;
        }

        /// <summary>
        /// Returns the parameter value as a string representation.
        /// </summary>
        /// <returns>a string value.</returns>
        public virtual string GetParamAsString() {
            return GetParamAsString(false);
        }

        /// <summary>
        /// Returns the parameter value as a string representation.
        /// </summary>
        /// <param name="isConverted">If true, the conversion calculation is applied to the value(s).</param>
        /// <returns>a string value.</returns>
        public virtual string GetParamAsString(bool isConverted) {
            string paramStr = null;

            if ((int)ParamType.STRING == ParameterType) {
                return ValueString;
            }

            if (isConverted) {
                paramStr = ValueConverted.ToString();
            }
            else {
                switch ((ParamType)ParameterType) {
                    case ParamType.UINT32:
                        paramStr = ValueUInt32.ToString();
                        break;
                    case ParamType.FLOAT:
                        paramStr = ValueFloat.ToString();
                        break;
                    case ParamType.INT:
                        paramStr = ValueInt32.ToString();
                        break;
                    case ParamType.STRING:
                        paramStr = ValueString;
                        break;
                }
            }
            
            return paramStr;
        }

        #endregion
    }
}
