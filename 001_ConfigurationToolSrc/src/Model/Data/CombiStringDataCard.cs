/*
 * Keeps one string's latest voltage, current, switch and RCD readings alongside a timestamp-keyed
 * set of errors. AddError records or overwrites an error and copies in the card's current indexes,
 * so the index properties should be set before errors arrive. GetErrorsLine and GetLastErrors read
 * the error set for on-screen summaries, and GetDataRows turns every entry into a report row whose
 * description comes from DataManager's dictionary. All three readers walk the dictionary in its
 * key enumeration order rather than sorting by time.
 */
using ConfigurationTool.Src.Data;
using System;
using System.Collections.Generic;
using System.Text;

namespace ConfigurationTool.Src.Model.Data
{
    public class CombiStringDataCard
    {
        private bool _isActive;
        private int _geminiStringIndex;
        private int _stringIndex;
        private int _combiIndex;
        private float _stringV;
        private float _stringI;
        private ushort _switchState;
        private float _rcdI;
        private float? _rcdTh;

        /// <summary>
        /// Keyed by timestamp, so errors with the same time share one entry; the ErrorData getter
        /// hands out this same instance, so callers can change it directly.
        /// </summary>
        private readonly Dictionary<DateTime, CombiStringErrorData> _errorData = new Dictionary<DateTime, CombiStringErrorData>(0);

        /// <summary>
        /// Equals DateTime.MinValue until a caller sets LastUpdateTime.
        /// </summary>
        private DateTime _lastUpdateTime = new DateTime();

        public CombiStringDataCard()
        {
        }

        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }
        public int GeminiStringIndex
        {
            get { return _geminiStringIndex; }
            set { _geminiStringIndex = value; }
        }
        public int StringIndex
        {
            get { return _stringIndex; }
            set { _stringIndex = value; }
        }
        public int CombiIndex
        {
            get { return _combiIndex; }
            set { _combiIndex = value; }
        }
        public float String_V
        {
            get { return _stringV; }
            set { _stringV = value; }
        }
        public float String_I
        {
            get { return _stringI; }
            set { _stringI = value; }
        }
        public ushort SwitchState
        {
            get { return _switchState; }
            set { _switchState = value; }
        }
        public float RCD_I
        {
            get { return _rcdI; }
            set { _rcdI = value; }
        }
        public float? RCD_Threshold
        {
            get { return _rcdTh; }
            set { _rcdTh = value; }
        }
        public Dictionary<DateTime, CombiStringErrorData> ErrorData
        {
            get { return _errorData; }
        }
        public DateTime LastUpdateTime
        {
            get { return _lastUpdateTime; }
            set { _lastUpdateTime = value; }
        }

        /// <summary>
        /// Reuses the entry for an existing timestamp and overwrites all its fields, so a second
        /// call with the same time replaces the first error instead of adding one. Combi, Gemini
        /// and string indexes are copied from the card at call time; changing them later doesn't
        /// touch errors already stored.
        /// </summary>
        public void AddError(ushort errorCode, float errorMeasurement, DateTime timeStamp, bool isFromHistory)
        {
            CombiStringErrorData errData = null;

            if (_errorData.ContainsKey(timeStamp))
            {
                errData = _errorData[timeStamp];
            }
            else
            {
                errData = new CombiStringErrorData();
                _errorData.Add(timeStamp, errData);
            }

            errData.Code = errorCode;
            errData.Measurement = errorMeasurement;
            errData.Time = timeStamp;
            errData.CombiIndex = _combiIndex;
            errData.GeminiStringIndex = _geminiStringIndex;
            errData.StringIndex = _stringIndex;
            errData.History = isFromHistory;
        }

        /// <summary>
        /// return error lines according to last error time
        /// </summary>
        public string GetErrorsLine(int numOfLatestErrorsToRetrieve)
        {
            StringBuilder lines = new StringBuilder(0);

            List<ushort> latestErrors = new List<ushort>(0);

            // Codes are collected in the dictionary's enumeration order; nothing here sorts them
            // by time.
            foreach (DateTime time in _errorData.Keys)
            {
                CombiStringErrorData errData = _errorData[time];
                latestErrors.Add(errData.Code);
            }

            // A request of zero or less makes num zero or negative, so the loop is skipped and an
            // empty string is returned.
            int num = Math.Min(latestErrors.Count, numOfLatestErrorsToRetrieve);

            // Walks the last num codes backwards, so the last of them is printed first; for
            // example, codes 11, 12, 13 with a request of 2 give "13, 12".
            for (int i = num - 1; i >= 0; i--)
            {
                ushort errCode = latestErrors[latestErrors.Count - num + i];

                // Only the first code printed, at i = num - 1, has no separator in front of it.
                if (i < num - 1)
                {
                    lines.Append(", ");
                }
                lines.Append(errCode.ToString());
            }

            return lines.ToString();
        }

        /// <summary>
        /// return error dictionary, up to the wanted number
        /// </summary>
        public Dictionary<DateTime, CombiStringErrorData> GetLastErrors(int numOfLatestErrorsToRetrieve)
        {
            Dictionary<DateTime, CombiStringErrorData> latestErrors = new Dictionary<DateTime, CombiStringErrorData>(0);

            int count = 0;

            foreach (DateTime time in _errorData.Keys)
            {
                CombiStringErrorData errData = _errorData[time];
                latestErrors.Add(time, errData);
                count++;

                // The limit is checked after adding, so a request of zero or less still returns
                // one entry when any exist; entries come from the start of enumeration order.
                if (count >= numOfLatestErrorsToRetrieve)
                {
                    break;
                }
            }

            return latestErrors;
        }

        public int GetNumOfErrors()
        {
            return _errorData.Count;
        }

        /// <summary>
        /// Get data table used for commissioning report
        /// </summary>
        public List<object[]> GetDataRows()
        {
            // Joined with the code to form the lookup key, so code 7 looks up "Error_7".
            string errorString = "Error_";

            List<object[]> rows = new List<object[]>(0);

            foreach (DateTime time in _errorData.Keys)
            {
                CombiStringErrorData errData = _errorData[time];

                List<object> row = new List<object>(0);

                // Day, month and year order, each part padded to at least two digits; the year
                // keeps all four of its digits.
                string timeStr = String.Format("{0:00}/{1:00}/{2:00} {3:00}:{4:00}:{5:00}", time.Day, time.Month, time.Year, time.Hour, time.Minute, time.Second);
                string description = DataManager.Instance.Dictionary[errorString + errData.Code.ToString()];

                row.Add(timeStr);
                // Columns are time, Gemini index, combi index, code, description and "H" for
                // history errors; both indexes come from the card's current values, not from the
                // values stored in the error entry.
                row.Add(_geminiStringIndex);
                row.Add(_combiIndex);
                row.Add(errData.Code);
                row.Add(description);
                row.Add(errData.History ? "H" : "");

                rows.Add(row.ToArray());
            }

            return rows;
        }
    }
}
