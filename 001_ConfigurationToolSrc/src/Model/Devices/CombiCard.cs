/*
 * Drives one combiner card through one or more SEGemini processor objects reached through the
 * cabinet's comm board, and copies what it reads into a CombiData object. StartData must run
 * before StartDevice, which creates a processor for each DSP index and then loads status
 * parameters, error logs and telemetry. Later reads go through whichever processor SelectedGemini
 * points at in GeminiList. UpdateStatusGrid refreshes card-level telemetry before per-string
 * telemetry, because the string pass reads the active-string mask the card pass just stored, and
 * each pass raises its event when it finishes. Static helpers decode string bitmasks, and a
 * background thread fetches the last residual-current trip time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using ConfigurationTool.Src.Model.Data;
using SelvaVio.Devices;
using SelvaVio.Records.Parameter;
using SelvaVio.Records.Status;
using SelvaVio.Data;
using BellaZa.Common;

namespace ConfigurationTool.Src.Model.Devices
{
    /// <summary>
    /// Represents a single Combi card that is wired physically to inverter.
    /// </summary>
    public class CombiCard
    {
        //Combi related events
        public delegate void OnCombiTelemetryUpdatedEventHandler();
        /// <summary>
        /// Raised on the updating thread once the card-level telemetry card has been refreshed; it
        /// is not raised when the status read fails.
        /// </summary>
        public event OnCombiTelemetryUpdatedEventHandler OnCombiTelemetryUpdated;

        public delegate void OnStringTelemetryUpdatedEventHandler();
        /// <summary>
        /// Raised once per string-telemetry refresh, after every returned string has been written
        /// to its card, even when no strings came back.
        /// </summary>
        public event OnStringTelemetryUpdatedEventHandler OnStringTelemetryUpdated;

        /// <summary>
        /// Each member's ordinal is added to 385 to form the parameter address of one serial-number
        /// part, so PART_1 to PART_4 read parameters 385 to 388; COUNT is the number of parts
        /// GetCombiSNFull joins.
        /// </summary>
        public enum CombiSerialNumberType
        {
            PART_1,
            PART_2,
            PART_3,
            PART_4,
            COUNT
        }

        /// <summary>
        /// Same layout as the serial-number parts but based at 389, so the four parts are read from
        /// parameters 389 to 392.
        /// </summary>
        public enum CombiPartNumberType
        {
            PART_1,
            PART_2,
            PART_3,
            PART_4,
            COUNT
        }

        private Cabinet _masterCabinet = null;
        /// <summary>
        /// Processor objects for this card; ShutdownDevice disposes each one and empties the list.
        /// </summary>
        private readonly List<SEGemini> _geminiDSPList = new List<SEGemini>(0);

        private uint _combiIndex = 0;
        private CombiData _combiData = null;
        /// <summary>
        /// A position in GeminiList, not a DSP index; every read in this class goes through the
        /// processor at this position, and an out-of-range value makes GetSelectedGemini return
        /// null.
        /// </summary>
        private uint _selectedGemini = 0;
        /// <summary>
        /// Raw seconds since 1970, written by the background thread started in StartRcdTimeUpdate
        /// and converted by GetLastRcdTime.
        /// </summary>
        private uint _lastRcdTimeSeconds = 0;

        private Thread _thUpdateRcdLastTime = null;

        public Cabinet MasterCabinet
        {
            get { return _masterCabinet; }
        }

        public List<SEGemini> GeminiList
        {
            get { return _geminiDSPList; }
        }

        public uint CombiIndex
        {
            get { return _combiIndex; }
        }

        public CombiData CombiData
        {
            get { return _combiData; }
        }

        public uint SelectedGemini
        {
            get { return _selectedGemini; }
            set { _selectedGemini = value; }
        }

        public uint LastRcdTimeInSeconds
        {
            get { return _lastRcdTimeSeconds; }
            set { _lastRcdTimeSeconds = value; }
        }

        /// <summary>
        /// Only stores its arguments; no processor is contacted until StartDevice.
        /// </summary>
        public CombiCard(Cabinet masterCabinet, uint combiIndex)
        {
            _masterCabinet = masterCabinet;
            _combiIndex = combiIndex;
        }

        /// <summary>
        /// Attempts to detect connection to Gemini CPUs.
        /// Searches active Gemini instances by reading their DSP index register.
        /// </summary>
        /// <param name="dspIDs">List of dsp which its gemini needed to connect</param>
        public void StartDevice(int[] dspIDs)
        {
            // A null array counts as empty, so no processor is created, but the status, error-log
            // and telemetry reads below still run.
            for (int i = 0, count = (dspIDs != null) ? dspIDs.Length : 0; i < count; i++)
            {
                int dspIndex = dspIDs[i];
                //attempt to connect to sequential Gemini devices using base address offset
                uint geminiAddr = 0;
                // The offset depends on both this card's index and the DSP index, and StartGemini
                // adds it to the comm board address.
                geminiAddr = SEGemini.GetDSPAddressOffset((int)CombiIndex, dspIndex);
                StartGemini(geminiAddr, (uint)dspIndex);
            }

            // These three reads use the selected processor and the CombiData created by StartData;
            // the assembled-string mask loaded first decides which strings the error-log and
            // telemetry passes visit.
            UpdateCombiStatusParams();
            UpdateErrorLogs();
            UpdateStatusGrid(true);
        }
        public void ResumeDevice()
        {
        }
        public void PauseDevice()
        {
            // Aborts the RCD-time thread if one is running; ResumeDevice does not restart it.
            StopRcdTimeUpdate();
        }
        public void ShutdownDevice()
        {
            // The list is cleared after the loop whether or not a Dispose call threw.
            try
            {
                for (int i = 0, count = (_geminiDSPList != null) ? _geminiDSPList.Count : 0; i < count; i++)
                {
                    SEGemini gemini = _geminiDSPList[i];
                    gemini.Dispose();
                    gemini = null;
                }
            }
            catch (Exception)
            {
            }
            _geminiDSPList.Clear();
        }

        public void StartData()
        {
            // Must run before StartDevice, because the update methods write into this object.
            _combiData = new CombiData(_masterCabinet);
        }
        public void StopData()
        {
            // Drops the collected data; UpdateErrorLogs returns at once while it is null.
            _combiData = null;
        }

        private void StartGemini(uint geminiAddressOffset, uint dspIndex)
        {
            SEPortia commBoard = _masterCabinet.CommBoard;
            // The processor's bus address is the comm board's address plus the offset, and it
            // shares the board's communication manager and the cabinet.
            SEGemini gemini = new SEGemini(commBoard.Address + geminiAddressOffset, false, dspIndex,
                CombiIndex, commBoard.CommManager, _masterCabinet, new SWVersion(), true);
            if (gemini != null)
            {
                int size = _geminiDSPList.Count;
                if (size == 0)
                {
                    _geminiDSPList.Add(gemini);
                }
                else
                {
                    for (int i = 0; i < size; i++)
                    {
                        SEGemini g = _geminiDSPList[i];
                        int d = (int)g.DSPIndex;
                        if (d < (int)dspIndex)
                        {
                            _geminiDSPList.Insert(i, gemini);
                            break;
                        }
                        else if (i == size - 1)
                        {
                            _geminiDSPList.Add(gemini);
                        }
                    }
                }
            }
            // Loads the new processor's grid parameters from the device right after it has been
            // listed.
            gemini.UpdateGridParametersFromDevice(3, null);
        }

        #region Combi Device
        /// <summary>
        /// Updates combi status parameters.
        /// </summary>
        public void UpdateCombiStatusParams()
        {
            // May be null if SelectedGemini is out of range; the catch below then leaves the
            // stored values unchanged.
            SEGemini gemini = GetSelectedGemini();
            try
            {
                // Parameter 5 supplies AssembledStrings and parameter 57 supplies LastRCDTripTime;
                // any read or conversion failure is swallowed.
                SEParam param100 = gemini.Command_Params_Get((ushort)5);
                SEParam param95 = gemini.Command_Params_Get((ushort)57);

                _combiData.AssembledStrings = (UInt16)param100.ValueUInt32;
                _combiData.LastRCDTripTime = (int)param95.ValueUInt32;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Update error logs for all assembled strings.
        /// Starts from String1 to String16.
        /// Reads gemini string index, expected_RCD and detected_RCD logs.
        /// </summary>
        private void UpdateErrorLogs()
        {
            if (_combiData == null)
            {
                return;
            }
            //each string has 20 error log params
            ushort NUM_ERROR_PARAMS_PER_STRING = 20;
            // Error-log blocks start at parameter 65 and take 20 parameters per string, so the
            // block for string i begins at 65 + 20·i.
            ushort BASE_ERROR_ADDR = 65;
            //get gemini
            SEGemini gemini = GetSelectedGemini();
            //iterate over strings
            for (int i = 0; i < 16; i++)
            {
                // SEGemini.IsStringAssembled checks the stored assembled mask, and strings it
                // rejects get no reads at all.
                bool isStringAssembled = SEGemini.IsStringAssembled((SEGemini.StringIndex)i, (int)_combiData.AssembledStrings);
                if (isStringAssembled == false)
                {
                    continue;
                }

                // Worked example for string 2: base 105 holds the processor's string index, 109
                // and 110 the expected and detected states, 111 and 112 their times, and 113 and
                // 114 their values.
                ushort baseAddrString = (ushort)(BASE_ERROR_ADDR + ((ushort)i * NUM_ERROR_PARAMS_PER_STRING));
                ushort expectedRCDStateAddr = (ushort)(baseAddrString + 4);
                ushort expectedRCDTimeAddr = (ushort)(baseAddrString + 6);
                ushort expectedRCDValueAddr = (ushort)(baseAddrString + 8);
                ushort detectedRCDStateAddr = (ushort)(baseAddrString + 5);
                ushort detectedRCDTimeAddr = (ushort)(baseAddrString + 7);
                ushort detectedRCDValueAddr = (ushort)(baseAddrString + 9);
                //get all params
                SEParam geminiStringIndexPar = gemini.Command_Params_Get(baseAddrString);
                // Each parameter is fetched on its own, seven reads per assembled string, and an
                // exception from any of them leaves this method.
                SEParam expectedRCDStatePar = gemini.Command_Params_Get(expectedRCDStateAddr);
                SEParam expectedRCDTimePar = gemini.Command_Params_Get(expectedRCDTimeAddr);
                SEParam expectedRCDValuePar = gemini.Command_Params_Get(expectedRCDValueAddr);
                SEParam detectedRCDStatePar = gemini.Command_Params_Get(detectedRCDStateAddr);
                SEParam detectedRCDTimePar = gemini.Command_Params_Get(detectedRCDTimeAddr);
                SEParam detectedRCDValuePar = gemini.Command_Params_Get(detectedRCDValueAddr);
                //get values
                int geminiStringIndex = (int)geminiStringIndexPar.ValueUInt32;
                UInt16 expectedRCDStateValue = (UInt16)expectedRCDStatePar.ValueUInt32;
                // Times are stored as seconds since 1970 and converted by Utils.
                DateTime expectedRCDTime = Utils.Timestamp1970ToDate(expectedRCDTimePar.ValueUInt32);
                float expectedRCDValue = (float)expectedRCDValuePar.ValueFloat;
                UInt16 detectedRCDStateValue = (UInt16)detectedRCDStatePar.ValueUInt32;
                DateTime detectedRCDTime = Utils.Timestamp1970ToDate(detectedRCDTimePar.ValueUInt32);
                float detectedRCDValue = (float)detectedRCDValuePar.ValueFloat;
                //create string telemetry combi data card
                CombiStringDataCard card = null;
                //create combi string card
                if (_combiData.StringTelemetryCards.ContainsKey((uint)i))
                {
                    // An existing card is reused as it stands, so its GeminiStringIndex keeps the
                    // earlier value; only a new card takes the index just read.
                    card = _combiData.StringTelemetryCards[(uint)i];
                }
                else
                {
                    //store combi index too
                    card = new CombiStringDataCard();
                    card.CombiIndex = (int)_combiIndex;
                    card.StringIndex = i;
                    card.GeminiStringIndex = geminiStringIndex;
                    CombiData.StringTelemetryCards.Add((uint)i, card);
                }
                //add expected RCD
                if ((int)expectedRCDStateValue != 0)
                {
                    // A zero state means there is no entry, so only non-zero expected and detected
                    // states are appended as errors with their value and time.
                    card.AddError((ushort)expectedRCDStateValue, expectedRCDValue, expectedRCDTime, true);
                }
                //add detected RCD
                if ((int)detectedRCDStateValue != 0)
                {
                    card.AddError((ushort)detectedRCDStateValue, detectedRCDValue, detectedRCDTime, true);
                }
            }
        }
        /// <summary>
        /// Updates all inverter string and combi card telemetry values on current grid page.
        /// </summary>
        /// <param name="withParams">True updates string with parameters as well</param>
        public void UpdateStatusGrid(bool withParams)
        {
            // Order matters: the string pass reads ActiveStrings from the combi telemetry card
            // that this call creates or refreshes.
            UpdateCombiStatusTelemCombi();
            UpdateCombiStatusTelemStrings(withParams);
        }
        /// <summary>
        /// Updates selected combi card telemetry.
        /// </summary>
        private void UpdateCombiStatusTelemCombi()
        {
            SETelemetryStatusCombi combiStatus = null;
            try
            {
                // A failed read is swallowed and leaves combiStatus null, so nothing is updated
                // and no event fires.
                combiStatus = GetSelectedGemini().Command_Gemini_Get_CombiStatus_Unified();
            }
            catch (Exception)
            {
            }
            if (combiStatus == null)
            {
                return;
            }
            //create combi card if not exits
            if (_combiData.CombiTelemetryCard == null)
            {
                // Created on the first successful read and then updated in place on every later
                // one.
                CombiData.CombiTelemetryCard = new CombiDataCard();
            }
            //update data
            CombiData.CombiTelemetryCard.ActiveStrings = combiStatus.ActiveStrings;
            CombiData.CombiTelemetryCard.Total_I = combiStatus.Total_I;
            CombiData.CombiTelemetryCard.ViInv = combiStatus.ViInv;

            //notify combi card telem update
            if (OnCombiTelemetryUpdated != null)
            {
                OnCombiTelemetryUpdated();
            }
        }
        /// <summary>
        /// Updates telemetry of all active strings.
        /// </summary>
        /// <param name="withParams">True will get parameters too</param>
        private void UpdateCombiStatusTelemStrings(bool withParams)
        {
            //prepare string index array
            List<ushort> stringIdxList = new List<ushort>(0);
            Dictionary<int, float> rcdPerStringList = new Dictionary<int, float>(0);
            SEGemini gemini = GetSelectedGemini();

            List<ushort> rcdParamIdxList = new List<ushort>(0);
            //generate string indexes for all assembled strings
            for (int i = 0; i < 16; i++)
            {
                // Only strings that pass the assembled check go into the batch request and get a
                // threshold address.
                bool isAssembled = SEGemini.IsStringAssembled((SEGemini.StringIndex)i, (int)_combiData.AssembledStrings);
                if (isAssembled == false)
                {
                    continue;
                }
                stringIdxList.Add((ushort)i);

                //if with params get T+ params
                if (withParams)
                {
                    try
                    {
                        ushort NUM_ERROR_PARAMS_PER_STRING = 20;
                        ushort BASE_ERROR_ADDR = 65;
                        // The RCD threshold sits 12 parameters into each string's error block; for
                        // string 3 that is 65 + 3·20 + 12 = 137.
                        ushort baseAddrString = (ushort)(BASE_ERROR_ADDR + ((ushort)i * NUM_ERROR_PARAMS_PER_STRING));
                        ushort rcdThresParamIdx = (ushort)(baseAddrString + 12);
                        rcdParamIdxList.Add(rcdThresParamIdx);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            //first get t+ for all strings can be 0 if not requested
            if (withParams)
            {
                // All thresholds are fetched in one batch call, in the same order in which the
                // assembled strings were found.
                SEParam[] allStringRcdThresholds = gemini.Command_Params_Get(rcdParamIdxList.ToArray());
                if (allStringRcdThresholds != null)
                {
                    for (int i = 0, count2 = allStringRcdThresholds.Length; i < count2; i++)
                    {
                        SEParam param = allStringRcdThresholds[i];
                        try
                        {
                            float val = param.ValueFloat;
                            // Each value is stored under the string index it was requested for; a
                            // parameter whose float read throws is left out, and the matching
                            // lookup later finds no threshold.
                            rcdPerStringList.Add(stringIdxList[i], val);
                        }
                        catch (Exception)
                        {

                        }

                    }
                }
            }

            //call batch api on dsp to read all telemetry
            SETelemetryStatusCombiString[] strings = GetSelectedGemini().
                Command_Gemini_Get_StringStatus_Unified(stringIdxList.ToArray());
            // A null batch result counts as zero strings, so no card changes, but the event below
            // still fires.
            int stringsLen = (strings != null) ? strings.Length : 0;
            //get combi active strings first
            int combiActiveStrings = (_combiData.CombiTelemetryCard != null) ? _combiData.CombiTelemetryCard.ActiveStrings : 0;
            // combiActiveStrings above comes from the card that UpdateCombiStatusTelemCombi
            // creates; until that method has succeeded once, no string counts as active.
            for (int i = 0; i < stringsLen; i++)
            {
                SETelemetryStatusCombiString str = strings[i];
                //get rcd threshold
                int stringId = str.StringID;
                float? rcdThresholdVal = null;
                // Without parameters the dictionary is empty, and every card's RCD_Threshold is
                // set to null, replacing any earlier threshold.
                if (rcdPerStringList.ContainsKey(stringId))
                {
                    rcdThresholdVal = rcdPerStringList[stringId];
                }
                //create combi data card
                CombiStringDataCard card = null;
                // Cards are keyed by the string ID the processor reports; a new card records this
                // combi index, and the fields below are overwritten on every refresh.
                if (_combiData.StringTelemetryCards.ContainsKey((uint)stringId))
                {
                    card = CombiData.StringTelemetryCards[(uint)stringId];
                }
                else
                {
                    //store combi index too
                    card = new CombiStringDataCard();
                    card.CombiIndex = (int)_combiIndex;
                    CombiData.StringTelemetryCards.Add((uint)stringId, card);
                }
                //update data
                card.IsActive = SEGemini.IsStringActive((SEGemini.StringIndex)str.StringID, combiActiveStrings);
                card.GeminiStringIndex = str.GeminiStringId;
                card.StringIndex = str.StringID;
                card.String_V = str.String_V;
                card.String_I = str.String_I;
                card.SwitchState = str.SwitchesState;
                card.RCD_I = str.RCD_I;
                card.RCD_Threshold = rcdThresholdVal;
                // Local time of this refresh, not a device timestamp.
                card.LastUpdateTime = DateTime.Now;
            }

            //notify string card telem update
            if (OnStringTelemetryUpdated != null)
            {
                OnStringTelemetryUpdated();
            }
        }

        public uint GetCombiSN(CombiSerialNumberType snType)
        {
            uint serialNumber = 0;
            SEGemini gemini = GetSelectedGemini();
            // A null parameter gives 0; the selected processor itself is not checked for null
            // here.
            SEParam param = gemini.Command_Params_Get((ushort)(385 + (ushort)(int)snType));
            if (param != null)
            {
                serialNumber = (uint)param.ValueUInt32;
            }
            return serialNumber;
        }

        public string GetCombiSNFull()
        {
            int count = (int)CombiSerialNumberType.COUNT;
            StringBuilder sb = new StringBuilder(0);
            for (int i = 0; i < count; i++)
            {
                int snPart = (int)GetCombiSN((CombiCard.CombiSerialNumberType)i);
                // Each part becomes lowercase hex without padding; the cast to int keeps the same
                // 32 bits, so the hex text matches the unsigned value.
                string part = Convert.ToString(snPart, 16);
                sb.Append(part);
                // Dashes follow only parts 2 and 3, so parts 0x1A, 0x2B, 0x3C and 0x4D yield
                // "1a2b-3c-4d".
                if (i > 0 && i < count - 1)
                {
                    sb.Append("-");
                }
            }
            return sb.ToString();
        }

        public uint GetCombiPN(CombiPartNumberType pnType)
        {
            uint partNumber = 0;
            SEGemini gemini = GetSelectedGemini();
            // A null parameter gives 0, as with the serial-number parts.
            SEParam param = gemini.Command_Params_Get((ushort)(389 + (ushort)(int)pnType));
            if (param != null)
            {
                partNumber = (uint)param.ValueUInt32;
            }
            return partNumber;
        }

        public string GetCombiPNFull()
        {
            // Uses the serial-number COUNT, which equals the part-number COUNT of four, and joins
            // the parts with the same dash pattern as GetCombiSNFull.
            int count = (int)CombiSerialNumberType.COUNT;
            StringBuilder sb = new StringBuilder(0);
            for (int i = 0; i < count; i++)
            {
                int pnPart = (int)GetCombiPN((CombiCard.CombiPartNumberType)i);
                string part = Convert.ToString(pnPart, 16);
                sb.Append(part);
                if (i > 0 && i < count - 1)
                {
                    sb.Append("-");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Gets the gemini by list index.
        /// </summary>
        /// <param name="index">Index</param>
        /// <returns>Corresponding Gemini instance</returns>
        public SEGemini GetGeminiByIndex(int index)
        {
            SEGemini gemini = null;
            // A negative or too-large index yields null instead of throwing.
            if (index > -1 && index < _geminiDSPList.Count)
            {
                gemini = _geminiDSPList[index];
            }
            return gemini;
        }

        /// <summary>
        /// Gets the gemini by dsp index.
        /// </summary>
        /// <param name="dspIndex">Dsp index</param>
        /// <returns>corresponding gemini instance</returns>
        public SEGemini GetGeminiByDspIndex(uint dspIndex)
        {
            SEGemini gemini = null;
            // A linear search that returns the first processor with a matching DSP index, or null
            // if there is none.
            foreach (SEGemini g in _geminiDSPList)
            {
                if (g.DSPIndex == dspIndex)
                {
                    gemini = g;
                    break;
                }
            }
            return gemini;
        }

        /// <summary>
        /// Gets the selected gemini.
        /// </summary>
        /// <returns>selected gemini instance</returns>
        public SEGemini GetSelectedGemini()
        {
            // SelectedGemini is a list position, so this returns null when it points past the end
            // of GeminiList.
            return GetGeminiByIndex((int)_selectedGemini);
        }

        /// <summary>
        /// String is active or not
        /// </summary>
        /// <param name="stringIndex">String index value in array</param>
        /// <param name="activeStrings">Bit mask values</param>
        /// <returns>True if active</returns>
        public static bool GetActiveString(int stringIndex, int activeStrings)
        {
            //string index is binary encoded in integer
            string activeStringsBinary = Convert.ToString(activeStrings, 2);
            // Convert.ToString writes only the significant bits, so an index at or beyond that
            // length counts as inactive; a zero mask gives "0", which has length 1.
            int l = activeStringsBinary.Length;
            if (stringIndex >= l)
            {
                return false;
            }
            // Example: activeStrings 5 is "101"; index 2 gives mask 4, and 4 & 5 = 4, so the
            // string is active, while index 3 fails the length check.
            int bitMaskStringAssembled = (int)Math.Pow(2, stringIndex);
            bool isActive = (bitMaskStringAssembled & activeStrings) > 0 ? true : false;
            return isActive;
        }

        /// <summary>
        /// All active strings ids.
        /// </summary>
        /// <param name="activeStrings">Bit mask</param>
        /// <returns>List of string indexes</returns>
        public static int[] GetActiveStrings(int activeStrings)
        {
            List<int> activeStringList = new List<int>();
            string activeStringsBinary = Convert.ToString(activeStrings, 2);
            // Tests each bit up to the highest set one; 11 is "1011" and yields [0, 1, 3], while 0
            // yields an empty array.
            for (int i = 0, l = activeStringsBinary.Length; i < l; i++)
            {
                int bitMaskStringAssembled = (int)Math.Pow(2, i);
                bool isActive = (bitMaskStringAssembled & activeStrings) > 0 ? true : false;
                if (isActive)
                {
                    activeStringList.Add(i);
                }
            }
            return activeStringList.ToArray();
        }

        public int GetGeminiStringID(SEGemini.StringIndex stringID)
        {
            int geminiStringID = -1;
            // Returns -1 when there is no data or no cards; otherwise the dictionary indexer is
            // used directly, so a string without a card throws KeyNotFoundException.
            if (_combiData != null && _combiData.StringTelemetryCards != null && _combiData.StringTelemetryCards.Count > 0)
            {
                CombiStringDataCard card = _combiData.StringTelemetryCards[(uint)stringID];
                geminiStringID = card.GeminiStringIndex;
            }
            return geminiStringID;
        }

        public SEGemini.StringIndex GetStringID(int geminiStringID)
        {
            SEGemini.StringIndex stringIndex = (SEGemini.StringIndex)(-1);
            // Visits every stored card in order and returns the first card whose processor
            // string index matches; the result stays at -1 cast to StringIndex when none matches
            // or there is no data.
            for (int i = 0, length = (CombiData != null) ? _combiData.StringTelemetryCards.Count : 0; i < length; i++)
            {
                CombiStringDataCard card = _combiData.StringTelemetryCards.Values.ElementAt(i);
                if (card != null)
                {
                    if (card.GeminiStringIndex == geminiStringID)
                    {
                        stringIndex = (SEGemini.StringIndex)card.StringIndex;
                        break;
                    }
                }
            }
            return stringIndex;
        }

        public DateTime GetLastRcdTime()
        {
            DateTime dt = DateTime.Now;
            try
            {
                // Converts the stored seconds since 1970 to a DateTime through Utils.
                int secs = (int)_lastRcdTimeSeconds;
                dt = Utils.GetDateTimeFromSeconds1970(secs);
            }
            catch (OverflowException)
            {
                uint secs = _lastRcdTimeSeconds;
                int secs2 = (int)secs - Int32.MaxValue;
                dt = (Utils.GetDateTimeFromSeconds1970(Int32.MaxValue)).Add(new TimeSpan(0, 0, secs2));
            }
            return dt;
        }

        public void StartRcdTimeUpdate()
        {
            // Each call creates a new background thread, which does not keep the process alive; it
            // performs one read and then ends.
            _thUpdateRcdLastTime = new Thread(RcdTimeUpdateThreadFunc);
            _thUpdateRcdLastTime.IsBackground = true;
            _thUpdateRcdLastTime.Priority = ThreadPriority.Normal;
            _thUpdateRcdLastTime.Start();
        }
        public void StopRcdTimeUpdate()
        {
            if (_thUpdateRcdLastTime == null)
            {
                return;
            }
            try
            {
                // Errors raised by the abort are ignored, and the reference is cleared either way.
                _thUpdateRcdLastTime.Abort();
            }
            catch (Exception)
            {
            }
            _thUpdateRcdLastTime = null;
        }
        private void RcdTimeUpdateThreadFunc()
        {
            try
            {
                SEGemini gemini = GetSelectedGemini();
                // Parameter 42 supplies the last RCD time in seconds; it is read once per thread
                // run, and a failure leaves the previous value in place.
                SEParam param1 = gemini.Command_Params_Get((ushort)42);
                _lastRcdTimeSeconds = param1.ValueUInt32;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Updates parameters of Board selected combi card, from selected Gemini.
        /// </summary>
        /// <param name="paramUpdateNotifier">Update notifier in board section</param>
        public void UpdateDSPBoardParameters(ISEParamUpdateNotifiable paramUpdateNotifier, int from, int to, bool withNames)
        {
            // Passes the notifier and the from and to range unchanged to the selected processor; a
            // null selection throws here.
            SEGemini gemini = GetSelectedGemini();
            gemini.UpdateBoardParametersFromDevice(paramUpdateNotifier, from, to, withNames);
        }

        /// <summary>
        /// Gets a copy of Board parameters from Selected Gemini instance.
        /// </summary>
        /// <returns>Copy of Board parameters.</returns>
        public Dictionary<UInt16, ParamData> GetDSPBoardParameters()
        {
            SEGemini gemini = GetSelectedGemini();
            // Returns whatever GetBoardParameterTableCopy gives for the selected processor; a null
            // selection throws here.
            return gemini.GetBoardParameterTableCopy();
        }
        #endregion
    }
}
