using System;

namespace Garvedex.Environment.Helper
{
    /// <summary>
    /// Converts integers to Roman numerals.
    /// </summary>
    public static class IntegerHelper
    {
        #region "ArabicToRoman"

        // The letters for each digit 0-9.
        private static readonly string[] ThouLetters =
            { "", "M", "MM", "MMM" };
        private static readonly string[] HundLetters =
            { "", "C", "CC", "CCC", "CD", "D", "DC", "DCC", "DCCC", "CM" };
        private static readonly string[] TensLetters =
            { "", "X", "XX", "XXX", "XL", "L", "LX", "LXX", "LXXX", "XC" };
        private static readonly string[] OnesLetters =
            { "", "I", "II", "III", "IV", "V", "VI", "VII", "VIII", "IX" };

        /// <summary>
        /// Values of 4000 and above put the thousands in parentheses, e.g. 12345 gives
        /// "(XII)CCCXLV". Zero gives an empty string; a negative value throws, because the digit
        /// index is negative.
        /// </summary>
        public static string ArabicToRoman(this int arabic)
        {
            // If it's 4000 or more, call this function to convert
            // the thousands and use recursion to convert the rest.
            if (arabic >= 4000)
            {
                // The thousands part can itself be 4000 or more, which nests the parentheses
                // again.
                int thousands = arabic / 1000;
                arabic %= 1000;
                return "(" + ArabicToRoman(thousands) + ")" +
                    ArabicToRoman(arabic);
            }

            // Otherwise convert based on the individual digits.
            string result = "";

            // Add the thousands.
            int digit = arabic / 1000;
            // Here the value is below 4000, so the index is at most 3.
            result += ThouLetters[digit];

            // Add the hundreds.
            arabic %= 1000;
            digit = arabic / 100;
            result += HundLetters[digit];

            // Add the tens.
            arabic %= 100;
            digit = arabic / 10;
            result += TensLetters[digit];

            // Add the ones.
            arabic %= 10;
            result += OnesLetters[arabic];

            return result;
        }
        #endregion
    }
}
