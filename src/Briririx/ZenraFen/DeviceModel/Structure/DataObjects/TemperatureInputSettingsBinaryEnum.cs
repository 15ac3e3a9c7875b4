using System;
using PrireLin.Infrastructure.Helper;

namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects;

/// <summary>
/// enum containing TemperatureInput Settings Binaries.
/// </summary>
[Flags]
public enum TemperatureInputSettingsBinaryEnum : UInt32
{
  /// <summary>
  /// LBDetection
  /// </summary>
  [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.LBDetection", "0977b14b-dde8-446c-ac5f-f3ec76ab9f00", "LB detection enabled", "Enum Label for BINARY_INPUT SETTINGS")]
  LBDetection = 0x0001,

  /// <summary>
  /// SCDetection
  /// </summary>
  [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.SCDetection", "67725639-3e72-4462-a355-e6ad7577ca5c", "SC detection enabled", "Enum Label for BINARY_INPUT SETTINGS")]
  SCDetection = 0x0002,

  /// <summary>
  /// Invert
  /// </summary>
  [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.Invert", "91dc957f-b599-4d75-ac1d-cfde6e82122e", "Invert", "Enum Label for BINARY_INPUT_SETTINGS.OPTIONS Bit 4-7")]
  Invert = 0x0010,

  /// <summary>
  /// UseFaultState
  /// </summary>
  [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.UseFaultState", "8f9de7ba-b0e8-4b1e-baab-758eb4013674", "Use Fault state", "Enum Label for BINARY_INPUT_SETTINGS.OPTIONS Bit 4-7")]
  UseFaultState = 0x0020,

  /// <summary>
  /// FaultStateToValue
  /// </summary>
  [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.FaultStateToValue", "59d55834-53bc-4bed-ada0-efdf7f575571", "Fault state to value", "Enum Label for BINARY_INPUT_SETTINGS.OPTIONS Bit 4-7")]
  FaultStateToValue = 0x0040,

  /// <summary>
  /// FaultState
  /// </summary>
  [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.FaultState", "9be3d161-011e-4438-b5c9-f854ad1a88c2", "Fault state", "Enum Label for BINARY_INPUT_SETTINGS.OPTIONS Bit 4-7")]
  FaultState = 0x0080

}
