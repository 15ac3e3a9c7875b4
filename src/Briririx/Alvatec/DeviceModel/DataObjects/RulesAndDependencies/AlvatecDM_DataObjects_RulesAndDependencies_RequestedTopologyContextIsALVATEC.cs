/*
 * Rules that decide whether the owning data object is shown, based on which kind of topology
 * element a string argument describes. The base class parses the string into a TopologyContext and
 * clears IsNotApplicable only when the parsed type equals the type its subclass passed in. Most
 * subclasses only pick that type. The three port variants take a second I32 argument and defer to
 * the base check only when that argument holds one specific value; otherwise they hide the object.
 */
using System;
using System.ComponentModel;

using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

using Briririx.DataTypes.ALVATECTopology;

namespace Briririx.Alvatec.DeviceModel.DataObjects.RulesAndDependencies
{
	public class ApplicableIfSelectedItemIsTopologyContext : ArgumentListeningDependencyBase
	{
		/// <summary>
		/// Starts as INVALID and is overwritten by the constructor, so every instance compares
		/// against the type its subclass chose.
		/// </summary>
		TopologyContext.ContextType _contextType = TopologyContext.ContextType.INVALID;
		/// <summary>
		/// Protected, so the target type can only be fixed through a subclass constructor.
		/// </summary>
		protected ApplicableIfSelectedItemIsTopologyContext(TopologyContext.ContextType contextType)
		{
			_contextType = contextType;
		}


		public override void PerformDbCChecks()
		{
			DbC.Require(this, Arguments.Length == 1, "ApplicableIfSelectedItemIsTopologyContext requires exactly one argument - the source object");
			DbC.Require (this, Arguments[0] is StringDataObject, "Source data object must be of type StringDataObject"); 
		}


		/// <summary>
		/// Insecure input and an unparseable selection both end with the object hidden, so no path
		/// leaves IsNotApplicable at an earlier value.
		/// </summary>
		public override void Calculate(object sender)
		{
			// The cast cannot yield null here because PerformDbCChecks requires Arguments[0] to be
			// a StringDataObject.
			StringDataObject s = Arguments[0] as StringDataObject;
			if(!s.IsInsecure)
			{
				TopologyContext tc = new TopologyContext(s.Value);
				if(tc.Type != TopologyContext.ContextType.INVALID)
				{
					// For example, in ApplicableIfSelectedItemIsPort a selection that parses as
					// Adm gives true (hidden), and one that parses as Port gives false (shown).
					DataObject.IsNotApplicable = (tc.Type != _contextType); 
				}
				else
				{
					// Wenn noch kein Element ausgewählt ist, soll die Diagnose-Seite (echter Ordner) nicht angezeigt werden
					DataObject.IsNotApplicable = true;
				}
			}
			else
				DataObject.IsNotApplicable = true;
		}
	}

	public class ApplicableIfSelectedItemIsAlvatec : ApplicableIfSelectedItemIsTopologyContext
	{
		public ApplicableIfSelectedItemIsAlvatec() : base(TopologyContext.ContextType.Alvatec)
		{
		}
	}

	public class ApplicableIfSelectedItemIsPort : ApplicableIfSelectedItemIsTopologyContext
	{
		public ApplicableIfSelectedItemIsPort() : base(TopologyContext.ContextType.Port)
		{
		}
	}

	public class ApplicableIfSelectedItemIsDiagnosticGatewayPort : ApplicableIfSelectedItemIsTopologyContext
	{
		public ApplicableIfSelectedItemIsDiagnosticGatewayPort() : base(TopologyContext.ContextType.DiagnosticPort)
		{
		}
	}

    /// <summary>
    /// Needs two arguments: the selection string and an I32 value that gates the inherited topology
    /// check.
    /// </summary>
    public class ApplicableIfSelectedItemIsPortUrl : ApplicableIfSelectedItemIsPort
    {
        public override void PerformDbCChecks()
        {
            DbC.Require(this, Arguments.Length == 2, "ApplicableIfSelectedItemIsPortUrl requires exactly one argument - the source object");
            DbC.Require(this, Arguments[0] is StringDataObject, "Source data object must be of type StringDataObject");
			DbC.Require(this, Arguments[1] is I32DataObject, "Source data object must be of type I32DataObject");
        }

        /// <summary>
        /// Returns a constant true instead of the base class's answer.
        /// </summary>
        public override bool Calculatable()
        {
            return true;
        }

        public override void Calculate(object sender)
        {
			// Non-null because PerformDbCChecks requires an I32DataObject at index 1.
			I32DataObject maxUnitIdDO = Arguments[1] as I32DataObject;
			// Only a secure value of 3 reaches the base check, which then still needs the
			// selection to parse as Port. With 2, or with an insecure value, the object stays
			// hidden whatever is selected.
			if(!maxUnitIdDO.IsInsecure  && (maxUnitIdDO.Value == 3))
				base.Calculate (sender);
			else
				DataObject.IsNotApplicable = true;
        }
    }

    public class ApplicableIfSelectedItemIsPortSerial : ApplicableIfSelectedItemIsPort
    {
        public override void PerformDbCChecks()
        {
            DbC.Require(this, Arguments.Length == 2, "ApplicableIfSelectedItemIsPortUrl requires exactly one argument - the source object");
            DbC.Require(this, Arguments[0] is StringDataObject, "Source data object must be of type StringDataObject");
			DbC.Require(this, Arguments[1] is I32DataObject, "Source data object must be of type I32DataObject");
        }

        public override bool Calculatable()
        {
            return true;
        }

        public override void Calculate(object sender)
        {
            I32DataObject maxUnitIdDO = Arguments[1] as I32DataObject;
			// Same gate as the URL variant, but it opens only for the value 2.
			if(!maxUnitIdDO.IsInsecure && (maxUnitIdDO.Value == 2))
				base.Calculate (sender);
			else
				DataObject.IsNotApplicable = true;
        }
    }

    public class ApplicableIfSelectedItemIsPortDiagnosticGateway : ApplicableIfSelectedItemIsPort
    {
        public override void PerformDbCChecks()
        {
            DbC.Require(this, Arguments.Length == 2, "ApplicableIfSelectedItemIsPortUrl requires exactly one argument - the source object");
            DbC.Require(this, Arguments[0] is StringDataObject, "Source data object must be of type StringDataObject");
            DbC.Require(this, Arguments[1] is I32DataObject, "Source data object must be of type I32DataObject");
        }

        public override bool Calculatable()
        {
            return true;
        }

        public override void Calculate(object sender)
        {
            I32DataObject maxUnitIdDO = Arguments[1] as I32DataObject;
            // Same gate again, opening only for the value 1.
            if (!maxUnitIdDO.IsInsecure && (maxUnitIdDO.Value == 1))
                base.Calculate(sender);
            else
                DataObject.IsNotApplicable = true;
        }
    }


	public class ApplicableIfSelectedItemIsAdm : ApplicableIfSelectedItemIsTopologyContext
	{
		public ApplicableIfSelectedItemIsAdm() : base(TopologyContext.ContextType.Adm)
		{
		}
	}

	public class ApplicableIfSelectedItemIsSegment : ApplicableIfSelectedItemIsTopologyContext
	{
		public ApplicableIfSelectedItemIsSegment() : base(TopologyContext.ContextType.Segment)
		{
		}
	}
}
