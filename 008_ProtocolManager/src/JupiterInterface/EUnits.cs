namespace JupiterInterface
{
  public enum EUnits : int
  {
    A,  // Amps
    c,  // degrees Celsius
    Hz, // frequency
    ohm, // Resistance
    V  //voltage
  }
}
