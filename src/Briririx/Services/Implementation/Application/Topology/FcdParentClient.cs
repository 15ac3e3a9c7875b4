/*
 * Receives the responses of the IFcdParentClient interface and passes each one back into the
 * coroutine sequence that made the request. All seven handlers follow the same three steps. First
 * they trace their arguments. Then they pack them into the matching nested type of
 * FcdParentClientData and give that object to CoRoutine.ContinueSequence with the requestId
 * unchanged. Finally they call StimulusFinished. No handler throws on a failed request: the error
 * travels as the CoDIAException result inside the data object.
 */
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Services.Implementation.Clients;
using BrinoLin.Services.Implementation;
using BrinoLin.Services.AbstractService;
using Briririx.Services.Application.Topology;


namespace Briririx.Services.Implementation.Application.Topology
{
	/// <summary>
	/// The interface methods are implemented explicitly, so they can be called only through an
	/// IFcdParentClient reference and not on the class type.
	/// </summary>
	public class FcdParentClient : StimulusServiceBase, IFcdParentClient
	{

		//------------------------------
		// IFcdParentClient Functions
		//------------------------------
		#region void IFcdParentClient.GetChildrenResponse(int requestId, CoDIAException result, EnumFcdChildDescription[] children)
		/// <summary>
		/// Response notification of EnumFcdChildDescription[] GetChildrenRequest request.
		/// </summary>
		void IFcdParentClient.GetChildrenResponse(int requestId, CoDIAException result, EnumFcdChildDescription[] children)
		{
			LogTrace.Method.Enter(this, "GetChildrenResponse", requestId, result, children);

			// The data object keeps a reference to the children array and does not copy it, so a
			// null array stays null for the sequence that receives it.
			FcdParentClientData.GetChildrenResponse data = new FcdParentClientData.GetChildrenResponse(requestId, result, children);
			// ContinueSequence gets the same requestId the responder supplied, together with the
			// packed result.
			CoRoutine.ContinueSequence(requestId, data);
			// StimulusFinished runs only after ContinueSequence returns; if ContinueSequence
			// throws, this call is skipped.
			StimulusFinished();
		}
		#endregion
		#region void IFcdParentClient.GetChildPrivateParametersResponse(int requestId, CoDIAException result, FcdDtmParameters[] childParameters)
		/// <summary>
		/// Response notification of FcdDtmParameters[] GetChildPrivateParametersRequest request.
		/// </summary>
		void IFcdParentClient.GetChildPrivateParametersResponse(int requestId, CoDIAException result, FcdDtmParameters[] childParameters)
		{
			LogTrace.Method.Enter(this, "GetChildPrivateParametersResponse", requestId, result, childParameters);

			// As with the children array, childParameters is stored by reference.
			FcdParentClientData.GetChildPrivateParametersResponse data = new FcdParentClientData.GetChildPrivateParametersResponse(requestId, result, childParameters);
			CoRoutine.ContinueSequence(requestId, data);
			StimulusFinished();
		}
		#endregion
		#region void IFcdParentClient.SetChildPrivateParametersResponse(int requestId, CoDIAException result)
		/// <summary>
		/// Response notification of SetChildPrivateParametersRequest request.
		/// </summary>
		void IFcdParentClient.SetChildPrivateParametersResponse(int requestId, CoDIAException result)
		{
			LogTrace.Method.Enter(this, "SetChildPrivateParametersResponse", requestId, result);

			// Only requestId and result are carried, because this response has no payload.
			FcdParentClientData.SetChildPrivateParametersResponse data = new FcdParentClientData.SetChildPrivateParametersResponse(requestId, result);
			CoRoutine.ContinueSequence(requestId, data);
			StimulusFinished();
		}
		#endregion
		#region void IFcdParentClient.AddChildResponse(int requestId, CoDIAException result)
		/// <summary>
		/// Response notification of AddChildRequest request.
		/// </summary>
		void IFcdParentClient.AddChildResponse(int requestId, CoDIAException result)
		{
			LogTrace.Method.Enter(this, "AddChildResponse", requestId, result);

			// Same steps as the set response: there is no payload beyond requestId and result.
			FcdParentClientData.AddChildResponse data = new FcdParentClientData.AddChildResponse(requestId, result);
			CoRoutine.ContinueSequence(requestId, data);
			StimulusFinished();
		}
		#endregion
		#region void IFcdParentClient.RemoveChildResponse(int requestId, CoDIAException result)
		/// <summary>
		/// Response notification of RemoveChildRequest request.
		/// </summary>
		void IFcdParentClient.RemoveChildResponse(int requestId, CoDIAException result)
		{
			LogTrace.Method.Enter(this, "RemoveChildResponse", requestId, result);

			// There is no payload beyond requestId and result.
			FcdParentClientData.RemoveChildResponse data = new FcdParentClientData.RemoveChildResponse(requestId, result);
			CoRoutine.ContinueSequence(requestId, data);
			StimulusFinished();
		}
		#endregion
		#region void IFcdParentClient.ChangeParametersResponse(int requestId, CoDIAException result)
		/// <summary>
		/// Response notification of ChangeParametersRequest request.
		/// </summary>
		void IFcdParentClient.ChangeParametersResponse(int requestId, CoDIAException result)
		{
			LogTrace.Method.Enter(this, "ChangeParametersResponse", requestId, result);

			// There is no payload beyond requestId and result.
			FcdParentClientData.ChangeParametersResponse data = new FcdParentClientData.ChangeParametersResponse(requestId, result);
			CoRoutine.ContinueSequence(requestId, data);
			StimulusFinished();
		}
		#endregion
		#region void IFcdParentClient.ExecuteFunctionResponse(int requestId, CoDIAException result)
		/// <summary>
		/// Response notification of ExecuteFunctionRequest request.
		/// </summary>
		void IFcdParentClient.ExecuteFunctionResponse(int requestId, CoDIAException result)
		{
			LogTrace.Method.Enter(this, "ExecuteFunctionResponse", requestId, result);

			// There is no payload beyond requestId and result.
			FcdParentClientData.ExecuteFunctionResponse data = new FcdParentClientData.ExecuteFunctionResponse(requestId, result);
			CoRoutine.ContinueSequence(requestId, data);
			StimulusFinished();
		}
		#endregion
	} // class
} // namespace
