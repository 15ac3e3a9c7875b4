/*
 * Orders port name strings for a non-generic sort. When both names start with COM in any case,
 * they compare by the number after the prefix, so COM2 comes before COM10. Any other pair compares
 * in reverse ordinal order. A failed cast or parse is traced and the pair counts as equal.
 */
using System;
using System.Collections;
using System.Diagnostics;

namespace ALVATEC.NorleRix
{
    public class ComPortStringComparer : IComparer
    {
        #region IComparer Members

        public int Compare(object x, object y)
        {
            try
            {
                string a = (string) x;
                string b = (string) y;
                if (a.ToUpper().StartsWith("COM") && b.ToUpper().StartsWith("COM"))
                {
                    string suffixA = a.Substring(3);
                    string suffixB = b.Substring(3);
                    // Only the text before the first space is parsed, so "COM3 (USB)" gives 3.
                    int i = suffixA.IndexOf(" ", StringComparison.Ordinal);
                    if (i > 0)
                    {
                        suffixA = suffixA.Substring(0, i);
                    }
                    int j = suffixB.IndexOf(" ", StringComparison.Ordinal);
                    if (j > 0)
                    {
                        suffixB = suffixB.Substring(0, j);
                    }
                    int portA = Convert.ToInt32(suffixA);
                    int portB = Convert.ToInt32(suffixB);
                    if (portA == portB)
                    {
                        return 0;
                    }
                    if (portA > portB)
                    {
                        return 1;
                    }
                    return -1;
                }
                // Negated, so mixed and non-COM pairs sort descending.
                return -String.CompareOrdinal(a, b);
            }
            catch (Exception error)
            {
                Trace.WriteLine("e=" + error);
            }
            // Reached only after an exception.
            return 0;
        }

        #endregion
    }
}
