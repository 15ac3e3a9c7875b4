/*
 * A constraint that passes when the data object's numeric value lies within its Min and Max
 * attributes, inclusive at both ends, and passes zero whatever the limits are. AddArguments
 * registers the two attributes, and Calculate reads them back by position. Min must therefore stay
 * first and Max second.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies
{
  using System;
  using PrireLin.Frameworks.DataObjects;
  using PrireLin.Frameworks.DataObjects.Framework;
  using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
  using CoDIA;
  using BrinoLin.BasicDataTypes;
  using BrinoLin.Infrastructure;
  using BrinoLin.Infrastructure.Localization;
  using BrinoLin.Infrastructure.Logging;
  using PrireLin;
  using PrireLin.Frameworks.BaseModules;
  using PrireLin.Frameworks.DataObjects;
  using PrireLin.Frameworks.DataObjects.Filters;
  using PrireLin.Frameworks.DataObjects.Framework;
  using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;
  using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
  using PrireLin.Services;
  using PrireLin.Services.ProtocolSpecific.FF;
  using PrireLin.Services.Units;
  
  /// <summary>
  /// Checks that the value lies between min and max; a value of zero is always accepted.
  /// </summary>
  public class MinMaxConstraintIgnoreZero : ConstraintBase
  {
    public override void AddArguments()
    {
      // can only use numeric IAttributes as arguments
      this.Arguments = new IAttribute[2] { 
        DataObject.GetAttributeDataObject("Min"),
        DataObject.GetAttributeDataObject("Max")                                  
      };
    }
    
    public override bool Calculate()
    {
      BrinoLin.BasicDataTypes.NumericType min = Arguments[0].VariantValue as BrinoLin.BasicDataTypes.NumericType;
      BrinoLin.BasicDataTypes.NumericType max = Arguments[1].VariantValue as BrinoLin.BasicDataTypes.NumericType;

      BrinoLin.BasicDataTypes.NumericType value = this.DataObject.VariantValue as BrinoLin.BasicDataTypes.NumericType;
      // Zero is recognized by comparing the boxed value's string form with "0". With Min 5 and Max
      // 10, a value of 0 passes, while 3 fails.
      if (((value.BoxedValue)).ToString()=="0")
        return true;
      
      

      // A value equal to a limit compares as 0 and is accepted, so with Min 5 and Max 10 both 5
      // and 10 pass and 11 fails.
      int minComparison = value.CompareTo(min);
      int maxComparison = value.CompareTo(max);

      if (minComparison <0)
        return false;
      if (maxComparison > 0)
        return false;

      return true;
    } 
  }
}
