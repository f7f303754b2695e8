/*
 * CDouble is the base parser; CLng and CFloat convert its result, and CBool falls back to it when
 * the text is not true or false.
 */
using System;

namespace EvreTix.Common
{
    /// <summary>
    /// 宽松的类型转换: 空值或无法转换时返回0或false
    /// </summary>
    public class DataConverter
    {
        public static int CLng(object input)
        {
            // Math.Round rounds halves to even: "2.5" gives 2, "3.5" gives 4, and "2.6" gives 3.
            return (int)Math.Round(CDouble(input));
        }

        public static double CDouble(object input)
        {
            double result;
            // Parses with the current culture; DBNull's ToString is empty, so it yields 0.
            if (input == null || !double.TryParse(input.ToString().Trim(), out result))
            {
                return 0;
            }
            return result;
        }

        public static float CFloat(object input)
        {
            return (float)CDouble(input);
        }

        public static decimal CDecimal(object input)
        {
            decimal result;
            if (input == null || !decimal.TryParse(input.ToString().Trim(), out result))
            {
                return 0;
            }
            return result;
        }

        public static bool CBool(object input)
        {
            if (input == null)
            {
                return false;
            }
            string s = input.ToString().Trim();
            bool result;
            // Example: "True" gives true, "1" or "-2" give true, and "0", "" and "abc" give false.
            return bool.TryParse(s, out result) ? result : CDouble(s) != 0;
        }
    }
}
