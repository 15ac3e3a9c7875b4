using System;
using System.Collections;

using Briririx.Services.Application.Topology;

namespace Briririx.Services.Communication.AlvatecCommunicationService.Transactions
{
  /// <summary>
  /// Provides a implementation of the <see cref="ModbusOpenResponseParameters"/> class
  /// with ALVATEC specialization.
  /// </summary>
  [Serializable]
  public class AlvatecOpenResponseParameters : ModbusOpenResponseParameters
  {

    /// <summary>
    /// Initializes a new <see cref="AlvatecOpenResponseParameters"/> instance for the Indispensable Serialization.
    /// </summary>
    public AlvatecOpenResponseParameters()
    {
    }

    /// <summary>
    /// Initializes a new <see cref="AlvatecOpenResponseParameters"/> instance
    /// with the specified values.
    /// </summary>
    /// <param name="comPortName">The name of the comm port to use for communication.</param>
    /// <param name="modbusAddress">The Modbus (H1 or WF) address to use to connect to the slave.</param>
    /// <param name="connectType">The connect type (see AlleLix.CCTYPE).</param>
    /// <param name="connectResponse">The connect response (see AlleLix.CCTYPE for the connectType).</param>
    public AlvatecOpenResponseParameters(string comPortName,
      byte modbusAddress,
      uint connectType,
      uint connectResponse)
      : base(comPortName, modbusAddress, connectType, connectResponse)
    {
    }

    /// <summary>
    /// Gets the values for custom hash calculation and adds them to the passed List/>.
    /// </summary>
    /// <param name="customHashFields">The custom hash fields.</param>
    protected override void OnGetHashData(ArrayList customHashFields)
    {
      // The type itself is added to the hash, so this object never hashes the same as a base
      // ModbusOpenResponseParameters holding the same values.
      base.OnGetHashData(customHashFields);

      // Without this entry, the ALVATEC and plain Modbus response objects would hash alike.
      customHashFields.Add(typeof(AlvatecOpenResponseParameters));
    }
  }
}
