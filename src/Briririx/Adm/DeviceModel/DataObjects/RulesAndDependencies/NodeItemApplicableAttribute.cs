/*
 * Field attribute that declares a node item's applicability dependency. Each constructor hands the
 * base DependencyAttribute a rule type and the paths that rule depends on, and every path-taking
 * overload puts $.Capabilities first. The capabilities and the expected fieldbus type are kept
 * outside the path list, and Create copies them onto the rule the base builds.
 */
using System;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;


namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{	
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
	sealed public class NodeItemApplicableAttribute : DependencyAttribute
	{
		/// <summary>
		/// Only the fieldbus-type constructors set this; the others leave it at the enum's default
		/// value, and Create copies it onto the rule anyway.
		/// </summary>
		private readonly FieldbusTypeEnum _fieldbusType;
		private readonly AdmCapabilities _admCapabilities;

		#region All together

		/// <summary>
		/// Paths: capabilities, the applicability object such as ^.IsListEntryValid, and the
		/// fieldbus-type object such as $.Management.C_FIELDBUS_TYPE. The expected fieldbus type is
		/// passed separately.
		/// </summary>
		public NodeItemApplicableAttribute(string configuredDataObject, string fieldbusTypeDataObject, FieldbusTypeEnum fieldbusType)
			: this(AdmCapabilities.NoCapability, configuredDataObject, fieldbusTypeDataObject, fieldbusType)
		{ }
		
		public NodeItemApplicableAttribute(AdmCapabilities admCapabilities, string configuredDataObject, string fieldbusTypeDataObject, FieldbusTypeEnum fieldbusType)
			: base(typeof(NodeItemApplicableRule), new string[] { "$.Capabilities", configuredDataObject, fieldbusTypeDataObject })
		{
			_admCapabilities = admCapabilities;
			_fieldbusType = fieldbusType;
		}



		/// <summary>
		/// Same as the overloads above, with an extra reference-list path between the applicability
		/// object and the fieldbus-type path.
		/// </summary>
		public NodeItemApplicableAttribute(string configuredDataObject, string inRefListDataObject, string fieldbusTypeDataObject, FieldbusTypeEnum fieldbusType)
			: this(AdmCapabilities.NoCapability, configuredDataObject, inRefListDataObject, fieldbusTypeDataObject, fieldbusType)
		{ }
		
		public NodeItemApplicableAttribute(AdmCapabilities admCapabilities, string configuredDataObject, string inRefListDataObject, string fieldbusTypeDataObject, FieldbusTypeEnum fieldbusType)
			: base(typeof(NodeItemApplicableRule), new string[] { "$.Capabilities", configuredDataObject, inRefListDataObject, fieldbusTypeDataObject })
		{
			_admCapabilities = admCapabilities;
			_fieldbusType = fieldbusType;
		}

		#endregion All together



		#region B

		public NodeItemApplicableAttribute(string configuredDataObject)
			: this(AdmCapabilities.NoCapability, configuredDataObject)
		{ }

		public NodeItemApplicableAttribute(AdmCapabilities admCapabilities, string configuredDataObject)
			: base(typeof(NodeItemApplicableRule), new string[] { "$.Capabilities", configuredDataObject })
		{
			_admCapabilities = admCapabilities;
		}

		#endregion B
		#region A



		public NodeItemApplicableAttribute(string configuredDataObject, string inRefListDataObject)
			: this(AdmCapabilities.NoCapability, configuredDataObject, inRefListDataObject)
		{ }
		
		public NodeItemApplicableAttribute(AdmCapabilities admCapabilities, string configuredDataObject, string inRefListDataObject)
			: base(typeof(NodeItemApplicableRule), new string[] { "$.Capabilities", configuredDataObject, inRefListDataObject })
		{
			_admCapabilities = admCapabilities;
		}

		/// <summary>
		/// The fourth string goes into the path list as a further dependency, and the fieldbus type
		/// is left unset.
		/// </summary>
		public NodeItemApplicableAttribute(AdmCapabilities admCapabilities, string configuredDataObject, string inRefListDataObject, string isApplicable)
			: base(typeof(NodeItemApplicableRule), new string[] { "$.Capabilities", configuredDataObject, inRefListDataObject, isApplicable })
		{
			_admCapabilities = admCapabilities;
		}

		#endregion A
		#region MAGIC WAND



		/// <summary>
		/// Uses a different rule type, passes no dependency paths, and leaves capabilities and
		/// fieldbus type at their defaults.
		/// </summary>
		public NodeItemApplicableAttribute()
			: base(typeof(BooleanInvertedApplicableForwarderRule))
		{ }



		#endregion MAGIC WAND



		public override ConstraintAndDependencyBase Create(IAttribute dataObject, IDataObjectTreeNode tree)
		{
			ConstraintAndDependencyBase result = base.Create(dataObject, tree);

			// The created rule gets the capabilities and fieldbus type here; a result of any other
			// type is returned as built.
			NodeItemApplicableRule rule = result as NodeItemApplicableRule;
			if (rule != null)
			{
				rule.FieldbusType = _fieldbusType;
				rule.AdmCapabilities = _admCapabilities;
			}

			return result;
		}
		
	}
}
