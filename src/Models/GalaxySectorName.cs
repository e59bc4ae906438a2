namespace BattelstarDistenyUI.Models;
/// <summary>
/// Used as the key for GalaxyMap.Sectors. Each value has its own generator.
/// Explicit values keep each sector's number fixed if members are reordered.
/// </summary>
public enum GalaxySectorName
{
    Cs11kd = 0,
    Omicron4454 = 1,
    Ubd7340 = 2,
    Argan = 3,
    Austan = 4,
    Bokan = 5,
    Jemini = 6,
    PirateBay = 7,
}
