using System;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// Summary description for OsciTriggerLevelMinMaxConstraint.
	/// </summary>
	public class OsciTriggerLevelMinMaxConstraint : MinMaxConstraint
	{
		/// <summary>
		/// Two arguments come from the base constraint and the third is the oscilloscope mode flag.
		/// </summary>
		public override void PerformDbCChecks()
		{
			DbC.Require(this, this.Arguments.Length == 3, "Exactly three arguments expected!");
			DbC.Require( this, this.Arguments[2] is BooleanDataObject, "Argument has to be a BooleanDataObject" );
		}
		public override void AddArguments()
		{
			// Base arguments are placed first and the mode flag goes last, giving it index 2.
			IAttribute[] firstArguments = this.Arguments;
			base.AddArguments ();
			IAttribute[] newArguments = this.Arguments;
			// Create new arrays
			this.Arguments = new IAttribute[firstArguments.Length+newArguments.Length];
			// store them in the correct order
			newArguments.CopyTo ((Array)this.Arguments, 0);
			firstArguments.CopyTo ((Array)this.Arguments, newArguments.Length);
		}
		public override bool Calculate()
		{
			// osci in single mode ?
			if( !((BooleanDataObject)this.Arguments[2]).Value )
				// osci is used for debugging
				return true;
			return base.Calculate();
		}
	}
}
