/*
 * Field attribute that supplies a constant default for a topology field: a new TEAlvatec whose
 * revision is raised once, wrapped in an AlvatecTopologyValue and handed to the base initializer.
 */
namespace Briririx.Shared.DataObjects.Attributes
{
	using Briririx.DataTypes;
	using Briririx.DataTypes.ALVATECTopology;
	using BrinoLin.BasicDataTypes;
	using PrireLin.Frameworks.DataObjects.Framework;
	using PrireLin.DataTypes;
	using System;

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class ConstantAlvatecTopologyDefaultAttribute : ConstantDefaultInitializerAttributeBase
    {
		public ConstantAlvatecTopologyDefaultAttribute()
            : base(GetDefaultValue())
        {
        }
        
        /// <summary>
        /// Static because it is called in the base-constructor argument, before the instance
        /// exists.
        /// </summary>
        private static CoDIAValue GetDefaultValue()
        {
			TEAlvatec alvatec = new TEAlvatec();
			alvatec.IncreaseRevision();
			return new AlvatecTopologyValue(alvatec);
        }
    }
}
