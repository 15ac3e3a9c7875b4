using System;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
	/// <summary>
	/// Type implementing the ASN1 Set type. It has the Universal class, the constructed content-type and the data type is 17.
	/// </summary>
	public class Asn1Set : Asn1ConstructedElement
	{
		/// <summary>
		/// The default <see cref="Asn1RegistrationData"/> values for this element (Universal|Constructed|Set)
		/// </summary>
		public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(
					Asn1Class.Universal, Asn1ContentType.Constructed, (uint)Asn1UniversalTypes.SetOf);

		/// <summary>
		/// Constructs a default <see cref="Asn1Set"/> by passing the default <see cref="Asn1RegistrationData"/> to the base class.
		/// </summary>
		public Asn1Set()
			: this(Asn1Set.DefaultRegistrationData)
		{
		}

		/// <summary>
		/// Constructs an <see cref="Asn1Set"/> element with the passed registration data.
		/// </summary>
		/// <param name="regData">The registration data to use</param>
		/// <exception cref="System.ArgumentException"></exception>
		public Asn1Set(Asn1RegistrationData regData)
			: base(regData)
		{
			// Besides the default registration, any context-specific constructed tag is accepted,
			// so a set can carry an implicit tag number.
			Asn1RegistrationData defaultData = Asn1Set.DefaultRegistrationData;
			if (!defaultData.Equals(regData))
			{
				// A context-specific tag must remain constructed because the content is a list of
				// children.
				if (regData.Class != Asn1Class.ContextSpecific || regData.ContentType != Asn1ContentType.Constructed)
				{
					throw new ArgumentException(string.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}", defaultData, regData), "regData");
				}
			}
		}
	}
}
