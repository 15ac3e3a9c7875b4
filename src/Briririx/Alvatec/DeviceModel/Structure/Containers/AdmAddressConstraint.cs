using System;

using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Shared.DataObjects;
using BrinoLin.Infrastructure.DesignByContract;

using Briririx.Shared.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;
using Briririx.DataTypes.ALVATECTopology;

namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
	/// <summary>
	/// Checks, if the current modbus address (ModbusAddressConstraint.DataObject) 
	/// is still valid, considering other ADM modules assigned to the same serial 
	/// port (given in argument AlvatecTopologyObject). 
	/// Must be called for two objkects:
	///		- obj 1 is the Numeric I32DataObject that represents the actually displayed address
	///		- obj 2 is the NonExtendableEnumerationDataObject that represents 
	///		the address list
	/// </summary>
	public class AdmAddressConstraint : ConstraintBase
	{
		/// <summary>
		/// Check proper setting of constraint objects
		/// </summary>
		public override void   PerformDbCChecks()
		{
			// Expects exactly two arguments: the topology first, then the string context of the
			// selected tree node.
			DbC.Require(this, Arguments.Length == 2, "PortAddressConstraint requires a AlvatecTopologyObject an a StringDataObject as parameter." );
			DbC.Require(this, Arguments[0] is AlvatecTopologyObject, "Parameter must be of type AlvatecTopologyObject.");
			DbC.Require(this, Arguments[1] is StringDataObject, "Parameter must be of type StringDataObject.");
		}

		/// <summary>
		/// Check if the address of the ADM module selected by the passed context 
		/// conflicts with other modules of the passed AlvatecTopologyObject
		/// </summary>
		public override bool Calculate()
		{
			// The constrained object must be an I32DataObject; its value is cut down to a byte
			// before the check.
			IDataObjectBase dataObject = DataObject;
			AlvatecTopologyObject alvatecTopologyObject = Arguments[0] as AlvatecTopologyObject;
			StringDataObject  context = Arguments[1] as StringDataObject;

			bool constraintSatisfied= true;

			string strContext = context.Value;

			// check no context means that there is no ADM-port selected (because the alvatec-tree shows no 
			// module nodes at all).
			if (strContext != string.Empty)
			{
				TopologyContext tc = new TopologyContext(strContext);

				// only works for ADM-modules				
				if (tc.Type == TopologyContext.ContextType.Adm)
				{
					// The topology is read without being cloned, so it must not be changed here.
					TEAlvatec AlvatecValue = alvatecTopologyObject.UnclonedValue;
					TEAdm tmpAdm = AlvatecValue.Get(tc) as TEAdm;

					// If the context does not resolve to a module, or does not refer to a module
					// at all, the object's current constraint state is kept unchanged.
					if (tmpAdm != null)
						constraintSatisfied = tmpAdm.CalcAddressConstraint((byte)(dataObject as I32DataObject ).Value);
					else 
						constraintSatisfied =  ((IDataObjectStateWritable)dataObject).AreConstraintsSatisfied;
				}
				else
					// maybe this is OIC. there are no constraints set nor needed
					constraintSatisfied =  ((IDataObjectStateWritable)dataObject).AreConstraintsSatisfied;
			}

			return constraintSatisfied;
		}
	}
}
