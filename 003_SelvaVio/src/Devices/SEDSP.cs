/*
 * A DSP board behind a comm board: the inverter, SMI or combiner processor. Its address is the comm
 * board's ID plus the DSP offset; the offset is added before the base constructor runs, since that
 * constructor already asks the board for its version. Power line (PLC) frames to optimizers go out
 * through the DSP, wrapped in its PLC command.
 */
using System;
using System.Collections.Generic;
using BellaZa.Common;
using GalroMex.PLC;
using GalroMex.SDP;
using GalroMex.SDP.Packets;
using GalroMex.SDP.Packets.Base;

namespace SelvaVio.Devices
{
    public abstract class SEDSP : ObneViaDevice, ISEPLCCommandable
    {
        /// <summary>
        /// Lowest DSP version that serves the PLC and grid monitoring commands.
        /// </summary>
        protected static readonly SWVersion MINIMUM_SWVERSION_FOR_PLC = new SWVersion(0, 0, 0, 0);

        private PLCManager _plcBroadcastManager = null;

        public SEDSP(uint address, bool applyOffset, CommManager commManager, ISECommDeviceOwnerable deviceOwner, SWVersion version, bool autoFill)
            : base(applyOffset ? address + ProtocolMain.PROT_INVERTER_OFFSET : address, commManager, deviceOwner, version, autoFill)
        {
        }

        /// <summary>
        /// What is added to the comm board's ID to reach this DSP.
        /// </summary>
        public virtual uint GetDSPOffset()
        {
            return ProtocolMain.PROT_INVERTER_OFFSET;
        }

        /// <summary>
        /// The command that carries a PLC frame through this DSP.
        /// </summary>
        protected abstract ushort GetProtocolCommandForPLC();

        /// <summary>
        /// Lowest version of this DSP from which a comm board replacement may be saved.
        /// </summary>
        public abstract SWVersion GetDeviceReplacerMinimumVersionForSaveForCommBoard();

        #region ISEPLCCommandable

        /// <summary>
        /// Sends a PLC frame; the optimizer's answer comes back on its own and reaches the PLC managers
        /// listening on the comm manager.
        /// </summary>
        public void Command_PLC_Transmit(byte[] dataToSend, bool isTransmitOnly)
        {
            List<object> data = new List<object>(0);
            data.Add(dataToSend);

            Packet command = BuildCommand(GetProtocolCommandForPLC(), data);
            Transmit(command, DeviceDefaultTimeout, DeviceDefaultRetries);
        }

        public uint GetAddress()
        {
            return Address;
        }

        public CommManager GetCommManager()
        {
            return CommManager;
        }

        /// <summary>
        /// The PLC manager that addresses every optimizer behind this DSP, made on first use.
        /// </summary>
        public PLCManager GetPLCBroadcastManager()
        {
            if (_plcBroadcastManager == null && CommManager != null)
            {
                _plcBroadcastManager = new PLCManager(this, UInt32.MaxValue);
                _plcBroadcastManager.StartConnection();
            }
            return _plcBroadcastManager;
        }

        #endregion
    }
}
