/*
 * Describes a planet in a galaxy sector as a space object, placed at the origin with a 200 by 200
 * size by default.
 */
using System.Drawing;

namespace BattelstarDistenyUI.Models.SpaceObjects
{
    public class GalaxySectorPlanet : ISpaceObject
    {
        public string Id { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public SizeF Dimensions { get; set; } = new SizeF(200, 200);
        public PointF Position { get; set; } = new PointF(0, 0);
        public string Template { get; set; }
    }
}
