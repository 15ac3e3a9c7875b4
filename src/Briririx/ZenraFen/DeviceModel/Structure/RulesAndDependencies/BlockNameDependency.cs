/*
 * Turns a block's source text into a localized string. PerformDbCChecks fixes the shapes that
 * Calculate later casts to without testing again. Calculate reads the source argument and the
 * catalog parameters, builds a LocalizedString, and writes it as a new value into the target.
 * Calculatable returns true in every case.
 */
using System;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.DataTypes;

namespace Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies
{
   public class BlockNameDependency : ParameterDependencyBase
   {
      #region ParameterDependencyBase Members

      /// <summary>
      /// Calculate reads only Arguments[0] as a StringDataObject and writes to the target as a
      /// LocalizedStringDataObject, so these three checks must hold before it runs.
      /// </summary>
      public override void PerformDbCChecks()
      {
         DbC.Require(this, Arguments.Length == 1, "One dataobject is required to calculate BLOCK_TAG");
         DbC.Require(this, Arguments[0] is StringDataObject, "Source Dataobject must be from type StringDataObject");
         DbC.Require( this, DataObject is LocalizedStringDataObject, "Destination Dataobject must be from type LocalizedStringDataObject");
      }

      public override bool Calculatable()
      {
         return true;
      }

      public override void Calculate(object sender)
      {

         // AdditionalParameters needs at least five strings: the resource catalog name, file, key,
         // assembly and value name. An optional sixth names a context entry that holds an index.
         string resCatalogName = (string)AdditionalParameters[0];
         string resCatalogFile = (string)AdditionalParameters[1];
         string resCatalogKey = (string)AdditionalParameters[2];
         string assembly = (string)AdditionalParameters[3];
         string valueName = (string)AdditionalParameters[4];
         
         LocalizedString locStr;
         // An insecure source leaves the name empty instead of reading its value.
         string blockName = string.Empty;
         // Select Value
         if (!(Arguments[0] as IDataObjectState).IsInsecure)
            blockName = (Arguments[0] as StringDataObject).Value.Trim();

         // A sixth parameter is the key of a context entry on the source object. That entry must
         // be a U32Value, or the cast throws.
         if (AdditionalParameters.Length > 5)
         {
            string iaiName = (string)AdditionalParameters[5];
            // A missing key or an entry of another type makes the cast or the following .Value
            // read fail.
            U32Value index = (U32Value)((Arguments[0] as IDataObjectContext).Context[iaiName]);
            uint ix = index.Value;
            // The stored index is zero-based but passed one-based. Example: index 2 becomes 3.
            locStr = new LocalizedString(resCatalogName, resCatalogFile, resCatalogKey, assembly, valueName, blockName, ix + 1);
         }
         else
         {
            // Without an index, the string is built from the five parameters and the name alone.
            locStr = new LocalizedString(resCatalogName, resCatalogFile, resCatalogKey, assembly, valueName, blockName);
         }
         (DataObject as LocalizedStringDataObject).Value = new LocalizedStringValue(locStr);
      }

      #endregion
   }

}
