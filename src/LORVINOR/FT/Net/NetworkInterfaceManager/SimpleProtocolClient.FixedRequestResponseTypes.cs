/*
 * Closes the four-parameter protocol client over nested default types, so a derived client only
 * has to supply the frame type T. Request, ResponseFrame and Response wrap T and pass their
 * arguments to the initializers of the generic base classes.
 */
using System.Net;

namespace LORVINOR.FT.Net.NetworkInterfaceManager
{
	public abstract class SimpleProtocolClient<T> : SimpleProtocolClient<T, SimpleProtocolClient<T>.Request, SimpleProtocolClient<T>.Response, SimpleProtocolClient<T>.ResponseFrame> where T : class
	{
		public class Request : ProtocolRequest<T>
		{
			public Request(IPAddress targetAddress, T requestFrame)
				: base(targetAddress, requestFrame)
			{
			}
		}

		public class ResponseFrame : ProtocolResponseFrame<T>
		{
			public ResponseFrame()
			{
			}

			public ResponseFrame(IPEndPoint localEndPoint, IPEndPoint remoteEndPoint, T protocolFrame)
			{
				Initialize(localEndPoint, remoteEndPoint, protocolFrame);
			}
		}

		public class Response : ProtocolResponse<T, SimpleProtocolClient<T>.Request, ResponseFrame>
		{
			public Response()
			{
			}

			public Response(SimpleProtocolClient<T>.Request request)
			{
				Initialize(request);
			}

			/// <summary>
			/// A null response counts the same as one that collected no frames, so a GetResponse
			/// result can be tested without a separate null check.
			/// </summary>
			public static bool IsEmpty(SimpleProtocolClient<T>.Response response)
			{
				if (response != null)
				{
					return response.Responses.Count == 0;
				}
				return true;
			}
		}

		protected SimpleProtocolClient()
		{
		}

		protected SimpleProtocolClient(bool unblockFirewall)
			: base(unblockFirewall)
		{
		}
	}
}
