/*
 * The record codes of a .bsuf script that a reader acts on: the two upgrade records, as
 * XScriptMaker writes them, and OPCODE_END, a code no record carries, for the end of a script.
 */
namespace ProtocolManager
{
    public enum XScriptOpCode : ushort
    {
        OPCODE_UPGRADE = (ushort)XScriptMaker.ScriptCodes.SCRIPT_CMD_UPGRADE,
        OPCODE_UPGRADE_SMART = (ushort)XScriptMaker.ScriptCodes.SCRIPT_CMD_SMART_UPGRADE,
        OPCODE_END = 0xFFFF,
    }
}
