/*
 * The open-loop modes of an optimizer's power stage: none, buck only, boost only, or both.
 */
namespace ProtocolManager
{
    public enum OpenLoopModes
    {
        MPT_LOOP_NONE = 0,
        MPT_LOOP_BUCK = 1,
        MPT_LOOP_BOOST = 2,
        MPT_LOOP_BB = 3,
    }
}
