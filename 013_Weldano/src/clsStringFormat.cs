/*
 * Formats numeric text with the current culture's group separators, to two decimals or none. Empty
 * text counts as zero, and text that fails to parse returns the zero string instead of throwing.
 */
using System;

namespace Weldano
{
    public class clsStringFormat
    {
        /// <summary>
        /// ConvertString_DoubleFormate
        /// </summary>
        /// <param name="StrValue">실수</param>
        public static string ConvertString_DoubleFormate(string StrValue)
        {
            try
            {
                if (StrValue == "")
                {
                    StrValue = "0.00";
                }

                // Parsing and formatting both follow the current culture, so under en-US
                // "1234.567" becomes "1,234.57".
                StrValue = double.Parse(StrValue).ToString("N2");

                return StrValue;
            }
            catch (Exception)
            {
                return "0.00";
            }
        }

        /// <summary>
        /// ConvertString_intFormate
        /// </summary>
        /// <param name="StrValue">정수</param>
        public static string ConvertString_intFormate(string StrValue)
        {
            try
            {
                if (StrValue == "")
                {
                    StrValue = "0";
                }

                // The text is parsed as a double, so fractional input is accepted and rounded:
                // "1234.6" gives "1,235".
                StrValue = double.Parse(StrValue).ToString("N0");
                return StrValue;
            }
            catch (Exception)
            {
                return "0";
            }
        }
    }
}
