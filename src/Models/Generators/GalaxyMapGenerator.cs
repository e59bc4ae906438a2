/*
 * Builds a fixed galaxy map of five sectors, each holding wormholes, planets, factories and
 * stations at hard-coded coordinates. GenerateGalaxyMap calls one private builder per sector and
 * keys each result by its GalaxySectorName. Wormhole positions come from GetDefaultGatePosition,
 * which works from the 1600 by 1000 sector view box and the 200 by 200 default gate size kept in
 * instance fields. Argan has four wormholes, to Bokan, Jemini, Austan and PirateBay, and each of
 * those sectors has a single wormhole back to Argan on the opposite edge. Factories and stations
 * are created through SpaceStationGenerator.
 */
using BattelstarDistenyUI.Models.Factories;
using BattelstarDistenyUI.Models.SpaceObjects;
using static BattelstarDistenyUI.Models.SpaceObjects.GalaxySectorWormhole;
using System.Drawing;
using System.Numerics;
using static BattelstarDistenyUI.Models.Item;

namespace BattelstarDistenyUI.Models.Generators
{
    public class GalaxyMapGenerator
    {
        /// <summary>
        /// Names the four edges of a sector's view box that a gate can sit on.
        /// </summary>
        public enum GateDefaultPositions
        {
            Top, Right, Bottom, Left
        }

        /// <summary>
        /// Width 1600 and height 1000; the edge positions in GetDefaultGatePosition are measured
        /// against it.
        /// </summary>
        private SizeF sectorSVGViewBox = new SizeF(1600, 1000);
        /// <summary>
        /// Gate positions are centred using this size, so changing it moves every gate that
        /// GetDefaultGatePosition places.
        /// </summary>
        private SizeF defaultWormholeSize = new SizeF(200, 200);
        /// <summary>
        /// Returns the top-left corner of a gate placed on the given edge, centred along that edge.
        /// </summary>
        public PointF GetDefaultGatePosition(GateDefaultPositions position)
        {
            // Left and Top gates start 80 units outside the view box, while Right and Bottom start
            // 1.6 × 80 = 128 units inside the far edge. With the 200 by 200 gate this gives Left
            // (-80, 400), Right (1472, 400), Top (700, -80) and Bottom (700, 872); a Right gate
            // therefore spans x 1472 to 1672, 72 units past the 1600 edge.
            var d = 80f;
            switch (position)
            {
                case GateDefaultPositions.Left:
                    return new PointF(-d, sectorSVGViewBox.Height / 2 - defaultWormholeSize.Height / 2);
                case GateDefaultPositions.Right:
                    return new PointF(sectorSVGViewBox.Width - 1.6f * d, sectorSVGViewBox.Height / 2 - defaultWormholeSize.Height / 2);
                case GateDefaultPositions.Top:
                    return new PointF(sectorSVGViewBox.Width / 2 - defaultWormholeSize.Width / 2, -d);
                case GateDefaultPositions.Bottom:
                    return new PointF(sectorSVGViewBox.Width / 2 - defaultWormholeSize.Width / 2, sectorSVGViewBox.Height - 1.6f * d);
                default:
                    // Reached only for a value outside the four named members, for example an
                    // integer cast to the enum.
                    throw new Exception("position not set correctly");
            }
        }

        /// <summary>
        /// Each call builds new sector objects; the dictionary initializer uses Add, so listing one
        /// sector name twice would throw ArgumentException.
        /// </summary>
        public GalaxyMap GenerateGalaxyMap()
        {
            return new GalaxyMap()
            {
                Sectors = new Dictionary<GalaxySectorName, GalaxySector>()
                {
                    { GalaxySectorName.Argan,  GenerateArganSector() },
                    { GalaxySectorName.Austan, GenerateAustanSector() },
                    { GalaxySectorName.Bokan,  GenerateBokanSector() },
                    { GalaxySectorName.Jemini,  GenerateJeminiSector() },
                    { GalaxySectorName.PirateBay,  GeneratePirateBaySector() },
                }
            };
        }
        /// <summary>
        /// Argan is the hub sector and the only one that leaves Template unset.
        /// </summary>
        private GalaxySector GenerateArganSector()
        {
            // All of Argan's factories are Medium Iron_Ore factories using "b-ali2", and it has
            // five stations, more than any other sector.
            return new GalaxySector()
            {
                Name = GalaxySectorName.Argan,
                WormholeList = new List<GalaxySectorWormhole>()
                {
                    new GalaxySectorWormhole()
                    {
                        // Each Direction points from the gate's edge into the sector in SVG
                        // coordinates, where y grows downward: the Left gate gets (1, 0), the
                        // Right (-1, 0), the Top (0, 1) and the Bottom (0, -1).
                        Direction = new Vector2(1, 0),
                        Position = GetDefaultGatePosition(GateDefaultPositions.Left),
                        Dimensions = defaultWormholeSize,
                        ToSector = GalaxySectorName.Bokan,
                        Orientation = WormholeOrientation.Vertical,
                    },
                    new GalaxySectorWormhole()
                    {
                        Direction = new Vector2(-1, 0),
                        Position = GetDefaultGatePosition(GateDefaultPositions.Right),
                        ToSector = GalaxySectorName.Jemini,
                        Orientation = WormholeOrientation.Vertical,
                    },
                    new GalaxySectorWormhole()
                    {
                        Direction = new Vector2(0, 1),
                        Position = GetDefaultGatePosition(GateDefaultPositions.Top),
                        Dimensions = defaultWormholeSize,
                        ToSector = GalaxySectorName.Austan,
                        Orientation = WormholeOrientation.Horizontal,
                    },
                    new GalaxySectorWormhole()
                    {
                        Direction = new Vector2(0, -1),
                        Position = GetDefaultGatePosition(GateDefaultPositions.Bottom),
                        Dimensions = defaultWormholeSize,
                        ToSector = GalaxySectorName.PirateBay,
                        Orientation = WormholeOrientation.Horizontal,
                    },
                },
                PlanetList = new List<GalaxySectorPlanet>()
                {
                    new GalaxySectorPlanet()
                    {
                        // At 380 by 380 this planet spans x 1100 to 1480 and y 10 to 390, the
                        // upper right of the view box.
                        Position = new PointF(1100, 10),
                        Dimensions = new SizeF(380, 380),
                        Template =  "planet-v1"
                    },
                },
                SpaceFactoryList = new List<SpaceFactory>()
                {
                    SpaceStationGenerator.CreateSpaceFactory("Iron Min -VX01-", "iron-min-vx01", new PointF(100, 500), "b-ali2",
                        ItemId.Iron_Ore,  SpaceStationGenerator.FactorySize.Medium),
                    SpaceStationGenerator.CreateSpaceFactory("Iron Min -VX02-", "iron-min-vx02", new PointF(1000, 350), "b-ali2",
                        ItemId.Iron_Ore, SpaceStationGenerator.FactorySize.Medium),
                },
                SpaceStationList = new List<SpaceStation>()
                {
                    SpaceStationGenerator.CreateSpaceStation("Space Station -1-", "space-station1", new PointF(700, 300), "b-ali"),
                    SpaceStationGenerator.CreateSpaceStation("Space Station -2-", "space-station2", new PointF(300, 50), "spacehub"),
                    SpaceStationGenerator.CreateSpaceStation("Space Station -3-", "space-station3", new PointF(900, 100), "b-ali3"),
                    SpaceStationGenerator.CreateSpaceStation("Space Station -4-", "space-station4", new PointF(1200, 550), "b-ali"),
                    SpaceStationGenerator.CreateSpaceStation("Space Station -5-", "space-station5", new PointF(650, 600), "b-ali2"),
                },
            };
        }

        /// <summary>
        /// Austan is reached through Argan's Top gate, and its only gate sits on the opposite,
        /// Bottom edge.
        /// </summary>
        private GalaxySector GenerateAustanSector()
        {
            // Austan, Bokan and Jemini all share the "sector001-bg" template.
            return new GalaxySector()
            {
                Name = GalaxySectorName.Austan,
                Template = "sector001-bg",
                WormholeList = new List<GalaxySectorWormhole>()
                {
                    new GalaxySectorWormhole()
                    {
                        // The Bottom position works out to (700, 872), and Direction (0, -1)
                        // points up into the sector.
                        Direction = new Vector2(0, -1),
                        Position = GetDefaultGatePosition(GateDefaultPositions.Bottom),
                        Dimensions = defaultWormholeSize,
                        ToSector = GalaxySectorName.Argan,
                        Orientation = WormholeOrientation.Horizontal,
                    },
                },
                PlanetList = new List<GalaxySectorPlanet>()
                {
                    new GalaxySectorPlanet()
                    {
                        // The first planet spans x 650 to 1030 and y 350 to 730. The second, at
                        // (1200, 700), reaches y 1080, beyond the 1000-unit view height.
                        Position = new PointF(650, 350),
                        Dimensions = new SizeF(380, 380),
                        Template =  "planet-v4"
                    },
                    new GalaxySectorPlanet()
                    {
                        Position = new PointF(1200, 700),
                        Dimensions = new SizeF(380, 380),
                        Template =  "planet-v5",
                    },
                },
                SpaceFactoryList = new List<SpaceFactory>()
                {
                    SpaceStationGenerator.CreateSpaceFactory("Iron Min -A01-", "iron-min-a01", new PointF(100, 500), "b-ali2",
                        ItemId.Iron_Ore,  SpaceStationGenerator.FactorySize.Medium),
                    SpaceStationGenerator.CreateSpaceFactory("Iron Min -A02-", "iron-min-a02", new PointF(1000, 350), "b-ali2",
                        ItemId.Iron_Ore, SpaceStationGenerator.FactorySize.Large),
                },
                SpaceStationList = new List<SpaceStation>()
                {
                    SpaceStationGenerator.CreateSpaceStation("Space Station Austan-1", "space-station-austan-1", new PointF(700, 300), "b-ali"),
                    SpaceStationGenerator.CreateSpaceStation("Space Station Austan-2", "space-station-austan-2", new PointF(300, 50), "spacehub"),
                    SpaceStationGenerator.CreateSpaceStation("Space Station Austan-3", "space-station-austan-3", new PointF(900, 100), "b-ali3"),
                    SpaceStationGenerator.CreateSpaceStation("Space Station Austan-4", "space-station-austan-4", new PointF(600, 600), "b-ali3"),
                },
            };
        }
        /// <summary>
        /// Bokan mirrors Argan's Left gate with a single Right gate back to Argan.
        /// </summary>
        private GalaxySector GenerateBokanSector()
        {
            // Its factories are Medium and Small, and it has three stations.
            return new GalaxySector()
            {
                Name = GalaxySectorName.Bokan,
                Template = "sector001-bg",
                    WormholeList = new List<GalaxySectorWormhole>()
                {
                    new GalaxySectorWormhole()
                    {
                        // The Right position is (1472, 400), and Direction (-1, 0) points left
                        // into the sector.
                        Direction = new Vector2(-1, 0),
                        Position = GetDefaultGatePosition(GateDefaultPositions.Right),
                        Dimensions = defaultWormholeSize,
                        ToSector = GalaxySectorName.Argan,
                        Orientation = WormholeOrientation.Vertical,
                    },
                },
                PlanetList = new List<GalaxySectorPlanet>()
                {
                    new GalaxySectorPlanet()
                    {
                        // This planet spans x 700 to 1080 and y 400 to 780.
                        Position = new PointF(700, 400),
                        Dimensions = new SizeF(380, 380),
                        Template =  "planet-v3"
                    },
                },
                SpaceFactoryList = new List<SpaceFactory>()
                {
                    SpaceStationGenerator.CreateSpaceFactory("Iron Min -B01-", "iron-min-b01", new PointF(200, 600), "b-ali2",
                        ItemId.Iron_Ore,  SpaceStationGenerator.FactorySize.Medium),
                    SpaceStationGenerator.CreateSpaceFactory("Iron Min -B02-", "iron-min-b02", new PointF(1100, 500), "b-ali2",
                        ItemId.Iron_Ore, SpaceStationGenerator.FactorySize.Small),
                },
                SpaceStationList = new List<SpaceStation>()
                {
                    SpaceStationGenerator.CreateSpaceStation("Space Station Bokan-1", "space-station-bokan-1", new PointF(750, 300), "b-ali"),
                    SpaceStationGenerator.CreateSpaceStation("Space Station Bokan-2", "space-station-bokan-2", new PointF(350, 50), "spacehub"),
                    SpaceStationGenerator.CreateSpaceStation("Space Station Bokan-3", "space-station-bokan-3", new PointF(900, 200), "b-ali3"),
                },
            };
        }
        /// <summary>
        /// Jemini mirrors Argan's Right gate with a single Left gate back to Argan.
        /// </summary>
        private GalaxySector GenerateJeminiSector()
        {
            // Its factories are Medium and Large, and it has four stations.
            return new GalaxySector()
            {
                Name = GalaxySectorName.Jemini,
                Template = "sector001-bg",
                    WormholeList = new List<GalaxySectorWormhole>()
                {
                    new GalaxySectorWormhole()
                    {
                        // The Left position is (-80, 400), so the gate's 200-unit width spans x
                        // -80 to 120.
                        Direction = new Vector2(1, 0),
                        Position = GetDefaultGatePosition(GateDefaultPositions.Left),
                        Dimensions = defaultWormholeSize,
                        ToSector = GalaxySectorName.Argan,
                        Orientation = WormholeOrientation.Vertical,
                    },
                },
                PlanetList = new List<GalaxySectorPlanet>()
                {
                    new GalaxySectorPlanet()
                    {
                        // This planet spans x 700 to 1080 and y 300 to 680.
                        Position = new PointF(700, 300),
                        Dimensions = new SizeF(380, 380),
                        Template =  "planet-v2"
                    },
                },
                SpaceFactoryList = new List<SpaceFactory>()
                {
                    SpaceStationGenerator.CreateSpaceFactory("Iron Min -J01-", "iron-min-j01", new PointF(100, 400), "b-ali2",
                        ItemId.Iron_Ore,  SpaceStationGenerator.FactorySize.Medium),
                    SpaceStationGenerator.CreateSpaceFactory("Iron Min -J02-", "iron-min-j02", new PointF(950, 300), "b-ali2",
                        ItemId.Iron_Ore, SpaceStationGenerator.FactorySize.Large),
                },
                SpaceStationList = new List<SpaceStation>()
                {
                    SpaceStationGenerator.CreateSpaceStation("Space Station Jemini-1", "space-station-jemini-1", new PointF(800, 350), "b-ali"),
                    SpaceStationGenerator.CreateSpaceStation("Space Station Jemini-2", "space-station-jemini-2", new PointF(350, 100), "spacehub"),
                    SpaceStationGenerator.CreateSpaceStation("Space Station Jemini-3", "space-station-jemini-3", new PointF(1000, 150), "b-ali3"),
                    SpaceStationGenerator.CreateSpaceStation("Space Station Jemini-4", "space-station-jemini-4", new PointF(350, 500), "b-ali3"),
                },
            };
        }
        /// <summary>
        /// PirateBay mirrors Argan's Bottom gate with a single Top gate back to Argan.
        /// </summary>
        private GalaxySector GeneratePirateBaySector()
        {
            // It is the only sector using "sector002-bg", and it has Medium and Small factories
            // and three stations.
            return new GalaxySector()
            {
                Name = GalaxySectorName.PirateBay,
                Template = "sector002-bg",
                    WormholeList = new List<GalaxySectorWormhole>()
                {
                    new GalaxySectorWormhole()
                    {
                        // The Top position is (700, -80), and Direction (0, 1) points down into
                        // the sector.
                        Direction = new Vector2(0, 1),
                        Position = GetDefaultGatePosition(GateDefaultPositions.Top),
                        Dimensions = defaultWormholeSize,
                        ToSector = GalaxySectorName.Argan,
                        Orientation = WormholeOrientation.Horizontal,
                    },
                },
                PlanetList = new List<GalaxySectorPlanet>()
                {
                    new GalaxySectorPlanet()
                    {
                        // This planet spans x 650 to 1030 and y 350 to 730, the same footprint as
                        // Austan's first planet.
                        Position = new PointF(650, 350),
                        Dimensions = new SizeF(380, 380),
                        Template = "planet-v6"
                    },
                },
                SpaceFactoryList = new List<SpaceFactory>()
                {
                    SpaceStationGenerator.CreateSpaceFactory("Iron Min -P01-", "iron-min-p01", new PointF(300, 500), "b-ali2",
                        ItemId.Iron_Ore,  SpaceStationGenerator.FactorySize.Medium),
                    SpaceStationGenerator.CreateSpaceFactory("Iron Min -P02-", "iron-min-p02", new PointF(1000, 400), "b-ali2",
                        ItemId.Iron_Ore, SpaceStationGenerator.FactorySize.Small),
                },
                SpaceStationList = new List<SpaceStation>()
                {
                    SpaceStationGenerator.CreateSpaceStation("Space Station PirateBay-1", "space-station-piratebay-1", new PointF(700, 300), "b-ali"),
                    SpaceStationGenerator.CreateSpaceStation("Space Station PirateBay-2", "space-station-piratebay-2", new PointF(400, 50), "spacehub"),
                    SpaceStationGenerator.CreateSpaceStation("Space Station PirateBay-3", "space-station-piratebay-3", new PointF(950, 100), "b-ali3"),
                },
            };
        }
    }
}
