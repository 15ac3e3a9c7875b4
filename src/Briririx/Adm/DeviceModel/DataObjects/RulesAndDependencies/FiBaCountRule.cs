/*
 * Sets the range and applicability of a coupler count from a coupler type value each time that
 * value changes.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using GenericType1 = PrireLin.Frameworks.DataObjects.U16DataObject;
using GenericType2 = PrireLin.Frameworks.DataObjects.EnumerationDataObject;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    public class FiBaCountRule : ExtendedListeningDependencyBase<GenericType1, GenericType2>
    {
        #region Fields

        private bool _preventRecursion = false;
        #endregion
        
        #region Implementations
        public override void Calculate(object sender)
        {
            if (_preventRecursion == false)
            {
                _preventRecursion = true;

                // Argument1's value is read as a ModularBusCouplerType. Real_IS allows a maximum
                // of 4 and Dummy a maximum of 3, and both make the count applicable.
                switch ((DataTypes.I32EnumValues.ModularBusCouplerType)this.Argument1.Value)
                {
                    case DataTypes.I32EnumValues.ModularBusCouplerType.Real_IS:
                    // IS trunk
                    
                        // Max + Not Applicable
                        this.TargetObject.Max = 4;
                        this.TargetObject.IsNotApplicable = false;
                        break;
                    case DataTypes.I32EnumValues.ModularBusCouplerType.Dummy:
                    // No trunk
                    
                        // Max + Not Applicable
                        this.TargetObject.Max = 3;
                        this.TargetObject.IsNotApplicable = false;
                        break;
                    // The Unknown type and any unlisted value reset the count to its default and
                    // mark it not applicable.
                    default:
                    case DataTypes.I32EnumValues.ModularBusCouplerType.Unknown:
                        
                        // ResetToDefault + Not Applicable
                        this.TargetObject.ResetToDefault();
                        this.TargetObject.IsNotApplicable = true;
                        break;

                }
                _preventRecursion = false;
            }
        }
        #endregion
    }
}
