/*
 * Turns indirection identifiers into text. "$$name$$" identifiers are looked up in a parameter
 * dictionary and "%%name" identifiers in a strings chunk. A result that is again an identifier is
 * resolved in turn. Either source may be absent, and identifiers of that kind then come back
 * unchanged.
 */
namespace PrireLin.Tools.FirmwareFileFramework {
    using System;
    using System.Collections.Generic;


    public class IndirectionResolver {

        public static bool IsIndirectionIdentifier(string value) { return IsParameterIndirectionIdentifier(value) || IsStringsIndirectionIdentifier(value); }

        /// <summary>
        /// Needs at least one character between the markers, so "$$$$" is not an identifier but
        /// "$$a$$" is. Resolve looks up the full marked form as the dictionary key.
        /// </summary>
        public static bool IsParameterIndirectionIdentifier(string value) { return value != null && value.Length > 4 && value.StartsWith("$$") && value.EndsWith("$$"); }

        /// <summary>
        /// Only the prefix is checked, so "%%a" qualifies but "%%" alone does not.
        /// </summary>
        public static bool IsStringsIndirectionIdentifier(string value) { return value != null && value.Length > 2 && value.StartsWith("%%"); }


        public static string GetParameterIndirectionIdentifier(string value) { return "$$" + value + "$$"; }

        public static string GetStringsIndirectionIdentifier(string value) { return "%%" + value; }


        private StringsChunk stringsChunk;
        private IDictionary<string, string> parameterTable;


        public IndirectionResolver() : this(null, null) { }

        public IndirectionResolver(StringsChunk stringsChunk) : this(stringsChunk, null) { }

        public IndirectionResolver(IDictionary<string, string> parameterTable) : this(null, parameterTable) { }

        public IndirectionResolver(StringsChunk stringsChunk, IDictionary<string, string> parameterTable) {
            this.stringsChunk = stringsChunk;
            this.parameterTable = parameterTable;
        }


        public IDictionary<string, string> ParameterIndirectionTable {
            get {
                return this.parameterTable;
            }
        }


        public StringsChunk StringsChunk {
            get {
                return this.stringsChunk;
            }
        }


        public string Resolve(string indirectionId, bool stringIndirectionsAllowed) {
            string res;
            if (IsParameterIndirectionIdentifier(indirectionId)) {
                // With no dictionary the identifier is returned as it stands; with a dictionary, a
                // missing key throws.
                if (this.parameterTable == null) return indirectionId;
                else if (!this.parameterTable.TryGetValue(indirectionId, out res)) throw new Exception(string.Format("Could not find parameter '{0}' in parameter dictionary! Did you pass it?", indirectionId));
            }

            else if (IsStringsIndirectionIdentifier(indirectionId)) {
                // This check comes before the null-chunk check, so a disallowed strings identifier
                // throws even when no chunk is set.
                if (!stringIndirectionsAllowed) throw new Exception(string.Format("Cannot resolve indirection '{0}' to strings chunk because it is not allowed!", indirectionId));
                if (this.stringsChunk == null) return indirectionId;
                else if ((res = this.stringsChunk.DissolveIndirectedText(indirectionId)) == indirectionId) throw new Exception(string.Format("Could not find indirected string '{0}' in strings chunk!", indirectionId));
            }

            else throw new Exception(string.Format("Indirection Resolver called with invalid indirection id '{0}'!", indirectionId));

            // Chains are followed: if "$$A$$" maps to "%%B", then "%%B" is looked up in the
            // strings chunk, under the same allow flag.
            if (IsIndirectionIdentifier(res)) res = this.Resolve(res, stringIndirectionsAllowed);
            return res;
        }
    }
}
