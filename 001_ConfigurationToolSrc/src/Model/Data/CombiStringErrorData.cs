/*
 * A plain mutable record for one string error event, holding its time, code, measured value,
 * history flag and three position indexes. Every property reads or writes its backing field
 * directly, with no checks or conversion. An unset instance therefore reports Code 0, Measurement
 * 0, History false, all indexes 0 and DateTime.MinValue, so those values can come from an unfilled
 * record.
 */
namespace ConfigurationTool.Src.Model.Data
{
    using System;

    public class CombiStringErrorData
    {
        private DateTime _timeStamp;
        private ushort _errorCode;
        /// <summary>
        /// Stored exactly as given, with no unit conversion or scaling here.
        /// </summary>
        private float _errorMeasurement;
        private bool _isFromHistory;

        /// <summary>
        /// Nothing checks these three indexes for range, sign or whether they agree with each
        /// other.
        /// </summary>
        private int _combiIndex;
        private int _geminiStringIndex;
        private int _stringIndex;

        public DateTime Time
        {
            get
            {
                return this._timeStamp;
            }

            set
            {
                this._timeStamp = value;
            }
        }

        public ushort Code
        {
            get
            {
                return this._errorCode;
            }

            set
            {
                this._errorCode = value;
            }
        }

        public float Measurement
        {
            get
            {
                return this._errorMeasurement;
            }

            set
            {
                this._errorMeasurement = value;
            }
        }

        public bool History
        {
            get
            {
                return this._isFromHistory;
            }

            set
            {
                this._isFromHistory = value;
            }
        }

        public int CombiIndex
        {
            get
            {
                return this._combiIndex;
            }

            set
            {
                this._combiIndex = value;
            }
        }

        public int GeminiStringIndex
        {
            get
            {
                return this._geminiStringIndex;
            }

            set
            {
                this._geminiStringIndex = value;
            }
        }

        public int StringIndex
        {
            get
            {
                return this._stringIndex;
            }

            set
            {
                this._stringIndex = value;
            }
        }
    }
}
