using System.Text;
using Briririx.Services.Communication.AlvatecCommunicationService.Transactions;
using AlleLix;
using PrireLin.Services.Application.Communication.TransactionManagementService;

using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
	/// <summary>
	/// Checks if the values of a request and its response match other and other postconditions for known special cases
	/// </summary>
	/// <remarks>
	/// For example if we want to write a register and the response (written value) doesn't match the request (to write value). 
	/// </remarks>
	public class AlvatecTransactionChecker
	{
		#region Private ctor and fields
		private AlvatecTransactionChecker() { }
		#endregion

		#region Public methods
		/// <summary>
		/// Check if request and response are fitting together by their values and asserts
		/// </summary>
		/// <param name="reqs">list of requests</param>
		/// <param name="resps">list of responses related to the requests list</param>
		/// <param name="result">Additional information about the result. For example a timeout occured per request (see <see cref="CoDIAException"/></param>
		public static void CheckTransactionRequestResponseMatch(
		TransactionRequestBase[] reqs,
		TransactionResponseBase[] resps,
		CoDIAException result) {
			string errorMessage;
			if (!CheckTransactionRequestResponseMatch(reqs, resps, result, out errorMessage))
				DbC.Fail(typeof(AlvatecTransactionChecker), errorMessage);
		}

		/// <summary>
		/// Check if request and response are fitting together by their values
		/// </summary>
		/// <param name="reqs">list of requests</param>
		/// <param name="resps">list of responses related to the requests list</param>
		/// <param name="result">Additional information about the result. For example a timeout occured per request (see <see cref="CoDIAException"/></param>
		/// <param name="errorMessage">Additional error informations</param>
		/// <returns></returns>
		public static bool CheckTransactionRequestResponseMatch(
			TransactionRequestBase[] reqs,
			TransactionResponseBase[] resps,
			CoDIAException result,
			out string errorMessage) {
			// A null response array counts as a match only when the result is a failure; a
			// successful result with no responses is an error.
			errorMessage = null;
			if (resps == null) {
				// If result is null here, this call throws.
				if(result.IsSuccess()) {
					errorMessage = "No response but success???";
					return false;
				}
				return true;
			}

			// Pairing is by index, so the lengths must be equal before element checks run. If reqs
			// is null, this line throws.
			if( resps.Length != reqs.Length )
			{
				string errorString = "Adm: TransactionRequest/Response array length mismatch: expected " + reqs.Length + " but got " + resps.Length + ".\r\nRequests:";
				foreach(TransactionRequestBase request in reqs)
					errorString += request + "\r\n";
				errorString += "Responses:\r\n";
				foreach(TransactionResponseBase response in resps)
					errorString += response + "\r\n";
				errorMessage = errorString;
				return false;
			}

			StringBuilder extraLogStr = new StringBuilder();
			// Only Modbus requests are checked; other request types pass unchecked, and the first
			// mismatch stops the loop.
			for(int i = 0; i < reqs.Length; i++)
			{
				TransactionRequestBase req = reqs[i];
				TransactionResponseBase resp = resps[i];

				if( req is ModbusTransactionRequest )
				{
					ModbusTransactionRequest mbReq = req as ModbusTransactionRequest;
					ModbusTransactionResponse mbRes = resp as ModbusTransactionResponse;
					if(mbRes == null )
					{
						errorMessage = "mbRes is null for request: " + mbReq;
						return false;
					}

					if(!CheckTransactionRequestResponseMatch(mbReq.ModbusProtocolItem, mbRes.ModbusProtocolItem, extraLogStr, out errorMessage))
						return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Check if request and response fit together by its values
		/// </summary>
		/// <param name="req"></param>
		/// <param name="res"></param>
		public static void CheckTransactionRequestResponseMatch(ModbusRequest req, ModbusResponse res) {
			// Uses an empty StringBuilder, so failure messages carry no extra info.
			CheckTransactionRequestResponseMatch( req, res, new StringBuilder());
		}

		/// <summary>
		/// Check if request and response fit together by its values
		/// </summary>
		/// <param name="req"></param>
		/// <param name="res"></param>
		/// <param name="extraLogStr"></param>
		public static void CheckTransactionRequestResponseMatch(ModbusRequest req, ModbusResponse res, StringBuilder extraLogStr) {
			string errorMessage;
			if(!CheckTransactionRequestResponseMatch(req, res, extraLogStr, out errorMessage))
				DbC.Fail(typeof(AlvatecTransactionChecker), errorMessage);
		}

		/// <summary>
		/// Check if request and response fit together by their values and output the check result
		/// </summary>
		/// <param name="req"></param>
		/// <param name="res"></param>
		/// <param name="extraLogStr"></param>
		/// <param name="errorMessage"></param>
		/// <returns></returns>
		public static bool CheckTransactionRequestResponseMatch(
			ModbusRequest req,
			ModbusResponse res,
			StringBuilder extraLogStr,
			out string errorMessage) {
			errorMessage = null;
			// Handle exceptional responses first...
			if (res is MBExceptionRes)
			{
				MBExceptionRes mbExceptRes = res as MBExceptionRes;
				if (mbExceptRes.OriginalFunctionCode != req.FunctionCode)
				{
					errorMessage = "MBExceptionRes: OriginalFunctionCode mismatch: request FunctionCode: " + req.FunctionCode + "; response OriginalFunctionCode: " + mbExceptRes.OriginalFunctionCode + "; Info: " + extraLogStr;
					return false;
				}
				return true;
			}
			else
			{
				// normal response
				if (res.FunctionCode != req.FunctionCode)
				{
					errorMessage = "normal ModbusResponse: FunctionCode mismatch: request FunctionCode: " + req.FunctionCode + "; response FunctionCode: " + res.FunctionCode + "; Info: " + extraLogStr;
					return false;
				}
			}

			// protocol independent checks
			if (res.Reference != req.Reference)
			{
				errorMessage = "Reference mismatch, Request: " + req + "; Response: " + res + "; Info: " + extraLogStr;
				return false;
			}

			// protocol dependent checks
			switch (req.FunctionCode)
			{
				case MBFuncCode.ReadHoldingRegisters:
					MBReadHoldingRegistersReq req1 = req as MBReadHoldingRegistersReq;
					MBReadHoldingRegistersRes res1 = res as MBReadHoldingRegistersRes;
					if (null == req1)
					{
						errorMessage = "req1 is null; Info: " + extraLogStr;
						return false;
					}
					if (null == res1)
					{
						errorMessage = "res1 is null for request: " + req1 + "; Info: " + extraLogStr;
						return false;
					}
					// Quantity is compared with the number of returned values, so a short or long
					// read is rejected.
					if (req1.Quantity != res1.InData.Length)
					{
						errorMessage = "req1.Quantity != res1.InData.Length: Request: " + req1 + "; Response: " + res1 + "; Info: " + extraLogStr;
						return false;
					}
					break;
				case MBFuncCode.ReadInputRegisters:
					MBReadInputRegistersReq req2 = req as MBReadInputRegistersReq;
					MBReadInputRegistersRes res2 = res as MBReadInputRegistersRes;
					if (null == req2)
					{
						errorMessage = "req2 is null; Info: " + extraLogStr;
						return false;
					}
					if (null == res2)
					{
						errorMessage = "res2 is null for request: " + req2 + "; Info: " + extraLogStr;
						return false;
					}
					if (req2.Quantity != res2.InData.Length)
					{
						errorMessage = "req2.Quantity != res2.InData.Length: Request: " + req2 + "; Response: " + res2 + "; Info: " + extraLogStr;
						return false;
					}
					break;
				// For a single write, only the types are checked; the written value is not
				// compared.
				case MBFuncCode.WriteSingleRegister:
					MBWriteSingleRegisterReq req3 = req as MBWriteSingleRegisterReq;
					MBWriteSingleRegisterRes res3 = res as MBWriteSingleRegisterRes;
					if (null == req3)
					{
						errorMessage = "req3 is null; Info: " + extraLogStr;
						return false;
					}
					if (null == res3)
					{
						errorMessage = "res3 is null for request: " + req3 + "; Info: " + extraLogStr;
						return false;
					}
					break;
				case MBFuncCode.WriteMultipleRegisters:
					MBWriteMultipleRegistersReq req4 = req as MBWriteMultipleRegistersReq;
					MBWriteMultipleRegistersRes res4 = res as MBWriteMultipleRegistersRes;
					if (null == req4)
					{
						errorMessage = "req4 is null; Info: " + extraLogStr;
						return false;
					}
					if (null == res4)
					{
						errorMessage = "res4 is null for request: " + req4 + "; Info: " + extraLogStr;
						return false;
					}
					// Both the request quantity and the count of supplied values must equal the
					// count the device confirms.
					if (req4.Quantity != res4.QuantityRegisters)
					{
						errorMessage = "req4.Quantity != res4.QuantityRegisters: Request: " + req4 + "; Response: " + res4 + "; Info: " + extraLogStr;
						return false;
					}
					if (req4.RegisterValues.Length != res4.QuantityRegisters)
					{
						errorMessage = "req4.RegisterValues.Length != res4.QuantityRegisters: Request: " + req4 + "; Response: " + res4 + "; Info: " + extraLogStr;
						return false;
					}
					break;
				case MBFuncCode.EncapsulatedInterfaceTransport:
					MBReadEncapsulatedReq req5 = req as MBReadEncapsulatedReq;
					MBReadEncapsulatedRes res5 = res as MBReadEncapsulatedRes;
					if (null == req5)
					{
						errorMessage = "req5 is null; Info: " + extraLogStr;
						return false;
					}
					if (null == res5)
					{
						errorMessage = "res5 is null for request: " + req5 + "; Info: " + extraLogStr;
						return false;
					}
					// The encapsulated read is matched only by MEI type.
					if (req5.MeiType != res5.MeiType)
					{
						errorMessage = "req5.MeiType != res5.MeiType: Request: " + req5 + "; Response: " + res5 + "; Info: " + extraLogStr;
						return false;
					}
					break;
				default:
					// Any function code not listed here fails, so a newly supported request must
					// also get a case.
					errorMessage = "Unhandled function code: " + req.FunctionCode + "; Request: " + req + "; Response: " + res + "; Info: " + extraLogStr;
					return false;
			}
			return true;
		}
		#endregion
	}
}
