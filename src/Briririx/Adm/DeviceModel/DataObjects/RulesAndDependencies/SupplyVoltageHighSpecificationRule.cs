/*
 * Sets a supply-voltage high specification to 35.0, or to 32.0 when any applicable module-type
 * argument holds 0x01 or 0xFF. Argument 0 is the board type and argument 1 is the board
 * redundancy. The remaining arguments are module-type entries, which may be null. Calculatable
 * decides, from the redundancy setting and insecure flags, whether Calculate may run.
 */
using Briririx.DataTypes;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies {
	public class SupplyVoltageHighSpecificationRule : ArgumentListeningDependencyBase {
		public override void PerformDbCChecks() {

			// The argument list is two board arguments followed by A/B module pairs, hence the
			// even count.
			DbC.Require(this, (Arguments.Length % 2 == 0), "SupplyVoltageHighSpecificationRule requires an even count of arguments: C_BOARD_RED + C_BOARD_TYPE and a variable number of C_H1_MODULE_TYPE_A/B pairs (one for each segment)");
			DbC.Require(this, Arguments[0] is BoardTypeDataObject, "argument shall be from type BoardTypeDataObject");
			DbC.Require(this, Arguments[1] is BoardRedDataObject, "argument shall be from type BoardRedDataObject");

			for (int index = 2; index < Arguments.Length; index++) {
				
				// Null module entries are allowed and are skipped here and in both methods below.
				if (Arguments[index] != null)
					DbC.Require(this, Arguments[index] is EnumerationDataObject, "argument shall be from type ModuleTypeDataObject");
			}

			DbC.Require(this, DataObject.Writable, "Destination data object must be writeable");
		}
		public override bool Calculatable() {
			// A redundant USB-modem board is always calculatable, even when its arguments are
			// insecure.
			if ((((BoardTypeDataObject)(Arguments[0])).Value == BoardTypeEnumList.BoardTypeEnum.H_HART_USB_MODEM) &&
				(((BoardRedDataObject)Arguments[1]).Value == BoardRedEnumList.BoardRedEnum.RED)) {
					return true;
			}
			if (((BoardRedDataObject)Arguments[1]).Value == BoardRedEnumList.BoardRedEnum.RED) {
				bool result = ((IDataObjectState)Arguments[0]).IsInsecure || ((IDataObjectState)Arguments[1]).IsInsecure;

				// Every module argument of each pair affects insecurity; null entries are
				// skipped.
				for (int index = 2; index < Arguments.Length; index++) {
					if (Arguments[index] != null)
						result |= ((IDataObjectState)Arguments[index]).IsInsecure;
				}
				return !result;
			}
			// Non-redundant boards fall back to the base rule.
			return base.Calculatable(); 
		}

		public override void Calculate(object sender) {
			// Stays true unless an applicable, non-null module holds 0x01 or 0xFF. For example,
			// modules 0x00 and 0x02 give 35.0, while one 0xFF gives 32.0.
			bool allModulesHaveValue0orFF = true;

			// Every module argument is inspected, as in Calculatable;
			// non-applicable and null entries are ignored.
			for (int index = 2; index < Arguments.Length; index++) {
				// if at least one of the applicable argument elements is 0x01 or 0xFF use default value instead
				if ((Arguments[index] != null) && ((IDataObjectStateWritable)Arguments[index]).IsApplicable &&
				    ((((EnumerationDataObject)Arguments[index] as EnumerationDataObject).Value == 0x01) ||
				     (((EnumerationDataObject)Arguments[index] as EnumerationDataObject).Value == 0xFF))) {
					allModulesHaveValue0orFF = false;
					// A single match already decides the result.
					break;
				}
			}

			if (allModulesHaveValue0orFF) 
				// set DISP voltage high specification value exeptionaly
				DataObject.VariantValue = new DoubleValue(35.0);
			else 
				DataObject.VariantValue = new DoubleValue(32.0);
		}
	}
}
