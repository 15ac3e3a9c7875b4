/*
 * Provides static helpers for the firmware file code: parsing numbers from strings, turning byte
 * data into strings and back (Base64 wrapped at 80 columns, ASCII, or BinHex), counting bytes, and
 * checking generator instructions against parameter values. Parsing failures throw exceptions with
 * messages instead of returning flags. Generator instructions are checked by
 * GeneratorInstructionsPassed, which sends each "params" statement to one of the private GIExecute
 * helpers.
 */
using System;
using System.Text;
using System.Globalization;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework
{
	public abstract class SerializationHelper
	{
		public enum DataEncoding
		{
			Base64,
			BinHex,
			ASCII
		}

		public static UInt64 ParseUInt(string value, UInt64 minValue = UInt64.MinValue, UInt64 maxValue = UInt64.MaxValue, CultureInfo cultureInfo = null)
		{
			bool isHex;

			return ParseUInt(value, out isHex, minValue, maxValue, cultureInfo);
		}

		/// <summary>
		/// A leading "#" means hexadecimal: "#1F" returns 31 with isHex true. Decimal input may
		/// have surrounding whitespace but no sign. The range check runs after parsing, for both
		/// forms.
		/// </summary>
		public static UInt64 ParseUInt(string value, out bool isHex, UInt64 minValue = UInt64.MinValue, UInt64 maxValue = UInt64.MaxValue, CultureInfo cultureInfo = null)
		{
			UInt64 @uint = 0;

			if (value.StartsWith("#"))
			{
				isHex	= true;
				value	= value.Substring(1, value.Length - 1);

				if (!UInt64.TryParse(value, NumberStyles.HexNumber, cultureInfo ?? CultureInfo.InvariantCulture, out @uint))
					throw new Exception("Unable to parse value '" + value + "' as UInt64 Hex value!");
			}
			else
			{
				isHex = false;

				if (!UInt64.TryParse(value, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, cultureInfo ?? CultureInfo.InvariantCulture, out @uint))
					throw new Exception("Unable to parse value '" + value + "' as UInt64!");
			}
			
			if ((@uint < minValue) || (@uint > maxValue))
				throw new Exception(string.Format("Parsed value '{0}' is outside expected range ({1}-{2})!", @uint, minValue, maxValue));

			return @uint;
		}

		public static Int64 ParseInt(string value, Int64 minValue = Int64.MinValue, Int64 maxValue = Int64.MaxValue, CultureInfo cultureInfo = null)
		{
 			Int64 @long = 0;

			// NumberStyles.Integer allows a leading sign and surrounding whitespace; there is no
			// "#" hex form here, unlike ParseUInt.
			if (!Int64.TryParse(value, NumberStyles.Integer, cultureInfo ?? CultureInfo.InvariantCulture, out @long))
				throw new Exception("Unable to parse value '" + value + "' as Int64!");

			if ((@long < minValue) || (@long > maxValue))
				throw new Exception(string.Format("Parsed value '{0}'  is outside expected range ({1}-{2})!", @long, minValue, maxValue));

			return @long;
		}

		/// <summary>
		/// Removes spaces, tabs, CR and LF before decoding, so text wrapped by
		/// ToBase64WrappedString decodes again. Input without any of these goes straight to the
		/// decoder.
		/// </summary>
		public static byte[] FromBase64WrappedString(string text)
		{
			char[] separators = { ' ', '\t', '\r', '\n' };

			if (text.IndexOfAny(separators) == -1)
				return Convert.FromBase64String(text);

			// remove line breaks and tabs
			StringBuilder builder = new StringBuilder(text.Length);

			for (int i = 0; i < text.Length; i++)
			{
				switch (text[i])
				{
					case ' ':
					case '\t':
					case '\r':
					case '\n':
						continue;
				}

				builder.Append(text[i]);
			}

			return Convert.FromBase64String(builder.ToString());
		}

		/// <summary>
		/// Strings of up to 80 characters come back unwrapped. Longer ones put CRLF before each
		/// line and after the last one. For example, 200 characters become lines of 80, 80 and 40
		/// characters, which gives four CRLFs.
		/// </summary>
		public static string ToBase64WrappedString(byte[] data)
		{
			string base64Code = Convert.ToBase64String(data);

			const int lineWidth = 80;

			if (base64Code.Length <= lineWidth)
				return base64Code;

			StringBuilder builder = new StringBuilder(base64Code.Length + (base64Code.Length / lineWidth) * 3);
			int index = 0;

			// Stopping before the last full width keeps the final chunk non-empty: for exactly 160
			// characters the loop writes one line and the tail writes the other 80.
			for (; index < base64Code.Length - lineWidth; index += lineWidth)
			{
				builder.Append("\r\n");
				builder.Append(base64Code, index, lineWidth);
			}

			builder.Append("\r\n");
			builder.Append(base64Code, index, base64Code.Length - index);
			builder.Append("\r\n");

			return builder.ToString();
		}

		public static byte[] DeserializeData(string dataString, string encodingString, out DataEncoding encoding)
		{
			// A null encoding name falls back to Base64, and names are compared
			// case-insensitively.
			if ((encodingString == null) || (encodingString.ToLowerInvariant() == DataEncoding.Base64.ToString().ToLowerInvariant()))
				encoding = DataEncoding.Base64;
			else if (encodingString.ToLowerInvariant() == DataEncoding.ASCII.ToString().ToLowerInvariant())
				encoding = DataEncoding.ASCII;
			else if (encodingString.ToLowerInvariant() == DataEncoding.BinHex.ToString().ToLowerInvariant())
				encoding = DataEncoding.BinHex;
			else
				throw new NotSupportedException("Invalid or unknown encoding for deserialization of data!");

			return DeserializeData(dataString, encoding);
		}

		/// <summary>
		/// Returns null for null or empty input, whatever the encoding.
		/// </summary>
		public static byte[] DeserializeData(string dataString, DataEncoding encoding)
		{
			if (!string.IsNullOrEmpty(dataString))
			{
				byte[] data = null;

				switch (encoding)
				{
					case DataEncoding.Base64:
						data = FromBase64WrappedString(dataString);
						break;

					case DataEncoding.ASCII:
						data = Encoding.ASCII.GetBytes(dataString);
						break;

					case DataEncoding.BinHex:
						// The BinHex conversions call non-public XmlConvert methods through
						// reflection.
						MethodInfo method = typeof(XmlConvert).GetMethod("FromBinHexString", BindingFlags.Static | BindingFlags.NonPublic, null, new Type[] { typeof(string) },  null);
						data = (byte[])method.Invoke(null, new object[] { dataString });
						break;
				}

				return data;
			}

			return null;
		}

		public static string SerializeData(byte[] data, DataEncoding encoding)
		{
			// Null data serializes to an empty string; an empty string then deserializes to null,
			// not to an empty array.
			if (data == null)
				return "";

			switch (encoding)
			{
				case DataEncoding.Base64:
					return ToBase64WrappedString(data);

				case DataEncoding.ASCII:
					return Encoding.ASCII.GetString(data);

				case DataEncoding.BinHex:
					MethodInfo method = typeof(XmlConvert).GetMethod("ToBinHexString", BindingFlags.Static | BindingFlags.NonPublic);
					return (string)method.Invoke(null, new object[] { data });

				default:
					throw new System.NotSupportedException("Invalid or unknown encoding for serialization of data!");
			}
		}

		/// <summary>
		/// Returns at least 1, so zero needs one byte. For example, 0x1234 shifts to 0x12 and then
		/// to 0, giving 2.
		/// </summary>
		public static int GetMinRequiredBytes(UInt64 value)
		{
			int noOfBytes = 0;

			do
			{
				noOfBytes++;
				value >>= 8;
			}
			while (value != 0);

			return noOfBytes;
		}

		/// <summary>
		/// Every key must be "params" after trimming and lowercasing. Each value is a statement
		/// starting with count, contains, equals or unequals. The first failing statement ends the
		/// check, and an empty dictionary passes.
		/// </summary>
		public static bool GeneratorInstructionsPassed(Dictionary<string, string> generatorInstructions, IDictionary<string, string> parameterValues)
		{
			bool passed = true;

			foreach (KeyValuePair<string, string> giKvp in generatorInstructions)
			{
				string giOperation = giKvp.Key.ToLowerInvariant().Trim();

				if (giOperation == "params")
				{
					string statement = giKvp.Value.Trim();
					string lowerStatement = statement.ToLowerInvariant();

					// With no parameters, count compares against 0, while contains, equals and
					// unequals fail.
					if (lowerStatement.StartsWith("count"))
						passed = SerializationHelper.GIExecuteNumericComparison(statement.Substring("count".Length), (parameterValues == null) ? 0 : parameterValues.Count);
					else if (lowerStatement.StartsWith("contains"))
						passed = (parameterValues == null) ? false : SerializationHelper.GIExecuteContains(statement.Substring("contains".Length), parameterValues.Keys);
					else if (lowerStatement.StartsWith("equals"))
						passed = (parameterValues == null) ? false : SerializationHelper.GIExecuteEquals(statement.Substring("equals".Length), parameterValues);
					else if (lowerStatement.StartsWith("unequals"))
						passed = (parameterValues == null) ? false : SerializationHelper.GIExecuteEquals(statement.Substring("unequals".Length), parameterValues, true);
					else
						throw new Exception(string.Format("Unknown generator instruction operation!: {0}", statement));
				}
				else
				{
					throw new Exception(string.Format("Unknown generator instruction key!: {0}", giOperation));
				}

				if (!passed)
					break;
			}

			return passed;
		}

		/// <summary>
		/// Expects ('key','value') with single or double quotes. Splitting on commas means neither
		/// part may contain a comma. A key that is not present returns false even when inverted.
		/// </summary>
		private static bool GIExecuteEquals(string equalsString, IDictionary<string, string> parameterValues, bool inverted = false)
		{
			equalsString = equalsString.Trim();

			if (!equalsString.StartsWith("(") || !equalsString.EndsWith(")"))
				throw new Exception("Invalid generator instruction for equals instruction (missing brackets)!");

			equalsString = equalsString.Substring(1, equalsString.Length - 2);	// remove brackets

			string[] stringsToCompare = equalsString.Split(new char[] {','});

			if (stringsToCompare.Length != 2)
				throw new Exception("Invalid generator instruction for equals instruction (wrong number of arguments)!");

			string keyString	= stringsToCompare[0].Trim();
			string valueString	= stringsToCompare[1].Trim();

			if (!keyString.StartsWith("'") || !keyString.EndsWith("'"))
				if (!keyString.StartsWith("\"") || !keyString.EndsWith("\""))
					throw new Exception("Invalid generator instruction for contains instruction (missing quotes for key)!");

			keyString = keyString.Substring(1, keyString.Length - 2);	// remove quotes

			if (!valueString.StartsWith("'") || !valueString.EndsWith("'"))
				if (!valueString.StartsWith("\"") || !valueString.EndsWith("\""))
					throw new Exception("Invalid generator instruction for contains instruction (missing quotes for value)!");

			valueString = valueString.Substring(1, valueString.Length - 2);	// remove quotes

			// A bare key is turned into a parameter indirection identifier, because
			// parameterValues is keyed by those identifiers.
			if (!IndirectionResolver.IsParameterIndirectionIdentifier(keyString))
				keyString = IndirectionResolver.GetParameterIndirectionIdentifier(keyString);

			string currentValue;

			if (!parameterValues.TryGetValue(keyString, out currentValue))
				return false;

			return (valueString == currentValue) ^ inverted;
		}

		private static bool GIExecuteContains(string containsString, ICollection<string> collection)
		{
			containsString = containsString.Trim();

			if (!containsString.StartsWith("(") || !containsString.EndsWith(")"))
				throw new Exception("Invalid generator instruction for contains instruction (missing brackets)!");

			containsString = containsString.Substring(1, containsString.Length - 2);	// remove brackets
			containsString = containsString.Trim();

			if (!containsString.StartsWith("'") || !containsString.EndsWith("'"))
				if (!containsString.StartsWith("\"") || !containsString.EndsWith("\""))
					throw new Exception("Invalid generator instruction for contains instruction (missing quotes)!");

			string containedItem = containsString.Substring(1, containsString.Length - 2);

			if (!IndirectionResolver.IsParameterIndirectionIdentifier(containedItem))
				containedItem = IndirectionResolver.GetParameterIndirectionIdentifier(containedItem);

			return collection.Contains(containedItem);
		}

		/// <summary>
		/// Separates the trailing integer from the operator by scanning back over digits and one
		/// minus sign. For example, "&gt;= 2" gives value 2 and operator "&gt;=", and "==-1" gives
		/// -1 and "==". Only ==, =, &gt;=, &lt;= and != are accepted.
		/// </summary>
		private static bool GIExecuteNumericComparison(string comparisonString, int comparisonValue)
		{
			comparisonString = comparisonString.Trim();

			int operatorEnd = comparisonString.Length - 1;

			while ((operatorEnd >= 0) && (char.IsDigit(comparisonString[operatorEnd])))
				operatorEnd--;

			if ((operatorEnd >=  0) && (comparisonString[operatorEnd] == '-'))
				operatorEnd--;

			operatorEnd++;
			
			// Throws when there is no operator text or no trailing number.
			if ((operatorEnd <= 0) || (operatorEnd >= comparisonString.Length))
				throw new Exception("Invalid generator instruction for numeric comparison!");

			int operatorValue = int.Parse(comparisonString.Substring(operatorEnd));
			string operatorAsString = comparisonString.Substring(0, operatorEnd).Trim();

			if ((operatorAsString == "==") || (operatorAsString == "="))
				return (comparisonValue == operatorValue);
			else if (operatorAsString == ">=")
				return (comparisonValue >= operatorValue);
			else if (operatorAsString == "<=")
				return (comparisonValue <= operatorValue);
			else if (operatorAsString == "!=")
				return (comparisonValue != operatorValue);
			else
				throw new Exception("Invalid generator instruction for numeric comparison (unknown operator)!");
		}
	}
}
