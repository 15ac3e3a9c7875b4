/*
 * Compares two arrays by length and then element by element with object.Equals. The same instance
 * or two nulls count as equal, and a single null does not.
 */
using System;
using BrinoLin.Infrastructure.DesignByContract;

namespace ALVATEC.NorleRix
{
    public class ArrayHelper
    {
        public static bool ArrayEquals(Array a1, Array a2)
        {
            if (object.Equals(a1, a2))
            {
                return true;
            }

            if (a1 == null || a2 == null)
            {
                return false;
            }

            if (a1.Length != a2.Length)
            {
                return false;
            }

            // GetValue(int) accepts only one-dimensional arrays, so both inputs must be
            // single-rank.
            for (int idx = 0; idx < a1.Length; ++idx)
            {
                if (!object.Equals(a1.GetValue(idx), a2.GetValue(idx)))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
