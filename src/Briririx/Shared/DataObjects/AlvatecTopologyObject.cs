/*
 * Wraps an ALVATEC topology tree (TEAlvatec) in a reference data object whose variant value is an
 * AlvatecTopologyValue. A nested template is created lazily and registers a fresh instance as its
 * "Default" attribute; StaticTemplate and GetStaticTemplate both return that one template. Value
 * reads and replaces the tree through VariantValue, while UnclonedValue reads it through
 * UnclonedVariantValue.
 */
namespace Briririx.Shared.DataObjects
{
	using Briririx.DataTypes;
	using Briririx.DataTypes.ALVATECTopology;
	using BrinoLin.BasicDataTypes;
	using BrinoLin.Infrastructure.Localization;
	using PrireLin.Frameworks.DataObjects;
	using PrireLin.Frameworks.DataObjects.Framework;

	/// <summary>
	/// Data object that holds an ALVATEC topology tree as its value.
	/// </summary>
	public class AlvatecTopologyObject : ReferenceObject
	{
		public bool OverrideContraintSatisfied;

        private class Template : DataObjectTemplate
        {
            /// <summary>
            /// Created on the first Instance call and reused by every later call.
            /// </summary>
            private static AlvatecTopologyObject.Template _instance;

            private Template() 
            {
                base.Parent = DataObjectBase.GetStaticTemplate;
                base.Name = "AlvatecTopologyObjectStaticTemplate";
                // The default is a newly constructed object, so it starts with its own new
                // TEAlvatec tree.
                base.AddAttribute("Default", new AlvatecTopologyObject());
            }

            public static DataObjectTemplate Instance()
            {
                if (_instance == null)
                {
                    _instance = new AlvatecTopologyObject.Template();
                }
                return _instance;
            }
        }

		public AlvatecTopologyObject()
		{
			// Every instance starts with a value, so the getters have an AlvatecTopologyValue to
			// cast right after construction.
			this._value = new AlvatecTopologyValue(new TEAlvatec());
		}

	    public override DataObjectTemplate StaticTemplate { get { return GetStaticTemplate; } }

		public static DataObjectTemplate GetStaticTemplate
		{
			get
			{
            	return Template.Instance();
			}
		}

		/// <summary>
		/// The getter goes through VariantValue; the setter always wraps the tree in a new
		/// AlvatecTopologyValue.
		/// </summary>
		public TEAlvatec Value
		{
	        get
	        {
				// If VariantValue holds anything other than an AlvatecTopologyValue, the as-cast
				// gives null and reading .Value then throws.
				return (this.VariantValue as AlvatecTopologyValue).Value;
	        }
	        set
	        {
				this.VariantValue = new AlvatecTopologyValue(value);
	        }
		}

		public TEAlvatec UnclonedValue
		{
			get
			{
				// The port constraints read the tree through this property when they resolve a
				// topology path.
				return (this.UnclonedVariantValue as AlvatecTopologyValue).Value;
			}
		}
	}
}
