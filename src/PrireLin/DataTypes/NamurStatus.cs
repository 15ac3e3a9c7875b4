/*
 * Combines two NAMUR statuses by taking the one with the larger underlying enum value as the
 * worse.
 */
using System;

namespace PrireLin.DataTypes
{
    public static class NamurStatus
    {
        public static ENamurStatus Worst(ENamurStatus status1, ENamurStatus status2)
        {
            return (ENamurStatus)Math.Max((int)status1, (int)status2);
        }

        /// <summary>
        /// Same as Worst, except that None dominates: if either input is None, the result is None,
        /// whatever its numeric value.
        /// </summary>
        public static ENamurStatus WorstNoneIsWorst(ENamurStatus status1, ENamurStatus status2)
        {
            if ((status1 == ENamurStatus.None) || (status2 == ENamurStatus.None))
            {
                return ENamurStatus.None;
            }
            return (ENamurStatus)Math.Max((int)status1, (int)status2);
        }
    }
}
