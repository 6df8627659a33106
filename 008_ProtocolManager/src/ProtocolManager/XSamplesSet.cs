/*
 * One set of control-loop samples of an optimizer: input and output voltage, inductor current
 * and input current.
 */
namespace ProtocolManager
{
    public class XSamplesSet
    {
        public float Vi;
        public float Vo;
        public float Il;
        public float Iin;
    }
}
