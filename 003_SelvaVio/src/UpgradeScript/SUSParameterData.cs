/*
 * Groups the SEParam values that belong to one parameter ID, device ID and record type, for XML
 * storage and for decoding raw parameter payloads. Instances come from XmlSerializer, from the
 * copy constructor, or are filled with AddData. The static DeserializeData methods turn a byte
 * payload, or the payload of a BsufGeneralCommand, into a list of SEParam that a caller can then
 * add. Equality looks only at the four header fields and never at the parameter list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using SelvaVio.BSUF;
using SelvaVio.Records.Parameter;
using BellaZa.Common;
using System;

namespace SelvaVio.UpgradeScript {
    public class SUSParameterData : System.IEquatable<SUSParameterData> {
        private ushort _paramID;
        private BsufRecord.RecordType _type = BsufRecord.RecordType.Filler;
        /// <summary>
        /// While this stays NO_DEV, GetParamDataForID returns null regardless of what the list
        /// holds.
        /// </summary>
        private int _deviceID = (int)SelvaVio.Devices.DeviceType.NO_DEV;
        private bool _doCompareParams;

        [XmlArray("ParamData")]
        private List<SEParam> _params = new List<SEParam>();

        #region Properties

        /// <summary>
        /// Tells whether the parameter data is for the main or secondary 405x device.
        /// </summary>
        [XmlElement("DeviceID")]
        public int DeviceID {
            get { return _deviceID; }
            set { _deviceID = value; }
        }

        [XmlElement("ParamID")]
        public ushort ParamID {
            get { return _paramID; }
            set { _paramID = value; }
        }

        [XmlElement("Type")]
        public BsufRecord.RecordType RecordType {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Tells whether to compare the parameters.
        /// </summary>
        [XmlElement("CompareParams")]
        public bool DoCompareParams {
            get { return _doCompareParams; }
            set { _doCompareParams = value; }
        }

        [XmlArray("ParamData")]
        public List<SEParam> ParamData {
            get { return _params; }
            set { _params = value; }
        }
        #endregion

        #region Constructor

        public SUSParameterData() {
        }

        /// <summary>
        /// Copies each SEParam through its Copy method, so the new list holds new SEParam instances
        /// rather than shared ones. A parameter whose type is not UINT32, FLOAT, INT or STRING
        /// copies as null and is still added to the list.
        /// </summary>
        public SUSParameterData(SUSParameterData susParamData)
            : this() {
            if (null != susParamData) {
                _deviceID = susParamData.DeviceID;
                _paramID = susParamData.ParamID;
                _type = susParamData.RecordType;
                _doCompareParams = susParamData.DoCompareParams;
                if (null != susParamData._params) {
                    int count = susParamData._params.Count;
                    for (int i = 0; i < count; ++i) {
                        SEParam ParamData = susParamData._params[i];
                        SEParam newParam = ParamData.Copy();
                        _params.Add(newParam);
                    }
                }
            }
        }

        #endregion

        #region Public Methods

        public override string ToString() {
            return base.ToString();
        }
        #endregion

        #region Object Overrides

        /// <summary>
        /// Determines whether the specified Object is equal to the current Object.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj) {
            try {
                // A null argument casts without error and reaches the typed Equals, which returns
                // false. An object of another type makes the cast throw, and the catch also ends
                // in false.
                return this.Equals((SUSParameterData)obj);
            }
            catch (Exception) {
                return this.Equals(null);
            }
        }

        public bool Equals(SUSParameterData susParamData) {
            if (ReferenceEquals(susParamData, null)) {
                return false;
            }
            if (ReferenceEquals(this, susParamData)) {
                return true;
            }

            // Only DeviceID, ParamID, RecordType and DoCompareParams are compared, stopping at the
            // first mismatch. Two objects with different ParamData lists still count as equal.
            bool result = true;

            result &= _deviceID == susParamData.DeviceID;
            if (!result) { return result; }

            result &= _paramID == susParamData.ParamID;
            if (!result) { return result; }

            result &= _type == susParamData.RecordType;
            if (!result) { return result; }

            result &= _doCompareParams == susParamData.DoCompareParams;
            if (!result) { return result; }

            return result;
        }

        /// <summary>
        /// Static helper method that safely determines if the 2 objects are equal or not.
        /// </summary>
        /// <param name="s1">Object1</param>
        /// <param name="s2">Object2</param>
        /// <returns></returns>
        public static bool Equals(SUSParameterData s1, SUSParameterData s2) {
            // Two nulls are equal and a null first argument is not; otherwise the instance Equals
            // decides.
            if (null == s1 && null == s2) {
                return true;
            }
            if (null == s1) {
                return false;
            }

            return s1.Equals(s2);
        }

        #endregion

        #region Data Retrieval Methods
        public void Clear() {
            if (null != _params) {
                _params.Clear();
            }
        }

        /// <summary>
        /// Adds a parameter data to the collection.
        /// Precondition: parameter data and device ids match that of this SUSParameterData.
        /// </summary>
        /// <param name="param"></param>
        public void AddData(SEParam param) {
            // Null is ignored. No check is made that the parameter belongs to this ID or device.
            if (null != param) {
                _params.Add(param);
            }
        }

        public SEParam GetParamDataForID(uint objID) {
            SEParam retParam = null;

            if (_deviceID == (int)SelvaVio.Devices.DeviceType.NO_DEV) {
                return retParam;
            }

            if (_params.Count <= 0) {
                return retParam;
            }

            // Linear search that returns the first entry whose Index equals objID. Because Index
            // is 16-bit, an objID above 65535 never matches.
            int count = _params.Count;
            for (int i = 0; i < count; ++i) {
                SEParam paramData = _params[i];

                if (objID == paramData.Index) {
                    retParam = paramData;
                    break;
                }
            }
            return retParam;
        }

        public static List<SEParam> DeserializeData(byte[] data, out ushort paramID) {
            paramID = 0;
            // An accepted payload is a 2-byte parameter ID followed by whole 6-byte entries, so 8,
            // 14 or 20 bytes give 1, 2 or 3 entries. A 6-byte array passes the first check but
            // fails the second, as do lengths 10 and 12. On rejection paramID stays 0 and null is
            // returned.
            if (null == data || data.Length < 6) {
                return null;
            }

            if ((data.Length - 2) % 6 != 0) {
                return null;
            }

            paramID = data.ConvertByteArrayToNumType<ushort>(false, 0, sizeof(UInt16));
            return DeserializeParamData(data, paramID);
        }

        public static List<SEParam> DeserializeData(BsufGeneralCommand bsufGenericCommand, out ushort paramID) {
            paramID = 0;
            // Uses the same length rules as the byte-array overload. The ID read below is reduced
            // by one, so a stored 5 becomes parameter ID 4.
            if (null == bsufGenericCommand || null == bsufGenericCommand.Data || bsufGenericCommand.Data.Length < 6) {
                return null;
            }

            if ((bsufGenericCommand.Data.Length - 2) % 6 != 0) {
                return null;
            }

            paramID = (ushort)(bsufGenericCommand.Data.ConvertByteArrayToNumType<ushort>(false, 0, sizeof(UInt16)) - 1); // NOTE: the -1 is due to a limitation of the BSUF generator putting +1 to accomodate for the C indexing of the params
            return DeserializeParamData(bsufGenericCommand.Data, paramID);
        }

        /// <summary>
        /// Walks the payload from offset 2 in 6-byte steps and builds one SEParam per step, setting
        /// Index, ParameterType and the raw 32-bit value directly. Rate, A and B keep their
        /// defaults of 1, 1 and 0, so for numeric types ValueConverted gives the unscaled number.
        /// Callers must check the length first, because a trailing partial entry would make
        /// Array.Copy throw.
        /// </summary>
        private static List<SEParam> DeserializeParamData(byte[] data, ushort paramID) {
            List<SEParam> retList = new List<SEParam>();

            if (null == data) {
                return null;
            }

            for (int i = 2; i < data.Length;) {
                byte[] paramData = new Byte[6];
                System.Array.Copy(data, i, paramData, 0, 6);
                i += 6;

                ushort index = paramData.ConvertByteArrayToNumType<ushort>(false, 0, sizeof(UInt16));
                short type = paramData.ConvertByteArrayToNumType<short>(false, 2, sizeof(Int16));
                uint value = paramData.ConvertByteArrayToNumType<uint>(false, 4, sizeof(UInt32));

                SEParam newParam = new SEParam();
                newParam.Index = index;
                newParam.ParameterType = type;
                newParam.ValueUInt32 = value;

                retList.Add(newParam);
            }
            return retList;
        }
        #endregion
    }
}
