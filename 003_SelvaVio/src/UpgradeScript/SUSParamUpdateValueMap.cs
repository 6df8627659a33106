/*
 * Maps parameter IDs to 16-bit values and keeps one value per ID. Adding an ID that already exists
 * overwrites its value, so the last add wins.
 */
using System.Collections.Generic;

namespace SelvaVio.UpgradeScript {
    public class SUSParamUpdateValueMap {
        private Dictionary<ushort, short> _dict = new Dictionary<ushort, short>(0);

        #region Public Methods

        public void AddParamUpdateValue(ushort paramID, short value) {
            if (_dict.ContainsKey(paramID)) {
                _dict[paramID] = value;
            }
            else {
                _dict.Add(paramID, value);
            }
        }

        /// <summary>
        /// A missing ID returns 0, which looks the same as a stored 0; call HasParamUpdateValue to
        /// tell the two apart.
        /// </summary>
        public short GetValue(ushort paramID) {
            short retVal = 0;
            if (HasParamUpdateValue(paramID)) {
                retVal = _dict[paramID];
            }

            return retVal;
        }

        public bool HasParamUpdateValue(ushort paramID) {
            bool retVal = _dict.ContainsKey(paramID);

            return retVal;
        }

        #endregion
    }
}
