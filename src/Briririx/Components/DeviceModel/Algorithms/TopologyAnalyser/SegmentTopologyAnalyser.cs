/*
 * Wraps a native topology calculation DLL through P/Invoke. TopologyLimitsOnlineContainer first
 * passes the segment settings to SetTopologyValues and then reads the derived limits: minimum
 * signal level for a device count, maximum supply current and supply voltage bounds.
 */
namespace Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser
{
  using System.Runtime.InteropServices;

  using PrireLin.Infrastructure.Win32;

  /// <summary>
  /// It is abstract and has only static members, so it is never instantiated.
  /// </summary>
  public abstract class SegmentTopologyAnalyser
  {
    private const string AdmTopologyCalculationDllName  = "Adm.TopologyCalculation.dll";

    [DllImport(AdmTopologyCalculationDllName, EntryPoint = "AdmTopologyCalculation_SetTopologyValues")]
    public extern static void SetTopologyValues (
      bool     C_H1_TOPO_IGNORE,
      uint     C_H1_TOPO_POWERSUPPLY,
      uint     C_H1_TOPO_COUPLERTYPE,
      byte     C_H1_TOPO_COUPLERCOUNT,
      ushort   C_H1_TOPO_TRUNK_LEN,
      uint     C_H1_TOPO_TRUNKCABLETYPE,
      byte     C_H1_TOPO_MEASUREMENT_POSITION);

    [DllImport(AdmTopologyCalculationDllName, EntryPoint = "AdmTopologyCalculation_GetMinSignalLevel")]
    public extern static ushort GetMinSignalLevel(byte  numDevices);

    [DllImport(AdmTopologyCalculationDllName, EntryPoint = "AdmTopologyCalculation_GetPowersupplyOutputCurrentMax_mA")]
    public extern static uint GetPowersupplyOutputCurrentMax ();

    /// <summary>
    /// The result is in millivolts. TopologyLimitsOnlineContainer divides it by 1000, so 9000
    /// becomes 9.0 V.
    /// </summary>
    [DllImport(AdmTopologyCalculationDllName, EntryPoint = "AdmTopologyCalculation_GetPowersupplyOutputVoltageMin_mV")]
    public extern static uint GetPowersupplyOutputVoltageMin ();

    [DllImport(AdmTopologyCalculationDllName, EntryPoint = "AdmTopologyCalculation_GetPowersupplyOutputVoltageMax_mV")]
    public extern static uint GetPowersupplyOutputVoltageMax ();

    /// <summary>
    /// The explicit static constructor runs before the first call to any import, so the DLL is
    /// loaded before native code is reached.
    /// </summary>
    static SegmentTopologyAnalyser()
    {
      LibraryLoader.LoadDll(AdmTopologyCalculationDllName, false);
    }
  } // SegmentTopologyAnalyser
} // namespace Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser
