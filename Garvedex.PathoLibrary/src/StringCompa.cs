/*
 * Compares strings ignoring case by lowercasing both with the current culture. Two nulls are
 * equal; one null and one string are not.
 */
using System;
using System.Collections.Generic;


namespace Garvedex.PathoLibrary
{
    public class StringCompa : IEqualityComparer<string>
    {
        public bool Equals(string x, string y)
        {
            if ((object)x == (object)y)
                return true;

            // If one is null, but not both, return false.
            if ((object)x == null || (object)y == null)
                return false;

            return x.ToLower() == y.ToLower();
            
        }

        public int GetHashCode(string product)
        {
            // Null hashes to 0, which matches Equals treating two nulls as equal.
            if ((object)product == null)
                return 0;
            int hashProductName = (object)product == null ? 0 : product.ToLower().GetHashCode();
            int hashProductCode = product.ToLower().GetHashCode();
            return hashProductName ^ hashProductCode;

        }
    }


}
