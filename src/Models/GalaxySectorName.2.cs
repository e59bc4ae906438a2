namespace BattelstarDistenyUI.Models
{
    /// <summary>
    /// Used as the key for GalaxyMap.Sectors. Each value has its own generator.
    /// </summary>
    public enum GalaxySectorName
    {
        Argan,
        Austan,
        Bokan,
        Jemini,
        PirateBay,
    }
}
