/*
 * Averaged raw samples of an optimizer with the ripple (maximum less minimum) of each.
 */
namespace ProtocolManager
{
    public class XSamplesSetRaw : XSamplesSet
    {
        public float RippleVi;
        public float RippleVo;
        public float RippleIl;
        public float RippleIin;
    }
}
