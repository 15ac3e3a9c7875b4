/*
 * Models the sequence of common strings (application class, tag 23) as a list of Asn1CommonString
 * items with a lookup by identifier; the sequence base type handles the items, and they are
 * written to XML under the CommonStrings tag.
 */
using System;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    public class Asn1CommonStrings : Asn1SequenceOf<Asn1CommonString>
    {
        #region constants

        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Application, Asn1ContentType.Constructed, 23);

        #endregion // constants

        #region properties

        #region index operator

        /// <summary>
        /// Linear scan in list order using ordinal, case-sensitive string equality. Returns the
        /// first item whose identifier value matches, or null when none does, so a duplicate
        /// identifier after the first is never returned.
        /// </summary>
        public Asn1CommonString this[string identifier]
        {
            get
            {
                foreach (Asn1CommonString commonString in Items)
                {
                    if (commonString.Identifier.Value == identifier)
                    {
                        return commonString;
                    }
                }
                return null;
            }
        }

        #endregion // index operator

        #endregion // properties

        #region construction

        #region default constructor

        public Asn1CommonStrings()
            : base(DefaultRegistrationData)
        {
        }

        #endregion // default constructor

        #region registration data constructor

        public Asn1CommonStrings(Asn1RegistrationData regData)
            : base(regData)
        {

            // Any registration data other than application tag 23 is refused, so the sequence can
            // only be built with its own tag.
            if (!DefaultRegistrationData.Equals(regData))
                throw new ArgumentException(string.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}", DefaultRegistrationData, regData), "regData");

        }

        #endregion // registration data constructor

        #endregion // construction

        #region XmlAsn1Tag

        protected override string XmlAsn1Tag
        {
            get
            {
                return "CommonStrings";
            }
        }

        #endregion // XmlAsn1Tag

    }



}
