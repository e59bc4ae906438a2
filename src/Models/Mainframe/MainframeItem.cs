/*
 * Places one item in a mainframe layout. Its type id selects the shared Item record and, through
 * the id's second underscore-separated part, the mainframe property type, which is parsed once and
 * then cached. Positions snap to a 10-unit grid whenever they are set. A change of selection asks
 * the attached rendered component, if there is one, to refresh.
 */
using BattelstarDistenyUI.Models.Factories;
using BattelstarDistenyUI.Pages.Components.Mainframe;
using System.Drawing;
using System.Text.Json.Serialization;

namespace BattelstarDistenyUI.Models.Mainframe
{
    public class MainframeItem
    {
        private MainframeItemProperty? mainframeType;
        private PointF position;
        private bool isSelected;

        public required Item.ItemId ItemTypeId { get; init; }

        public Item Item => ItemGenerator.Items[ItemTypeId];
        public MainframeItemProperty MainframeType
        {
            get
            {
                if (mainframeType.HasValue == false)
                {
                    // Framework_Processor_P03 parses the text Processor. An id with no underscore
                    // throws IndexOutOfRangeException, and a name the enum lacks makes Enum.Parse
                    // throw.
                    mainframeType = Enum.Parse<MainframeItemProperty>((ItemTypeId.ToString().Split('_'))[1]);
                }

                return mainframeType.Value;
            }
        }

        public required string Id { get; set; }

        public required PointF Position
        {
            get { return position; }
            set
            {
                position = GetGridPosition(value);
            }
        }

        public static PointF GetGridPosition(PointF value)
        {
            return GetGridPosition(value.X, value.Y);
        }

        public static PointF GetGridPosition(float x, float y)
        {
            var gridSize = 10f;

            // Rounds to the nearest multiple of 10, with Math.Round's default of sending midpoints
            // to the even value: 147 gives 150, 145 gives 140 and 155 gives 160.
            var calcX = (float)Math.Round(x / gridSize) * gridSize;
            var calcY = (float)Math.Round(y / gridSize) * gridSize;

            return new PointF(calcX, calcY);
        }

        public int Layer { get; set; }
        public Guid? GroupId { get; set; }

        public (MainframeItemProperty, UnitValue) MainProperty => (MainframeType, Item.Properties[MainframeType]);


        /// <summary>
        /// The rendered part on the page, not a part of the saved game.
        /// </summary>
        [JsonIgnore]
        public MainframeItemComponent? UIComponent { get; set; }
        public bool IsSelected
        {
            get => isSelected;
            set
            {
                // Only refresh if value changed
                if (isSelected == value)
                    return;

                isSelected = value;
                UIComponent?.Refresh();
            }
        }
        public RectangleF Region => new RectangleF(Position, Item.Dimensions.Value);
        public Dictionary<MainframeItemProperty, UnitValue> Properties { get; set; } = new();
    }
}
