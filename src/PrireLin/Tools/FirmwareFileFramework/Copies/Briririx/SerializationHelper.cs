/*
 * Converts text values into numbers and byte arrays and back, and decides whether generator
 * instructions hold for a set of parameter values. All members are static and the class keeps no
 * state, so calls can be made in any order. Binary payloads go through SerializeData and
 * DeserializeData, which pick Base64, ASCII or BinHex handling and, for Base64, wrap and unwrap
 * lines of 80 characters. GeneratorInstructionsPassed reads each instruction's text, sends it by
 * its leading keyword to one of three private checkers and stops at the first failure.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework
{
    public abstract class SerializationHelper
    {
        /// <summary>
        /// The member names, compared case-insensitively, are the encoding strings the string
        /// overload of DeserializeData accepts.
        /// </summary>
        public enum DataEncoding
        {
            Base64 = 0,
            BinHex = 1,
            ASCII = 2,
        }


        #region UInt64/HEX parsing
        
        /// <summary>
        /// Overload for callers that do not need to know whether the text was hexadecimal; parsing
        /// and range rules are the same.
        /// </summary>
        public static ulong ParseUInt(string value, ulong minValue = ulong.MinValue, ulong maxValue = ulong.MaxValue, CultureInfo cultureInfo = null)
        {
            bool isHex;
            return ParseUInt(value, out isHex, minValue, maxValue, cultureInfo);
        }

        /// <summary>
        /// A leading '#' selects hexadecimal: "#1F" yields 31 with isHex true, while "31" yields 31
        /// with isHex false. Bounds are inclusive, and a null culture falls back to the invariant
        /// culture.
        /// </summary>
        public static ulong ParseUInt(string value, out bool isHex, ulong minValue = ulong.MinValue, ulong maxValue = ulong.MaxValue, CultureInfo cultureInfo = null)
        {
            ulong result;
            if (value.StartsWith("#"))
            {
                isHex = true;
                // Only the '#' is stripped; HexNumber accepts surrounding whitespace but no "0x"
                // prefix or sign, and the error message shows the digits without the '#'.
                value = value.Substring(1, value.Length - 1);
                if (!UInt64.TryParse(value, NumberStyles.HexNumber, cultureInfo == null ? CultureInfo.InvariantCulture : cultureInfo, out result))
                    throw new Exception(String.Concat("Unable to parse value '", value, "' as UInt64 Hex value!"));
            }
            else
            {
                isHex = false;

                // The decimal path allows only surrounding whitespace, so a sign, thousands
                // separator or decimal point makes the parse fail.
                if (!UInt64.TryParse(value, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, cultureInfo == null ? CultureInfo.InvariantCulture : cultureInfo, out result))
                    throw new Exception(String.Concat("Unable to parse value '", value, "' as UInt64!"));
            }

            // The range is checked after parsing, so an out-of-range value gets its own message
            // showing the parsed number and both bounds.
            if (result < minValue || result > maxValue)
                throw new Exception(String.Format("Parsed value '{0}' is outside expected range ({1}-{2})!", result, minValue, maxValue));

            return result;
        }

        /// <summary>
        /// Decimal only, with no '#' form; NumberStyles.Integer permits surrounding whitespace and
        /// a leading sign, and unparsable or out-of-range text throws as in ParseUInt.
        /// </summary>
        public static long ParseInt(string value, long minValue = Int64.MinValue, long maxValue = Int64.MaxValue, CultureInfo cultureInfo = null)
        {
            long result;
            if (!Int64.TryParse(value, NumberStyles.Integer, cultureInfo == null ? CultureInfo.InvariantCulture : cultureInfo, out result))
                throw new Exception(String.Concat("Unable to parse value '", value, "' as Int64!"));

            if (result < minValue || result > maxValue)
                throw new Exception(String.Format("Parsed value '{0}'  is outside expected range ({1}-{2})!", result, minValue, maxValue));

            return result;
        }
        #endregion UInt64/HEX parsing


        #region Xml-Wrapped Base64 conversion methods

        /// <summary>
        /// Reverses ToBase64WrappedString: spaces, tabs, CR and LF are dropped before decoding, so
        /// line breaks and indentation do not affect the bytes. Any other invalid character still
        /// makes Convert.FromBase64String throw.
        /// </summary>
        public static byte[] FromBase64WrappedString(string text)
        {
            char[] whiteSpaceCharacters = new char[] { ' ', '\r', '\n', '\t' };
            if (text.IndexOfAny(whiteSpaceCharacters) == -1)
                return Convert.FromBase64String(text); // fast pass for unwrapped Base64 data
            StringBuilder sb = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                switch (text[i])
                {
                    case '\r':
                    case '\n':
                    case '\t':
                    case ' ':
                        continue;
                }
                sb.Append(text[i]);
            }
            return Convert.FromBase64String(sb.ToString());
        }

        /// <summary>
        /// Base64 of 80 characters or fewer is returned as one line. Longer text is split into
        /// 80-character lines, each preceded by CRLF, with a final CRLF; for 200 characters the
        /// result is CRLF, 80 chars, CRLF, 80 chars, CRLF, 40 chars, CRLF.
        /// </summary>
        public static string ToBase64WrappedString(byte[] data)
        {
            string text = Convert.ToBase64String(data);
            if (text.Length <= 80)
                return text;
            StringBuilder sb = new StringBuilder(text.Length + (text.Length / 80) * 3);
            int i = 0;
            // The strict less-than leaves the last chunk, 1 to 80 characters, for the appends
            // after the loop; with exactly 160 characters the loop runs once and the tail is 80.
            for (; i < text.Length - 80; i += 80)
            {
                sb.Append("\r\n");
                sb.Append(text, i, 80);
            }
            sb.Append("\r\n");
            sb.Append(text, i, text.Length - i);
            sb.Append("\r\n");
            return sb.ToString();
        }

        /// <summary>
        /// A null encoding string means Base64; other names are matched case-insensitively against
        /// the enum, and the chosen value is returned through encoding so a caller can write the
        /// data back the same way.
        /// </summary>
        public static byte[] DeserializeData(string dataString, string encodingString, out DataEncoding encoding)
        {
            if (encodingString == null || encodingString.ToLowerInvariant() == DataEncoding.Base64.ToString().ToLowerInvariant())
                encoding = DataEncoding.Base64;
            else if (encodingString.ToLowerInvariant() == DataEncoding.ASCII.ToString().ToLowerInvariant())
                encoding = DataEncoding.ASCII;
            else if (encodingString.ToLowerInvariant() == DataEncoding.BinHex.ToString().ToLowerInvariant())
                encoding = DataEncoding.BinHex;
            else
                throw new NotSupportedException("Invalid or unknown encoding for deserialization of data!");

            return DeserializeData(dataString, encoding);
        }
        public static byte[] DeserializeData(string dataString, DataEncoding encoding)
        {
            // Null or empty text yields null rather than an empty array, and an encoding outside
            // the three handled values also leaves data null.
            if (!String.IsNullOrEmpty(dataString))
            {
                byte[] data = null;
                if (encoding == DataEncoding.Base64)
                    data = FromBase64WrappedString(dataString);
                else if (encoding == DataEncoding.ASCII)
                    data = Encoding.ASCII.GetBytes(dataString);
                else if (encoding == DataEncoding.BinHex)
                {
                    // BinHex decoding uses XmlConvert's non-public static
                    // FromBinHexString(string), looked up by reflection on each call.
                    MethodInfo m = typeof(XmlConvert).GetMethod("FromBinHexString", BindingFlags.Static | BindingFlags.NonPublic, null, new Type[] { typeof(string) }, null);
                    data = (byte[])m.Invoke(null, new object[] { dataString });
                }
                return data;
            }
            return null;
        }

        public static string SerializeData(byte[] data, DataEncoding encoding)
        {
            // Null data becomes an empty string, which DeserializeData turns back into null, so
            // null survives a round trip.
            if (data == null)
                return String.Empty;

            if (encoding == DataEncoding.Base64)
                return ToBase64WrappedString(data);
            else if (encoding == DataEncoding.ASCII)
                return Encoding.ASCII.GetString(data);
            else if (encoding == DataEncoding.BinHex)
            {
                // The matching non-public XmlConvert.ToBinHexString is looked up by name alone,
                // without a parameter type list.
                MethodInfo m = typeof(XmlConvert).GetMethod("ToBinHexString", BindingFlags.Static | BindingFlags.NonPublic);
                return (string)m.Invoke(null, new object[] { data });
            }
            throw new NotSupportedException("Invalid or unknown encoding for serialization of data!");
        }
        #endregion Xml-Wrapped Base64 conversion methods

        /// <summary>
        /// Counts the low-order bytes needed to hold the value by shifting right eight bits at a
        /// time; the do-while makes zero need one byte. Examples: 0 and 255 give 1, 256 gives 2,
        /// ulong.MaxValue gives 8.
        /// </summary>
        public static int GetMinRequiredBytes(ulong value)
        {
            int res = 0;
            do
            {
                res++;
                value >>= 8;
            } while (value != 0);
            return res;
        }
        /// <summary>
        /// Every key must be "params" after trimming and lowercasing, or an exception is thrown.
        /// Each value starts with count, contains, equals or unequals, matched case-insensitively,
        /// followed by operands, for example "count &gt;= 2" or "equals('mode','fast')". An empty
        /// instruction set passes.
        /// </summary>
        public static bool GeneratorInstructionsPassed(Dictionary<string, string> generatorInstructions, IDictionary<string, string> parameterValues)
        {
            bool passed = true;
            foreach (KeyValuePair<string, string> gi in generatorInstructions)
            {
                string giKey = gi.Key.ToLowerInvariant().Trim();
                if (giKey == "params") // check for generation parameter restrictions
                {
                    string value = gi.Value.Trim();
                    string valueLower = value.ToLowerInvariant();
                    // A null parameter dictionary counts as zero parameters for count, whereas
                    // contains, equals and unequals fail on null.
                    if (valueLower.StartsWith("count"))
                        passed = GIExecuteNumericComparison(value.Substring("count".Length), parameterValues == null ? 0 : parameterValues.Count);
                    else if (valueLower.StartsWith("contains"))
                        passed = parameterValues != null && GIExecuteContains(value.Substring("contains".Length), parameterValues.Keys);
                    else if (valueLower.StartsWith("equals"))
                        passed = parameterValues != null && GIExecuteEquals(value.Substring("equals".Length), parameterValues);
                    else if (valueLower.StartsWith("unequals"))
                        passed = parameterValues != null && GIExecuteEquals(value.Substring("unequals".Length), parameterValues, true);
                    else throw new Exception(String.Format("Unknown generator instruction operation!: {0}", value));
                }
                else throw new Exception(String.Format("Unknown generator instruction key!: {0}", giKey));

                // Stops at the first failure, so later instructions, even malformed ones, are not
                // examined.
                if (!passed)
                    break;
            }
            return passed;
        }
        /// <summary>
        /// Expects "('key','value')" with single or double quotes, the same kind at both ends of
        /// each part. Splitting on every comma means neither part may contain a comma. The key is
        /// turned into a parameter indirection identifier unless it already is one; the value
        /// comparison is ordinal and case-sensitive.
        /// </summary>
        private static bool GIExecuteEquals(string equalsString, IDictionary<string, string> parameterValues, bool inverted = false)
        {
            equalsString = equalsString.Trim();
            if (!equalsString.StartsWith("(") || !equalsString.EndsWith(")"))
                throw new Exception("Invalid generator instruction for equals instruction (missing brackets)!");

            equalsString = equalsString.Substring(1, equalsString.Length - 2);
            string[] parameters = equalsString.Split(',');
            if (parameters.Length != 2)
                throw new Exception("Invalid generator instruction for equals instruction (wrong number of arguments)!");

            string key = parameters[0].Trim();
            string value = parameters[1].Trim();

            if (!key.StartsWith("'") || !key.EndsWith("'"))
                if (!key.StartsWith("\"") || !key.EndsWith("\""))
                    throw new Exception("Invalid generator instruction for contains instruction (missing quotes for key)!");
            key = key.Substring(1, key.Length - 2);
            if (!value.StartsWith("'") || !value.EndsWith("'"))
                if (!value.StartsWith("\"") || !value.EndsWith("\""))
                    throw new Exception("Invalid generator instruction for contains instruction (missing quotes for value)!");
            value = value.Substring(1, value.Length - 2);

            if (!IndirectionResolver.IsParameterIndirectionIdentifier(key))
                key = IndirectionResolver.GetParameterIndirectionIdentifier(key);

            string parameterValue;
            // A missing key returns false before inversion, so unequals also fails when the
            // parameter is absent.
            if (!parameterValues.TryGetValue(key, out parameterValue))
                return false;
            // XOR with inverted turns equals into unequals: with mode set to "b",
            // unequals('mode','a') gives false ^ true, which is true.
            return (value == parameterValue) ^ inverted;
        }

        /// <summary>
        /// Expects "('name')" with matching single or double quotes, normalizes the name as
        /// GIExecuteEquals does and checks it against the parameter names.
        /// </summary>
        private static bool GIExecuteContains(string containsString, ICollection<string> collection)
        {
            containsString = containsString.Trim();
            if (!containsString.StartsWith("(") || !containsString.EndsWith(")"))
                throw new Exception("Invalid generator instruction for contains instruction (missing brackets)!");
            containsString = containsString.Substring(1, containsString.Length - 2);
            containsString = containsString.Trim();
            if (!containsString.StartsWith("'") || !containsString.EndsWith("'"))
                if (!containsString.StartsWith("\"") || !containsString.EndsWith("\""))
                    throw new Exception("Invalid generator instruction for contains instruction (missing quotes)!");
            string key = containsString.Substring(1, containsString.Length - 2);
            if (!IndirectionResolver.IsParameterIndirectionIdentifier(key))
                key = IndirectionResolver.GetParameterIndirectionIdentifier(key);
            return collection.Contains(key);
        }

        /// <summary>
        /// Splits the text into an operator and a trailing integer by scanning back from the end
        /// over digits and one optional minus sign. For "&gt;= 2", numStart stops at the space
        /// (index 2), moves to 3, the number is 2 and the operator "&gt;=".
        /// </summary>
        private static bool GIExecuteNumericComparison(string comparisonString, int comparisonValue)
        {
            comparisonString = comparisonString.Trim();
            int numStart;
            for (numStart = comparisonString.Length - 1; numStart >= 0 && Char.IsDigit(comparisonString[numStart]); numStart--) ;
            if (numStart >= 0 && comparisonString[numStart] == '-')
                numStart--;
            numStart++;
            // Zero means nothing precedes the number, as in "5"; a value equal to the length means
            // no digits were found, as in "==".
            if (numStart <= 0 || (numStart) >= comparisonString.Length)
                throw new Exception("Invalid generator instruction for numeric comparison!");
            var val = Int32.Parse(comparisonString.Substring(numStart));
            string @operator = comparisonString.Substring(0, numStart).Trim();
            // Only ==, =, >=, <= and != are accepted; < and > throw.
            if (@operator == "==" || @operator == "=")
                return comparisonValue == val;
            else if (@operator == ">=")
                return comparisonValue >= val;
            else if (@operator == "<=")
                return comparisonValue <= val;
            else if (@operator == "!=")
                return comparisonValue != val;
            else throw new Exception("Invalid generator instruction for numeric comparison (unknown operator)!");
        }
    }
}
