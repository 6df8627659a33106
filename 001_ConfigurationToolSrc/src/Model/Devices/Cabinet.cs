/*
 * Models a cabinet whose comm board reports combiner cards, and builds one CombiCard per card when
 * the device starts. StartDevice reads the card count and comm IDs from comm board parameters and
 * groups DSP indexes by combiner index. It then starts each card, picks its selected DSP and reads
 * its string count into the card data. The card table is cleared on shutdown, CloseData stops each
 * card's data, and DataUpdate_StringStatus walks the table to refresh status.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;

using SelvaVio.Devices;
using SelvaVio.Exceptions;
using SelvaVio.Data;
using SelvaVio.Records.Parameter;

using ConfigurationTool.Src.Model.Devices.Base;

using BellaZa.Common;


namespace ConfigurationTool.Src.Model.Devices
{
    public class Cabinet : SEProduct
    {
        #region Members

        /// <summary>
        /// Keyed by each card's CombiIndex and filled only by StartDevice.
        /// </summary>
        private readonly Dictionary<int, CombiCard> _combiCardTable = new Dictionary<int, CombiCard>(0);

        #endregion

        #region CC

        public Cabinet(SEPortia commBoard)
            : base(commBoard, POLESTAR_MODE.CABINET)
        {
        }

        #endregion

        #region Prop / Overrides

        public override void StartDevice()
        {
            base.StartDevice();

            if (CommBoard != null && CommBoard.CommManager.IsConnected)
            {
                // The table is rebuilt from scratch on each start, so cards from a previous
                // session do not remain.
                _combiCardTable.Clear();

                List<uint> rawCombiCardCommIDs = GetRecognizedCombiCardCommIDs(true);
                Dictionary<int, List<int>> combiDspsTable = GetCombiDspTable(rawCombiCardCommIDs); //int=CombiIndex; List<int>=DspIndexes

                // With no recognized combiner cards, the table stays empty.
                if (combiDspsTable == null || combiDspsTable.Count <= 0)
                {
                    return;
                }

                foreach (int combiIndex in combiDspsTable.Keys)
                {
                    List<int> dspIndexes = combiDspsTable[combiIndex];
                    // Any failure while setting up one card skips that card, which then never
                    // enters the table; the other cards still load.
                    try
                    {
                        CombiCard combiCard = new CombiCard(this, (uint)combiIndex);
                        combiCard.StartData();
                        combiCard.StartDevice(dspIndexes.ToArray());

                        // Combiner indexes 1 to 4 read parameters 499 to 502, and any other index
                        // falls back to 499. For example, combiIndex 3 reads parameter 501.
                        UInt16 paramID = 499;
                        switch (combiIndex)
                        {
                            case 1:
                                paramID = 499;
                                break;
                            case 2:
                                paramID = 500;
                                break;
                            case 3:
                                paramID = 501;
                                break;
                            case 4:
                                paramID = 502;
                                break;
                        }

                        // The value is stored as the card's SelectedGemini, which
                        // GetSelectedGemini then uses. That DSP's parameter 5 gives the string
                        // count, cut to 16 bits.
                        SEParam selectedDSPPwr = CommBoard.Command_Params_Get(paramID);
                        UInt32 selectedDSPPwrAsUint32 = selectedDSPPwr.ValueUInt32;
                        combiCard.SelectedGemini = selectedDSPPwrAsUint32;

                        SEGemini gemini = combiCard.GetSelectedGemini();
                        SEParam numberOfStringsPerCombi = gemini.Command_Params_Get((UInt16)5);
                        UInt16 numberOfStringAsUint16 = (UInt16)numberOfStringsPerCombi.ValueUInt32;
                        combiCard.CombiData.AssembledStrings = numberOfStringAsUint16;

                        _combiCardTable.Add((int)combiCard.CombiIndex, combiCard);
                    }
                    catch (Exception)
                    {
                        // Continue
                    }
                }

            }
        }
        public override void ShutdownDevice()
        {
            base.ShutdownDevice();

            if (_combiCardTable != null)
            {
                _combiCardTable.Clear();
            }
        }

        /// <summary>
        /// Parameter 503 gives the number of cards, and parameters 504, 505 and onward give their
        /// comm IDs, so three cards read 504 to 506. If a read fails, the IDs gathered so far are
        /// returned. Sorting puts them in ascending order, which also orders the DSP indexes built
        /// from them.
        /// </summary>
        private List<uint> GetRecognizedCombiCardCommIDs(bool sortValues)
        {
            List<uint> combisCommIDs = new List<uint>(0);
            try
            {
                SEParam numberOfCombiCards = CommBoard.Command_Params_Get((UInt16)503);
                int combiCount = (int)numberOfCombiCards.ValueUInt32;

                for (int i = 0; i < combiCount; i++)
                {
                    UInt16 combiCommID_ParamID = (UInt16)(504 + (UInt16)i);
                    SEParam combiCommID = CommBoard.Command_Params_Get(combiCommID_ParamID);
                    uint combiType = combiCommID.ValueUInt32;
                    combisCommIDs.Add(combiType);
                }
            }
            catch (Exception)
            {
                // Continue
            }

            if (combisCommIDs != null)
            {
                if (sortValues)
                {
                    combisCommIDs.Sort();
                }
            }

            return combisCommIDs;
        }
        /// <summary>
        /// Each comm ID is made relative to the cabinet's own address before SEGemini splits it
        /// into a combiner index and a DSP index. DSP indexes are grouped under their combiner
        /// index in input order. Returns null when the list is null or empty.
        /// </summary>
        private Dictionary<int, List<int>> GetCombiDspTable(List<uint> rawCombiCardCommIDs)
        {
            Dictionary<int, List<int>> combiDspsTable = null;

            uint cabinetCommID = CommBoard.Address;

            int count = rawCombiCardCommIDs != null ? rawCombiCardCommIDs.Count : 0;
            for (int i = 0; i < count; i++)
            {
                uint combiCommIDRaw = rawCombiCardCommIDs[i];
                int combiIndex = SEGemini.GetCombiIndexFromDSPAddress(combiCommIDRaw - cabinetCommID);
                int combiDSPIndex = SEGemini.GetDSPIndexFromDSPAddress(combiCommIDRaw - cabinetCommID);

                if (combiDspsTable == null)
                {
                    combiDspsTable = new Dictionary<int, List<int>>(0);
                }

                List<int> combiDSPIndexes = null;
                if (!combiDspsTable.ContainsKey(combiIndex))
                {
                    combiDSPIndexes = new List<int>(0);
                    combiDspsTable.Add(combiIndex, combiDSPIndexes);
                }
                else
                {
                    combiDSPIndexes = combiDspsTable[combiIndex];
                }

                combiDSPIndexes.Add(combiDSPIndex);
            }

            return combiDspsTable;
        }
        /// <summary>
        /// Cards are looked up by their keys in ascending order. With withParameterUpdate, a
        /// card's status parameters are refreshed before its grid. Any exception ends the loop
        /// silently, so later cards are not refreshed.
        /// </summary>
        public void DataUpdate_StringStatus(bool withParameterUpdate)
        {
            if (CommBoard == null || _combiCardTable == null || _combiCardTable.Count <= 0)
            {
                return;
            }

            try
            {
                List<int> combiIndexes = _combiCardTable.Keys.OrderBy(k => k).ToList();
                int count = combiIndexes.Count;
                for (int i = 0; i < count; i++)
                {
                    int combiIndex = combiIndexes[i];
                    CombiCard combiCard = _combiCardTable[combiIndex];

                    if (withParameterUpdate)
                    {
                        combiCard.UpdateCombiStatusParams();
                    }

                    combiCard.UpdateStatusGrid(withParameterUpdate);
                }
            }
            catch (Exception)
            {
            }
        }
        public override DeviceType GetDigitalBoardDeviceType(POLESTAR_MODE mode)
        {
            return DeviceType.CABINET;
        }



        #endregion

        #region Methods / Data

        protected override void StartData()
        {
            base.StartData();
        }

        /// <summary>
        /// Each card's data is stopped before the base closes the cabinet's own data.
        /// </summary>
        protected override void CloseData()
        {
            if (_combiCardTable != null)
            {
                foreach (CombiCard card in _combiCardTable.Values)
                {
                    card.StopData();
                }
            }
            base.CloseData();
        }

        #endregion

        #region Methods / Aux

        public override bool IsBoardReplacementSupported()
        {
            return false;
        }

        /// <summary>
        /// Only the comm board is listed, and GetCommDeviceToReplace returns null for any other
        /// type.
        /// </summary>
        public override DeviceType[] GetSupportedDevicesForBoardReplacement()
        {
            List<DeviceType> supported = new List<DeviceType>(0);
            supported.Add(DeviceType.PORTIA_COMM_BOARD);
            return supported.ToArray();
        }

        public override ObneViaDevice GetCommDeviceToReplace(DeviceType type)
        {
            ObneViaDevice sedev = null;
            switch (type)
            {
                case DeviceType.PORTIA_COMM_BOARD:
                    sedev = base.GetCommDeviceToReplace(type);
                    break;

            }
            return sedev;
        }

        #endregion
    }
}
