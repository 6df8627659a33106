/*
 * The opcodes of the requests a comm board (Portia) serves and of its replies, under the names the
 * board's commands use. Each one is the protocol's own value; none is numbered here, except NONE.
 */
using GalroMex.SDP.Packets;

namespace SelvaVio.Devices
{
    /// <summary>
    /// Gives the comm board's request and reply opcodes as ushort constants, each taken from the
    /// protocol's enums by a cast, so callers can pass them wherever a ushort opcode is expected.
    /// Requests are mostly named SERVICE_HOST_ and their replies end in RESPONSE. NONE is the only
    /// value written out.
    /// </summary>
    public static class OPCode
    {
        /// <summary>
        /// No reply is awaited. Never the opcode of a reply.
        /// </summary>
        public const ushort NONE = 0;

        /// <summary>
        /// The general ACK and NACK replies come from the protocol's general response set, not the
        /// comm board's own set.
        /// </summary>
        public const ushort SERVICE_REGULAR_ACK = (ushort)ProtocolGeneralResponses.PROT_RESP_ACK;
        public const ushort SERVICE_REGULAR_NACK = (ushort)ProtocolGeneralResponses.PROT_RESP_NACK;

        public const ushort SERVICE_CONFIG_TOOL_START = (ushort)ProtocolPolestarCommands.PROT_CMD_POLESTAR_CONFTOOL_START;

        /// <summary>
        /// Only reading the display has a reply opcode here; setting the back light and pressing a
        /// button have none listed.
        /// </summary>
        public const ushort SERVICE_HOST_GET_DISPLAY_DATA = (ushort)ProtocolPolestarCommands.PROT_CMD_POLESTAR_READ_LCD;
        public const ushort SERVICE_DISPLAY_DATA_RESPONSE = (ushort)ProtocolPoleStarResponses.PROT_RESP_POLESTAR_READ_LCD;
        public const ushort SERVICE_HOST_SET_BACK_LIGHTING = (ushort)ProtocolPolestarCommands.PROT_CMD_POLESTAR_SET_BACKLIGHT;
        public const ushort SERVICE_HOST_PRESS_BUTTON = (ushort)ProtocolPolestarCommands.PROT_CMD_POLESTAR_SIMULATE_BUTTON_PRESSING;

        /// <summary>
        /// The lock commands block or query server control of the board, and only the status query
        /// has a reply.
        /// </summary>
        public const ushort SERVICE_HOST_SET_LOCK = (ushort)ProtocolPolestarCommands.PROT_CMD_POLESTAR_BLOCK_SERVER_CONTROL;
        public const ushort SERVICE_HOST_GET_LOCK_STATUS = (ushort)ProtocolPolestarCommands.PROT_CMD_POLESTAR_GET_SERVER_CONTROL_STATUS;
        public const ushort SERVICE_HOST_LOCK_STATUS = (ushort)ProtocolPoleStarResponses.PROT_RESP_POLESTAR_GET_SERVER_CONTROL_STATUS;

        /// <summary>
        /// Day energy is read and set through the board's statistics element commands, and the
        /// statistics reset erases them.
        /// </summary>
        public const ushort SERVICE_HOST_GET_DAY_ENERGY = (ushort)ProtocolPolestarCommands.PROT_CMD_POLESTAR_GET_STATISTICS_ELEMENT;
        public const ushort SERVICE_HOST_DAY_ENERGY_RESPONSE = (ushort)ProtocolPoleStarResponses.PROT_RESP_POLESTAR_GET_STATISTICS_ELEMENT;
        public const ushort SERVICE_HOST_SET_DAY_ENERGY = (ushort)ProtocolPolestarCommands.PROT_CMD_POLESTAR_SET_STATISTICS_ELEMENT;
        public const ushort SERVICE_HOST_STATISTICS_RESET = (ushort)ProtocolPolestarCommands.PROT_CMD_POLESTAR_ERASE_STATISTICS;

        /// <summary>
        /// Identity, supported commands and pairing each pair a request with its reply, while the
        /// product reset has no reply listed.
        /// </summary>
        public const ushort SERVICE_HOST_GET_IDENTITY = (ushort)ProtocolPolestarCommands.PROT_CMD_POLESTAR_GET_IDENTITY;
        public const ushort SERVICE_GET_IDENTITY_RESPONSE = (ushort)ProtocolPoleStarResponses.PROT_RESP_POLESTAR_GET_IDENTITY;
        public const ushort SERVICE_HOST_GET_SUPPORTED_COMMANDS = (ushort)ProtocolPolestarCommands.PROT_CMD_POLESTAR_GET_SUPPORTED_COMMANDS;
        public const ushort SERVICE_GET_SUPPORTED_COMMANDS_RESPONSE = (ushort)ProtocolPoleStarResponses.PROT_RESP_POLESTAR_GET_SUPPORTED_COMMANDS;
        public const ushort SERVICE_HOST_SET_PAIRING_REQUEST = (ushort)ProtocolPolestarCommands.PROT_CMD_POLESTAR_PAIRING_START;
        public const ushort SERVICE_PAIRING_RESPONSE = (ushort)ProtocolPoleStarResponses.PROT_RESP_POLESTAR_PAIRING_START;
        public const ushort SERVICE_HOST_GET_PAIRING_STATUS = (ushort)ProtocolPolestarCommands.PROT_CMD_POLESTAR_PAIRING_STATUS;
        public const ushort SERVICE_PAIRING_STATUS_RESPONSE = (ushort)ProtocolPoleStarResponses.PROT_RESP_POLESTAR_PAIRING_STATUS;
        public const ushort SERVICE_HOST_PRODUCT_RESET = (ushort)ProtocolPolestarCommands.PROT_CMD_POLESTAR_PRODUCT_RESET;

        /// <summary>
        /// The maximum packet size comes from the misc command set, not the comm board's own set.
        /// </summary>
        public const ushort SERVICE_MAX_PACKET = (ushort)ProtocolMiscCommands.PROT_CMD_MISC_GET_MAX_PACKET_SIZE;
        public const ushort SERVICE_MAX_PACKET_RESPONSE = (ushort)ProtocolMiscResponses.PROT_RESP_MISC_GET_MAX_PACKET_SIZE;
    }
}
