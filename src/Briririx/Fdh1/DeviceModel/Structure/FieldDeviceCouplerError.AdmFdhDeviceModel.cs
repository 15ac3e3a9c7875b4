/*
 * Holds two writable flags for a field device coupler, one for a warning and one for an alarm,
 * each carrying a localized label.
 */
using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Fdh1.DeviceModel.Structure
{
  public class FieldDeviceCouplerErrorContainer : DataObjectContainerBase
  {
    /// <summary>
    /// The label key, identifier and default text come from the Briririx.Fdh1.DeviceModel.Strings
    /// table.
    /// </summary>
    [ConstantLabel("Briririx.Fdh1.DeviceModel.Strings", "FieldDevice.Coupler.MaintenanceRequired", "2cc4f81f-068b-46d3-b6c1-563690abbd37", "Maintenance Required", "Setting Coupler Warning")]
    [NoConstraints]
    [DAWritable]
    public BooleanDataObject MaintenanceRequired;

    /// <summary>
    /// Same shape as MaintenanceRequired, but its description marks it as the coupler alarm.
    /// </summary>
    [ConstantLabel("Briririx.Fdh1.DeviceModel.Strings", "FieldDevice..Coupler.OutOfSpecification", "d383fd84-d2ce-4e2e-9d66-0bd85484d262", "Out of Specification", "Setting Coupler Alarm")]
    [NoConstraints]
    [DAWritable]
    public BooleanDataObject OutOfSpecification;
  }
}
