/*
 * Converts text to an int through a fallback chain: the input first, then a default string, then
 * zero. NZ turns a null reference into a replacement value before parsing.
 */
using System.Windows;

namespace Garvedex.TIARAextension
{
    public partial class Commons
    {
        public static T NZ<T>(T v1, T defaultValue)
        {
            // The cast to object lets the null check compile for any T; for value types the boxed
            // value is never null.
            return (object)v1 == null? defaultValue: v1;
        }
        public static int IntParse(string instr)
        {
            return IntParse(instr, "0");
        }
        /// <summary>
        /// Example: ("abc", "7") gives 7; ("abc", "x") gives 0 because ret keeps its initial 0.
        /// </summary>
        public static int IntParse(string instr, string sdefault)
        {
            int ret = 0;
            int temp = 0;
            if (int.TryParse(NZ(instr, ""), out temp)) ret = temp;
            else if (int.TryParse(NZ(sdefault, ""), out temp)) ret = temp;
            return ret;
        }
    }
}
