/*
 * Wraps one Modbus request as a transaction request, optionally with a COM port name and a
 * may-fail flag. The constructors chain, so each richer one first runs the simpler one. The port
 * name and the Modbus request both feed the hash data, so two transaction requests differ when
 * either differs.
 */
using PrireLin.Services.Application.Communication.TransactionManagementService;
using AlleLix;
using System;
using System.Collections;

namespace Briririx.Services.Communication.AlvatecCommunicationService.Transactions
{
  [Serializable]
  public class ModbusTransactionRequest : TransactionRequestBase
  {
    public readonly ModbusRequest ModbusProtocolItem;
    public readonly string ComPortName;

    /// <summary>
    /// This constructor leaves ComPortName null.
    /// </summary>
    public ModbusTransactionRequest(ModbusRequest modbusProtocolItem)
    {
      ModbusProtocolItem = modbusProtocolItem;
    }

    public ModbusTransactionRequest(string comPortName, ModbusRequest modbusProtocolItem)
      : this(modbusProtocolItem)
    {
      ComPortName = comPortName;
    }

    public ModbusTransactionRequest(string comPortName, ModbusRequest modbusProtocolItem, bool mayFail)
      : this(comPortName, modbusProtocolItem)
    {
      MayFail = mayFail;
    }

    public override string ToString()
    {
      return GetType() + "(ComPortName: \"" + ComPortName + "\"; ModbusRequest: " + ModbusProtocolItem + ")";
    }

    /// <summary>
    /// The base class adds its own fields first, then the port name and the request are appended
    /// after them.
    /// </summary>
    protected override void OnGetHashData(ArrayList customHashFields)
    {
      base.OnGetHashData(customHashFields);
      /* all fields that this object represents */
      customHashFields.Add(ComPortName);
      customHashFields.Add(ModbusProtocolItem);
    }
  }
}
