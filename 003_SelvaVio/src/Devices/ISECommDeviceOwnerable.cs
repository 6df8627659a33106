/*
 * Marks the object that owns a board (the product a comm board or DSP belongs to). A board only
 * keeps a reference to its owner; it calls nothing on it.
 */
namespace SelvaVio.Devices
{
    public interface ISECommDeviceOwnerable
    {
    }
}
