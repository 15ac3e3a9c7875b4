/*
 * Response to a Profibus read, carrying the bytes read for a slot and index; every byte goes into
 * the hash data.
 */
using System;
using System.Collections;
using BrinoLin.Infrastructure.DesignByContract;

namespace PrireLin.Services.ProtocolSpecific.Profibus
{
  [Serializable]
  public class ProfibusReadResponse : ProfibusResponse
  {
    public readonly byte[] Data;

    public ProfibusReadResponse(uint reference, byte slot, byte index, byte[] data) : base(reference, slot, index)
    {
      DbC.RequireParameterNotNull(this, data);
      Data = data;
    }

    /// <summary>
    /// Takes reference, slot and index from the request, so the response addresses exactly what was
    /// read.
    /// </summary>
    public ProfibusReadResponse(ProfibusReadRequest request, byte[] data) : this(request.Reference, request.Slot, request.Index, data)
    {}
    
    public override string ToString()
    {
      return base.ToString() + " DataLength: " + Data.Length;
    }
    
    #region Implementation of ICalculateHash<ArrayList>

    protected override void OnGetHashData(ArrayList customHashFields)
    {
      // Base fields go first; AddRange then boxes each byte into its own field, so a 4-byte
      // payload adds four entries.
      base.OnGetHashData(customHashFields);
      
      // add all objects of field Data
      customHashFields.AddRange(Data);
    }

    #endregion
  }
}
