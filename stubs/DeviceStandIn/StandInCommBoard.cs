/*
 * Stand-in for the device: a comm board with its inverter DSP. Its parameters are named after the
 * program's SEPortia constants; it reports its ID, versions above every gate the program checks, a
 * mode and an identity that fit its DSP, its RS485 slaves and its paired optimizers. It answers the
 * comm board's own requests: config-tool start, display, buttons and backlight, lock, day-energy
 * statistics, identity, supported commands, pairing and product reset. It builds the optimizer
 * telemetry that the link pushes.
 */
using System;
using System.Collections.Generic;
using GalroMex.SDP.Packets;
using GalroMex.SDP.Packets.Base;
using SelvaVio.Devices;
using SelvaVio.Records.Telemetry;
using SelvaVio.Records.UnifiedControl;

namespace DeviceStandIn
{
    public class StandInCommBoard : StandInBoard
    {
        /// <summary>
        /// Most commands one supported-commands reply lists.
        /// </summary>
        private const int MAX_SUPPORTED_COMMANDS = 127;

        /// <summary>
        /// Time the pairing reports for each stage still to come.
        /// </summary>
        private const uint PAIRING_SECONDS_PER_STAGE = 60;

        // What each optimizer measures while the inverter produces.
        private const float OPTIMIZER_VIN = 35.0f;
        private const float OPTIMIZER_VOUT = 40.0f;
        private const float OPTIMIZER_IIN = 8.0f;
        private const float OPTIMIZER_TEMP = 30.0f;

        /// <summary>
        /// The comm board's requests this board answers, as listed by the supported-commands reply.
        /// </summary>
        private static readonly ProtocolPolestarCommands[] SUPPORTED_COMMANDS =
        {
            ProtocolPolestarCommands.PROT_CMD_POLESTAR_CONFTOOL_START,
            ProtocolPolestarCommands.PROT_CMD_POLESTAR_READ_LCD,
            ProtocolPolestarCommands.PROT_CMD_POLESTAR_SIMULATE_BUTTON_PRESSING,
            ProtocolPolestarCommands.PROT_CMD_POLESTAR_SET_BACKLIGHT,
            ProtocolPolestarCommands.PROT_CMD_POLESTAR_BLOCK_SERVER_CONTROL,
            ProtocolPolestarCommands.PROT_CMD_POLESTAR_GET_SERVER_CONTROL_STATUS,
            ProtocolPolestarCommands.PROT_CMD_POLESTAR_GET_STATISTICS_ELEMENT,
            ProtocolPolestarCommands.PROT_CMD_POLESTAR_SET_STATISTICS_ELEMENT,
            ProtocolPolestarCommands.PROT_CMD_POLESTAR_ERASE_STATISTICS,
            ProtocolPolestarCommands.PROT_CMD_POLESTAR_GET_IDENTITY,
            ProtocolPolestarCommands.PROT_CMD_POLESTAR_GET_SUPPORTED_COMMANDS,
            ProtocolPolestarCommands.PROT_CMD_POLESTAR_PAIRING_START,
            ProtocolPolestarCommands.PROT_CMD_POLESTAR_PAIRING_STATUS,
            ProtocolPolestarCommands.PROT_CMD_POLESTAR_PRODUCT_RESET
        };

        private readonly StandInInverter _dsp;
        private readonly StandInLcd _lcd = new StandInLcd();
        private readonly uint[] _optimizerIds;
        private readonly float[] _energy = new float[SEPortia.BOARD_REPLACEMENT_MAX_ENERGY_INDEX];
        private readonly int _startTime = Environment.TickCount;
        private bool _isLocked;
        private uint _pairingSession;
        private CalroLiaPairingStage _pairingStage = CalroLiaPairingStage.NOT_IN_PAIRING_MODE;

        public override uint Address
        {
            get { return Param(SEPortia.PORTIA_PARAM_ID).Value; }
        }

        /// <summary>
        /// The inverter DSP behind the comm board.
        /// </summary>
        public StandInInverter Dsp
        {
            get { return _dsp; }
        }

        /// <summary>
        /// The display.
        /// </summary>
        public StandInLcd Lcd
        {
            get { return _lcd; }
        }

        /// <summary>
        /// The version as the display shows it.
        /// </summary>
        public string VersionText
        {
            get
            {
                return string.Format("{0}.{1}.{2}", Param(SEPortia.PORTIA_PARAM_VER_MAJOR).Value,
                    Param(SEPortia.PORTIA_PARAM_VER_MINOR).Value, Param(SEPortia.PORTIA_PARAM_VER_BUILD).Value);
            }
        }

        /// <summary>
        /// The country as the display shows it.
        /// </summary>
        public string CountryText
        {
            get { return Param(SEPortia.PORTIA_PARAM_SETUP_COUNTRY_SHORT).Text; }
        }

        /// <summary>
        /// The last day of the energy statistics.
        /// </summary>
        public float EnergyToday
        {
            get { return _energy[_energy.Length - 1]; }
        }

        /// <summary>
        /// Builds a comm board with the given ID, a DSP of the given kind, the comm boards it is
        /// RS485 master of (none for a slave) and the optimizers paired with its inverter.
        /// </summary>
        public StandInCommBoard(uint id, DeviceType dspKind, uint[] slaveIds, uint[] optimizerIds)
        {
            NameParams(typeof(SEPortia), "PORTIA_PARAM_");
            SetDefault(SEPortia.PORTIA_PARAM_ID, id);
            _dsp = new StandInInverter(this, dspKind);
            _optimizerIds = optimizerIds;

            // Version 3.250.12.
            SetDefault(SEPortia.PORTIA_PARAM_VER_MAJOR, 3);
            SetDefault(SEPortia.PORTIA_PARAM_VER_MINOR, 250);
            SetDefault(SEPortia.PORTIA_PARAM_VER_BUILD, 12);
            SetDefault(SEPortia.PORTIA_PARAM_SPEC_DEVICE_MODEL, "STAND-IN");
            SetDefault(SEPortia.PORTIA_PARAM_SPEC_POLESTAR_MODE, (uint)_dsp.Mode);
            SetDefault(SEPortia.PORTIA_PARAM_SETUP_COUNTRY_SHORT, "DE");
            SetDefault(SEPortia.PORTIA_PARAM_BOARD_REPLACEMENT_ABLE, 1);

            SetDefault(SEPortia.PORTIA_PARAM_RS485_MASTER, (uint)(slaveIds.Length > 0 ? 1 : 0));
            SetDefault(SEPortia.PORTIA_PARAM_RS485_SLAVE_NUM_OF_SLAVES, (uint)slaveIds.Length);
            for (int i = 0; i < slaveIds.Length; i++)
            {
                SetDefault((ushort)(SEPortia.PORTIA_PARAM_RS485_SLAVE_FIRST_SLAVE_ID + i), slaveIds[i]);
            }
            SetDefault(SEPortia.PORTIA_PARAM_OPT_NUM_MODS_SINCE_LAST_PAIRING, (uint)optimizerIds.Length);
            for (int i = 0; i < optimizerIds.Length; i++)
            {
                SetDefault((ushort)(SEPortia.PORTIA_PARAM_OPT_FIRST_PAIRED_MODULE_ID + i), optimizerIds[i]);
            }
        }

        protected override ushort[] ParamsNotToRestore
        {
            get { return new[] { SEPortia.PORTIA_PARAM_ID, SEPortia.PORTIA_PARAM_VER_MAJOR, SEPortia.PORTIA_PARAM_VER_MINOR, SEPortia.PORTIA_PARAM_VER_BUILD }; }
        }

        protected override void UpgradeFinished(ushort bank)
        {
            RaiseVersion(SEPortia.PORTIA_PARAM_VER_MINOR);
        }

        public override void Reset()
        {
            base.Reset();
            _lcd.Reset();
        }

        protected override Packet AnswerOwn(Packet request)
        {
            switch (request.OpCode)
            {
                case (ushort)ProtocolPolestarCommands.PROT_CMD_POLESTAR_CONFTOOL_START:
                    return Ack();
                case (ushort)ProtocolPolestarCommands.PROT_CMD_POLESTAR_READ_LCD:
                    return Reply((int)ProtocolPoleStarResponses.PROT_RESP_POLESTAR_READ_LCD, _lcd.Text(this));
                case (ushort)ProtocolPolestarCommands.PROT_CMD_POLESTAR_SIMULATE_BUTTON_PRESSING:
                    _lcd.Press(request.RetrieveBytes(1)[0]);
                    return Ack();
                case (ushort)ProtocolPolestarCommands.PROT_CMD_POLESTAR_SET_BACKLIGHT:
                    _lcd.BackLight = request.RetrieveUInt16() == 1;
                    return Ack();
                case (ushort)ProtocolPolestarCommands.PROT_CMD_POLESTAR_BLOCK_SERVER_CONTROL:
                    // Sent without waiting for a reply.
                    _isLocked = request.RetrieveUInt16() == 1;
                    return null;
                case (ushort)ProtocolPolestarCommands.PROT_CMD_POLESTAR_GET_SERVER_CONTROL_STATUS:
                    return Reply((int)ProtocolPoleStarResponses.PROT_RESP_POLESTAR_GET_SERVER_CONTROL_STATUS, (ushort)(_isLocked ? 1 : 0));
                case (ushort)ProtocolPolestarCommands.PROT_CMD_POLESTAR_GET_STATISTICS_ELEMENT:
                    return AnswerEnergy(request);
                case (ushort)ProtocolPolestarCommands.PROT_CMD_POLESTAR_SET_STATISTICS_ELEMENT:
                    return AnswerEnergy(request);
                case (ushort)ProtocolPolestarCommands.PROT_CMD_POLESTAR_ERASE_STATISTICS:
                    Array.Clear(_energy, 0, _energy.Length);
                    return Ack();
                case (ushort)ProtocolPolestarCommands.PROT_CMD_POLESTAR_GET_IDENTITY:
                    return Reply((int)ProtocolPoleStarResponses.PROT_RESP_POLESTAR_GET_IDENTITY, (ushort)_dsp.ProductFamily, (ushort)_dsp.ProductType,
                        (ushort)2, Address, (ushort)CalroLiaControllerType.PORTIA, _dsp.Address, (ushort)_dsp.ControllerType);
                case (ushort)ProtocolPolestarCommands.PROT_CMD_POLESTAR_GET_SUPPORTED_COMMANDS:
                    return AnswerSupportedCommands(request);
                case (ushort)ProtocolPolestarCommands.PROT_CMD_POLESTAR_PAIRING_START:
                    _pairingSession++;
                    _pairingStage = CalroLiaPairingStage.NOT_IN_PAIRING_MODE + 1;
                    return Reply((int)ProtocolPoleStarResponses.PROT_RESP_POLESTAR_PAIRING_START, _pairingSession, (ushort)PairingInfo);
                case (ushort)ProtocolPolestarCommands.PROT_CMD_POLESTAR_PAIRING_STATUS:
                    return AnswerPairingStatus();
                case (ushort)ProtocolPolestarCommands.PROT_CMD_POLESTAR_PRODUCT_RESET:
                    Reset();
                    _dsp.Reset();
                    return Ack();
            }
            return base.AnswerOwn(request);
        }

        private CalroLiaPairingInfo PairingInfo
        {
            get { return _dsp.Producing ? CalroLiaPairingInfo.OK : CalroLiaPairingInfo.INVERTER_OFF; }
        }

        /// <summary>
        /// Reads or sets one day of the energy statistics.
        /// </summary>
        private Packet AnswerEnergy(Packet request)
        {
            ushort day = request.RetrieveUInt16();
            if (day >= _energy.Length)
            {
                return base.AnswerOwn(request);
            }
            if (request.OpCode == (ushort)ProtocolPolestarCommands.PROT_CMD_POLESTAR_SET_STATISTICS_ELEMENT)
            {
                _energy[day] = request.RetrieveSingle();
                return Ack();
            }
            return Reply((int)ProtocolPoleStarResponses.PROT_RESP_POLESTAR_GET_STATISTICS_ELEMENT, _energy[day]);
        }

        private Packet AnswerSupportedCommands(Packet request)
        {
            ushort offset = request.RetrieveUInt16();
            ushort max = request.RetrieveUInt16();
            List<ProtocolPolestarCommands> part = new List<ProtocolPolestarCommands>();
            for (int i = offset; i < SUPPORTED_COMMANDS.Length && part.Count < Math.Min((int)max, MAX_SUPPORTED_COMMANDS); i++)
            {
                part.Add(SUPPORTED_COMMANDS[i]);
            }
            Packet reply = Reply((int)ProtocolPoleStarResponses.PROT_RESP_POLESTAR_GET_SUPPORTED_COMMANDS, (ushort)part.Count, (ushort)SUPPORTED_COMMANDS.Length);
            foreach (ProtocolPolestarCommands command in part)
            {
                // Each command with the major version of the comm board that has it.
                reply.Append((ushort)command);
                reply.Append((ushort)Param(SEPortia.PORTIA_PARAM_VER_MAJOR).Value);
            }
            reply.FlushData();
            return reply;
        }

        /// <summary>
        /// Reports the pairing stage, then moves on to the next one until pairing has ended.
        /// </summary>
        private Packet AnswerPairingStatus()
        {
            CalroLiaPairingStage stage = _pairingStage;
            if (_pairingStage != CalroLiaPairingStage.NOT_IN_PAIRING_MODE && _pairingStage != CalroLiaPairingStage.PAIRING_ENDED)
            {
                _pairingStage++;
            }
            ushort stagesLeft = (ushort)(CalroLiaPairingStage.PAIRING_ENDED - stage);
            return Reply((int)ProtocolPoleStarResponses.PROT_RESP_POLESTAR_PAIRING_STATUS, _pairingSession, (ushort)PairingInfo,
                (ushort)stage, (ushort)CalroLiaPairingStage.PAIRING_ENDED, (ushort)(stage == CalroLiaPairingStage.PAIRING_ENDED ? 100 : 0),
                stagesLeft * PAIRING_SECONDS_PER_STAGE, (uint)stage);
        }

        /// <summary>
        /// A push of the paired optimizers' panel telemetry to the program; null with no optimizers.
        /// </summary>
        public Packet Telemetry()
        {
            if (_optimizerIds.Length == 0)
            {
                return null;
            }
            uint seconds = (uint)((Environment.TickCount - _startTime) / 1000);
            float vout = _dsp.Producing ? OPTIMIZER_VOUT : 1.0f;
            float iin = _dsp.Producing ? OPTIMIZER_IIN : 0.0f;
            Packet push = Reply((int)ProtocolServerCommands.PROT_CMD_SERVER_POST_DATA);
            push.Source = Address;
            push.Destination = ProtocolMain.PROT_CONFTOOL_ADDR;
            foreach (uint optimizerId in _optimizerIds)
            {
                push.Append((ushort)RecordType.PANEL);
                push.Append(optimizerId);
                // Length of the panel body: receiver, destination, seconds and five measurements.
                push.Append((ushort)(3 * sizeof(uint) + 5 * sizeof(float)));
                push.Append(seconds);
                push.Append(_dsp.Address);
                push.Append(_dsp.Address);
                push.Append(seconds);
                push.Append(OPTIMIZER_VIN);
                push.Append(vout);
                push.Append(iin);
                push.Append(OPTIMIZER_VIN * iin * seconds / 3600);
                push.Append(OPTIMIZER_TEMP);
            }
            push.FlushData();
            return push;
        }
    }
}
