/*
 * Sets the upper node address limit from the fieldbus type held in its single argument. After the
 * contract checks confirm a U8 destination and a FieldbusTypeEnum argument, Calculate writes 255
 * when the type is FF and 126 otherwise.
 */
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using FieldbusTypeEnum=Briririx.DataTypes.FieldbusTypeEnum;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	public class NodeAddressMaxCalcDependency : ArgumentListeningDependencyBase
	{
   	public override void PerformDbCChecks()
   	{
   		DbC.Require(this, this.DataObject is U8DataObject, "This dependency can only be used on a U8DataObject");
   		DbC.Require(this, this.Arguments.Length == 1, "This dependency needs 1 argument");
   		DbC.Require(this, this.Arguments[0] is GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum>, "Argument[0] must be FieldbusTypeDataObject");
   	}

		public override void Calculate(object sender)
		{
			byte nodeAddress;
				
			// Any enum member other than FF falls to 126.
			if (((GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum>)this.Arguments[0]).Value == FieldbusTypeEnum.FF)
			{
				nodeAddress = (byte)255;
			}
			else
			{
				nodeAddress = (byte)126;
			}
		
			this.DataObject.VariantValue = new U8Value(nodeAddress);
		}
	}
}
