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
	/// &lt;Configuration&gt;
	///   &lt;TargetId&gt;<see cref="Asn1Utf8String"/>&lt;/TargetId&gt;
	///   <see cref="Asn1AssignedChunks">&lt;AssignedChunks&gt;</see>
	///   <see cref="Asn1ConfigurationOptions">&lt;ConfigurationOptions&gt;</see>?
	///   <see cref="Asn1UnsignedInteger">&lt;InformationChunkId&gt;</see>?
	///   <see cref="Asn1Utf8String">&lt;Version&gt;</see>?
	///   <see cref="Asn1Utf8String">&lt;Description&gt;</see>?
	/// &lt;/Configuration&gt;
	/// </pre>
	/// </summary>
	public class Asn1ConfigurationTargetId : Asn1ConstructedElementBase
	{

		#region Attributes

		private Asn1Utf8String targetId;

		private Asn1AssignedChunks assignedChunks;

		private Asn1ConfigurationOptions configurationOptions;

		private Asn1UnsignedInteger informationChunkId;

		private Asn1Utf8String version;

		private Asn1Utf8String description;

		#endregion //Attributes

		#region Properties

		/// <summary>
		/// Identifies the target this configuration applies to.
		/// </summary>
		public Asn1Utf8String TargetId
		{
			get
			{
				return targetId;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException ("TargetId", "Mandatory fields must not be null!");
				}
				targetId = value;
			}
		}

		/// <summary>
		/// A list of indexes of the <see cref="FirmwarePackageFileHeader.ChunkDescriptors"/>.
		/// This list must not contain duplicates, and its order is not defined.
		/// </summary>
		public List<Asn1UnsignedInteger> ChunkIds
		{
			get
			{
				return assignedChunks.Items;
			}
		}

		public List<Asn1ConfigurationOption> Options
		{
			get
			{
				if (configurationOptions == null)
				{
					configurationOptions = new Asn1ConfigurationOptions();
				}
				return configurationOptions.Items;
			}
		}

		/// <summary>
		/// Pointer to the information chunk by its index. Double definition of
		/// information chunks is not allowed.
		/// <para/>
		/// This chunk may be encrypted. In that case, the presence of a cipher
		/// will trigger the the device to request the key.
		/// <para/>
		/// If this value is not provided, then the set of <see cref="ChunkIds"/>
		/// must only contain one single element, and this chunk will be used
		/// as information chunks.
		/// <para/>
		/// Double definition is not prevented, but will be erroneous.
		/// </summary>
		public Asn1UnsignedInteger InformationChunkId
		{
			get
			{
				return informationChunkId;
			}
			set
			{
				informationChunkId = value;
			}
		}

		/// <summary>
		/// May contain the version definition of the information chunk, external chunks
		/// may define their own version. Refer to the information of the target
		/// system to retrieve version information of those chunks.
		/// </summary>
		public Asn1Utf8String Version
		{
			get
			{
				return version;
			}
			set
			{
				version = value;
				if (version != null)
				{
					version.IndirectedStringsAllowed = true;
				}
			}
		}

		/// <summary>
		/// May contain the information chunk's description. External chunks may define their
		/// own descriptions. Refer to the information of the target system to retrieve description
		/// information of those chunks.
		/// </summary>
		public Asn1Utf8String Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
				if (description != null)
				{
					description.IndirectedStringsAllowed = true;
				}
			}
		}

		/// <summary>
		/// Returns an option defined by its name, or by
		/// its index. If multiple options have the same
		/// name, then there is no guarantee which one
		/// of these the indexer will return.
		/// </summary>
		public Asn1ConfigurationOption this[string name]
		{
			get
			{
				Asn1ConfigurationOption result = null;

				if (configurationOptions != null)
				{
					foreach (Asn1ConfigurationOption option in configurationOptions.Items)
					{
						if (option.Name.Value == name)
						{
							result = option;
							break;
						}
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Returns an option defined by its name, or by
		/// its index. If multiple options have the same
		/// name, then there is no guarantee which one
		/// of these the indexer will return.
		/// </summary>
		public Asn1ConfigurationOption this[int index]
		{
			get
			{
				if (configurationOptions != null)
				{
					if (index < 0 || index >= configurationOptions.Items.Count)
					{
						throw new ArgumentOutOfRangeException("index");
					}

					return configurationOptions[index];
				}
				return null;
			}
		}
		#endregion //Properties

		#region Construction

		/// <summary>
		/// Creates an empty configuration for a target.
		/// </summary>
		public Asn1ConfigurationTargetId() : base(DefaultRegistrationData)
		{
			targetId = new Asn1Utf8String();

			assignedChunks = new Asn1AssignedChunks();

		}

		/// <summary>
		/// Creates an instance of this element to later be deserialized from
		/// a file. The registration data must match exactly.
		/// </summary>
		public Asn1ConfigurationTargetId(Asn1RegistrationData regData) : base(regData)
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

		private static readonly Asn1RegistrationData TargetIdRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 0);

		private static readonly Asn1RegistrationData AssignedChunksRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Constructed, 1);

		private static readonly Asn1RegistrationData ConfigurationOptionsRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Constructed, 2);

		private static readonly Asn1RegistrationData InformationChunkIdRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 3);

		private static readonly Asn1RegistrationData VersionRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 4);

		private static readonly Asn1RegistrationData DescriptionRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Primitive, 5);

		/// <summary>
		/// Returns the data used to register this type with the generic
		/// deserialization system.
		/// </summary>
		public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Application, Asn1ContentType.Constructed, 15);

		#endregion //Constants

		#region Methods
		#region Binary Conversion

		protected override Dictionary<Asn1RegistrationData, Type> ContextTypeMapping
		{
			get
			{
				Dictionary<Asn1RegistrationData, Type> result = new Dictionary<Asn1RegistrationData, Type>();
				result.Add(TargetIdRegData, typeof(Asn1Utf8String));
				result.Add(AssignedChunksRegData, typeof(Asn1AssignedChunks));
				result.Add(ConfigurationOptionsRegData, typeof(Asn1ConfigurationOptions));
				result.Add(InformationChunkIdRegData, typeof(Asn1UnsignedInteger));
				result.Add(VersionRegData, typeof(Asn1Utf8String));
				result.Add(DescriptionRegData, typeof(Asn1Utf8String));
				return result;
			}
		}

		protected override void AddChild(int childNo, Asn1Element child)
		{
			Asn1RegistrationData childRegData = child.RegistrationData;
			if (TargetIdRegData.Equals(childRegData))
			{
				targetId = ValidateAddedChild<Asn1Utf8String>(child, childNo, 0, 0);
				return;
			}
			if (AssignedChunksRegData.Equals(childRegData))
			{
				assignedChunks = ValidateAddedChild<Asn1AssignedChunks>(child, childNo, 1, 1, targetId);
				return;
			}
			if (ConfigurationOptionsRegData.Equals(childRegData))
			{
				configurationOptions = ValidateAddedChild<Asn1ConfigurationOptions>(child, childNo, 2, 2, targetId, assignedChunks);
				return;
			}
			if (InformationChunkIdRegData.Equals(childRegData))
			{
				informationChunkId = ValidateAddedChild<Asn1UnsignedInteger>(child, childNo, 2, 3, targetId, assignedChunks, configurationOptions);
				return;
			}
			if (VersionRegData.Equals(childRegData))
			{
				Version = ValidateAddedChild<Asn1Utf8String>(child, childNo, 2, 4, targetId, assignedChunks, configurationOptions, informationChunkId);
				return;
			}
			if (DescriptionRegData.Equals(childRegData))
			{
				Description = ValidateAddedChild<Asn1Utf8String>(child, childNo, 2, 5, targetId, assignedChunks, configurationOptions, informationChunkId, version);
				return;
			}
			throw new Exception(string.Format("{0}: Invalid child element encountered! Passed: {1}", GetType(), ((null == child) ? "null" : child.GetType().ToString())));
		}

		protected override IList<Asn1Element> GetChildren()
		{
			return new Asn1Element[] { targetId, assignedChunks, configurationOptions, informationChunkId, version, description };
		}

		protected override void SerializeData(FirmwareWriter firmwareWriter)
		{
			SerializeChildData(targetId, Asn1Utf8String.Empty, TargetIdRegData, firmwareWriter);
			SerializeChildData(assignedChunks, Asn1AssignedChunks.Empty, AssignedChunksRegData, firmwareWriter);
			if ((null != configurationOptions) && (0 < configurationOptions.Items.Count))
			{
				configurationOptions.SerializeBinary(firmwareWriter, ConfigurationOptionsRegData);
			}
			if (null != informationChunkId)
			{
				informationChunkId.SerializeBinary(firmwareWriter, InformationChunkIdRegData);
			}
			if (null != version)
			{
				version.SerializeBinary(firmwareWriter, VersionRegData);
			}
			if (null != description)
			{
				description.SerializeBinary(firmwareWriter, DescriptionRegData);
			}
		}

		#endregion //Binary Conversion
		#region XML Conversion

		protected override void SerializeData(XmlNode contentNode, Version version)
		{
			targetId.XmlTag = "TargetId";
			SerializeChildData(targetId, Asn1Utf8String.Empty, TargetIdRegData, contentNode, version);
			SerializeChildData(assignedChunks, Asn1AssignedChunks.Empty, AssignedChunksRegData, contentNode, version);
			if ((null != configurationOptions) && (0 < configurationOptions.Items.Count))
			{
				configurationOptions.SerializeXml(contentNode, version, ConfigurationOptionsRegData);
			}
			if (null != informationChunkId)
			{
				informationChunkId.XmlTag = "InformationChunkId";
				informationChunkId.SerializeXml(contentNode, version, InformationChunkIdRegData);
			}
			if (null != this.version)
			{
				this.version.XmlTag = "Version";
				this.version.SerializeXml(contentNode, version, VersionRegData);
			}
			if (null != description)
			{
				description.XmlTag = "Description";
				description.SerializeXml(contentNode, version, DescriptionRegData);
			}
		}

		protected override string XmlAsn1Tag
		{
			get { return "Configuration"; }
		}

		#endregion //XML Conversion
		#endregion //Methods

	}
}
