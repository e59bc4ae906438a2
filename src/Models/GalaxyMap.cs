/*
 * Holds every sector of the galaxy, looked up by its GalaxySectorName.
 */
using System.Collections.Generic;

namespace BattelstarDistenyUI.Models;
public class GalaxyMap
{
    public Dictionary<GalaxySectorName,GalaxySector> Sectors { get;set; }
}
