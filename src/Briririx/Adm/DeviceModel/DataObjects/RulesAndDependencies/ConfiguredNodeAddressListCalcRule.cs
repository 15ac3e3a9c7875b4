using System.Collections;

using BrinoLin.Infrastructure.DesignByContract;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Framework;
using System;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
  ///<summary>
  /// Rule to calculate the list of FF node addresses that are assigned to the Main Segment
  ///</summary>
  public class ConfiguredNodeAddressListCalcRule : ExtendedListeningDependencyBase
  {

    #region Implementation of ExtendedListeningDependencyBase

    /// <summary>
    /// Override this method in order to implement required dbc checks
    /// </summary>
    public override void PerformDbCChecks()
    {
      // Exactly the 32 configured node addresses that AddArguments finds under the parent
      // container.
      DbC.Require(this, Arguments.Length == 32, "No arguments needed for this rule (except the ones automatically added in AddArguments)");
      DbC.Require(this, DataObject is ByteArrayDataObject, "DataObject is incorrect: != ByteArrayDataObject");
    }

    /// <summary>
    /// Adds the source arguments of a rule.
    /// </summary>
    public override void AddArguments()
    {
      base.AddArguments();

      // Replaces whatever the base added with slots 0 to 31 of CONFIGURED_NODES_LIST, looked up by
      // path under the parent of the destination.
      Arguments = new IAttribute[32];

      for (int i = 0; i < 32; i++)
      {
        String objName = "CONFIGURED_NODES_LIST[" + i.ToString() + "].General.Address";

        IDataObjectBase nodeAddress = ((IDataObjectNavigation)((IDataObjectTreeNode)DataObject.Parent).FindDataObject(objName)) as IDataObjectBase;

        DbC.Require(this, nodeAddress != null, "Object not found: " + objName);
        DbC.Require(this, nodeAddress is ConfiguredNodeAddressRecordDataObject, "Argument object is no ConfiguredNodeAddressRecordDataObject");
        Arguments[i] = nodeAddress;
      }
    }

    /// <summary>
    /// Returns true when this object is calculatable
    /// (ie. all input values usable for calculating: they are not N/A and all data are set)
    /// </summary>
    /// <returns></returns>
    public override bool Calculatable()
    {
      return true;
    }

    /// <summary>
    /// Calculate function for calculating the list of configured node addresses
    /// </summary>
    /// <param name="sender">Sender</param>
    public override void Calculate(object sender)
    {
      // The key is the address text plus the slot index, so two slots with the same address do not
      // collide.
      SortedList nodeList = new SortedList();
      for (byte i = 0; i < 32; i++)
      {
        ConfiguredNodeAddressRecordDataObject addressRecord = Arguments[i] as ConfiguredNodeAddressRecordDataObject;
        if (addressRecord.CONFIGURED.Value)
        {
          byte address = addressRecord.ADDRESS.Value;
          // Keys are ordered as strings, not as numbers. Example: address 10 in slot 3 gives key
          // "10_3", which sorts before "9_0".
          string key = address.ToString() + "_" + i.ToString();
          nodeList.Add(key, address);
        }
      }
      // Holds only configured entries; with none configured the result is an empty array.
      byte[] configuredNodeList = new byte[nodeList.Count];
      nodeList.Values.CopyTo(configuredNodeList, 0);
      var list = (DataObject as ByteArrayDataObject);
      list.Value = configuredNodeList;
    }
    #endregion


  }
}
