using BrinoLin.Services.Implementation;
using BrinoLin.Services.Implementation.Clients;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using Briririx.Services.Application.Topology;

namespace Briririx.Services.Implementation.Application.Topology
{
	/// <summary>
	/// Container for reply data types; the private constructor means it serves only as a namespace
	/// for the nested classes.
	/// </summary>
	public abstract class FcdParentClientData
	{
		#region constructor
		private FcdParentClientData()
		{}
		#endregion constructor

		//--------------------
		// Functions
		//--------------------
		#region public class GetChildrenResponse : ServiceClientBaseData
		/// <summary>
		/// This <see cref="ServiceClientBaseData">ServiceClient data</see> is used for asynchronous request and responses.
		/// This class holds data about the EnumFcdChildDescription[] GetChildrenRequest request.
		/// </summary>
		public class GetChildrenResponse : ServiceClientBaseData
		{
			/// <summary>The EnumFcdChildDescription[] property</summary>
			public readonly EnumFcdChildDescription[] Children;

			/// <param name="result">The result of the request.</param>
			/// <param name="requestId">The request identifier.</param>
			/// <param name="children">The EnumFcdChildDescription[] property.</param>
			public GetChildrenResponse( int requestId, CoDIAException result, EnumFcdChildDescription[] children )
				: base( requestId, result)
			{
				// The array is stored as passed, so later changes by the caller are visible to
				// readers.
				this.Children=children;
			}

		}
		#endregion
		#region public class GetChildPrivateParametersResponse : ServiceClientBaseData
		/// <summary>
		/// This <see cref="ServiceClientBaseData">ServiceClient data</see> is used for asynchronous request and responses.
		/// This class holds data about the FcdDtmParameters[] GetChildPrivateParametersRequest request.
		/// </summary>
		public class GetChildPrivateParametersResponse : ServiceClientBaseData
		{
			/// <summary>The FcdDtmParameters[] property</summary>
			public readonly FcdDtmParameters[] ChildParameters;

			/// <param name="result">The result of the request.</param>
			/// <param name="requestId">The request identifier.</param>
			/// <param name="childParameters">The FcdDtmParameters[] property.</param>
			public GetChildPrivateParametersResponse( int requestId, CoDIAException result, FcdDtmParameters[] childParameters )
				: base( requestId, result)
			{
				// Stored as passed, like Children above.
				this.ChildParameters=childParameters;
			}

		}
		#endregion
		#region public class SetChildPrivateParametersResponse : ServiceClientBaseData
		/// <summary>
		/// This <see cref="ServiceClientBaseData">ServiceClient data</see> is used for asynchronous request and responses.
		/// This class holds data about the SetChildPrivateParametersRequest request.
		/// </summary>
		public class SetChildPrivateParametersResponse : ServiceClientBaseData
		{

			/// <param name="result">The result of the request.</param>
			/// <param name="requestId">The request identifier.</param>
			public SetChildPrivateParametersResponse( int requestId, CoDIAException result )
				: base( requestId, result)
			{
			}

		}
		#endregion
		#region public class AddChildResponse : ServiceClientBaseData
		/// <summary>
		/// This <see cref="ServiceClientBaseData">ServiceClient data</see> is used for asynchronous request and responses.
		/// This class holds data about the AddChildRequest request.
		/// </summary>
		public class AddChildResponse : ServiceClientBaseData
		{

			/// <param name="result">The result of the request.</param>
			/// <param name="requestId">The request identifier.</param>
			public AddChildResponse( int requestId, CoDIAException result )
				: base( requestId, result)
			{
			}

		}
		#endregion
		#region public class RemoveChildResponse : ServiceClientBaseData
		/// <summary>
		/// This <see cref="ServiceClientBaseData">ServiceClient data</see> is used for asynchronous request and responses.
		/// This class holds data about the RemoveChildRequest request.
		/// </summary>
		public class RemoveChildResponse : ServiceClientBaseData
		{

			/// <param name="result">The result of the request.</param>
			/// <param name="requestId">The request identifier.</param>
			public RemoveChildResponse( int requestId, CoDIAException result )
				: base( requestId, result)
			{
			}

		}
		#endregion
		#region public class ChangeParametersResponse : ServiceClientBaseData
		/// <summary>
		/// This <see cref="ServiceClientBaseData">ServiceClient data</see> is used for asynchronous request and responses.
		/// This class holds data about the ChangeParametersRequest request.
		/// </summary>
		public class ChangeParametersResponse : ServiceClientBaseData
		{

			/// <param name="result">The result of the request.</param>
			/// <param name="requestId">The request identifier.</param>
			public ChangeParametersResponse( int requestId, CoDIAException result )
				: base( requestId, result)
			{
			}

		}
		#endregion
		#region public class ExecuteFunctionResponse : ServiceClientBaseData
		/// <summary>
		/// This <see cref="ServiceClientBaseData">ServiceClient data</see> is used for asynchronous request and responses.
		/// This class holds data about the ExecuteFunctionRequest request.
		/// </summary>
		public class ExecuteFunctionResponse : ServiceClientBaseData
		{

			/// <param name="result">The result of the request.</param>
			/// <param name="requestId">The request identifier.</param>
			public ExecuteFunctionResponse( int requestId, CoDIAException result )
				: base( requestId, result)
			{
			}

		}
		#endregion
	}// class
}// namespace

// EOF
