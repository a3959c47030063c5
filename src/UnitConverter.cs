using System;
using System.Globalization;

namespace Alritix.AOM
{
    public static class UnitConverter
    {
        /// <summary>
        /// Below 1,000 a whole number; above, at most two decimals and K, M, B, T, then aa, ab, ...
        /// for each further factor of 1,000: 1500 gives "1.5K", -2000000 gives "-2M".
        /// </summary>
        public static string ConverterDoubleToString(double value)
        {
            double amount = Math.Abs(value);
            int unit = 0;
            while (amount >= 1000)
            {
                amount /= 1000;
                unit++;
            }
            if (unit == 0)
            {
                return ((long)value).ToString();
            }
            string suffix = unit <= 4 ? "KMBT"[unit - 1].ToString() : "" + (char)('a' + (unit - 5) / 26) + (char)('a' + (unit - 5) % 26);
            return (value < 0 ? "-" : "") + (Math.Floor(amount * 100) / 100).ToString("0.##", CultureInfo.InvariantCulture) + suffix;
        }
    }
}
