/*
 * Stand-in for the device: what every board (comm board or DSP) answers. Each board keeps a
 * parameter table, answers the parameter, reset, stop and upgrade requests from it, and leaves
 * its own requests to the board kind. An opcode no board kind knows gets a NACK. Opcodes and
 * parameter types come from the project's protocol enums.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using GalroMex.SDP.Packets;
using GalroMex.SDP.Packets.Base;
using SelvaVio.Records.Parameter;

namespace DeviceStandIn
{
    public abstract class StandInBoard
    {
        /// <summary>
        /// Most entries the "parameters not to restore" reply carries.
        /// </summary>
        private const int MAX_NOT_TO_RESTORE = 254;

        private readonly Dictionary<ushort, StandInParam> _params = new Dictionary<ushort, StandInParam>();
        private readonly MemoryStream _image = new MemoryStream();
        private ushort _bank;

        /// <summary>
        /// Number of parameters the board reports; every index below it can be read.
        /// </summary>
        public ushort ParamCount { get; protected set; }

        /// <summary>
        /// True after a stop request, until a reset.
        /// </summary>
        public bool Stopped { get; private set; }

        /// <summary>
        /// The address the board answers on.
        /// </summary>
        public abstract uint Address { get; }

        /// <summary>
        /// The parameter at index, made on first use as a zero number when the table has none.
        /// </summary>
        public StandInParam Param(ushort index)
        {
            StandInParam param;
            if (!_params.TryGetValue(index, out param))
            {
                param = new StandInParam("Param " + index, (short)ParamType.UINT32, 0, null);
                _params[index] = param;
            }
            return param;
        }

        /// <summary>
        /// Names the parameters after the program's constants of a device class that start with
        /// prefix, and counts every index they name.
        /// </summary>
        protected void NameParams(Type deviceClass, string prefix)
        {
            foreach (FieldInfo field in deviceClass.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (field.IsLiteral && field.FieldType == typeof(ushort) && field.Name.StartsWith(prefix))
                {
                    ushort index = (ushort)field.GetRawConstantValue();
                    _params[index] = new StandInParam(field.Name, (short)ParamType.UINT32, 0, null);
                    ParamCount = (ushort)Math.Max(ParamCount, index + 1);
                }
            }
        }

        /// <summary>
        /// Gives a number parameter its factory value.
        /// </summary>
        protected StandInParam SetDefault(ushort index, uint value)
        {
            _params[index] = new StandInParam(Param(index).Name, (short)ParamType.UINT32, value, null);
            return _params[index];
        }

        /// <summary>
        /// Gives a string parameter its factory text.
        /// </summary>
        protected void SetDefault(ushort index, string text)
        {
            _params[index] = new StandInParam(Param(index).Name, (short)ParamType.STRING, 0, text);
        }

        /// <summary>
        /// Answers a request addressed to this board; null when the request gets no reply.
        /// </summary>
        public Packet Answer(Packet request)
        {
            switch (request.OpCode)
            {
                case (ushort)ProtocolParametersCommands.PROT_CMD_PARAMS_GET_SINGLE:
                    return AnswerParamsGet(request);
                case (ushort)ProtocolParametersCommands.PROT_CMD_PARAMS_GET_NUM:
                    return Reply((int)ProtocolParametersResponses.PROT_RESP_PARAMS_NUM, ParamCount);
                case (ushort)ProtocolParametersCommands.PROT_CMD_PARAMS_GET_NAME:
                    return AnswerParamName(request);
                case (ushort)ProtocolParametersCommands.PROT_CMD_PARAMS_GET_INFO:
                    return AnswerParamInfo(request);
                case (ushort)ProtocolParametersCommands.PROT_CMD_PARAMS_SET_SINGLE:
                    return AnswerParamSet(request, true);
                case (ushort)ProtocolParametersCommands.PROT_CMD_PARAMS_SET_SINGLE_NOSAVE:
                    return AnswerParamSet(request, false);
                case (ushort)ProtocolParametersCommands.PROT_CMD_PARAMS_SAVE:
                    foreach (StandInParam param in _params.Values)
                    {
                        param.Save();
                    }
                    return Ack();
                case (ushort)ProtocolParametersCommands.PROT_CMD_PARAMS_RESET:
                    foreach (StandInParam param in _params.Values)
                    {
                        param.ResetToDefault();
                    }
                    return Ack();
                case (ushort)ProtocolParam2Commands.PROT_CMD_PARAMS_SMART_LOAD_PARAMS:
                    return Ack();
                case (ushort)ProtocolParam2Commands.PROT_CMD_PARAMS_IGNORE_PARAMS_LIST:
                    return AnswerNotToRestore(request);
                case (ushort)ProtocolMiscCommands.PROT_CMD_MISC_RESET:
                    Reset();
                    // A reset without a delay is sent without waiting for a reply.
                    return request.Length >= sizeof(uint) ? Ack() : null;
                case (ushort)ProtocolMiscCommands.PROT_CMD_MISC_STOP:
                    Stop();
                    return Ack();
                case (ushort)ProtocolMiscCommands.PROT_CMD_MISC_GET_MAX_PACKET_SIZE:
                    return Reply((int)ProtocolMiscResponses.PROT_RESP_MISC_GET_MAX_PACKET_SIZE, (ushort)Packet.LENGTH_DATA_BUFFER_DEFAULT);
                case (ushort)ProtocolUpgradeCommands.PROT_CMD_UPGRADE_START:
                    _bank = request.RetrieveUInt16();
                    _image.SetLength(0);
                    return Ack();
                case (ushort)ProtocolUpgradeCommands.PROT_CMD_UPGRADE_WRITE:
                    request.RetrieveUInt32();
                    uint size = request.RetrieveUInt32();
                    _image.Write(request.RetrieveBytes((int)size), 0, (int)size);
                    return Ack();
                case (ushort)ProtocolUpgradeCommands.PROT_CMD_UPGRADE_FINISH:
                    // Sent without waiting for a reply; from now on the board reports the raised version.
                    if (_image.Length > 0)
                    {
                        UpgradeFinished(_bank);
                    }
                    return null;
            }
            return AnswerOwn(request);
        }

        /// <summary>
        /// Answers the requests of one board kind; the base answers NACK to them all.
        /// </summary>
        protected virtual Packet AnswerOwn(Packet request)
        {
            return Reply((int)ProtocolGeneralResponses.PROT_RESP_NACK);
        }

        /// <summary>
        /// Stops the board; the DSP stops producing.
        /// </summary>
        public virtual void Stop()
        {
            Stopped = true;
        }

        /// <summary>
        /// Restarts the board: unsaved parameter values are lost and a stop ends.
        /// </summary>
        public virtual void Reset()
        {
            foreach (StandInParam param in _params.Values)
            {
                param.Restore();
            }
            Stopped = false;
        }

        /// <summary>
        /// Called when an upgrade image has been written in full: the board raises its version.
        /// </summary>
        protected abstract void UpgradeFinished(ushort bank);

        /// <summary>
        /// Parameters a board-replacement load must not set: the board's own identity and versions.
        /// </summary>
        protected abstract ushort[] ParamsNotToRestore { get; }

        /// <summary>
        /// Raises a version parameter by one and keeps it.
        /// </summary>
        protected void RaiseVersion(ushort index)
        {
            StandInParam param = Param(index);
            param.Value++;
            param.Save();
        }

        private Packet AnswerParamsGet(Packet request)
        {
            Packet reply = Reply((int)ProtocolParametersResponses.PROT_RESP_PARAMS_SINGLE);
            for (int i = 0; i < request.Length / sizeof(ushort); i++)
            {
                ushort index = request.RetrieveUInt16();
                if (index >= ParamCount)
                {
                    return Reply((int)ProtocolGeneralResponses.PROT_RESP_NACK);
                }
                StandInParam param = Param(index);
                reply.Append(param.Value);
                reply.Append(param.Type);
                if (param.Type == (short)ParamType.STRING)
                {
                    reply.Append(param.Text ?? "");
                }
            }
            reply.FlushData();
            return reply;
        }

        private Packet AnswerParamName(Packet request)
        {
            ushort index = request.RetrieveUInt16();
            if (index >= ParamCount)
            {
                return Reply((int)ProtocolGeneralResponses.PROT_RESP_NACK);
            }
            return Reply((int)ProtocolParametersResponses.PROT_RESP_PARAMS_NAME, Param(index).Name);
        }

        private Packet AnswerParamInfo(Packet request)
        {
            ushort index = request.RetrieveUInt16();
            if (index >= ParamCount)
            {
                return Reply((int)ProtocolGeneralResponses.PROT_RESP_NACK);
            }
            StandInParam param = Param(index);
            if (param.Type == (short)ParamType.FLOAT)
            {
                return Reply((int)ProtocolParametersResponses.PROT_RESP_PARAMS_INFO, param.Type,
                    ToFloat(param.Default), ToFloat(param.Max), ToFloat(param.Min));
            }
            return Reply((int)ProtocolParametersResponses.PROT_RESP_PARAMS_INFO, param.Type,
                unchecked((int)param.Default), unchecked((int)param.Max), unchecked((int)param.Min));
        }

        private Packet AnswerParamSet(Packet request, bool withSave)
        {
            ushort index = request.RetrieveUInt16();
            uint value = request.RetrieveUInt32();
            if (index >= ParamCount)
            {
                return Reply((int)ProtocolGeneralResponses.PROT_RESP_NACK);
            }
            StandInParam param = Param(index);
            param.Value = value;
            if (request.Length > sizeof(ushort) + sizeof(uint))
            {
                param.Text = request.RetrieveString();
            }
            if (withSave)
            {
                param.Save();
            }
            return Ack();
        }

        private Packet AnswerNotToRestore(Packet request)
        {
            short offset = request.RetrieveInt16();
            ushort max = request.RetrieveUInt16();
            ushort[] list = ParamsNotToRestore;
            List<ushort> part = new List<ushort>();
            for (int i = Math.Max((int)offset, 0); i < list.Length && part.Count < Math.Min((int)max, MAX_NOT_TO_RESTORE); i++)
            {
                part.Add(list[i]);
            }
            Packet reply = Reply((int)ProtocolParam2Responses.PROT_RESP_PARAMS_IGNORE_PARAMS_LIST, (ushort)part.Count, (ushort)list.Length);
            foreach (ushort index in part)
            {
                reply.Append(index);
            }
            reply.FlushData();
            return reply;
        }

        private static float ToFloat(uint bits)
        {
            return BitConverter.ToSingle(BitConverter.GetBytes(bits), 0);
        }

        /// <summary>
        /// A reply with the given opcode and data; the server fills in ID and addresses.
        /// </summary>
        protected static Packet Reply(int opCode, params object[] data)
        {
            Packet reply = new PacketB(Packet.LENGTH_DATA_BUFFER_DEFAULT);
            reply.OpCode = (ushort)opCode;
            foreach (object item in data)
            {
                reply.Append(item);
            }
            reply.FlushData();
            return reply;
        }

        /// <summary>
        /// An ACK, with data where the request's reply carries some.
        /// </summary>
        protected static Packet Ack(params object[] data)
        {
            return Reply((int)ProtocolGeneralResponses.PROT_RESP_ACK, data);
        }
    }
}
