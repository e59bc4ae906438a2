/*
 * Declares two enums, five mainframe item properties and six ship system types, numbered from zero
 * upward.
 */
namespace BattelstarDistenyUI.Models.Mainframe
{
    public enum MainframeItemProperty
    {
        Processor,
        Memory,
        Cooling,
        Power,
        Storage,
    }
    public enum ShipMainframeType
    {
        Engine,
        Shields,
        LifeSupport,
        Navigation,
        Communication,
        Weapons
    }
}
