using System;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
	/// <summary>
	/// Type implementing the ASN1 Sequence type. It has the Universal class, the constructed content-type and the data type is 16.
	/// </summary>
	public class Asn1Sequence : Asn1ConstructedElement
	{
		/// <summary>
		/// The default <see cref="Asn1RegistrationData"/> values for this element (Universal|Constructed|Sequence)
		/// </summary>
		public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(
					Asn1Class.Universal, Asn1ContentType.Constructed, (uint)Asn1UniversalTypes.SequenceOf);

		/// <summary>
		/// Constructs a default <see cref="Asn1Sequence"/> by passing the default <see cref="Asn1RegistrationData"/> to the base class.
		/// </summary>
		public Asn1Sequence()
			: this(Asn1Sequence.DefaultRegistrationData)
		{
		}

		/// <summary>
		/// Constructs an <see cref="Asn1Sequence"/> element with the passed registration data.
		/// </summary>
		/// <param name="regData">The registration data to use</param>
		/// <exception cref="System.ArgumentException"></exception>
		public Asn1Sequence(Asn1RegistrationData regData)
			: base(regData)
		{
			// Besides the default registration, any context-specific constructed tag is accepted.
			Asn1RegistrationData defaultData = Asn1Sequence.DefaultRegistrationData;
			if(!defaultData.Equals(regData))
			{
				// A context-specific tag must remain constructed because the content is a list of
				// children.
				if(regData.Class != Asn1Class.ContextSpecific || regData.ContentType != Asn1ContentType.Constructed)
				{
					throw new ArgumentException(string.Format("Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}", defaultData, regData), "regData");
				}
			}
		}
	}
}
