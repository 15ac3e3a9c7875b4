using System;
using PrireLin.Infrastructure.Helper;
namespace Briririx.ZenraFen.DeviceModel.Structure.DataObjects;

/// <summary>
/// enum containing RelayOutput Settings.
/// </summary>
[Flags]
public enum RelayOutputSettingsEnum : UInt32
{
  /// <summary>
  /// Invert
  /// </summary>
  [EnumEntryLabel("Briririx.ZenraFen.DeviceModel.Strings", "TBIO.RelayOutputSettingsEnum.Invert", "3e1bf775-2809-4ec4-9895-0e1bd43a90b8", "Invert", "RelayOutputSettingsEnum")]
  Invert = 1
}
