/*
 * Plain data holder with a uint Seconds and a float AccWattHour, both public fields.
 */
namespace VenusTelemDef
{
    public class XVenusMngrAccStatus
    {
        public uint Seconds;
        public float AccWattHour;
        public XVenusMngrAccStatus() { }
    }
}
