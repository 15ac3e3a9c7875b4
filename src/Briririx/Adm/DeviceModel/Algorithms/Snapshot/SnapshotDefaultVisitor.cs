/*
 * Visits data objects and resets each one to its default value through SetVariantValueAndFlags,
 * passing None and IgnoreQuality as the flag arguments; descending and ascending do nothing.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using BrinoLin.BasicDataTypes;

namespace Briririx.Adm.DeviceModel.Algorithms.Snapshot
{
  public class SnapshotDefaultVisitor : IDataObjectVisitor
  {
    void IDataObjectVisitor.VisitDataObject(IDataObjectBase dataObject)
    {
      // Command objects and any object named IgnoreQuality are skipped, so they keep their current
      // value.
      if (!(dataObject is CommandDataObject) && !(dataObject is DeviceModelCommandDataObject) && dataObject.Name != "IgnoreQuality")
        dataObject.SetVariantValueAndFlags(dataObject.DefaultValue, EDataObjectFlags.None, EDataObjectFlags.IgnoreQuality);
    }

    void IDataObjectVisitor.DescendHierarchy(IDataObjectTreeNode descendingTo)
    {
    }

    void IDataObjectVisitor.AscendHierarchy(IDataObjectTreeNode ascendingFrom)
    {
    }
  }
}
