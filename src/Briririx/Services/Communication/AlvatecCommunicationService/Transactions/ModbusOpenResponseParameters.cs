using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;

using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;

using AlleLix;


namespace Briririx.Services.Communication.AlvatecCommunicationService.Transactions
{
    /// <summary>
    /// Result of opening a Modbus connection. The fields are readonly and set only by the
    /// constructor.
    /// </summary>
    [Serializable]
    public class ModbusOpenResponseParameters : OpenResponseParameters
    {
        public readonly string ComPortName;
        public readonly byte ModbusAddress;
        public readonly uint ConnectType;
        public readonly uint ConnectResponse;


        public ModbusOpenResponseParameters()
        {}


        public ModbusOpenResponseParameters(string comPortName, byte modbusAddress, uint connectType, uint connectResponse)
        {
            this.ComPortName = comPortName;
            this.ModbusAddress = modbusAddress;
            this.ConnectType = connectType;
            this.ConnectResponse = connectResponse;
        }


        public override string ToString()
        {
            return base.GetType() + "(ComPortName: \"" + this.ComPortName + "\", ModbusAddress: " + this.ModbusAddress + ", ConnectType: " + this.ConnectType + ", ConnectResponse: " + this.ConnectResponse + ")";
        }

        /// <summary>
        /// Maps an open result to an MBError. An AlvatecCannotOpenCommunicationException supplies its
        /// own codes, plus MeiType and LockedBy from the related error when one is present.
        /// Otherwise the code is derived from ConnectResponse, or from uint.MaxValue when
        /// parameters is null.
        /// </summary>
        public static MBError GetMBError(CoDIAException result, ModbusOpenResponseParameters parameters)
        {
            MBError mbError;
            if (result is AlvatecCannotOpenCommunicationException)
            {
                var alvatecErrors = result as AlvatecCannotOpenCommunicationException;
                mbError = new MBError(alvatecErrors.ErrorCode, alvatecErrors.ExceptionCode, 0);
                if (alvatecErrors.RelatedError != null)
                {
                    mbError.MeiType = alvatecErrors.RelatedError.MeiType;
                    mbError.LockedBy = alvatecErrors.RelatedError.LockedBy;
                }
            }
            else
            {
                uint exceptionCode = uint.MaxValue;
                if (parameters != null) exceptionCode = parameters.ConnectResponse;
                mbError = new MBError((ushort)AlvatecError.GetErrorCodeForExceptionCode(exceptionCode), exceptionCode, 0);
            }
            return mbError;
        }

        /// <summary>
        /// Override this method and fill the given customHashFields <see cref="ArrayList"/> to add additional data to be included in the hash calculation. 
        /// </summary>
        /// <param name="customHashFields">A pre-filled ArrayList which contains the fields, which are used inside the base class, in the correct order. Add new fields here again in the desired order.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "The call requires non-null values here")]
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            // Base fields come first, and the order of the added fields is part of the hash, so
            // reordering them changes hash values.
            base.OnGetHashData(customHashFields);
            customHashFields.Add(this.ComPortName);
            customHashFields.Add(this.ConnectResponse);
            customHashFields.Add(this.ConnectType);
            customHashFields.Add(this.ModbusAddress);
        }
    }
}
