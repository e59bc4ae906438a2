/*
 * Gives every space object an id, a name, a size and a top-left position. Its default hit test
 * counts the left and top edges as inside, but not the right and bottom edges.
 */
using System.Drawing;

namespace BattelstarDistenyUI.Models.SpaceObjects
{
    public interface ISpaceObject
    {
        string Id { get; set; }
        string Name { get; set; }
        SizeF Dimensions { get; set; }
        PointF Position { get; set; }


        public bool IsInBoundary(PointF targetPosition)
        {
            var shape = new RectangleF(Position, Dimensions);
            return shape.Contains(targetPosition);
        }
    }
}
