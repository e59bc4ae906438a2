namespace BattelstarDistenyUI.Models;
/// <summary>
/// Explicit values keep each sector's number fixed if members are reordered.
/// </summary>
public enum GalaxySectorName
{
    Cs11kd = 0,
    Omicron4454 = 1,
    Ubd7340 = 2
}
