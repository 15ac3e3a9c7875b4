using System;


namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
	public class Asn1Parameterizations : Asn1SequenceOf<Asn1ParameterizationTargetId>
	{

		#region Constants

		/// <summary>
		/// Registration data for parameterizations.
		/// </summary>
		public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Application, Asn1ContentType.Constructed, 18);

		#endregion // Constants

		#region Construction

		/// <summary>
		/// Must create an instance of this type using this constructor to guarantee
		/// this type is the correct class.
		/// </summary>
		public Asn1Parameterizations() : base(DefaultRegistrationData)
		{
		}

		/// <summary>
		/// Allows to create an instance of this type with non-default registration data.
		/// </summary>
		public Asn1Parameterizations(Asn1RegistrationData regData) : base(regData)
		{
			if (!DefaultRegistrationData.Equals(regData))
			{
				throw new ArgumentException(
					string.Format(
						"Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}",
						DefaultRegistrationData, regData), "regData");
			}
		}

		#endregion // Construction

		#region Methods
		#region Accessors

		/// <summary>
		/// Returns all the parameterization for a given target id.
		/// </summary>
		public Asn1ParameterizationTargetId this[string targetId]
		{
			get
			{
				foreach (Asn1ParameterizationTargetId ptargetId in Items)
				{
					if (ptargetId.TargetId.Value == targetId)
					{
						return ptargetId;
					}
				}
				return null;
			}
		}

		#endregion // Accessors
		#region XML Conversion

		protected override string XmlAsn1Tag
		{
			get { return "Parameterizations"; }
		}

		#endregion // XML Conversion
		#endregion // Methods

	}
}
