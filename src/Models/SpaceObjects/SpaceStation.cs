/*
 * Base space object for stations, starting with empty text, zero size at the origin and the
 * General type. SpaceFactory derives from it to add production, and a SpaceShip refers to one
 * through DockedAt.
 */
using System.Drawing;

namespace BattelstarDistenyUI.Models.SpaceObjects
{
    public class SpaceStation : ISpaceObject
    {
        public enum SpaceStationType
        {
            General,
            SpaceFactory,
        }

        public SpaceStationType StationType { get; set; }

        public SpaceStation()
        {
            StationType = SpaceStationType.General;
            Name = string.Empty;
            Id = string.Empty;
            Dimensions = new SizeF(0, 0);
            Position = new PointF(0, 0);
            Image = string.Empty;
        }

        public string Image { get; set; }
        public string Name { get; set; }
        public string Id { get; set; }
        public SizeF Dimensions { get; set; }
        public PointF Position { get; set; }
    }
}
