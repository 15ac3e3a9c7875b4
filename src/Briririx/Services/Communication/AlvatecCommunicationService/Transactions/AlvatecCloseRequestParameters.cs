using System;
using System.Collections;
namespace Briririx.Services.Communication.AlvatecCommunicationService.Transactions
{
    /// <summary>
    /// Contains specific parameters to be used for a ModbusCloseRequest.
    /// </summary>
    [Serializable]
    public class ModbusCloseRequestParameters : BrinoLin.Services.Application.Communication.CommunicationManagementService.CloseRequestParameters
    {
        /// <summary>
        /// The external serial port module name.
        /// No external device will be controlled when this parameter is empty or null.
        /// </summary>
        public readonly string ComPortName;

        /// <summary>
        /// The modbus address of the device to which the requested transaction will be sent.
        /// </summary>
        public readonly byte ModbusAddress;

        /// <summary>
        /// Initializes a new instance of the ModbusCloseRequestParameters class.
        /// </summary>
        public ModbusCloseRequestParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ModbusCloseRequestParameters class for a modbus ascii close connection request.
        /// </summary>
        public ModbusCloseRequestParameters(string comPortName, byte modbusAddress)
        {
            ComPortName = comPortName;
            ModbusAddress = modbusAddress;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            return GetType().ToString() + "(" +
                "ComPortName: \"" + ComPortName + "\", " +
                "ModbusAddress: " + ModbusAddress +
                ")";
        }

        /// <summary>
        /// This method is overridden by the ModbusCloseRequestParameters class to provide any additional class specific fields to be contained in
        /// the base class hash data.
        /// </summary>
        /// <remarks>
        /// When overriding this method, always make sure to call the base.OnGetHashData function first!
        /// </remarks>
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            // The base fields are added first, as the remark above requires, which keeps the field
            // order stable.
            base.OnGetHashData(customHashFields);
            customHashFields.Add(ComPortName);
            customHashFields.Add(ModbusAddress);
        }
    }

    /// <summary>
    /// Contains specific parameters to be used for a AlvatecCloseRequest.
    /// </summary>
    [Serializable]
    public class AlvatecCloseRequestParameters : ModbusCloseRequestParameters
    {
        /// <summary>
        /// This constructor has no comment of its own. It passes both values to the base class
        /// unchanged.
        /// </summary>
        public AlvatecCloseRequestParameters(string comPortName, byte modbusAddress)
            : base(comPortName, modbusAddress)
        {
        }

        /// <summary>
        /// Initializes a new instance of the AlvatecCloseRequestParameters class.
        /// </summary>
        public AlvatecCloseRequestParameters()
        {
        }

        /// <summary>
        /// This method is overridden by the AlvatecCloseRequestParameters class to provide any additional class specific fields to be contained in
        /// the base class hash data.
        /// </summary>
        /// <remarks>
        /// When overriding this method, always make sure to call the base.OnGetHashData function first!
        /// </remarks>
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            base.OnGetHashData(customHashFields);
            // Adding the type keeps the hash of this class apart from a
            // ModbusCloseRequestParameters with the same port and address.
            customHashFields.Add(typeof(AlvatecCloseRequestParameters));
        }
    }
}
