/*
 * Validates PROFINET station names and turns arbitrary text into a valid one. A valid name is
 * lowercase, dot-separated labels of letters, digits and inner hyphens, each up to 63 characters,
 * at most 240 characters in total, not starting like a port name and not shaped like a dotted IPv4
 * address. GetValidNameOfStation cleans each label, encodes non-ASCII text with IDN and shortens
 * it until it fits, then fixes forbidden forms by prefixing "x-".
 */
using System;
using System.Globalization;
using System.Text;
using System.Collections.Generic;
using System.Text.RegularExpressions;
namespace PrireLin.Services.ProtocolSpecific.Profinet
{
    public static class ProfinetHelper
    {
        // This follows PROFINET IO specification 2.2/2.3, which in turn follows RFC 3696.
        private const string NameOfStationLabelRegex = "[a-z0-9](?:[a-z0-9\\-]{0,61}[a-z0-9])?";
        /// <summary>
        /// Limit on the whole name including the dots between labels.
        /// </summary>
        public const int NameOfStationMaxLength = 240;

        /// <summary>
        /// Each label is one lowercase letter or digit, or 2 to 63 characters with hyphens allowed
        /// only inside; labels are joined by single dots.
        /// </summary>
        public static readonly Regex NameOfStationRegex = new Regex(string.Format("^{0}(?:\\.{0})*$", NameOfStationLabelRegex));

        /// <summary>
        /// Matches names starting with "port-" plus three digits, followed by a dot or the end,
        /// optionally with "-" plus five digits. For example, "port-001" and "port-001-00002.x"
        /// match, but "port-0011" does not.
        /// </summary>
        public static readonly Regex NameOfStationIllegalStartRegex = new Regex("^port\\-\\d{3}(?:\\.|$|(?:\\-\\d{5}(?:\\.|$)))");

        public static readonly Regex NameOfStationIllegalValueRegex = new Regex("^\\d{1,3}\\.\\d{1,3}\\.\\d{1,3}\\.\\d{1,3}$");

        /// <summary>
        /// Null or empty input is judged by acceptEmptyValue alone; any other value must pass the
        /// length check, the shape check and both exclusion checks.
        /// </summary>
        public static bool IsValidNameOfStation(string value, bool acceptEmptyValue = true)
        {
            if (string.IsNullOrEmpty(value))
            {
                return acceptEmptyValue;
            }

            if (value.Length > NameOfStationMaxLength)
            {
                return false;
            }

            if (!NameOfStationRegex.IsMatch(value))
            {
                return false;
            }

            if (NameOfStationIllegalStartRegex.IsMatch(value))
            {
                return false;
            }

            if (NameOfStationIllegalValueRegex.IsMatch(value))
            {
                return false;
            }

            return true;
        }

        public static string GetValidNameOfStation(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                // Null and empty input are returned unchanged.
                return value;
            }

            // Step 1a: Make lowercase

            value = value.ToLowerInvariant();

            // Step 1b: Remove dot at end of each label, split into labels

            string[] labels = value.Split('.');
            List<string> nameOfStation = new List<string>();

            for (int i = 0; i < labels.Length; ++i)
            {
                // Keeps a-z, 0-9, hyphen and every character from U+0080 upward, so that non-ASCII
                // text survives for the IDN step. Other characters, such as spaces or underscores,
                // are removed.
                labels[i] = Regex.Replace(labels[i], "[^a-z0-9\\-\\u0080-\\uFFFF]", "");
                labels[i] = labels[i].Trim('-');

                IdnMapping idnMapping = new IdnMapping();
                // step 2,3 and 4:
                while (labels[i].Length > 0)
                {

                    // GetAscii returns plain ASCII labels unchanged and encodes others in
                    // Punycode. If the result exceeds 63 characters, one source character is
                    // dropped and encoding is retried; a 70-character ASCII label ends as its
                    // first 63 characters.
                    string asciiLabel = idnMapping.GetAscii(labels[i]);
                    if (asciiLabel.Length <= 63)
                    {
                        labels[i] = asciiLabel;
                        break;
                    } 
                    
                    labels[i] = labels[i].Substring(0, labels[i].Length - 1);
                    labels[i] = labels[i].TrimEnd('-');
                }


                // Labels left empty are dropped, so "a..b" becomes "a.b".
                if (labels[i].Length > 0)
                {
                    nameOfStation.Add(labels[i]);
                }
            }

            if (nameOfStation.Count > 0)
            {
                // Step 5: Handle names we cannot use

                if (NameOfStationIllegalStartRegex.IsMatch(nameOfStation[0]))
                {
                    // For example, "port-001" becomes "x-port-001", which no longer matches the
                    // illegal-start pattern.
                    nameOfStation[0] = "x-" + nameOfStation[0];
                }

                StringBuilder returnValue = new StringBuilder();

                // Step 6: Combine, remove trailing dot, ensure maximum length, handle numbers

                int index = 0;

                // A label is appended only if the text so far plus that label stays within 240
                // characters. The dot written after it is removed again at the end, and the loop
                // stops at the first label that does not fit, discarding every later label.
                for (; index < nameOfStation.Count && returnValue.Length + nameOfStation[index].Length <= NameOfStationMaxLength; ++index)
                {
                    returnValue.Append(nameOfStation[index]);
                    returnValue.Append('.');
                }

                // Remove trailing dot
                if (returnValue.Length > 0)
                {
                    returnValue.Length = returnValue.Length - 1;
                }

                // Handle numbers

                string returnValueString = returnValue.ToString();

                if (NameOfStationIllegalValueRegex.IsMatch(returnValueString))
                {
                    returnValueString = "x-" + returnValueString;
                }
                return returnValueString;
            }
            else
            {
                // Reached when every label was emptied by the cleaning steps.
                return "";
            }
        }
    }
}
