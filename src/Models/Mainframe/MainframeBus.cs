using System.Drawing;

namespace BattelstarDistenyUI.Models.Mainframe
{
    public class MainframeBus
    {
        public MainframeBus()
        {
            Id = Guid.NewGuid().ToString();
            for(int i = 0; i < LinesCount; i++)
            {
                BusLines.Add(i, new List<PointF>());
            }
        }
        public string Id { get; set; }
        public int LinesCount { get; set; } = 8;
        public FlowType Flow { get; set; } = FlowType.Right;

        /// <summary>
        /// One point list per line index, 0 to LinesCount minus 1, made in the constructor;
        /// changing LinesCount afterwards does not add or remove lines.
        /// </summary>
        public Dictionary<int, List<PointF>> BusLines = new Dictionary<int, List<PointF>>();

        public string GetPathData(int lineId)
        {


            // Throws for an unknown line id; an empty list gives only a move to 0,0.
            var points = BusLines[lineId];
            var pathData = new List<string>();
            // Move to first point
            pathData.Add(FormattableString.Invariant($"M {points.FirstOrDefault().X},{points.FirstOrDefault().Y}"));

            var offset = -0.8f;
            // Add other points as line segments
            for (int i = 1; i < points.Count; i++)
            {
                // Points after the first are moved alternately by +0.8 and -0.8 on both axes, so
                // segments that lie together do not overlap exactly. Path data takes a dot for
                // decimals, whatever the culture.
                offset *= -1;
                pathData.Add(FormattableString.Invariant($"L {points[i].X + offset},{points[i].Y + offset}"));
            }

            return string.Join(" ", pathData);
        }

        public enum FlowType
        {
            Up,
            Down,
            Left,
            Right
        }
    }
}
