/*
 * Prepares the system part of a configuration. Configured board type and redundancy are copied
 * from their detected counterparts, both board mismatch alarms are switched on, and primary and
 * secondary supply voltage limits are set from the commissioning values. The commissioning date is
 * then stamped. Every data object touched is collected, in order, into the returned array for the
 * caller.
 */
using Briririx.Adm.DeviceModel;
using Briririx.Adm.DeviceModel.Container.Commissioning;
using Briririx.Adm.DeviceModel.Container.DmaSystem;
using PrireLin.Frameworks.DataObjects.Framework;
using System;
using System.Collections;

namespace Briririx.Adm.DeviceModel.Algorithms.Commissioning.ConfigurationSetter
{
  public class SystemConfigurationSetter
  {
    /// <summary>
    /// Commissioning-side system values; only D_U_PWR_PRI and D_U_PWR_SEC are read, as the sources
    /// for the supply voltage limits.
    /// </summary>
    readonly CommissioningSystemContainer _commissioningSystem;

    public SystemConfigurationSetter(CommissioningSystemContainer commissioningSystem)
    {
      _commissioningSystem = commissioningSystem;
    }

    public IDataObjectBase[] SetConfiguration(SystemOnlineSessionBase system)
    {
      // Collects the objects to return: the five fixed ones first, then those the helper returns
      // for primary and then secondary supply voltage.
      ArrayList queueList = new ArrayList();
      IDataObjectBase[] dataObjectsA;
      dataObjectsA = new IDataObjectBase[] 
      { 
        system.Board.C_BOARD_TYPE,
        system.Board.C_BOARD_RED,
        system.Board.A_BOARD_CFG_MISMATCH.AlarmConfig,
        system.Board.A_BOARD_RED_MISMATCH.AlarmConfig,
        system.General.RAW_DATA
      };
      // RAW_DATA is queued as a whole, although only its COMMISSIONING_DATE is written below.
      queueList.AddRange(dataObjectsA);

      // Configured values (C_) are overwritten with the detected ones (D_), so the configuration
      // matches the board as found.
      system.Board.C_BOARD_TYPE.Value = system.Board.D_BOARD_TYPE.Value;
      system.Board.C_BOARD_RED.Value = system.Board.D_BOARD_RED.Value;
      system.Board.A_BOARD_CFG_MISMATCH.AlarmConfig.ALARM_ON_OFF.Value = true;
      system.Board.A_BOARD_RED_MISMATCH.AlarmConfig.ALARM_ON_OFF.Value = true;
      queueList.AddRange(SetSystemConfigurationLimits(system.SupplyVoltage));
      // DateTime.Now gives local time, not UTC.
      system.General.RAW_DATA.COMMISSIONING_DATE.Value = DateTime.Now;
      // ToArray with the element type builds a real IDataObjectBase[], so the as cast does not
      // return null here.
      return queueList.ToArray(typeof(IDataObjectBase)) as IDataObjectBase[];
    }

    /// <summary>
    /// Calls the shared helper once for the primary and once for the secondary supply voltage. Each
    /// call passes the commissioning source value together with the destination's warning limits,
    /// the warning and alarm on/off flags, both alarm configs and the hysteresis. The objects each
    /// call returns are concatenated, primary first.
    /// </summary>
    private IDataObjectBase[] SetSystemConfigurationLimits(SupplyVoltageOnlineSessionContainer destinationContainer)
    {
      ArrayList queueList = new ArrayList();
      queueList.AddRange(ConfigurationSetterHelper.SetConfigurationLimits(_commissioningSystem.D_U_PWR_PRI,
                                                         destinationContainer.U_PWR_PRI.WarningLowLimit,
                                                         destinationContainer.U_PWR_PRI.WarningHighLimit,
                                                         destinationContainer.U_PWR_PRI.AlarmLowConfig.WARNING_ON_OFF,
                                                         destinationContainer.U_PWR_PRI.AlarmHighConfig.WARNING_ON_OFF,
                                                         destinationContainer.U_PWR_PRI.AlarmLowConfig.ALARM_ON_OFF,
                                                         destinationContainer.U_PWR_PRI.AlarmHighConfig.ALARM_ON_OFF,
                                                         destinationContainer.U_PWR_PRI.AlarmLowConfig,
                                                         destinationContainer.U_PWR_PRI.AlarmHighConfig,
                                                         destinationContainer.U_PWR_PRI.Hysteresis));

      queueList.AddRange(ConfigurationSetterHelper.SetConfigurationLimits(_commissioningSystem.D_U_PWR_SEC,
                                                         destinationContainer.U_PWR_SEC.WarningLowLimit,
                                                         destinationContainer.U_PWR_SEC.WarningHighLimit,
                                                         destinationContainer.U_PWR_SEC.AlarmLowConfig.WARNING_ON_OFF,
                                                         destinationContainer.U_PWR_SEC.AlarmHighConfig.WARNING_ON_OFF,
                                                         destinationContainer.U_PWR_SEC.AlarmLowConfig.ALARM_ON_OFF,
                                                         destinationContainer.U_PWR_SEC.AlarmHighConfig.ALARM_ON_OFF,
                                                         destinationContainer.U_PWR_SEC.AlarmLowConfig,
                                                         destinationContainer.U_PWR_SEC.AlarmHighConfig,
                                                         destinationContainer.U_PWR_SEC.Hysteresis));
      return queueList.ToArray(typeof(IDataObjectBase)) as IDataObjectBase[];
    }
  }
}
