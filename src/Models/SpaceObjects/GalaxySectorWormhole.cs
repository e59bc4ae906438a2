/*
 * Describes a wormhole in a galaxy sector that leads to another sector. Direction, pointing right
 * by default, is used by SpaceShip.EnterSectorBy to set the ship's previous position behind the
 * wormhole's centre.
 */
using System.Drawing;
using System.Numerics;

namespace BattelstarDistenyUI.Models.SpaceObjects
{
    public class GalaxySectorWormhole : ISpaceObject
    {
        public string Id { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public SizeF Dimensions { get; set; } = new SizeF(200, 200);
        public PointF Position { get; set; } = new PointF(0, 0);
        public Vector2 Direction { get; set; } = new Vector2(1, 0);
        public GalaxySectorName ToSector { get; set; }
        public WormholeOrientation Orientation { get; set; }

        public enum WormholeOrientation
        {
            Horizontal,
            Vertical
        }
    }
}
