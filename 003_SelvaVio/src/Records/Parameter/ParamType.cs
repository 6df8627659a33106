namespace SelvaVio.Records.Parameter
{
    public enum ParamType
    {
        UINT32 = 0, //in the C# side mapped to ushort
        FLOAT,
        INT,//in the C# side mapped to short
        STRING,

        COUNT
    }
}
