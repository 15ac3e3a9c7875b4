/*
 * Visitor that walks a data object hierarchy and gathers every object whose context marks its
 * RefreshType as Oneshot. Descent and ascent are ignored, so the result is a flat list. That list
 * keeps growing across visits until ResetObjectList clears it.
 */
using System.Collections;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;

namespace Briririx.ZenraFen.DeviceModel.Structure.Algorithm
{
  public class CollectOneshotRefreshObjectsVisitor : IDataObjectVisitor
  {
    public IDataObjectBase[] OneshotRefreshObjects
    {
      // Returns a new array copy of the collected objects on each read.
      get { return _oneshotRefreshObjects.ToArray(typeof(IDataObjectBase)) as IDataObjectBase[]; }
    }

    public void ResetObjectList()
    {
      _oneshotRefreshObjects.Clear();
    }

    #region IDataObjectVisitor

    void IDataObjectVisitor.VisitDataObject(IDataObjectBase dataObject)
    {
      if (dataObject.Context != null)
      {
        object o;
        // Objects without a context, or with a missing or differently typed RefreshType entry, are
        // skipped.
        o = dataObject.Context["RefreshType"];

        if (o != null && o is CommunicationContext.RefreshType)
        {
          CommunicationContext.RefreshType refreshType;
          refreshType = (CommunicationContext.RefreshType)o;

          if (refreshType == CommunicationContext.RefreshType.Oneshot)
            _oneshotRefreshObjects.Add(dataObject);
        }
      }
    }

    void IDataObjectVisitor.DescendHierarchy(IDataObjectTreeNode descendingTo)
    {
    }

    void IDataObjectVisitor.AscendHierarchy(IDataObjectTreeNode ascendingFrom)
    {
    }
    #endregion

    #region Members
    private ArrayList _oneshotRefreshObjects = new ArrayList();
    #endregion
  }
}
