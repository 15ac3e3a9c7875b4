using System;
using AlleLix;
using System.Xml;
using System.Net;
using System.Web.Services.Protocols;
using BrinoLin.Infrastructure.Logging;

namespace Briririx.Services.Implementation.Communication.AlvatecCommunicationService
{
    /// <summary>
    /// This class is a helper utility to get the required information from vendor specific data,
    /// like exception codes in case of a SOAP connection.
    /// </summary>
    public class ModbusHelper
    {
        /// <summary>
        /// Extracts the exceptions code / vendor exceptions code from the webException that was returned 
        /// If communication was established via TCP, modbus data corralative is added in SOAP 1.1 header/detail/modbusError
        /// If communication was stablished via UART/modbus-ascii, SOAP 1.1 faultnumber is added
        /// If the alvatec library throws exceptions, SOAP 1.1 philfaultnumber is added
        /// </summary>
        /// <param name="webException"></param>
        /// <returns></returns>
        public static uint GetExceptionCode(WebException webException)
        {
            return AlvatecError.GetExceptionCode(webException);
        }

        /// <summary>
        /// Extracts the AlvatecSoap fault number from the soapException that was returned by the remote host.
        /// @inheritdoc
        /// </summary>
        /// <param name="soapException"></param>
        /// <returns></returns>
        public static uint GetSoapFaultNumber(SoapException soapException)
        {
            LogTrace.Method.Enter(typeof(ModbusHelper), nameof(GetSoapFaultNumber), soapException);
            // uint.MaxValue is the value returned when no number can be read.
            uint result = uint.MaxValue;
            try
            {
                if(soapException != null)
                {
                    XmlNode detail = soapException.Detail;
                    if(detail != null)
                    {
                        XmlNode philFault = detail.FirstChild;
                        if(philFault != null)
                        {
                            XmlNode alvatecError = philFault.FirstChild;
                            if(alvatecError != null)
                            {
                                XmlNode alvatecErrorText = alvatecError.FirstChild;
                                if(alvatecErrorText != null &&
                                    alvatecErrorText.Value != null)
                                {
                                    // If the text is not a number, or does not fit into a uint,
                                    // the exception is swallowed and uint.MaxValue is returned.
                                    result = Convert.ToUInt32(alvatecErrorText.Value);
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception)
            {
            }
            LogTrace.Method.TerminateNormally(typeof(ModbusHelper), nameof(GetSoapFaultNumber), result);
            return result;
        }

        /// <summary>
        /// Extracts the AlvatecSoap fault string from the soapException that was returned by the remote host.
        /// @inheritdoc
        /// </summary>
        /// <param name="soapException"></param>
        /// <returns></returns>
        public static string GetSoapFaultString(SoapException soapException)
        {
            LogTrace.Method.Enter(typeof(ModbusHelper), nameof(GetSoapFaultString), soapException);
            string result = string.Empty;
            try
            {
                if(soapException != null)
                {
                    XmlNode detail = soapException.Detail;
                    if(detail != null)
                    {
                        XmlNode philFault = detail.FirstChild;
                        if(philFault != null)
                        {
                            // An element node has a null Value, so text is only returned when the
                            // sibling is a text node.
                            XmlNode alvatecErrorText = philFault.NextSibling;
                            if(alvatecErrorText != null && alvatecErrorText.Value != null)
                            {
                                result = alvatecErrorText.Value;
                            }
                        }
                    }
                }
            }
            catch(Exception)
            {
            }
            LogTrace.Method.TerminateNormally(typeof(ModbusHelper), nameof(GetSoapFaultString), result);
            return result;
        }

        /// <summary>
        /// Creates a MODBUS exception response with the given exception codes. 
        /// </summary>
        /// <param name="req">The MODBUS request that caused the exception response.</param>
        /// <param name="errorCode">MODBUS protocol error code</param>
        /// <param name="exceptionCode">MODBUS exceptioncode / vendor exception code</param>
        /// <returns></returns>
        public static MBExceptionRes CreateExceptionResponseFromRequest(ModbusRequest req, ushort errorCode, uint exceptionCode)
        {
            MBExceptionRes res = new MBExceptionRes(req.ModbusAddress, req.Reference, errorCode, exceptionCode, (byte)0, req.FunctionCode);

            if (req is MBReadEncapsulatedReq)
            {
                // We need to set the MEI Type of the instance to the one of the request for
                // the server to be able to determine the vendor specific exception code from
                // the MEI Type of the incoming exception response
                //
                MBReadEncapsulatedReq mbReadEncapReq = req as MBReadEncapsulatedReq;
                // The MEI type is copied only for encapsulated read requests. Other requests leave
                // MeiType as MBExceptionRes sets it.
                res.Error.MeiType = mbReadEncapReq.MeiType;
            }

            return res;
        }
    }
}
