using System;
using System.Collections.Generic;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
	/// <summary>
	/// <strong>Auto generated serialization class</strong>
	/// <para/>
	/// <para/>This class serializes the following XML structure:
	/// <pre>
	/// &lt;OptionValue&gt;
	///   &lt;Value&gt;<see cref="Asn1Utf8String"/>&lt;/Value&gt;
	///   <see cref="Asn1AssignedChunks">&lt;AssignedChunks&gt;</see>?
	/// &lt;/OptionValue&gt;
	/// </pre>
	/// </summary>
	public class Asn1ConfigurationOptionValue : Asn1ConstructedElementBase
	{

		#region Attributes

		private Asn1Utf8String value;

		private Asn1AssignedChunks assignedChunks;

		#endregion //Attributes

		#region Properties

		/// <summary>
		/// Defines the value as used in the option's dependandies
		/// to activate or deacitvate other options.
		/// </summary>
		public Asn1Utf8String Value
		{
			get
			{
				return value;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("Value", "Mandatory fields must not be null!");
				}
				this.value = value;
			}
		}

		/// <summary>
		/// List of chunks to be assigned to this (option, value)
		/// </summary>
		public List<Asn1UnsignedInteger> ChunkIds
		{
			get
			{
				if (assignedChunks == null)
				{
					assignedChunks = new Asn1AssignedChunks();
				}
				return assignedChunks.Items;
			}
		}
		#endregion //Properties

		#region Construction

		/// <summary>
		/// Creates an empty option value.
		/// </summary>
		public Asn1ConfigurationOptionValue() : base(DefaultRegistrationData)
		{
			value = new Asn1Utf8String();

			assignedChunks = new Asn1AssignedChunks();

		}

		/// <summary>
		/// Creates an instance of this element to later be deserialized from
		/// a file. The registration data must match exactly.
		/// </summary>
		public Asn1ConfigurationOptionValue(Asn1RegistrationData regData) : base(regData)
		{
			if (!DefaultRegistrationData.Equals(regData))
			{
				throw new ArgumentException(
					string.Format(
						"Cannot create this ASN1 element with the passed data! (Expected: {0}; Passed {1}",
						DefaultRegistrationData, regData), "regData");
			}
		}

		#endregion //Construction

		#region Constants

		private static readonly Asn1RegistrationData ValueRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 0);

		private static readonly Asn1RegistrationData AssignedChunksRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Constructed, 1);

		/// <summary>
		/// Returns the data used to register this type with the generic
		/// deserialization system.
		/// </summary>
		public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Application, Asn1ContentType.Constructed, 17);

		#endregion //Constants

		#region Methods
		#region Binary Conversion

		protected override Dictionary<Asn1RegistrationData, Type> ContextTypeMapping
		{
			get
			{
				Dictionary<Asn1RegistrationData, Type> result = new Dictionary<Asn1RegistrationData, Type>();
				result.Add(ValueRegData, typeof(Asn1Utf8String));
				result.Add(AssignedChunksRegData, typeof(Asn1AssignedChunks));
				return result;
			}
		}

		protected override void AddChild(int childNo, Asn1Element child)
		{
			Asn1RegistrationData childRegData = child.RegistrationData;
			if (ValueRegData.Equals(childRegData))
			{
				value = ValidateAddedChild<Asn1Utf8String>(child, childNo, 0, 0);
				return;
			}
			if (AssignedChunksRegData.Equals(childRegData))
			{
				assignedChunks = ValidateAddedChild<Asn1AssignedChunks>(child, childNo, 1, 1, value);
				return;
			}
			throw new Exception(string.Format("{0}: Invalid child element encountered! Passed: {1}", GetType(), ((null == child) ? "null" : child.GetType().ToString())));
		}

		protected override IList<Asn1Element> GetChildren()
		{
			return new Asn1Element[] { value, assignedChunks };
		}

		protected override void SerializeData(FirmwareWriter firmwareWriter)
		{
			SerializeChildData(value, Asn1Utf8String.Empty, ValueRegData, firmwareWriter);
			SerializeChildData(assignedChunks, Asn1AssignedChunks.Empty, AssignedChunksRegData, firmwareWriter);
		}

		#endregion //Binary Conversion
		#region XML Conversion

		protected override void SerializeData(XmlNode contentNode, Version version)
		{
			value.XmlTag = "Value";
			SerializeChildData(value, Asn1Utf8String.Empty, ValueRegData, contentNode, version);
			SerializeChildData(assignedChunks, Asn1AssignedChunks.Empty, AssignedChunksRegData, contentNode, version);
		}

		protected override string XmlAsn1Tag
		{
			get { return "OptionValue"; }
		}

		#endregion //XML Conversion
		#endregion //Methods

	}
}
