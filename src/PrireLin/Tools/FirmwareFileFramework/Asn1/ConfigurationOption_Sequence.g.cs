using System;
using System.Collections.Generic;
using System.Xml;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
	/// <summary>
	/// Each <see cref="Asn1ConfigurationOption"/> holds information for one configuration
	/// option.
	/// <para/>
	/// APPLICATION 16<br/>
	/// <see cref="Asn1ConfigurationOption"/> ::= SEQUENCE {<br/>
	///   name <see cref="Asn1Utf8String"/>,<br/>
	/// <br/>
	///   assignedChunks <see cref="Asn1AssignedChunks"/> OPTIONAL,<br/>
	/// <br/>
	///   optionValues <see cref="Asn1ConfigurationOptionValues"/>
	/// }
	/// </summary>
	public class Asn1ConfigurationOption : Asn1ConstructedElementBase
	{

		#region Attributes

		private Asn1Utf8String name;

		private Asn1AssignedChunks assignedChunks;

		private Asn1ConfigurationOptionValues configurationOptionValues;

		#endregion //Attributes

		#region Properties

		/// <summary>
		/// Name of the option as defined by the developer. The order of
		/// the options is important, so that the user may specify option
		/// values in the same (or deviating) order.
		/// </summary>
		public Asn1Utf8String Name
		{
			get
			{
				return name;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("Name", "Mandatory fields must not be null!");
				}
				name = value;
			}
		}

		/// <summary>
		/// An optional list of indexes of the <see cref="FirmwarePackageFileHeader.ChunkDescriptors"/>
		/// for this option.
		/// There may be only one of this option across the configuration, double
		/// definition is not allowed.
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

		/// <summary>
		/// Holds the option values for this configuration option.
		/// </summary>
		public List<Asn1ConfigurationOptionValue> Values
		{
			get
			{
				return configurationOptionValues.Items;
			}
		}

		/// <summary>
		/// Returns the corresponding option value for the defined value. If
		/// there are multiple values, then there is no guarantee which one
		/// of all option values will be returned.
		/// </summary>
		public Asn1ConfigurationOptionValue this[string value]
		{
			get
			{
				foreach (Asn1ConfigurationOptionValue option in configurationOptionValues.Items)
				{
					if (option.Value.Value == value)
					{
						return option;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Returns the corresponding option value by the specified index
		/// value.
		/// </summary>
		public Asn1ConfigurationOptionValue this[int index]
		{
			get
			{
				if (index < 0 || index >= configurationOptionValues.Items.Count)
				{
					throw new ArgumentOutOfRangeException("index");
				}

				return configurationOptionValues[index];
			}
		}
		#endregion //Properties

		#region Construction

		/// <summary>
		/// Creates an instance of this element to later be deserialized from
		/// a file.
		/// </summary>
		public Asn1ConfigurationOption() : base(DefaultRegistrationData)
		{
			name = new Asn1Utf8String();
			configurationOptionValues = new Asn1ConfigurationOptionValues();
		}

		/// <summary>
		/// Creates an instance of this element to later be deserialized from
		/// a file. This method may only be used by the framework as it must
		/// match the registration data exactly.
		/// </summary>
		public Asn1ConfigurationOption(Asn1RegistrationData regData) : base(regData)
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

		private static readonly Asn1RegistrationData NameRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 0);

		private static readonly Asn1RegistrationData AssignedChunksRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Constructed, 1);

		private static readonly Asn1RegistrationData ConfigurationOptionValuesRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Constructed, 2);

		/// <summary>
		/// Returns the data used to register this type with the generic
		/// deserialization system.
		/// </summary>
		public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Application, Asn1ContentType.Constructed, 16);

		#endregion //Constants

		#region Methods
		#region Binary Conversion

		protected override Dictionary<Asn1RegistrationData, Type> ContextTypeMapping
		{
			get
			{
				Dictionary<Asn1RegistrationData, Type> result = new Dictionary<Asn1RegistrationData, Type>();
				result.Add(NameRegData, typeof(Asn1Utf8String));
				result.Add(AssignedChunksRegData, typeof(Asn1AssignedChunks));
				result.Add(ConfigurationOptionValuesRegData, typeof(Asn1ConfigurationOptionValues));
				return result;
			}
		}

		protected override void AddChild(int childNo, Asn1Element child)
		{
			Asn1RegistrationData childRegData = child.RegistrationData;
			if (NameRegData.Equals(childRegData))
			{
				name = ValidateAddedChild<Asn1Utf8String>(child, childNo, 0, 0);
				return;
			}
			if (AssignedChunksRegData.Equals(childRegData))
			{
				assignedChunks = ValidateAddedChild<Asn1AssignedChunks>(child, childNo, 1, 1, name);
				return;
			}
			if (ConfigurationOptionValuesRegData.Equals(childRegData))
			{
				configurationOptionValues = ValidateAddedChild<Asn1ConfigurationOptionValues>(child, childNo, 1, 2, name, assignedChunks);
				return;
			}
			throw new Exception(string.Format("{0}: Invalid child element encountered! Passed: {1}", GetType(), ((null == child) ? "null" : child.GetType().ToString())));
		}

		protected override IList<Asn1Element> GetChildren()
		{
			return new Asn1Element[] { name, assignedChunks, configurationOptionValues };
		}

		protected override void SerializeData(FirmwareWriter firmwareWriter)
		{
			SerializeChildData(name, Asn1Utf8String.Empty, NameRegData, firmwareWriter);
			if ((null != assignedChunks) && (0 < assignedChunks.Items.Count))
			{
				assignedChunks.SerializeBinary(firmwareWriter, AssignedChunksRegData);
			}
			SerializeChildData(configurationOptionValues, Asn1ConfigurationOptionValues.Empty, ConfigurationOptionValuesRegData, firmwareWriter);
		}

		#endregion //Binary Conversion
		#region XML Conversion

		protected override void SerializeData(XmlNode contentNode, Version version)
		{
			name.XmlTag = "Name";
			SerializeChildData(name, Asn1Utf8String.Empty, NameRegData, contentNode, version);
			if ((null != assignedChunks) && (0 < assignedChunks.Items.Count))
			{
				assignedChunks.SerializeXml(contentNode, version, AssignedChunksRegData);
			}
			SerializeChildData(configurationOptionValues, Asn1ConfigurationOptionValues.Empty, ConfigurationOptionValuesRegData, contentNode, version);
		}

		protected override string XmlAsn1Tag
		{
			get { return "Option"; }
		}

		#endregion //XML Conversion
		#endregion //Methods

	}
}
