using System;
using System.Collections;

namespace PrireLin.Services.ProtocolSpecific.Profibus
{
  [Serializable]
  public class ProfibusReadRequest : ProfibusRequest
  {
    public ProfibusReadRequest(uint reference, bool mayFail, byte slot, byte index) : base(reference, mayFail, slot, index)
    {
    }

    #region Implementation of ICalculateHash<ArrayList>

    protected override void OnGetHashData(ArrayList customHashFields)
    {
      base.OnGetHashData(customHashFields);

      // In order to distinguish different instances of derived type we
      // have to add a unique object that identifies the the local data instance.
      customHashFields.Add(typeof(ProfibusReadRequest));
    }

    #endregion
  }
}
