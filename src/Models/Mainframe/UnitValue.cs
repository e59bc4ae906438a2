/*
 * Holds a number with its unit and formats it for display. Money prints with two decimals and a
 * dollar sign. Every other unit is divided by 1000, or by 1024 for Memory, until it is below one
 * step, and then gets a prefix and a unit symbol.
 */
namespace BattelstarDistenyUI.Models.Mainframe
{
    public enum MetricUnit
    {
        Frequency,
        Power,
        Temperature,
        Memory,
        Money,
    }

    /// <summary>
    /// A value with its unit. ToString prints it scaled to a readable prefix, in steps of 1000
    /// (1024 for Memory), for example 400·10^9 Hz as "400 GHz".
    /// </summary>
    public class UnitValue
    {
        private static readonly string[] Prefixes = { "", "k", "M", "G", "T", "P", "E" };

        public UnitValue(float value, MetricUnit unit)
        {
            Value = value;
            Unit = unit;
        }

        public float Value { get; set; }
        public MetricUnit Unit { get; set; }

        public static UnitValue CreateMoneyUnitValue(float value) => new UnitValue(value, MetricUnit.Money);

        public override string ToString()
        {
            if (Unit == MetricUnit.Money)
                return $"{Value:n2}$";

            double step = Unit == MetricUnit.Memory ? 1024 : 1000;
            double scaled = Value;
            int prefix = 0;
            // Math.Abs lets negative values scale too. The loop stops at the last prefix, E, so a
            // larger value keeps a scaled number of one step or more instead of indexing past the
            // array. Example: 400e9 Hz divides three times to 400 with prefix G, giving "400 GHz".
            while (Math.Abs(scaled) >= step && prefix < Prefixes.Length - 1)
            {
                scaled /= step;
                prefix++;
            }

            var symbol = Unit switch
            {
                MetricUnit.Frequency => "Hz",
                MetricUnit.Power => "W",
                MetricUnit.Temperature => "K",
                _ => "B",
            };
            return $"{scaled:0.##} {Prefixes[prefix]}{symbol}";
        }
    }
}
