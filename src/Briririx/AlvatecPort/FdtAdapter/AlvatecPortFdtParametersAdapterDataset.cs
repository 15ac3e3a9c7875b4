using System;
using BrinoLin.Frameworks.BasicDataObjects;
using PrireLin.Frameworks.DataObjects;
using Briririx.Services.Application.Topology;
using Briririx.Shared.FdtTopologyAdapter;

namespace Briririx.AlvatecPort.FdtAdapter
{
  public class AlvatecPortFdtParametersAdapterDataset : BasicDataObjectContainerBase
  {
    /// <summary>
    /// TAG of device
    /// </summary>
    [Persistent]
    [StringDefault("PORT001")]
    public StringDataObject Tag;

    /// <summary>
    /// COM-Port the port talks to. Note that this is a string.
    /// </summary>
    [StringDefault("fdsh://")]
    [Persistent]
    public StringDataObject ComPort;

    /// <summary>
    /// SystemTag of used system 
    /// </summary>
    [Persistent]
    public StringDataObject SystemTag;

    public Uuid2DtmReferenceContainer Uuid2DtmReferences;

    /// <summary>
    /// UUID of AlvatecPort FdtAdapter
    /// </summary>
    [Persistent]
    [StringDefault("00000000-0000-0000-0000-000000000000")]
    public StringDataObject Uuid;

    /// <summary>
    /// Used channel
    /// </summary>
    [Persistent]
    public StringDataObject ChannelTag;

    /// <summary>
    /// Uuid must hold a valid GUID string. The default all-zero string parses, but a malformed
    /// value makes the Guid constructor throw.
    /// </summary>
    public FcdPortParameters CreateFcdPortParameters()
    {
      FcdPortParameters parameters = new FcdPortParameters(new Guid(Uuid.Value), Tag.Value, ComPort.Value);
      return parameters;
    }

    /// <summary>
    /// SetFromFcdPortParameters is the inverse of CreateFcdPortParameters: the tag, the UUID and
    /// the address map onto Tag, Uuid and ComPort.
    /// </summary>
    public void SetFromFcdPortParameters(FcdPortParameters portParams)
    {
      Tag.Value = portParams.Tag;
      Uuid.Value = portParams.Uuid.ToString();
      ComPort.Value = portParams.Address;
    }
  }
}
