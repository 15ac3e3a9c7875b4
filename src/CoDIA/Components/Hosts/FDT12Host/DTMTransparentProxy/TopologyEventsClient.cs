using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Extension.Fdt.Topology.TopologyEventsService;

namespace CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy
{
	/// <summary>
	/// The DTM's client of its topology events server: a frame's topology call waits here for the
	/// server's answer (handling the thread's window messages meanwhile).
	/// </summary>
	internal sealed class TopologyEventsClient : ITopologyEventsClient
	{
		private readonly Dictionary<int, CoDIAException> _answers = new Dictionary<int, CoDIAException>();
		private readonly AutoResetEvent _answered = new AutoResetEvent(false);

		/// <summary>
		/// Sends the request under its id and gives the server's answer.
		/// </summary>
		public CoDIAException Wait(int requestId, Action<int> send)
		{
			send(requestId);
			while (true)
			{
				lock (_answers)
				{
					CoDIAException result;
					if (_answers.TryGetValue(requestId, out result))
					{
						_answers.Remove(requestId);
						return result;
					}
				}
				// the frame calls on its GUI thread, which serves the host's requests of other threads meanwhile
				Application.DoEvents();
				_answered.WaitOne(20);
			}
		}

		private void Answer(int requestId, CoDIAException result)
		{
			lock (_answers)
				_answers[requestId] = result ?? CoDIAException.Success;
			_answered.Set();
		}

		public void ValidateAddChildDtmResponse(int requestId, CoDIAException result) { Answer(requestId, result); }

		public void AddChildDtmResponse(int requestId, CoDIAException result) { Answer(requestId, result); }

		public void ValidateRemoveChildDtmResponse(int requestId, CoDIAException result) { Answer(requestId, result); }

		public void RemoveChildDtmResponse(int requestId, CoDIAException result) { Answer(requestId, result); }

		public void ChildDtmParametersChangedResponse(int requestId, CoDIAException result) { Answer(requestId, result); }
	}
}
