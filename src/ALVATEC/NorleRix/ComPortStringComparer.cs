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
                    string s1 = a.Substring(3);
                    string s2 = b.Substring(3);
                    // Keeps only the text before the first space, so "COM3 (USB)" compares as 3.
                    int i = s1.IndexOf(" ", StringComparison.Ordinal);
                    if (i > 0)
                    {
                        s1 = s1.Substring(0, i);
                    }
                    int j = s2.IndexOf(" ", StringComparison.Ordinal);
                    if (j > 0)
                    {
                        s2 = s2.Substring(0, j);
                    }
                    // Numeric comparison puts COM10 after COM9, where text order would put it
                    // before COM2. A suffix that does not parse, such as COMx, throws and the pair
                    // compares equal.
                    int c = Convert.ToInt32(s1);
                    int d = Convert.ToInt32(s2);
                    if (c == d)
                    {
                        return 0;
                    }
                    if (c > d)
                    {
                        return 1;
                    }
                    return -1;
                }
                // Reverse ordinal order applies whenever either name lacks the COM prefix,
                // including a COM name against another name.
                return -String.CompareOrdinal(a, b);
            }
            catch (Exception error)
            {
                Trace.WriteLine("e=" + error);
            }
            return 0;
        }

        #endregion
    }
}
