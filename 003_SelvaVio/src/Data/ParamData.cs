/*
 * Describes one device parameter by index, numeric type code, text value and ParamInfo. It also
 * provides static conversions between a raw value and a scaled one. ConvertValue computes a *
 * (value / rate) + b, and RevertValue applies the inverse. Both return strings and the identity
 * setting (a 1, b 0, rate 1) unchanged.
 */
namespace SelvaVio.Data
{
    #region Using Directives

    using System;

    #endregion

    public class ParamData
    {
        public enum ParamType : int
        {
            UINT32 = 0,
            FLOAT,
            INT,
            STRING,

            /// <summary>
            /// COUNT is 4, one past the last real type.
            /// </summary>
            COUNT,

            // The types above under the names the grid parameter table checks them by.
            U16 = UINT32,
            /// <summary>
            /// The aliases share the values 0 to 3 with the names above, so one switch can't use
            /// both names of a pair as separate case labels.
            /// </summary>
            I32 = FLOAT,
            I16 = INT,
            BF16 = STRING
        };

        #region Private Fields

        private ushort _index;

        private string _value = "";
        /// <summary>
        /// A short, not a ParamType, so comparing it with the enum needs a cast.
        /// </summary>
        private short _type;
        /// <summary>
        /// Never null after the parameterless constructor, though the setter accepts null.
        /// </summary>
        private ParamInfo _info = new ParamInfo();

        #endregion //Private Fields

        #region Public Properties

        public ushort Index
        {
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }

        public short Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        public ParamInfo Info
        {
            get
            {
                return _info;
            }
            set
            {
                _info = value;
            }
        }

        #endregion //Public Properties

        #region Public Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public ParamData()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ParamData(ushort index, short type, string value, ParamInfo info)
            : this()
        {
            _index = index;
            _type = type;
            _value = value;
            // info goes through ParamInfo's constructor instead of being stored as the reference
            // given.
            _info = new ParamInfo(info);
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        public ParamData(ParamData data)
        {
            // A null source leaves Value as an empty string and Info as a fresh ParamInfo.
            if (data != null)
            {
                _index = data.Index;
                _type = data.Type;
                _value = data.Value;
                _info = new ParamInfo(data.Info);
            }
        }

        public static string ConvertValue(string value, ParamData.ParamType type, float a, float b, float rate)
        {
            string final = value;

            if (type == ParamData.ParamType.STRING)
            {
                return final;//ignore string conversions
            }

            // With these three values the formula would give the input back, so the text is
            // returned as written, without parsing or rounding to two decimals.
            if (a == 1.0 && b == 0.0 && rate == 1.0)
            {
                return final;//conversion data is empty. leave value as is.
            }

            // Non-numeric text makes float.Parse throw FormatException. A rate of 0 gives an
            // infinite or NaN result rather than an exception. Example: "100" with a 2, b 5, rate
            // 10 gives 2 * (100 / 10) + 5 = 25, returned as "25.00".
            float val = float.Parse(final);
            float newValue = a * (val / rate) + b;
            final = String.Format("{0:0.00}", newValue);
            return final;
        }

        public static string RevertValue(string value, ParamData.ParamType type, float a, float b, float rate)
        {
            string final = value;

            if (type == ParamData.ParamType.STRING)
            {
                return final;//ignore string conversions
            }

            if (a == 1.0 && b == 0.0 && rate == 1.0)
            {
                return final;//conversion data is empty. leave value as is.
            }

            float val = float.Parse(final);
            // Inverse of ConvertValue. Example: "25.00" with a 2, b 5, rate 10 gives 10 * ((25 -
            // 5) / 2) = 100. ConvertValue rounds to two decimals, so a round trip can differ
            // slightly from the original. An a of 0 gives infinity or NaN.
            final = (rate * ((val - b) / a)).ToString();
            return final;
        }
        #endregion //Public Methods
    }
}
