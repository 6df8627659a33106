/*
 * Chooses how the field map display puts devices into groups.
 */
namespace ConfigurationTool.Src.Data.FieldMapData
{
    /// <summary>
    /// type of group for FieldMap display
    /// </summary>
    public enum GroupType
    {
        INVERTER, //group devices together as inverters ("MI")
        PANEL //distribute every device to a different group (like Panels in the "TopologyArray") 
    }
}
