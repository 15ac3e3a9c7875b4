/*
 * Event data that pairs a TopologyElement with its TopologyContext, both stored by the constructor
 * in public, writable fields.
 */
using System;

using Briririx.DataTypes.ALVATECTopology;

namespace Briririx.Alvatec.Controls.AlvatecTopology
{
	public class AlvatecTopologyTreeViewEventArgs : EventArgs
	{
		public TopologyElement Element;
		public TopologyContext Context;

		public AlvatecTopologyTreeViewEventArgs(TopologyContext context, TopologyElement element)
		{
			Element = element;
			Context = context;
		}
	}

}
