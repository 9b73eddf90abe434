using System.Collections.Generic;

namespace DICommon.Helper
{
    internal class EqualityComparer : IEqualityComparer<string[]>
    {
        /// <summary>
        /// Rows match when their first two fields match, ignoring case; rows with fewer than two
        /// fields throw.
        /// </summary>
        public bool Equals(string[] x, string[] y)
        {
            return x[0].ToUpper() == y[0].ToUpper() && x[1].ToUpper() == y[1].ToUpper();
        }

        /// <summary>
        /// Hashes what Equals compares, the first two fields ignoring case, so that Distinct drops
        /// the rows Equals matches.
        /// </summary>
        public int GetHashCode(string[] obj)
        {
            return string.Join("", obj, 0, System.Math.Min(2, obj.Length)).ToUpper().GetHashCode();
        }
    }
}
