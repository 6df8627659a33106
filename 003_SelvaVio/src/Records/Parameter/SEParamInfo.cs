using System;

namespace SelvaVio.Records.Parameter {
    public class SEParamInfo : SEParam {
        #region Members

        private object _min;
        private object _max;
        private object _defValue;
        private short _paramType;

        #endregion

        #region Properties
        /// <summary>
        /// Yields the param info's minimum value. Statically typed object, cast into whatever current type it is by peeking into the parameter's type itself.
        /// If valid minimum doesn't exist, null is returned.
        /// </summary>
        public object Min {
            get { return _min; }
        }

        /// <summary>
        /// Yields the param info's maximum value. Statically typed object, cast into whatever current type it is by peeking into the parameter's type itself.
        /// If valid maximum doesn't exist, null is returned.
        /// </summary>
        public object Max {
            get { return _max; }
        }

        /// <summary>
        /// Yields the param info's default value. Statically typed object, cast into whatever current type it is by peeking into the parameter's type itself.
        /// If valid default doesn't exist, null is returned.
        /// </summary>
        public object Default {
            get { return _defValue; }
        }

        public short Type {
            get { return _paramType; }
            set { _paramType = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes the param info with an index, its type, and its default, max and min values.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="paramType"></param>
        /// <param name="defaultVal"></param>
        /// <param name="max"></param>
        /// <param name="min"></param>
        public SEParamInfo(ushort index, short paramType, object defaultVal, object max, object min) : base(index, null) {
            _min = min;
            _max = max;
            _defValue = defaultVal;
            _paramType = paramType;
        }

        #endregion
    }
}
