namespace JupiterGeneral
{
    public class XFLines
    {
        //________________________________________________
        // structure that holds Value per phase of
        // necessary values - such as Vin , Iac and etc...
        //________________________________________________
        public float L1;
        public float L2;
        public float L3;
    }
}
