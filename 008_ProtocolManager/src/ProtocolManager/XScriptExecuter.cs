/*
 * Runs a script file of records against one device through a shared XProtocol, logging each step
 * through the supplied delegate. ExecuteBsuf reads the records with the key, requires the first to
 * be a header for this id or for every id, then dispatches each later record by type to a private
 * handler. Handlers for an offset unit move the protocol address to m_Id plus that offset, stop
 * it, act, reset, and wait for it to answer before moving the address back. DoUpgrade gates
 * upgrades by version range, and WaitForWakeup polls until the device responds.
 */
using System;
using System.Collections.Generic;

namespace ProtocolManager
{
    public class XScriptExecuter
    {
        /// <summary>
        /// Receives each progress line; an empty string is sent as a blank separator between
        /// records.
        /// </summary>
        public delegate void HandleLogType(string text);

        /// <summary>
        /// Shared protocol object whose address and chunk size the handlers change and then set
        /// back.
        /// </summary>
        XProtocol m_Protocol;
        HandleLogType m_HandleLog;

        /// <summary>
        /// Path and key are only read when ExecuteBsuf loads the records, so they can be changed
        /// between runs.
        /// </summary>
        public string m_FileName;
        public uint m_EncryptionKey;
        uint m_Id;
        /// <summary>
        /// Holds -1 when no script is running, 0 while the header is checked, then the index of the
        /// record being handled; an exception leaves it at the failing record's index.
        /// </summary>
        int m_RecordExecuted = -1;

        public int m_Timeout = 60000;

        /// <summary>
        /// Only stores its arguments; nothing is read or sent until ExecuteBsuf is called.
        /// </summary>
        public XScriptExecuter(XProtocol Prot, HandleLogType Handler, string filename, uint EncrKey, uint Id)
        {
            m_Protocol = Prot;
            m_HandleLog = Handler;
            m_FileName = filename;
            m_EncryptionKey = EncrKey;
            m_Id = Id;
        }

        /// <summary>
        /// Runs the whole script synchronously on the calling thread, with a two-second pause
        /// before each record plus the waits inside handlers, so a run can take minutes. An
        /// exception from any handler except the activation one ends the run and skips the final
        /// reset.
        /// </summary>
        public void ExecuteBsuf()
        {
            m_HandleLog("Reading Records");
            // An empty list fails on lRecords[0] with an out-of-range exception before the header
            // check can run.
            List<XScriptRecord> lRecords = XScriptMaker.ReadRecords(m_FileName, m_EncryptionKey);
            m_RecordExecuted = 0;
            m_HandleLog("Handling header");
            // A first record of any type other than HEADER aborts before any command is sent.
            if (lRecords[0].m_Fields.m_Type != XScriptRecord.XAbstractRecord.RecordType.HEADER)
            {
                throw new System.Exception("No header exception");
            }
            // 0xffffffff in the header is a wildcard that any device id accepts; any other
            // mismatch logs and returns without running records or resetting, leaving
            // m_RecordExecuted at 0.
            if (((XScriptRecord.XHeader)lRecords[0].m_Fields).m_PortiaId != m_Id && ((XScriptRecord.XHeader)lRecords[0].m_Fields).m_PortiaId != 0xffffffff)
            {
                m_HandleLog("ID mismatch");
                return;
            }
            // Index 0 is the header, so execution starts at 1.
            for (int i = 1; i < lRecords.Count; i++)
            {
                // The pause applies before every record, comments included.
                System.Threading.Thread.Sleep(2000);
                m_RecordExecuted = (int)i;
                m_HandleLog("");
                m_HandleLog("Handling record: " + i);
                XScriptRecord.XAbstractRecord record = lRecords[i].m_Fields;

                // Record types with no case here are skipped without a log line.
                switch (record.m_Type)
                {
                    case XScriptRecord.XAbstractRecord.RecordType.COMMENT:
                        // nothing to do with comment
                        break;
                    case XScriptRecord.XAbstractRecord.RecordType.HEADER:
                        // A second header marks the script as malformed and aborts the run.
                        throw new System.Exception("More than one header in file exception");
                    case XScriptRecord.XAbstractRecord.RecordType.SMART_UPGRADE:
                        ExecuteSmartUpgrade(record);
                        break;
                    case XScriptRecord.XAbstractRecord.RecordType.SMART_SET_PARAM:
                        ExecuteSmartSetParam(record);
                        break;
                    case XScriptRecord.XAbstractRecord.RecordType.GENERAL_CMD:
                        ExecuteGeneralCmd(record);
                        break;
                    case XScriptRecord.XAbstractRecord.RecordType.UPGRADE:
                        ExecuteUpgrade(record);
                        break;
                    case XScriptRecord.XAbstractRecord.RecordType.ACTIVATE_PN:
                        // Activation failures are only logged, so the script continues with the
                        // next record; every other handler's exception propagates out of the loop.
                        try
                        {
                            ExecuteActivatePN(record);
                        }
                        catch (System.Exception e)
                        {
                            m_HandleLog("Exception: " + e.Message);
                        }
                        break;
                    case XScriptRecord.XAbstractRecord.RecordType.SET_PARAM:
                        ExecuteSetParam(record);
                        break;
                }
            }
            m_HandleLog("");
            m_HandleLog("Finished handling records, reseting Portia");
            // The reset is sent only after every record has run; an early return or an exception
            // skips it.
            m_Protocol.Reset(100);
            m_RecordExecuted = -1;
        }

        /// <summary>
        /// Upgrades the unit selected by the record's offset, but only when that unit's current
        /// version lies strictly inside the record's min/max range. The try/finally restores the
        /// chunk size and the base address even when a step throws or an inner break leaves the
        /// switch early.
        /// </summary>
        private void ExecuteSmartUpgrade(XScriptRecord.XAbstractRecord Record)
        {
            m_HandleLog("Type: Smart Upgrade");

            // Needed for the ref parameter of m_Protocol.DoUpgrade; its value after the call is
            // not read here.
            int LastOneSent = 0;
            // Saved before any branch changes it so the finally block can restore it.
            int OrgChunkSize = m_Protocol.m_ChunkSize;

            try
            {
            switch (((XScriptRecord.XSmartUpgrade)Record).m_Offset)
            {
                // These offsets are recognised but not handled; offsets missing from every case
                // fall through the switch with no log at all.
                case 2560:
                case 2816:
                case 5120:
                case 5888:
                    m_HandleLog("Unsupported devices, skipping record");
                    break;
                case 768:
                    // The version comes from parameters 1, 2 and 682 at the current address, which
                    // earlier smart upgrades leave at m_Id through their finally block.
                    if (DoUpgrade(((XScriptRecord.XSmartUpgrade)Record).m_MaxVersionMajor,
                        ((XScriptRecord.XSmartUpgrade)Record).m_MaxVersionMinor,
                        ((XScriptRecord.XSmartUpgrade)Record).m_MaxVersionBuild,
                        ((XScriptRecord.XSmartUpgrade)Record).m_MinVersionMajor,
                        ((XScriptRecord.XSmartUpgrade)Record).m_MinVersionMinor,
                        ((XScriptRecord.XSmartUpgrade)Record).m_MinVersionBuild,
                        m_Protocol.GetParam(1),
                        m_Protocol.GetParam(2),
                        m_Protocol.GetParam(682)))
                    {
                        m_HandleLog("Device: Portia");
                        m_HandleLog("Version: " + ((XScriptRecord.XSmartUpgrade)Record).m_UpgradeVersionMajor + "." + ((XScriptRecord.XSmartUpgrade)Record).m_UpgradeVersionMinor + "." + ((XScriptRecord.XSmartUpgrade)Record).m_UpgradeVersionBuild);
                        m_HandleLog("Starting Upgrade");
                        LastOneSent = 0;
                        // 0x1E0 is 480; the finally block puts the original size back.
                        m_Protocol.m_ChunkSize = 0x1E0;
                        m_Protocol.DoUpgrade(((XScriptRecord.XSmartUpgrade)Record).m_Data, ((XScriptRecord.XSmartUpgrade)Record).m_Data.Length, 0, 0, 0, true, false, ref LastOneSent, false);
                        // The device is reset after the transfer and given 15 seconds before
                        // WaitForWakeup starts polling.
                        m_Protocol.Reset(100);
                        m_HandleLog("Waking up...");
                        System.Threading.Thread.Sleep(15000);
                        WaitForWakeup();
                    }
                    break;
                case 3584:
                    {
                        // Parameter 193 is read at the current address before the address moves;
                        // the 3584 and 2048 branches need it to be 1, the 3328 and 512 branches
                        // need 0. The break leaves the switch and the finally block still runs.
                        if (m_Protocol.GetParam(193) != 1)
                        {
                            m_HandleLog("Inverter mismatch, skipping record");
                            break;
                        }
                        // The id plus 8388608 addresses this unit; WaitForWakeup confirms it
                        // answers before its version is read.
                        m_Protocol.SetAddr(m_Id + 8388608);
                        WaitForWakeup();
                        // This branch reads its version from parameters 5, 6 and 7.
                        uint vPower2Major = m_Protocol.GetParam(5);
                        uint vPower2Minor = m_Protocol.GetParam(6);
                        uint vPower2Build = m_Protocol.GetParam(7);
                        if (DoUpgrade(((XScriptRecord.XSmartUpgrade)Record).m_MaxVersionMajor,
                            ((XScriptRecord.XSmartUpgrade)Record).m_MaxVersionMinor,
                            ((XScriptRecord.XSmartUpgrade)Record).m_MaxVersionBuild,
                            ((XScriptRecord.XSmartUpgrade)Record).m_MinVersionMajor,
                            ((XScriptRecord.XSmartUpgrade)Record).m_MinVersionMinor,
                            ((XScriptRecord.XSmartUpgrade)Record).m_MinVersionBuild,
                            vPower2Major,
                            vPower2Minor,
                            vPower2Build))
                        {
                            m_HandleLog("Device: Jupiter Power");
                            m_HandleLog("Version: " + ((XScriptRecord.XSmartUpgrade)Record).m_UpgradeVersionMajor + "." + ((XScriptRecord.XSmartUpgrade)Record).m_UpgradeVersionMinor + "." + ((XScriptRecord.XSmartUpgrade)Record).m_UpgradeVersionBuild);
                            m_HandleLog("Starting Upgrade");
                            // Stop is sent before the transfer; afterwards the unit gets 15
                            // seconds and is then polled until it answers.
                            m_Protocol.Stop();
                            LastOneSent = 0;
                            m_Protocol.m_ChunkSize = 0x1E0;
                            // This branch and the 3328 one pass int.MinValue, the record checksum
                            // and 0x8000; the 512 and 2048 branches pass 0 in the first and last
                            // of those slots.
                            m_Protocol.DoUpgrade(((XScriptRecord.XSmartUpgrade)Record).m_Data, ((XScriptRecord.XSmartUpgrade)Record).m_Data.Length, int.MinValue, ((XScriptRecord.XSmartUpgrade)Record).m_Checksum, 0x8000, true, false, ref LastOneSent, false);
                            m_HandleLog("Waking up...");
                            System.Threading.Thread.Sleep(15000);
                            WaitForWakeup();
                        }
                        // Set back here and again in the finally block, so the base address is
                        // restored on both the normal and the failing path.
                        m_Protocol.SetAddr(m_Id);
                    }
                    break;
                case 3328:
                    {
                        if (m_Protocol.GetParam(193) != 0)
                        {
                            m_HandleLog("Inverter mismatch, skipping record");
                            break;
                        }
                        m_Protocol.SetAddr(m_Id + 8388608);
                        WaitForWakeup();
                        // This branch reads its version from parameters 4, 5 and 12.
                        uint vPower2Major = m_Protocol.GetParam(4);
                        uint vPower2Minor = m_Protocol.GetParam(5);
                        uint vPower2Build = m_Protocol.GetParam(12);
                        if (DoUpgrade(((XScriptRecord.XSmartUpgrade)Record).m_MaxVersionMajor,
                            ((XScriptRecord.XSmartUpgrade)Record).m_MaxVersionMinor,
                            ((XScriptRecord.XSmartUpgrade)Record).m_MaxVersionBuild,
                            ((XScriptRecord.XSmartUpgrade)Record).m_MinVersionMajor,
                            ((XScriptRecord.XSmartUpgrade)Record).m_MinVersionMinor,
                            ((XScriptRecord.XSmartUpgrade)Record).m_MinVersionBuild,
                            vPower2Major,
                            vPower2Minor,
                            vPower2Build))
                        {
                            m_HandleLog("Device: Venus Power");
                            m_HandleLog("Version: " + ((XScriptRecord.XSmartUpgrade)Record).m_UpgradeVersionMajor + "." + ((XScriptRecord.XSmartUpgrade)Record).m_UpgradeVersionMinor + "." + ((XScriptRecord.XSmartUpgrade)Record).m_UpgradeVersionBuild);
                            m_HandleLog("Starting Upgrade");
                            m_Protocol.Stop();
                            LastOneSent = 0;
                            // 0xF0 is 240, half the 0x1E0 chunk used by the 768, 3584 and 2048
                            // branches.
                            m_Protocol.m_ChunkSize = 0xF0;
                            m_Protocol.DoUpgrade(((XScriptRecord.XSmartUpgrade)Record).m_Data, ((XScriptRecord.XSmartUpgrade)Record).m_Data.Length, int.MinValue, ((XScriptRecord.XSmartUpgrade)Record).m_Checksum, 0x8000, true, false, ref LastOneSent, false);
                            m_HandleLog("Waking up...");
                            System.Threading.Thread.Sleep(15000);
                            WaitForWakeup();
                        }
                        m_Protocol.SetAddr(m_Id);
                    }
                    break;
                case 512:
                    {
                        if (m_Protocol.GetParam(193) != 0)
                        {
                            m_HandleLog("Inverter mismatch, skipping record");
                            break;
                        }
                        m_Protocol.SetAddr(m_Id + 8388608);
                        WaitForWakeup();
                        // The version comes from parameters 1, 2 and 8 at the offset address.
                        if (DoUpgrade(((XScriptRecord.XSmartUpgrade)Record).m_MaxVersionMajor,
                           ((XScriptRecord.XSmartUpgrade)Record).m_MaxVersionMinor,
                           ((XScriptRecord.XSmartUpgrade)Record).m_MaxVersionBuild,
                           ((XScriptRecord.XSmartUpgrade)Record).m_MinVersionMajor,
                           ((XScriptRecord.XSmartUpgrade)Record).m_MinVersionMinor,
                           ((XScriptRecord.XSmartUpgrade)Record).m_MinVersionBuild,
                           m_Protocol.GetParam(1),
                           m_Protocol.GetParam(2),
                           m_Protocol.GetParam(8)))
                        {
                            m_HandleLog("Device: Venus Manager");
                            m_HandleLog("Version: " + ((XScriptRecord.XSmartUpgrade)Record).m_UpgradeVersionMajor + "." + ((XScriptRecord.XSmartUpgrade)Record).m_UpgradeVersionMinor + "." + ((XScriptRecord.XSmartUpgrade)Record).m_UpgradeVersionBuild);
                            m_HandleLog("Starting Upgrade");
                            m_Protocol.Stop();
                            LastOneSent = 0;
                            m_Protocol.m_ChunkSize = 0xF0;
                            m_Protocol.DoUpgrade(((XScriptRecord.XSmartUpgrade)Record).m_Data, ((XScriptRecord.XSmartUpgrade)Record).m_Data.Length, 0, ((XScriptRecord.XSmartUpgrade)Record).m_Checksum, 0, true, false, ref LastOneSent, false);
                            m_HandleLog("Waking up...");
                            System.Threading.Thread.Sleep(15000);
                            WaitForWakeup();
                        }
                        m_Protocol.SetAddr(m_Id);
                    }
                    break;
                case 2048:
                    {
                        if (m_Protocol.GetParam(193) != 1)
                        {
                            m_HandleLog("Inverter mismatch, skipping record");
                            break;
                        }
                        m_Protocol.SetAddr(m_Id + 8388608);
                        WaitForWakeup();
                        // The version comes from parameters 1, 2 and 3 at the offset address.
                        if (DoUpgrade(((XScriptRecord.XSmartUpgrade)Record).m_MaxVersionMajor,
                            ((XScriptRecord.XSmartUpgrade)Record).m_MaxVersionMinor,
                            ((XScriptRecord.XSmartUpgrade)Record).m_MaxVersionBuild,
                            ((XScriptRecord.XSmartUpgrade)Record).m_MinVersionMajor,
                            ((XScriptRecord.XSmartUpgrade)Record).m_MinVersionMinor,
                            ((XScriptRecord.XSmartUpgrade)Record).m_MinVersionBuild,
                            m_Protocol.GetParam(1),
                            m_Protocol.GetParam(2),
                            m_Protocol.GetParam(3)))
                        {
                            m_HandleLog("Device: Jupiter Manager");
                            m_HandleLog("Version: " + ((XScriptRecord.XSmartUpgrade)Record).m_UpgradeVersionMajor + "." + ((XScriptRecord.XSmartUpgrade)Record).m_UpgradeVersionMinor + "." + ((XScriptRecord.XSmartUpgrade)Record).m_UpgradeVersionBuild);
                            m_HandleLog("Starting Upgrade");
                            m_Protocol.Stop();
                            LastOneSent = 0;
                            m_Protocol.m_ChunkSize = 0x1E0;
                            m_Protocol.DoUpgrade(((XScriptRecord.XSmartUpgrade)Record).m_Data, ((XScriptRecord.XSmartUpgrade)Record).m_Data.Length, 0, ((XScriptRecord.XSmartUpgrade)Record).m_Checksum, 0, true, false, ref LastOneSent, false);
                            m_HandleLog("Waking up...");
                            System.Threading.Thread.Sleep(15000);
                            WaitForWakeup();
                        }
                        m_Protocol.SetAddr(m_Id);
                    }
                    break;
            }
            }
            finally
            {
                // Runs on every exit path, so a failed transfer cannot leave the protocol with the
                // upgrade chunk size or the offset address.
                m_Protocol.m_ChunkSize = OrgChunkSize;
                m_Protocol.SetAddr(m_Id);
            }
        }

        /// <summary>
        /// Writes one parameter on the unit chosen by the record's offset. A non-null m_StrValue
        /// takes precedence over m_Value and is sent as BitConverter.ToString text, so bytes 0x41,
        /// 0x42 become "41-42". Offsets with no case are ignored without a log line.
        /// </summary>
        private void ExecuteSmartSetParam(XScriptRecord.XAbstractRecord Record)
        {
            m_HandleLog("Type: Smart Set Param");
            switch (((XScriptRecord.XSmartSetParam)Record).m_Offset)
            {
                case 2560:
                case 2816:
                case 5120:
                case 5888:
                    m_HandleLog("Unsupported devices, skipping record");
                    break;
                // Offset 768 writes at the current address with no Stop, reset or wake-up wait.
                case 768:
                    if (((XScriptRecord.XSmartSetParam)Record).m_StrValue != null)
                    {
                        m_Protocol.SetParam((int)((XScriptRecord.XSmartSetParam)Record).m_Index, System.BitConverter.ToString(((XScriptRecord.XSmartSetParam)Record).m_StrValue));
                    }
                    else
                    {
                        m_Protocol.SetParam((int)((XScriptRecord.XSmartSetParam)Record).m_Index, ((XScriptRecord.XSmartSetParam)Record).m_Value);
                    }
                    break;
                // Both offsets write through m_Id plus 12582912.
                case 3584:
                case 3328:
                    m_HandleLog("Device: Power");
                    m_Protocol.SetAddr(m_Id + 12582912);
                    // The unit must answer before Stop and the write are sent.
                    WaitForWakeup();
                    m_Protocol.Stop();
                    if (((XScriptRecord.XSmartSetParam)Record).m_StrValue != null)
                    {
                        m_Protocol.SetParam((int)((XScriptRecord.XSmartSetParam)Record).m_Index, System.BitConverter.ToString(((XScriptRecord.XSmartSetParam)Record).m_StrValue));
                    }
                    else
                    {
                        m_Protocol.SetParam((int)((XScriptRecord.XSmartSetParam)Record).m_Index, ((XScriptRecord.XSmartSetParam)Record).m_Value);
                    }
                    // Reset after the write, then wait until the unit answers before the address
                    // moves back to m_Id.
                    m_Protocol.Reset(100);
                    m_HandleLog("Waking up...");
                    WaitForWakeup();
                    m_Protocol.SetAddr(m_Id);
                    break;

                // Both offsets write through m_Id plus 8388608 and follow the same stop, write,
                // reset and wait order.
                case 512:
                case 2048:
                    m_HandleLog("Device: Manager");
                    m_Protocol.SetAddr(m_Id + 8388608);
                    WaitForWakeup();
                    m_Protocol.Stop();
                    if (((XScriptRecord.XSmartSetParam)Record).m_StrValue != null)
                    {
                        m_Protocol.SetParam((int)((XScriptRecord.XSmartSetParam)Record).m_Index, System.BitConverter.ToString(((XScriptRecord.XSmartSetParam)Record).m_StrValue));
                    }
                    else
                    {
                        m_Protocol.SetParam((int)((XScriptRecord.XSmartSetParam)Record).m_Index, ((XScriptRecord.XSmartSetParam)Record).m_Value);
                    }
                    m_Protocol.Reset(100);
                    m_HandleLog("Waking up...");
                    WaitForWakeup();
                    m_Protocol.SetAddr(m_Id);
                    break;
            }
        }

        /// <summary>
        /// Sends one raw command described by the record: the shared command packet is cleared,
        /// given id, destination, source and code, loaded with the record's data, flushed, then
        /// handed to the engine with the expected response, timeout and retry count. The protocol
        /// address is not changed here, and the reply placed in rdPacket is not inspected
        /// afterwards.
        /// </summary>
        private void ExecuteGeneralCmd(XScriptRecord.XAbstractRecord Record)
        {
            m_HandleLog("Type: General Cmd");
            XPacket rdPacket = new XPacket();
            // m_Cmd is shared with the protocol, so Reset clears whatever the previous command
            // left before the new fields are filled.
            m_Protocol.m_Cmd.Reset();
            m_Protocol.m_Cmd.m_Id = ((XScriptRecord.XGeneralCmd)Record).m_Id;
            m_Protocol.m_Cmd.m_Dst = ((XScriptRecord.XGeneralCmd)Record).m_Dst;
            m_Protocol.m_Cmd.m_Src = ((XScriptRecord.XGeneralCmd)Record).m_Src;
            m_Protocol.m_Cmd.m_Code = ((XScriptRecord.XGeneralCmd)Record).m_Code;
            m_Protocol.m_Cmd.Writer.Write(((XScriptRecord.XGeneralCmd)Record).m_Data);
            m_Protocol.m_Cmd.Flush();

            m_Protocol.m_Engine.ExecuteCmd(m_Protocol.m_Cmd, rdPacket, ((XScriptRecord.XGeneralCmd)Record).m_ExpectedResp, (uint)((XScriptRecord.XGeneralCmd)Record).m_CmdTimeout,
                (int)((XScriptRecord.XGeneralCmd)Record).m_NumTries);
        }

        /// <summary>
        /// Sends a whole image with no version check; only device type 768 is accepted.
        /// </summary>
        private void ExecuteUpgrade(XScriptRecord.XAbstractRecord Record)
        {
            int OrgChunkSize = m_Protocol.m_ChunkSize;
            m_HandleLog("Type: Upgrade");

            if (((XScriptRecord.XUpgrade)Record).m_DeviceType != 768)
            {
                m_HandleLog("Device not supported (Portia only), skipping record");
                return;
            }
            // Addresses the base unit in case an earlier record left another address set.
            m_Protocol.SetAddr(m_Id);
            int lastOneSent = 0;
            m_HandleLog("Version: " + ((XScriptRecord.XUpgrade)Record).m_VersionMajor + "." + ((XScriptRecord.XUpgrade)Record).m_VersionMinor + "." + ((XScriptRecord.XUpgrade)Record).m_VersionBuild);
            m_HandleLog("Upgrading");
            // The chunk size is restored in finally even if the transfer or reset throws; the
            // 15-second wait and wake-up poll run only after success.
            m_Protocol.m_ChunkSize = 0x1E0;
            try
            {
                m_Protocol.DoUpgrade(((XScriptRecord.XUpgrade)Record).m_Data, ((XScriptRecord.XUpgrade)Record).m_Data.Length, 0, 0, 0, true, false, ref lastOneSent, false);
                m_Protocol.Reset(100);
            }
            finally
            {
                m_Protocol.m_ChunkSize = OrgChunkSize;
            }
            m_HandleLog("Waking up...");
            System.Threading.Thread.Sleep(15000);
            WaitForWakeup();
        }

        /// <summary>
        /// Runs the activation call for the record's PN index on the base address. A non-zero error
        /// or a zero result throws, and ExecuteBsuf catches and logs that exception so the script
        /// goes on.
        /// </summary>
        private void ExecuteActivatePN(XScriptRecord.XAbstractRecord Record)
        {
            m_Protocol.SetAddr(m_Id);
            WaitForWakeup();
            m_HandleLog("Type: Activate PN");
            byte result;
            byte error;
            m_Protocol.PortiaInvActivation(((XScriptRecord.XActivatePN)Record).m_PNIndex, out result, out error);
            if ((error > 0) || (result == 0))
            {
                throw new System.Exception("Activation Error: " + error);
            }
            // Waits again so the next record finds the device answering.
            WaitForWakeup();
        }

        /// <summary>
        /// m_Mask selects the offset added to m_Id: 0 writes on the base address, while 8388608 and
        /// 12582912 stop the unit, write, reset and wait before the address returns to m_Id. As in
        /// the smart variant, a non-null m_StrValue is sent as hex text instead of m_Value. Any
        /// other mask throws and, since ExecuteBsuf does not catch it, ends the script.
        /// </summary>
        private void ExecuteSetParam(XScriptRecord.XAbstractRecord Record)
        {
            m_HandleLog("Type: Set Param");
            switch ((int)((XScriptRecord.XSetParam)Record).m_Mask)
            {
                case 0:
                    m_Protocol.SetAddr(m_Id);
                    WaitForWakeup();
                    if (((XScriptRecord.XSetParam)Record).m_StrValue != null)
                    {
                        m_Protocol.SetParam((int)((XScriptRecord.XSetParam)Record).m_Index, System.BitConverter.ToString(((XScriptRecord.XSetParam)Record).m_StrValue));
                    }
                    else
                    {
                        m_Protocol.SetParam((int)((XScriptRecord.XSetParam)Record).m_Index, ((XScriptRecord.XSetParam)Record).m_Value);
                    }
                    break;
                case 8388608:
                    m_Protocol.SetAddr(m_Id + 8388608);
                    WaitForWakeup();
                    m_Protocol.Stop();
                    if (((XScriptRecord.XSetParam)Record).m_StrValue != null)
                    {
                        m_Protocol.SetParam((int)((XScriptRecord.XSetParam)Record).m_Index, System.BitConverter.ToString(((XScriptRecord.XSetParam)Record).m_StrValue));
                    }
                    else
                    {
                        m_Protocol.SetParam((int)((XScriptRecord.XSetParam)Record).m_Index, ((XScriptRecord.XSetParam)Record).m_Value);
                    }
                    m_Protocol.Reset(100);
                    WaitForWakeup();
                    m_Protocol.SetAddr(m_Id);
                    break;
                case 12582912:
                    m_Protocol.SetAddr(m_Id + 12582912);
                    WaitForWakeup();
                    m_Protocol.Stop();
                    if (((XScriptRecord.XSetParam)Record).m_StrValue != null)
                    {
                        m_Protocol.SetParam((int)((XScriptRecord.XSetParam)Record).m_Index, System.BitConverter.ToString(((XScriptRecord.XSetParam)Record).m_StrValue));
                    }
                    else
                    {
                        m_Protocol.SetParam((int)((XScriptRecord.XSetParam)Record).m_Index, ((XScriptRecord.XSetParam)Record).m_Value);
                    }
                    m_Protocol.Reset(100);
                    WaitForWakeup();
                    m_Protocol.SetAddr(m_Id);
                    break;
                default:
                    throw new System.Exception("Device not supported");
            }
        }

        /// <summary>
        /// Returns true only when the current version Major.Minor.Build lies strictly between Min
        /// and Max, comparing the fields in order. Example with Min 1.2.3 and Max 2.0.0: current
        /// 1.2.4 has Major equal to MinMajor, Minor equal, Build 4 &gt; 3, so true; current 2.0.0
        /// enters the Major == MaxMajor block, where Minor 0 is not below 0 and Build 0 is not
        /// below 0, so false.
        /// </summary>
        private bool DoUpgrade(uint MaxMajor, uint MaxMinor, uint MaxBuild, uint MinMajor, uint MinMinor, uint MinBuild, uint Major, uint Minor, uint Build)
        {
            if (Major > MaxMajor) return false;
            if (Major < MinMajor) return false;
            // A Major strictly inside the range decides at once, whatever Minor and Build are.
            if (Major < MaxMajor && Major > MinMajor) return true;

            // Major is equal Max.Major

            if (Major == MaxMajor)
            {
                // When Min and Max share a major number the lower bound is also checked here:
                // Minor.Build must exceed MinMinor.MinBuild.
                if (Major == MinMajor && (Minor < MinMinor || (Minor == MinMinor && Build <= MinBuild))) return false;
                if (Minor > MaxMinor) return false;
                if (Minor < MaxMinor) return true;

                // Minor is equal Max.Minor
                if (Build < MaxBuild) return true;
                return false;
            }

            // Major is equal Min.Major

            if (Minor > MinMinor) return true;
            if (Minor < MinMinor) return false;

            // Minor is equal Min.Minor
            if (Build > MinBuild) return true;

            return false;
        }

        /// <summary>
        /// Polls parameter 0 until it returns anything other than 0xffffffff, ignoring exceptions
        /// from the poll, for up to 180000 ms of Environment.TickCount. If the device never answers
        /// it throws, which ends the script unless the caller is the activation handler.
        /// </summary>
        private void WaitForWakeup()
        {
            // Starting at the sentinel guarantees at least one poll.
            uint dummy = 0xffffffff;
            int tick = System.Environment.TickCount;
            while (dummy == 0xffffffff && System.Environment.TickCount - tick < 180000)
            {
                try
                {
                    dummy = m_Protocol.GetParam(0);
                }
                catch (System.Exception) { }
            }
            if (dummy == 0xffffffff) 
                throw new System.Exception("Timeout exception");
        }
    }
}
