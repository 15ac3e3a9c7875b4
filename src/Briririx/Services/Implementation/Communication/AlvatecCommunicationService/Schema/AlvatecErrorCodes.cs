using AlleLix;

namespace Briririx.Services.Implementation.Communication.AlvatecCommunicationService.Schema
{
	/// <summary>
	/// The exception codes the ALVATEC comm server reports for its own failures, as the ALVATEC
	/// server's codes of the same meaning (AlleLix.AlvatecExceptionCode).
	/// </summary>
	public enum AlvatecErrorCodes : uint
	{
		AlreadyInUse = AlvatecExceptionCode.PF_ErrorDmaAlreadyLocked,
		GeneralFail = AlvatecExceptionCode.PF_ErrorUnknown,
		NoConfiguration = AlvatecExceptionCode.PF_ErrorPortIsNotConfigured,
		NoConnection = AlvatecExceptionCode.PF_ErrorClientNotConnected,
		NoHessianSupport = AlvatecExceptionCode.PF_ErrorHessian_FunctionUnknown,
		PortConfigConflict = AlvatecExceptionCode.PF_ErrorConfigurationFault,
		TXCom = AlvatecExceptionCode.PF_ErrorCannotSendModbusrequest,
		TxComFailed = AlvatecExceptionCode.PF_ErrorCannotSendModbusrequest
	}
}
