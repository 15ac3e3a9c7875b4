using System;
using System.Collections.Generic;

using PrireLin.Tools.FirmwareFileFramework;
using PrireLin.Tools.FirmwareFileFramework.Asn1;

namespace PrireLin.Tools.FirmwareFileFramework
{
	/// <summary>
	/// Small helper class used to resolve indirection strings.
	/// </summary>
	public class IndirectionResolver
	{
		#region Static Parts
		/// <summary>
		/// Used to check wether the passed string is in the correct syntax for an indirection identifier.
		/// </summary>
		/// <param name="value">String to check</param>
		/// <returns>true, if the string is an indirection id; otherwise false</returns>
		public static bool IsIndirectionIdentifier(string value)
		{
			// A value matching either syntax counts; Resolve relies on this to decide whether to
			// resolve again.
			return IsParameterIndirectionIdentifier(value) || IsStringsIndirectionIdentifier(value);
		}

		/// <summary>
		/// Used to check wether the passed string is in the correct syntax for a parameter indirection.
		/// </summary>
		/// <param name="value">String to check</param>
		/// <returns>true, if the string is an parameter indirection id; otherwise false</returns>
		public static bool IsParameterIndirectionIdentifier(string value)
		{
			// The length must exceed 4, so "$$$$" with an empty name is not a parameter id, while
			// "$$a$$" is.
			return (value != null && value.Length > 4 && value.StartsWith("$$") && value.EndsWith("$$"));
		}

		/// <summary>
		/// Used to check wether the passed string is in the correct syntax for a string indirection.
		/// </summary>
		/// <param name="value">String to check</param>
		/// <returns>true, if the string is an string indirection id; otherwise false</returns>
		public static bool IsStringsIndirectionIdentifier(string value)
		{
			// Only the prefix is checked, and at least one character must follow it, so "%%x"
			// qualifies but "%%" does not.
			return (value != null && value.Length > 2 && value.StartsWith("%%"));
		}

		/// <summary>
		/// Used to generate an indirection id with parameter syntax for the passed string.
		/// </summary>
		/// <param name="value">String to create indirection string for</param>
		/// <returns>The indirection string with wrapped start and end</returns>
		public static string GetParameterIndirectionIdentifier(string value)
		{
			// The result is wrapped with "$$" at both ends, so it passes
			// IsParameterIndirectionIdentifier only if value is not empty.
			return "$$" + value + "$$";
		}

		/// <summary>
		/// Used to generate an indirection id with strings chunk syntax for the passed string.
		/// </summary>
		/// <param name="value">String to create indirection string for</param>
		/// <returns>The indirection string with the prefix prepended</returns>
		public static string GetStringsIndirectionIdentifier(string value)
		{
			// The prefix alone marks a strings id, so any non-empty value gives a valid id.
			return "%%" + value;
		}
		#endregion

		#region Instance Parts

		/// <summary>
		/// Either backing source may be null; Resolve then returns ids of that kind unchanged.
		/// </summary>
		StringsChunk stringsChunk;
		IDictionary<string, string> parameterTable;

		/// <summary>
		/// Creates an indirection resolver with no backing strings chunk or parameter dictionary.
		/// </summary>
		public IndirectionResolver()
			: this(null, null)
		{
		}

		/// <summary>
		/// Creates an indirection resolver with the passed backing strings chunk and no parameter dictionary.
		/// </summary>
		/// <param name="stringsChunk">Strings chunk to use as backing strings table</param>
		public IndirectionResolver(StringsChunk stringsChunk)
			: this(stringsChunk, null)
		{
		}

		/// <summary>
		/// Creates an indirection resolver with no backing strings chunk and passed parameter table.
		/// </summary>
		/// <param name="parameterTable">Parameter dictionary to use for parameter resolution</param>
		public IndirectionResolver(IDictionary<string, string> parameterTable)
			: this(null, parameterTable)
		{
		}

		/// <summary>
		/// Creates an indirection resolver with the passed strings chunk and parameter table.
		/// </summary>
		/// <param name="stringsChunk">Strings chunk to use as backing strings table</param>
		/// <param name="parameterTable">Parameter dictionary to use for parameter resolution</param>
		public IndirectionResolver(StringsChunk stringsChunk, IDictionary<string, string> parameterTable)
		{
			this.stringsChunk = stringsChunk;
			this.parameterTable = parameterTable;
		}

		/// <summary>
		/// Gets the currently used parameter indirection table.
		/// </summary>
		public IDictionary<string, string> ParameterIndirectionTable
		{
			get
			{
				return parameterTable;
			}
		}

		/// <summary>
		/// Gets the currently used indirection strings chunk.
		/// </summary>
		public StringsChunk StringsChunk
		{
			get
			{
				return stringsChunk;
			}
		}

		/// <summary>
		/// Used to resolve the passed indirection id.
		/// </summary>
		/// <param name="indirectionId">Indirection id to resolve</param>
		/// <param name="stringIndirectionsAllowed">true to allow resolution of strings indirections, otherwise false. If passed false and indirection is of string indirections type, a <see cref="System.Exception"/> is thrown.</param>
		/// <returns>The resolved value of the indirection id</returns>
		public string Resolve(string indirectionId, bool stringIndirectionsAllowed)
		{
			string value;
			// Parameter syntax is checked first, so an id such as "$$x$$" is never treated as a
			// strings id.
			if (IsParameterIndirectionIdentifier(indirectionId))
			{
				if (parameterTable == null)
				{
					// Without a parameter table the id is returned as is, which leaves
					// placeholders in place.
					return indirectionId;
				}
				else
				{
					// The full wrapped id, including the "$$" markers, is the dictionary key.
					if (!parameterTable.TryGetValue(indirectionId, out value))
					{
						throw new Exception(string.Format("Could not find parameter '{0}' in parameter dictionary! Did you pass it?", indirectionId));
					}
				}
			}
			else if (IsStringsIndirectionIdentifier(indirectionId))
			{
				// The allowed check comes before the null-chunk check, so a forbidden strings id
				// throws even without a chunk.
				if (!stringIndirectionsAllowed)
				{
					throw new Exception(string.Format("Cannot resolve indirection '{0}' to strings chunk because it is not allowed!", indirectionId));
				}
				if (stringsChunk == null)
				{
					return indirectionId;
				}
				else
				{
					value = stringsChunk.DissolveIndirectedText(indirectionId, (int?)null);
					// An unchanged result is treated as "not found", since the lookup returns the
					// id itself when nothing matches.
					if (value == indirectionId)
					{
						throw new Exception(string.Format("Could not find indirected string '{0}' in strings chunk!", indirectionId));
					}
				}
			}
			else
			{
				throw new Exception(string.Format("Indirection Resolver called with invalid indirection id '{0}'!", indirectionId));
			}
			// Resolved values that are themselves ids are resolved again. A cycle such as "$$a$$"
			// pointing to "$$b$$" and back recurses until the stack overflows.
			if (IsIndirectionIdentifier(value))
			{
				value = Resolve(value, stringIndirectionsAllowed);
			}
			return value;
		}
		#endregion
	}
}
