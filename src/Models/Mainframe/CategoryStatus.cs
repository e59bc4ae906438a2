/*
 * Holds one metric's current and required unit values. Percentage caps Current at Required, so 5
 * of 4 gives 100 and 1 of 4 gives 25.
 */
namespace BattelstarDistenyUI.Models.Mainframe
{
    public class CategoryStatus
    {
        public MainframeItemProperty MetricPropertyType { get; set; }
        public string Metric => MetricPropertyType.ToString();
        public UnitValue Current { get; set; }
        public UnitValue Required { get; set; }
        public float Percentage => ((Math.Min(Current.Value, Required.Value)) / Required.Value) * 100;
    }
}
