// !!!
// Generated file. DO NOT edit! Instead change template and re-generate!
// !!!
using System;  
using System.Linq;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    /// 
    /// ASN1 - Object identifier: 1.3.6.1.4.1.21848.2.1.17106
    /// 
    public class Asn1Parameterizations : Asn1SequenceOf<Asn1ParameterizationTargetId>
    {    
        #region Constants



        /// 
        /// Default registration data of this type
        /// 
        public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Application, Asn1ContentType.Constructed, 18);        



        #endregion
        #region Methods
        /// 
        /// Constructor -> Used for normal instantiation (from code or serialization automatism for sequences)
        /// 
        public Asn1Parameterizations() : base(DefaultRegistrationData) {  }
        
        /// <summary>
        /// Constructor -> Used when the type config needs to be passed AND the passed config does not need to be a mandatory one
        /// </summary>
        /// <param name="regData">Registration data (identifier etc.) for the new element</param>
        public Asn1Parameterizations(Asn1RegistrationData regData)
            : base(regData)
        {
            Asn1RegistrationData dataRequired = DefaultRegistrationData;
            if (!dataRequired.Equals(regData))
                throw new ArgumentException(String.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}", DefaultRegistrationData, regData), "regData");
        }

        /// <summary>
        /// Returns the XML Tag attribute (if not XmlTag has been set)
        /// </summary>
        protected override string XmlAsn1Tag
        {
            get { return "Parameterizations"; }
        }

        #endregion

        /// <summary>
        /// Returns the first target id that matches the passted targetId, or NULL if no item exists
        /// </summary>
        /// <param name="targetId">The target id.</param>
        /// <returns></returns>
        public Asn1ParameterizationTargetId this[string targetId]
        {
            get
            {
                foreach (Asn1ParameterizationTargetId item in this.Items)
                    if (item.TargetId.Value == targetId)
                        return item;

                return null;
            }
        }
    }
}
