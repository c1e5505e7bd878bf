/*
 * Keeps only ASCII digits, ASCII letters and '_', so "Ab-1 ü_" becomes "Ab1_", and spaces,
 * punctuation and non-ASCII letters are dropped.
 */
using System;
using System.Linq;
using System.Text;

namespace Garvedex.Environment.Helper
{
    public static class StringHelper
    {
        public static string RemoveSpecialCharacters(this string str)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in str)
            {
                if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || c == '_')
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
    }
}
