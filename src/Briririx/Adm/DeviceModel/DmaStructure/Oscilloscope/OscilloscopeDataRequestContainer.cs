using System;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Filters;

using Briririx.Adm.DeviceModel.DataObjects;

using BrinoLin.BasicDataTypes;
namespace Briririx.Adm.DeviceModel.DmaStructure.Oscilloscope
{
  /// <summary>
  /// This class implemtns the Instrument Control method Oscilloscope Read Recording. See the description for more information.
  /// It's only dependent on data objects prefixed with OSCILLOSCOPE_.
  /// </summary>
  /// @OSCI
  [SessionOnlyContainer]
  public class OsciDataRequestContainer : DataObjectContainerBase
  {

    /// <summary>
    /// The offset that the DTR asks the DD for. Normally increasing.
    /// </summary>
    [NoConstraints]
    public U32DataObject RequestOffset;

    /// <summary>
    /// A field for the results 64 byte.
    /// </summary>
    [NoConstraints]
    [DeviceParameter]
    public ByteArrayDataObject D_OSZI_DATA;

  }

  /// <summary>
  /// Same as above, but containing a 128 bytes large Byte array.
  /// </summary>
  /// @OSCI(RES)
  [SessionOnlyContainer]
  public class OsciAdditionalDataRequestContainer : DataObjectContainerBase
  {
    /// <summary>
    /// Contains up to 128bytes aggregated measurement data on a twenty second trendlike timeline.
    /// </summary>
    [NoConstraints]
    [DeviceParameter]
    [RequiredCapabilities(32UL)]
    public ByteArrayDataObject D_OSZI_DATA;

  }
}
