namespace PrireLin.Services.ProtocolSpecific.Profibus
{
  using System;

  using TransactionManagementService = PrireLin.Services.Application.Communication.TransactionManagementService;

  /// <summary>
  /// Response to <see cref="ProfibusWriteRequest"/>.
  /// </summary>
  [Serializable]
  public abstract class ProfibusResponse : TransactionManagementService.TransactionResponseBase
  {
    /// <summary>
    /// Creates a new instance of the <see cref="ProfibusWriteResponse"/> Request Parameters.
    /// </summary>
    /// <param name="reference">The reference of the request.</param>
    /// <param name="slot">The number of the Slot, which Shall Be Jumped to and written to.</param>
    /// <param name="index">The number of the subslot on the slot which was specified by Writing Slot Number.</param>
    protected ProfibusResponse(uint reference, byte slot, byte index) : base(reference)
    {
      // Slot and index are both bytes, limiting each to 0 through 255.
      this.Slot = slot;
      this.Index = index;
    }

    /// <summary>
    /// The Slot
    /// </summary>
    public readonly byte Slot;

    /// <summary>
    /// The Index
    /// </summary>
    public readonly byte Index;

    /// <summary>
    /// Returns a string representing the response.
    /// </summary>
    /// <returns>
    /// The string representing the response.
    /// </returns>
    public override string ToString()
    {
      return base.ToString() + " Slot: " + this.Slot + " Index: " + this.Index;
    }

    /// <summary>
    /// Hash data.
    /// </summary>
    /// <param name="customHashFields"></param>
    protected override void OnGetHashData(System.Collections.ArrayList customHashFields)
    {
      base.OnGetHashData(customHashFields);
      customHashFields.Add(this.Slot);
      customHashFields.Add(this.Index);
    }
  }

  /// <summary>
  /// Response to <see cref="ProfibusWriteRequest"/>.
  /// </summary>
  [Serializable]
  public class ProfibusWriteResponse : ProfibusResponse
  {

    /// <summary>
    /// Creates a Profibus WriteResponse
    /// </summary>
    /// <param name="reference">The Reference</param>
    /// <param name="slot">The Slot</param>
    /// <param name="index">The Index</param>
    public ProfibusWriteResponse(uint reference, byte slot, byte index) : base(reference, slot, index)
    {
    }

    /// <summary>
    /// Creates an WriteResponse from a WriteRequest containing the same reference, slot and index
    /// </summary>
    /// <param name="request">The Request</param>
    public ProfibusWriteResponse(ProfibusWriteRequest request) : this(request.Reference, request.Slot, request.Index)
    {
    }

    /// <summary>
    /// Hash data.
    /// </summary>
    /// <param name="customHashFields"></param>
    protected override void OnGetHashData(System.Collections.ArrayList customHashFields)
    {
      base.OnGetHashData(customHashFields);
      // The concrete type is added so that a write response does not hash equal to another
      // ProfibusResponse with the same reference, slot and index.
      customHashFields.Add(typeof(ProfibusWriteResponse));
    }
  }
}
