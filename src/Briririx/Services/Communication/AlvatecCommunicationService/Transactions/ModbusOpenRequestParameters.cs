using System;
using System.Collections;

using Briririx.Services.Application.Topology;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;

namespace Briririx.Services.Communication.AlvatecCommunicationService.Transactions
{
  /// <summary>
  /// Provides a specialization of the <see cref="OpenRequestParameters"/> class for Modbus (H1 /WF) communication.
  /// </summary>
  [Serializable]
  public class ModbusOpenRequestParameters : OpenRequestParameters
  {
    /// <summary>
    /// The name of the comm port to use for communication.
    /// </summary>
    public readonly string ComPortName;

    /// <summary>
    /// The Modbus (H1 or WF) address to use to connect to the slave.
    /// </summary>
    public readonly byte ModbusAddress;

    /// <summary>
    /// The type of connection to establish (see AlleLix.CCTYPE)
    /// </summary>
    public readonly uint ConnectType;

    /// <summary>
    /// If set to <b>true</b>, the transaction may fail.
    /// </summary>
    public readonly bool MayFail;

    /// <summary>
    /// If set to <b>true</b>, the service will bypass Fieldbus block mode check if service is a Dgw.
    /// Application has to handle block mode violations.
    /// </summary>
    public readonly bool BypassZenraFenBlockModeChecks;

    /// <summary>
    /// Initializes a new <see cref="ModbusOpenRequestParameters"/> instance for the Indispensable Serialization.
    /// </summary>
    public ModbusOpenRequestParameters()
      : base(string.Empty)
    {
    }

    /// <summary>
    /// Initializes a new <see cref="ModbusOpenRequestParameters"/> instance
    /// with the specified values.
    /// </summary>
    /// <param name="comPortName">The name of the comm port to use for communication.</param>
    /// <param name="modbusAddress">The Modbus (H1 or WF) address to use to connect to the slave.</param>
    /// <param name="connectType">The type of connection to establish (see AlleLix.CCTYPE)</param>
    public ModbusOpenRequestParameters(string comPortName,
      byte modbusAddress,
      uint connectType)
      : this(comPortName, modbusAddress, connectType, false)
    {
    }

    /// <summary>
    /// Initializes a new <see cref="ModbusOpenRequestParameters"/> instance
    /// with the specified values.
    /// </summary>
    /// <param name="comPortName">The name of the comm port to use for communication.</param>
    /// <param name="modbusAddress">The Modbus (H1 or WF) address to use to connect to the slave.</param>
    /// <param name="connectType">The type of connection to establish (see AlleLix.CCTYPE)</param>
    /// <param name="mayFail">If set to <b>true</b>, the transaction may fail.</param>
    public ModbusOpenRequestParameters(string comPortName,
      byte modbusAddress,
      uint connectType,
      bool mayFail)
      : this(comPortName, modbusAddress, connectType, false, mayFail)
    {
    }

    /// <summary>
    /// Initializes a new <see cref="ModbusOpenRequestParameters"/> instance
    /// with the specified values.
    /// </summary>
    /// <param name="comPortName">The name of the comm port to use for communication.</param>
    /// <param name="modbusAddress">The Modbus (H1 or WF) address to use to connect to the slave.</param>
    /// <param name="connectType">The type of connection to establish (see AlleLix.CCTYPE)</param>
    /// <param name="bypassZenraFenBlockModeChecks">If set to <b>true</b>, the service will bypass Fieldbus block mode check if service is a Dgw.
    /// Application has to handle block mode violations.</param>
    /// <param name="mayFail">If set to <b>true</b>, the transaction may fail.</param>
    public ModbusOpenRequestParameters(string comPortName,
      byte modbusAddress,
      uint connectType,
      bool bypassZenraFenBlockModeChecks,
      bool mayFail)
      : base(String.Empty)
    {
      // Every field is readonly and set only here; the parameterless constructor leaves them at
      // their defaults (null port name, address 0, connect type 0, both flags false).
      ComPortName = comPortName;
      ModbusAddress = modbusAddress;
      ConnectType = connectType;
      BypassZenraFenBlockModeChecks = bypassZenraFenBlockModeChecks;
      MayFail = mayFail;
    }

    /// <summary>
    /// Returns a <see cref="String" /> that represents this instance.
    /// </summary>
    /// <returns>
    /// A <see cref="String" /> that represents this instance.
    /// </returns>
    public override string ToString()
    {
      // The port name is quoted so that an empty or whitespace name still shows in the output.
      return this.GetType().ToString() + "(ComPortName: \"" + ComPortName + "\", ModbusAddress: " + ModbusAddress + ", ConnectType: " + ConnectType + ", " +
      "BypassZenraFenBlockModeChecks " + BypassZenraFenBlockModeChecks + ", MayFail: " + MayFail + ")";
    }

    /// <summary>
    /// Gets the values for custom hash calculation and adds them to the passed List/>.
    /// </summary>
    /// <param name="customHashFields">The custom hash fields.</param>
    protected override void OnGetHashData(ArrayList customHashFields)
    {
      // The base fields go in first, so the hash list always starts with the inherited values and
      // then adds this class's own.
      base.OnGetHashData(customHashFields);

      // All five public fields feed the hash, so two requests that differ only in MayFail or the
      // bypass flag hash differently.
      customHashFields.Add(ComPortName);
      customHashFields.Add(ConnectType);
      customHashFields.Add(ModbusAddress);

      customHashFields.Add(BypassZenraFenBlockModeChecks);
      customHashFields.Add(MayFail);
    }

  }
}
