using System.Drawing;

namespace BattelstarDistenyUI.Models.Mainframe
{
    /// <summary>
    /// One board of the ship: the parts placed on it, the buses drawn between them and the groups
    /// that parts of the same type lying close together form.
    /// </summary>
    public class ShipMainframe
    {
        /// <summary>
        /// Parts of the same type whose frames are at most this far apart join one group.
        /// </summary>
        private const float GroupDistance = 50;

        public string Name { get; set; } = string.Empty;
        public List<MainframeItem> Items { get; set; } = new();
        public List<MainframeBus> MainframeBuses { get; set; } = new();
        public Dictionary<Guid, RectangleF> Groups { get; set; } = new();

        /// <summary>
        /// Rebuilds the groups from the current placements and sets each part's GroupId.
        /// </summary>
        public void ResetGroups()
        {
            Groups = new Dictionary<Guid, RectangleF>();
            var ungrouped = new List<MainframeItem>(Items);
            while (ungrouped.Count > 0)
            {
                var groupId = Guid.NewGuid();
                var members = new List<MainframeItem> { ungrouped[0] };
                ungrouped.RemoveAt(0);
                // Grows the group with every part that lies close to one of its members.
                for (int i = 0; i < members.Count; i++)
                {
                    var near = ungrouped.Where(x => x.MainframeType == members[i].MainframeType && AreClose(x.Region, members[i].Region)).ToList();
                    members.AddRange(near);
                    ungrouped.RemoveAll(near.Contains);
                }

                members.ForEach(x => x.GroupId = groupId);
                Groups[groupId] = members.Select(x => x.Region).Aggregate(RectangleF.Union);
            }
        }

        private static bool AreClose(RectangleF a, RectangleF b)
        {
            var gapX = Math.Max(b.Left - a.Right, a.Left - b.Right);
            var gapY = Math.Max(b.Top - a.Bottom, a.Top - b.Bottom);
            return gapX <= GroupDistance && gapY <= GroupDistance;
        }

        /// <summary>
        /// One row per property that some placed part needs (a negative value): Current is what the
        /// parts supply, Required what they need.
        /// </summary>
        public List<CategoryStatus> Statistics()
        {
            return Items.SelectMany(x => x.Item.Properties)
                .GroupBy(x => x.Key, x => x.Value)
                .Where(values => values.Any(x => x.Value < 0))
                .OrderBy(values => values.Key)
                .Select(values => new CategoryStatus
                {
                    MetricPropertyType = values.Key,
                    Current = new UnitValue(values.Where(x => x.Value > 0).Sum(x => x.Value), values.First().Unit),
                    Required = new UnitValue(-values.Where(x => x.Value < 0).Sum(x => x.Value), values.First().Unit),
                })
                .ToList();
        }
    }
}
