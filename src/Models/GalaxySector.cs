/*
 * Groups one sector's stations, factories, wormholes and planets under its name. The background
 * template defaults to "sector001-bg", and the lists stay null until assigned.
 */
using System.Collections.Generic;

using BattelstarDistenyUI.Models.SpaceObjects;

namespace BattelstarDistenyUI.Models;
public class GalaxySector
{
    public GalaxySectorName Name { get; set; }

    public string Template { get; set; } = "sector001-bg";
    public List<SpaceStation> SpaceStationList { get; set; }
    public List<SpaceFactory> SpaceFactoryList { get; set; }
    public List<GalaxySectorWormhole> WormholeList { get; set; }
    
    public List<GalaxySectorPlanet> PlanetList { get; set; }
}
