/*
 * Holds the device's ADM mode as an enumeration data object. It is read from the device at
 * start-up, persisted, and writable both to the device and through DA.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Implementation.Application.Communication;
using PrireLin.Services.Units;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
  public class DgwResourceBlockOfflineContainer : DataObjectContainerBase
  {
    #region DataObject-Definitions

    /// <summary>
    /// The device sends a U8 that U8ToI32 widens into the enumeration. The default is enumeration
    /// value 2.
    /// </summary>
    [DeviceParameterWritable]
    [ConstantDeviceFilter(typeof(U8ToI32))]
    [ConstantLabel("Briririx.ZenraFen.DeviceModel.Strings", "ResourceBlock.AdmMode", "66725042-e0ea-4866-aa07-25541c78f195", "ADM Mode", "Label Adm Mode")]
    [NoConstraints]
    [Persistent]
    [DAWritable]
    [ConstantI32Default(2)]
    [ConstantContextEntry("RefreshType", PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext.RefreshType.Startup)]
    public GenericNonExtendableEnumerationDataObject<Briririx.DataTypes.ZenraFen.AdmModeEnum> ADM_MODE;

    #endregion
  }
}
