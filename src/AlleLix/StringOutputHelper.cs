using System;
using System.Collections;
using System.Text;

namespace AlleLix
{
    /// <summary>
    /// This class has static methods for creating strings from Arrays in a comfortable way.
    /// </summary>
    class StringOutputHelper
    {

        /// <summary>
        /// This function called "ToString()" currently on every array element,
        /// to get means to convert an array to it's string representation.
        /// Note that the string is (also) built recursively for arrays of arrays.
        /// </summary>
        /// <param name="ary"></param>
        /// <returns></returns>
        public static StringBuilder ArrayToStringBuilder(Array ary)
        {
            // Output wraps the elements in braces and separates them with "; ". An int array of 1,
            // 2 and 3 prints as {1; 2; 3}, and an empty array prints as {}.
            StringBuilder s = new StringBuilder();
            s.Append("{");
            bool first = true;
            try
            {
                foreach (object obj in ary)
                {
                    if (!first)
                    {
                        s.Append("; ");
                    }
                    else
                    {
                        first = false;
                    }
                    // A null element prints as <null> instead of throwing, so arrays with gaps
                    // still render.
                    if (obj != null)
                    {
                        // Nested arrays recurse, so a jagged array prints as {{1; 2}; {3}} rather
                        // than showing the inner array's type name.
                        if (obj is Array)
                            s.Append(ArrayToStringBuilder(obj as Array));
                        else
                            s.Append(obj.ToString());
                    }
                    else
                        s.Append("<null>");
                }
                s.Append("}");
            }
            catch (Exception)
            {
            }
            return s;
        }

        /// <summary>
        /// This function tests if two arrays are equal in all its elements.
        /// The elements itself are tested by the norm "Is in 'equals'-relation".
        /// </summary>
        /// <param name="a">Array 1</param>
        /// <param name="b">Array 2</param>
        /// <returns>true if all elements are equal, false else.</returns>
        public static bool ArrayEquals(Array a, Array b)
        {
            if (a == null && b == null)
                return true;
            else if (a == null || b == null)
                return false;
            else if (a.GetLength(0) != b.GetLength(0))
                return false;
            else
            {
                // Elements are read with a single index, so both arrays are expected to be
                // one-dimensional.
                for (int i = 0; i < a.Length; i++)
                {
                    // Object.Equals counts two null elements as equal and otherwise uses the
                    // element's own Equals. Elements are compared by position, so order matters.
                    if (!Object.Equals(a.GetValue(i), b.GetValue(i)))
                        return false;
                }
                return true;
            }
        }

        public static bool ArrayEquals(byte[] a, byte[] b)
        {
            if (a == null && b == null)
                return true;
            else if (a == null || b == null)
                return false;
            else if (a.Length != b.Length)
                return false;
            else
            {
                for (int i = 0; i < a.Length; i++)
                {
                    if (!Object.Equals(a[i], b[i]))
                        return false;
                }
                return true;
            }
        }

        public static string ByteArray2String(Byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
                return string.Empty;
            ArrayList chars = new ArrayList();
            for (int i = 0; i < bytes.Length; i++)
            {
                // A zero byte ends the text, so a zero-padded field yields only its leading
                // characters. Bytes after the first zero are ignored.
                if (bytes[i] == 0)
                    break;
                // Each byte becomes the char with the same code, 0 to 255.
                chars.Add((char)bytes[i]);
            }
            return new string((char[])chars.ToArray(typeof(char)));
        }
        
        public static byte[] String2ByteArray(string str)
        {
            if (string.IsNullOrEmpty(str)) 
                return (new byte[]{});
            char[] chars = str.ToCharArray();
            byte[] bytes = new byte[chars.Length];
            for (int i = 0; i < chars.Length; i++)
                bytes[i] = (byte)chars[i];
            return bytes;
        }
    }
}
