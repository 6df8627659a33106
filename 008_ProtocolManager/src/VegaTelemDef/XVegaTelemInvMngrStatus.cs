/*
 * The measurements a Vega unit answers: input voltage, residual current and temperature.
 */
namespace VegaTelemDef
{
    public class XVegaTelemInvMngrStatus
    {
        public float Vin;
        public float Ircd;
        public float Temp;
    }
}
