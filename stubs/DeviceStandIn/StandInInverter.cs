/*
 * Stand-in for the device: the inverter DSP behind a comm board, at the comm board's ID plus the
 * DSP offset, of the kind the program's SEVenus or SEJupiter class talks to. Its parameters are
 * named after that class's constants, and the grid parameters start at the defaults of the
 * program's own grid table. It reads on and producing until a stop, and again after a reset. The
 * grid trip test trips when the tested value crosses the threshold parameter of the tested
 * target, after that target's hold-off time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using BellaZa.Common;
using GalroMex.SDP.Packets;
using GalroMex.SDP.Packets.Base;
using SelvaVio.CommissioningTest.CommTestData;
using SelvaVio.Data;
using SelvaVio.Devices;
using SelvaVio.Records.Status;
using SelvaVio.Records.UnifiedControl;

namespace DeviceStandIn
{
    public class StandInInverter : StandInBoard
    {
        // What the inverter measures while it produces.
        private const float VIN = 380.0f;
        private const float VOUT = 230.0f;
        private const float POWER = 2500.0f;
        private const float FREQ = 50.0f;
        private const float TEMP = 35.0f;

        private readonly StandInCommBoard _owner;
        private readonly DeviceType _kind;
        private readonly SEInverterDSP _program;
        private readonly Dictionary<ushort, ParamInfo> _gridTable;
        private readonly ushort[] _versionParams;
        private readonly int _startTime = Environment.TickCount;

        /// <summary>
        /// VENUS (single phase) or JUPITER (three phase).
        /// </summary>
        public DeviceType Kind
        {
            get { return _kind; }
        }

        public override uint Address
        {
            get { return _owner.Address + ProtocolMain.PROT_INVERTER_OFFSET; }
        }

        /// <summary>
        /// True while the inverter is switched on and producing.
        /// </summary>
        public bool Producing
        {
            get { return !Stopped; }
        }

        /// <summary>
        /// Power the inverter gives now.
        /// </summary>
        public float Power
        {
            get { return Producing ? POWER : 0.0f; }
        }

        /// <summary>
        /// Controller type of the DSP in the comm board's identity.
        /// </summary>
        public CalroLiaControllerType ControllerType
        {
            get { return _kind == DeviceType.JUPITER ? CalroLiaControllerType.JUPITER_DIGITAL_MANAGER : CalroLiaControllerType.VENUS_DIGITAL_MANAGER; }
        }

        /// <summary>
        /// Product family of the comm board's identity.
        /// </summary>
        public CalroLiaProductFamily ProductFamily
        {
            get { return _kind == DeviceType.JUPITER ? CalroLiaProductFamily.MULTIPLE_PHASE_INVERTER : CalroLiaProductFamily.SINGLE_PHASE_INVERTER; }
        }

        /// <summary>
        /// Product type of the comm board's identity.
        /// </summary>
        public CalroLiaProductType ProductType
        {
            get { return _kind == DeviceType.JUPITER ? CalroLiaProductType.MULTIPLE_PHASE_INVERTER : CalroLiaProductType.SINGLE_PHASE_INVERTER; }
        }

        /// <summary>
        /// The comm board's mode with this inverter.
        /// </summary>
        public POLESTAR_MODE Mode
        {
            get { return _kind == DeviceType.JUPITER ? POLESTAR_MODE.MULTI_PHASE : POLESTAR_MODE.SINGLE_PHASE; }
        }

        /// <summary>
        /// Builds the DSP of the given kind for a comm board, with the program's parameter names
        /// and grid defaults, versions above every gate the program checks and country index 7.
        /// </summary>
        public StandInInverter(StandInCommBoard owner, DeviceType kind)
        {
            _owner = owner;
            _kind = kind;
            ushort idParam;
            ushort countryParam;
            ushort replaceableParam;
            if (kind == DeviceType.JUPITER)
            {
                _program = new SEJupiter(0, false, null, null, new SWVersion(), new SWVersion(), false);
                NameParams(typeof(SEJupiter), "JUPITER_PARAM_");
                idParam = SEJupiter.JUPITER_PARAM_ID;
                countryParam = SEJupiter.JUPITER_PARAM_INV_COUNTRY_CODE;
                replaceableParam = SEJupiter.JUPITER_PARAM_BOARD_REPLACEMENT_ABLE;
                _versionParams = new ushort[] { SEJupiter.JUPITER_PARAM_VER_MAJOR, SEJupiter.JUPITER_PARAM_VER_MINOR, SEJupiter.JUPITER_PARAM_VER_BUILD,
                    SEJupiter.JUPITER_PARAM_VER_PWR_MAJOR, SEJupiter.JUPITER_PARAM_VER_PWR_MINOR, SEJupiter.JUPITER_PARAM_VER_PWR_BUILD };
            }
            else
            {
                _program = new SEVenus(0, false, null, null, new SWVersion(), new SWVersion(), false);
                NameParams(typeof(SEVenus), "VENUS_PARAM_");
                idParam = SEVenus.VENUS_PARAM_ID;
                countryParam = SEVenus.VENUS_PARAM_INV_COUNTRY_CODE;
                replaceableParam = SEVenus.VENUS_PARAM_BOARD_REPLACEMENT_ABLE;
                _versionParams = new ushort[] { SEVenus.VENUS_PARAM_VER_MAJOR, SEVenus.VENUS_PARAM_VER_MINOR, SEVenus.VENUS_PARAM_VER_BUILD,
                    SEVenus.VENUS_PARAM_VER_PWR_MAJOR, SEVenus.VENUS_PARAM_VER_PWR_MINOR, SEVenus.VENUS_PARAM_VER_PWR_BUILD };
            }

            // The grid limits start at the defaults of the program's grid table.
            _gridTable = (Dictionary<ushort, ParamInfo>)CallProgram("GetGridParameterInfoTable");
            foreach (KeyValuePair<ushort, ParamInfo> entry in _gridTable)
            {
                StandInParam param = SetDefault(entry.Key, ToUInt32(entry.Value.Default));
                param.Min = ToUInt32(entry.Value.Min);
                param.Max = ToUInt32(entry.Value.Max);
            }

            SetDefault(idParam, owner.Address);
            SetDefault(countryParam, 7);
            SetDefault(replaceableParam, 1);
            // Manager 1.220.200, power stage 2.10.5.
            uint[] versions = { 1, 220, 200, 2, 10, 5 };
            for (int i = 0; i < versions.Length; i++)
            {
                SetDefault(_versionParams[i], versions[i]);
            }
        }

        protected override ushort[] ParamsNotToRestore
        {
            get { return _versionParams; }
        }

        protected override void UpgradeFinished(ushort bank)
        {
            // The minor version of the manager, or of the power stage for its bank.
            RaiseVersion(bank == _program.BankPower ? _versionParams[4] : _versionParams[1]);
        }

        protected override Packet AnswerOwn(Packet request)
        {
            switch (request.OpCode)
            {
                case (ushort)ProtocolVenusCommands.PROT_CMD_VENUSMNGR_GET_SYS_STATUS:
                    return _kind == DeviceType.VENUS ? VenusStatus() : base.AnswerOwn(request);
                case (ushort)ProtocolJupiterCommands.PROT_CMD_JUPMNGR_GET_SYS_STATUS:
                    return _kind == DeviceType.JUPITER ? JupiterStatus() : base.AnswerOwn(request);
                case (ushort)ProtocolVenusCommands.PROT_CMD_VENUSMNGR_SET_COUNTRY:
                case (ushort)ProtocolJupiterCommands.PROT_CMD_JUPMNGR_SET_COUNTRY:
                    StandInParam country = Param((ushort)CallProgram("GetCountryParamIndex"));
                    country.Value = request.RetrieveUInt32();
                    country.Save();
                    return Ack();
                case (ushort)ProtocolVenusCommands.PROT_CMD_VENUSMNGR_FORCE_GRID_MON:
                case (ushort)ProtocolVenusCommands.PROT_CMD_VENUSMNGR_FORCE_SKIP_GRID_MON:
                    return Ack();
                case (ushort)ProtocolInverterCommands.PROT_CMD_INVERTER_GRID_TRIP_TEST:
                    return GridTripTest(request);
            }
            return base.AnswerOwn(request);
        }

        private Packet VenusStatus()
        {
            Packet reply = Reply((int)ProtocolVenusResponses.PROT_RESP_VENUSMNGR_GET_SYS_STATUS, (ushort)ETelemCodes.VTELEM_SYS_STATUS);
            // Size of what follows the 8-byte header: five floats, the timer and four 16-bit fields.
            reply.Append((ushort)(5 * sizeof(float) + sizeof(uint) + 5 * sizeof(short)));
            reply.Append(Address);
            reply.Append(VIN);
            reply.Append(Producing ? VOUT : 0.0f);
            reply.Append(Power);
            reply.Append(Producing ? FREQ : 0.0f);
            reply.Append(TEMP);
            AppendState(reply, (short)(Producing ? InverterMode.INVPROT_OPERATION_REGULAR_MODE : InverterMode.INVPROT_IDLE_MODE));
            return reply;
        }

        private Packet JupiterStatus()
        {
            Packet reply = Reply((int)ProtocolJupiterResponses.PROT_RESP_JUPMNGR_GET_SYS_STATUS, (ushort)ETelemCodes.JTELEM_SYS_STATUS);
            // Size of what follows the 8-byte header: eleven floats, the timer and five 16-bit fields.
            reply.Append((ushort)(11 * sizeof(float) + sizeof(uint) + 5 * sizeof(short)));
            reply.Append(Address);
            reply.Append(VIN);
            float[] perPhase = { Producing ? VOUT : 0.0f, Power / 3, Producing ? FREQ : 0.0f };
            foreach (float value in perPhase)
            {
                reply.Append(value);
                reply.Append(value);
                reply.Append(value);
            }
            reply.Append(TEMP);
            AppendState(reply, (short)(Producing ? JupiterMode2.INVPWR_OPERATION : JupiterMode2.INVPWR_STOP));
            return reply;
        }

        /// <summary>
        /// The status fields after the measurements: timer, process state, on/off switch, last
        /// error, mode and relay.
        /// </summary>
        private void AppendState(Packet reply, short mode)
        {
            reply.Append((uint)((Environment.TickCount - _startTime) / 1000));
            reply.Append((short)(Producing ? EInvProcessState.INVPROCESS_OPERATION_STATE : EInvProcessState.INVPROCESS_WAIT_SWITCHED_ON_STATE));
            reply.Append((ushort)(Producing ? 1 : 0));
            reply.Append((short)0);
            reply.Append(mode);
            reply.Append((short)(Producing ? 1 : 0));
            reply.FlushData();
        }

        private Packet GridTripTest(Packet request)
        {
            CommissionTestTarget target = (CommissionTestTarget)request.RetrieveUInt16();
            float value = request.RetrieveSingle();
            uint timeout = request.RetrieveUInt32();

            ushort thresholdParam = (ushort)CallProgram("GetParamIndexToGetByTarget", target);
            ushort holdOffParam = (ushort)CallProgram("GetParamIndexForTripTimeToGetByTarget", target);
            ParamInfo info;
            float threshold = Param(thresholdParam).Value;
            if (_gridTable.TryGetValue(thresholdParam, out info))
            {
                threshold = info.A * (threshold / info.Rate) + info.B;
            }

            bool isUpperLimit = target == CommissionTestTarget.GRID_TRIP_TEST_V_MAX_1 || target == CommissionTestTarget.GRID_TRIP_TEST_V_MAX_2 ||
                target == CommissionTestTarget.GRID_TRIP_TEST_F_MAX_1 || target == CommissionTestTarget.GRID_TRIP_TEST_F_MAX_2;
            bool crosses = isUpperLimit ? value >= threshold : value <= threshold;
            uint tripTime = Param(holdOffParam).Value;
            return Ack(crosses && tripTime <= timeout ? tripTime : SEInverterDSP.COMMISSIONING_TEST_TIMEOUT_VALUE);
        }

        /// <summary>
        /// Calls one of the program's own (protected) table methods of this DSP kind.
        /// </summary>
        private object CallProgram(string method, params object[] args)
        {
            return _program.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_program, args);
        }

        private static uint ToUInt32(string number)
        {
            return unchecked((uint)(long)double.Parse(number, CultureInfo.InvariantCulture));
        }
    }
}
