/*
 * Reports a Profibus transmission failure as a TransactionManagementException that carries an
 * integer error code. The code comes from ErrorCode1 of an error response, whose Description
 * becomes the message, and the other constructors leave it at zero. GetObjectData and the
 * serialization constructor store and read the code under one shared key, so it survives
 * serialization.
 */
using System;
using System.Runtime.Serialization;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Exceptions.ApplicationModule;
using BrinoLin.Services.Application.Communication.TransactionManagementService;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Services.ProtocolSpecific.Profibus;
using BrinoLin.Infrastructure.Text;

namespace PrireLin.Services.ProtocolSpecific.Profibus
{
	/// <summary>
	/// Thrown if a generic transmission error occures. 
	/// see design specification section 
	///		DPDPIConnectionManagement/ProtocolnterfaceProfibusCommunicationException
	///			
	/// </summary>
	[Serializable]
	public class ProfibusCommunicationException : TransactionManagementException
	{
		#region Constructors

		public ProfibusCommunicationException(ProfibusErrorResponse errorResponse) : base(errorResponse.Description)
        {
			_errorCode = errorResponse.ErrorCode1;
        }

        public ProfibusCommunicationException() : base()
		{
			// Nothing to do.
		}

		public ProfibusCommunicationException(string msg) : base(msg)
		{
			// Nothing to do.
		}

		public ProfibusCommunicationException(string msg, Exception inner) : base(msg, inner)
		{
			// Nothing to do.
		}

		protected ProfibusCommunicationException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// Reads the key written in GetObjectData; a stream lacking that key makes GetInt32
			// throw a SerializationException.
			_errorCode = info.GetInt32(_serializeErrorCodeName);
		}

		#endregion Constructors

		#region Properties

		private const string _serializeErrorCodeName = "ProfibusCommunicationException_errorCode";

		private readonly int _errorCode;
		public int ErrorCode
		{
			get { return _errorCode; }
		}

		#endregion Properties

		#region Overridden Member Functions

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The code is added before the base fields, and both sets go into the same info
			// object.
			info.AddValue(_serializeErrorCodeName, _errorCode);
			base.GetObjectData(info, context);
		}

		public override string ToString()
		{
			// Only the code is shown here, not the message or the inner exception.
			return "ProfibusCommunicationException: Error Code: "+_errorCode;
		}

		#endregion Overridden Member Functions
	}
}
