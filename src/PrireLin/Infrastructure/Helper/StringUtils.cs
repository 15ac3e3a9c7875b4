/*
 * Text helpers for logging and for a split-and-escape encoding. EscapeString prefixes each listed
 * character, and the escape character itself, with the escape character, optionally writing an
 * alias instead of the character. EscapeAndJoinStrings escapes each field and joins the fields
 * with the split character. SplitAndUnescapeString reverses this by splitting only at unescaped
 * separators (SplitEscapedString) and then unescaping each piece (UnescapeString), so both
 * directions must use the same split, escape, escaped and alias characters. ArrayToStringBuilder
 * and GetHexString render collections and byte arrays as text.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;

namespace PrireLin.Infrastructure.Helper
{
  public static class StringUtils
  {
    /// <summary>
    /// Renders nested enumerables in braces with "; " between items, e.g. a list of 1, null and an
    /// array {2, 3} gives "{1; &lt;null&gt;; {2; 3}}". A null argument gives "&lt;NULL&gt;". A
    /// string item is itself IEnumerable, so it is written as its characters: "hi" gives "{h; i}".
    /// </summary>
    public static StringBuilder ArrayToStringBuilder(IEnumerable ary)
    {
      var ret = new StringBuilder();

      if (ary == null)
      {
        ret.Append("<NULL>");
      }
      else
      {
        ret.Append("{");

        bool first = true;
        // If enumeration throws, the exception is swallowed and the text built so far is returned
        // without the closing brace.
        try
        {
          foreach (var val in ary)
          {
            if (!first)
            {
              ret.Append("; ");
            }
            else
            {
              first = false;
            }

            if (val != null)
            {
              if (val is IEnumerable)
              {
                ret.Append(ArrayToStringBuilder(val as IEnumerable));
              }
              else
              {
                ret.Append(val.ToString());
              }
            }
            else
            {
              ret.Append("<null>");
            }
          }
          ret.Append("}");
        }

        //Not getting enumerator out of ary
        catch
        {
        }
      }

      return ret;
    }

    public static string[] SplitAndUnescapeString(string escapedString, char splitChar, char escapeChar,
      string escapedChars)
    {
      return SplitAndUnescapeString(escapedString, splitChar, escapeChar, escapedChars, null);
    }

    public static string[] SplitAndUnescapeString(string escapedString, char splitChar, char escapeChar,
      string escapedChars, string aliasChars)
    {
      // The split character must be one of the escaped characters, so a separator inside a field
      // is always written in escaped form and is not split.
      if (escapedChars.IndexOf(splitChar) < 0)
      {
        throw new ArgumentException("The split character has to be included in the escaped characters!",
          "splitChar");
      }

      // Splitting happens before unescaping, so escaped separators survive the split and only
      // become plain characters afterwards.
      string[] splitStrings = SplitEscapedString(escapedString, splitChar, escapeChar);

      for (int i = 0; i < splitStrings.Length; i++)
      {
        splitStrings[i] = UnescapeString(splitStrings[i], escapeChar, escapedChars, aliasChars);
      }

      return splitStrings;
    }

    public static string[] SplitEscapedString(string escapedString, char splitChar, char escapeChar)
    {
      StringStack stringList = new StringStack();

      if (!string.IsNullOrEmpty(escapedString))
      {
        int startFrom = 0;
        int pos = escapedString.IndexOf(splitChar);

        while (pos >= 0)
        {
          // The run of preceding escape chars is counted. An even count, such as "\\;", means the
          // separator itself is not escaped and is split.
          int escapeCount = 0;
          // The count stops at the start of the string. With ';' and '\', a\;b;c keeps its first
          // ';' (one escape before it) and splits at the second (none), giving a\;b and c.
          while (pos - escapeCount > 0 && escapedString[pos - escapeCount - 1] == escapeChar)
          {
            escapeCount++;
          }

          if (escapeCount % 2 == 0)
          {
            stringList.Push(escapedString.Substring(startFrom, pos - startFrom));
            //must not begin with 0, even if is there, so what...
            startFrom = pos + 1;
          }

          pos = escapedString.IndexOf(splitChar, pos + 1);
        }

        // The rest after the last split is always pushed, so a trailing separator yields an empty
        // last piece: "a;" gives "a" and "". Null or empty input pushes nothing.
        stringList.Push(escapedString.Substring(startFrom, escapedString.Length - startFrom));
      }
      return stringList.ToArray();
    }

    public static string UnescapeString(string escapedString, char escapeChar, string escapedChars)
    {
      return UnescapeString(escapedString, escapeChar, escapedChars, null);
    }

    public static string UnescapeString(string escapedString, char escapeChar, string escapedChars, string aliasChars)
    {
      var stringBuilder = new StringBuilder(escapedString.Length);
      var allEscapedChars = escapedChars + escapeChar;
      string listOfChars;
      if (aliasChars == null)
      {
        listOfChars = allEscapedChars;
      }
      else
      {
        if (aliasChars.Length != escapedChars.Length)
        {
          throw new ArgumentException(
            "The length of alias characters has to be equal to " +
            "the length of escapedCharacters or null!",
            "aliasChars");
        }
        listOfChars = aliasChars + escapeChar;
      }

      // protect if no esc chars exist
      if (escapedString.Length > 0)
      {
        int copyStartPos = 0;
        int pos = escapedString.IndexOf(escapeChar);

        while (pos >= 0)
        {
          stringBuilder.Append(escapedString.Substring(copyStartPos, pos - copyStartPos));

          bool valid = false;
          // there is something to append
          if (pos < escapedString.Length - 1)
          {
            // The character after the escape is looked up among the written forms (aliases if
            // given), matching what EscapeString produces.
            int i = listOfChars.IndexOf(escapedString[pos + 1]);
            if (i >= 0)
            {
              // The index found among the written forms selects the real character at the same
              // index, so with alias "s" for ';', the pair \s turns back into ';'.
              stringBuilder.Append(allEscapedChars[i]);
              valid = true;
            }
          }

          if (!valid)
          {
            // An escape character at the very end of the string, or one followed by a character
            // not in the list, throws with its position; for example, a\x fails at position 1.
            throw new Exception("Unknown escape sequence at position " +
                                pos.ToString(CultureInfo.InvariantCulture) + " in string.");
          }

          // Scanning resumes after the two-character pair, so an escaped escape such as \\ is not
          // read as the start of another sequence.
          copyStartPos = pos + 2;
          pos = escapedString.IndexOf(escapeChar, copyStartPos);
        }
        stringBuilder.Append(escapedString.Substring(copyStartPos, escapedString.Length - copyStartPos));
      }

      return stringBuilder.ToString();
    }

    public static string EscapeAndJoinStrings(string[] strings, char splitChar,
      char escapeChar, string charsToEscape)
    {
      return EscapeAndJoinStrings(strings, splitChar, escapeChar, charsToEscape, null);
    }

    public static string EscapeAndJoinStrings(string[] strings, char splitChar,
      char escapeChar, string charsToEscape, string aliasChars)
    {
      if (charsToEscape.IndexOf(splitChar) < 0)
      {
        throw new ArgumentException(
          "The split character has to be included in the characters to escape!",
          "splitChar");
      }

      var escapedStrings = new string[strings.Length];

      for (int i = 0; i < strings.Length; i++)
      {
        escapedStrings[i] = EscapeString(strings[i], escapeChar, charsToEscape, aliasChars);
      }

      // Fields are joined with one split character between each pair, and an empty array gives an
      // empty string.
      return string.Join(new string(splitChar, 1), escapedStrings);
    }

    public static string EscapeString(string unescapedString, char escapeChar, string charsToEscape)
    {
      return EscapeString(unescapedString, escapeChar, charsToEscape, null);
    }

    public static string EscapeString(string unescapedString, char escapeChar, string charsToEscape, string aliasChars)
    {
      var stringBuilder = new StringBuilder(unescapedString.Length);
      // The escape character is appended last to both lookup lists, so it is always escaped as
      // itself. With escaped characters ";" and alias "s", ';' is written as \s and '\' as \\.
      var allEscapedChars = charsToEscape + escapeChar;
      string listOfChars;
      if (aliasChars == null)
      {
        listOfChars = allEscapedChars;
      }
      else
      {
        if (aliasChars.Length != charsToEscape.Length)
        {
          throw new ArgumentException(
            "The length of alias characters has to be equal to " +
            "the length of escapedCharacters or null!",
            "aliasChars");
        }
        listOfChars = aliasChars + escapeChar;
      }

      for (int i = 0; i < unescapedString.Length; i++)
      {
        var pos = allEscapedChars.IndexOf(unescapedString[i]);

        // escaped character found -- add escaped sequence to string
        if (pos >= 0)
        {
          // add escape char
          stringBuilder.Append(escapeChar);
          // add escaped char
          stringBuilder.Append(listOfChars[pos]);
        }
        else
        {
          stringBuilder.Append(unescapedString[i]);
        }
      }

      return stringBuilder.ToString();
    }

    /// <summary>
    /// Returns a hex string that is created based on the data parameter.
    /// </summary>
    /// <param name="hexFormatSpecifier">
    /// See https://msdn.microsoft.com/en-us/library/dwhawy9k(v=vs.110).aspx
    /// </param>
    public static string GetHexString(
      byte[] data,
      string separator = ", ", string hexFormatSpecifier = "x2")
    {
      // Null or empty data gives an empty string, and a null separator is treated as empty.
      if (data != null && data.Length > 0)
      {
        var stringBuilder = new StringBuilder();
        if (separator == null)
        {
          separator = "";
        }

        // Doubled braces stay literal, so the defaults build "{0:x2}, ", and the bytes 10 and 255
        // become "0a, ff" once the final separator is removed.
        var formatString = string.Format("{{0:{0}}}{1}", hexFormatSpecifier, separator);
        foreach (var b in data)
        {
          stringBuilder.AppendFormat(formatString, b);
        }

        if (separator.Length > 0)
        {
          // remove separator at end
          stringBuilder.Remove(stringBuilder.Length - separator.Length, separator.Length);
        }

        return stringBuilder.ToString();
      }
      return "";
    }
  }
}
