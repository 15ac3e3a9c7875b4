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
	/// &lt;Parameterization&gt;
	///   &lt;TargetId&gt;<see cref="Asn1Utf8String"/>&lt;/TargetId&gt;
	///   <see cref="Asn1ParameterizationOptions">&lt;ParameterizationOptions&gt;</see>
	///   <see cref="Asn1ParameterizationInteractions">&lt;ParameterizationInteractions&gt;</see>
	/// &lt;/Parameterization&gt;
	/// </pre>
	/// </summary>
	public class Asn1ParameterizationTargetId : Asn1ConstructedElementBase
	{

		#region Attributes

		private Asn1Utf8String targetId;

		private Asn1ParameterizationOptions parameterizationOptions;

		private Asn1ParameterizationInteractions parameterizationInteractions;

		#endregion //Attributes

		#region Properties

		/// <summary>
		/// Identifies the target this parameterization applies to.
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
		/// List of all parameterizeable options for this release.
		/// Each of these may have defined minValue, maxValue or options for its
		/// selection, as well as an increment value. The data type of the option
		/// is defined within this structure.
		/// <para/>
		/// Additionally, there quite certainly exist dependencies and side effects,
		/// that can be defined using <see cref="Asn1ParameterizationInteractions"/>,
		/// or the parameterization options also support side effects and dependencies. In
		/// that case a <i>short circuit</i> must be applied to prevent infinite loops which might
		/// be created by an evil config.
		/// </summary>
		public List<Asn1ParameterizationOption> Options
		{
			get
			{
				return parameterizationOptions.Items;
			}
		}

		/// <summary>
		/// Some options might be blocked or unblocked by other options and other sitings. Those need
		/// to be defined here.
		/// </summary>
		public List<Asn1ParameterizationInteraction> Interactions
		{
			get
			{
				return parameterizationInteractions.Items;
			}
		}

		#endregion //Properties
		#region Construction

		/// <summary>
		/// Parameterization
		/// </summary>
		public Asn1ParameterizationTargetId() : base(DefaultRegistrationData)
		{
			targetId = new Asn1Utf8String();

			parameterizationOptions = new Asn1ParameterizationOptions();

			parameterizationInteractions = new Asn1ParameterizationInteractions();

		}

		/// <summary>
		/// Parameterization
		/// </summary>
		public Asn1ParameterizationTargetId(Asn1RegistrationData regData) : base(regData)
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

		private static readonly Asn1RegistrationData ParameterizationOptionsRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Constructed, 1);

		private static readonly Asn1RegistrationData ParameterizationInteractionsRegData = new Asn1RegistrationData(Asn1Class.ContextSpecific, Asn1ContentType.Constructed, 2);

		/// <summary>
		/// Returns the data used to register this type with the generic
		/// deserialization system.
		/// </summary>
		public static readonly Asn1RegistrationData DefaultRegistrationData = new Asn1RegistrationData(Asn1Class.Application, Asn1ContentType.Constructed, 19);

		#endregion //Constants

		#region Methods
		#region Binary Conversion

		protected override Dictionary<Asn1RegistrationData, Type> ContextTypeMapping
		{
			get
			{
				Dictionary<Asn1RegistrationData, Type> result = new Dictionary<Asn1RegistrationData, Type>();
				result.Add(TargetIdRegData, typeof(Asn1Utf8String));
				result.Add(ParameterizationOptionsRegData, typeof(Asn1ParameterizationOptions));
				result.Add(ParameterizationInteractionsRegData, typeof(Asn1ParameterizationInteractions));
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
			if (ParameterizationOptionsRegData.Equals(childRegData))
			{
				parameterizationOptions = ValidateAddedChild<Asn1ParameterizationOptions>(child, childNo, 1, 1, targetId);
				return;
			}
			if (ParameterizationInteractionsRegData.Equals(childRegData))
			{
				parameterizationInteractions = ValidateAddedChild<Asn1ParameterizationInteractions>(child, childNo, 2, 2, targetId, parameterizationOptions);
				return;
			}
			throw new Exception(string.Format("{0}: Invalid child element encountered! Passed: {1}", GetType(), ((null == child) ? "null" : child.GetType().ToString())));
		}

		protected override IList<Asn1Element> GetChildren()
		{
			return new Asn1Element[] { targetId, parameterizationOptions, parameterizationInteractions };
		}

		protected override void SerializeData(FirmwareWriter firmwareWriter)
		{
			SerializeChildData(targetId, Asn1Utf8String.Empty, TargetIdRegData, firmwareWriter);
			SerializeChildData(parameterizationOptions, Asn1ParameterizationOptions.Empty, ParameterizationOptionsRegData, firmwareWriter);
			SerializeChildData(parameterizationInteractions, Asn1ParameterizationInteractions.Empty, ParameterizationInteractionsRegData, firmwareWriter);
		}

		#endregion //Binary Conversion
		#region XML Conversion

		protected override void SerializeData(XmlNode contentNode, Version version)
		{
			targetId.XmlTag = "TargetId";
			SerializeChildData(targetId, Asn1Utf8String.Empty, TargetIdRegData, contentNode, version);
			SerializeChildData(parameterizationOptions, Asn1ParameterizationOptions.Empty, ParameterizationOptionsRegData, contentNode, version);
			SerializeChildData(parameterizationInteractions, Asn1ParameterizationInteractions.Empty, ParameterizationInteractionsRegData, contentNode, version);
		}

		protected override Exception Validate()
		{
			if (targetId == null)
			{
				return new Asn1ValidationException(this, "Manadatory targetId parameter is null!", null);
			}
			if (parameterizationOptions == null)
			{
				return new Asn1ValidationException(this, "Manadatory parameterizationOptions parameter is null!", null);
			}
			if (parameterizationInteractions == null)
			{
				return new Asn1ValidationException(this, "Manadatory parameterizationInteractions parameter is null!", null);
			}
			if (string.IsNullOrEmpty(targetId.Value))
			{
				return new Asn1ValidationException(this, "targetId must not be null and empty!", null);
			}
			return null;
		}

		protected override string XmlAsn1Tag
		{
			get { return "Parameterization"; }
		}

		#endregion //XML Conversion
		#endregion //Methods

	}
}
