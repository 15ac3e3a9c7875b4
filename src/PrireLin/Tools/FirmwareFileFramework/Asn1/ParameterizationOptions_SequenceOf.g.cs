namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
	/// <summary>
	/// <strong>Auto generated serialization class</strong>
	/// <para/>
	/// <para/>This class serializes the following XML structure:
	/// <pre>
	/// &lt;/*XmlTag*/&gt;
	///   [<see cref="Asn1ParameterizationOption"/>]
	/// &lt;//*XmlTag*/&gt;
	/// </pre>
	/// </summary>
	internal class Asn1ParameterizationOptions : Asn1SequenceOf<Asn1ParameterizationOption>
	{

		#region Constants

		/// <summary>
		/// A default, empty instance of type <see cref="Asn1ParameterizationOptions"/>.
		/// </summary>
		public static readonly Asn1ParameterizationOptions Empty = new Asn1ParameterizationOptions();

		#endregion //Constants

		#region Construction

		/// <summary>
		/// Must create an instance of this type using this constructor to guarantee
		/// this type is the correct class.
		/// </summary>
		public Asn1ParameterizationOptions() : this(new Asn1RegistrationData(Asn1Class.Private, Asn1ContentType.Constructed, 0))
		{
		}

		/// <summary>
		/// Allows to create an instance of this type with non-default registration data.
		/// </summary>
		public Asn1ParameterizationOptions(Asn1RegistrationData regData) : base(regData)
		{
		}

		#endregion //Construction

		#region Methods
		#region XML Conversion

		protected override string XmlAsn1Tag
		{
			get { return "Options"; }
		}

		#endregion //XML Conversion
		#endregion //Methods

	}
}
