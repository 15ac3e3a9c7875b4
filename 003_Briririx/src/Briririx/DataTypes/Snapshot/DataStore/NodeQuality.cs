using System.Collections.Generic;

namespace Briririx.DataTypes.Snapshot.DataStore
{
	/// <summary>
	/// The quality limits of a field device's values, by name.
	/// </summary>
	public class NodeQuality
	{
		private readonly List<CTQualifiedVar> _qualifiedVars;

		/// <summary>No limits yet.</summary>
		public NodeQuality()
			: this(new List<CTQualifiedVar>())
		{
		}

		internal NodeQuality(List<CTQualifiedVar> qualifiedVars)
		{
			_qualifiedVars = qualifiedVars;
		}

		internal List<CTQualifiedVar> QualifiedVars
		{
			get { return _qualifiedVars; }
		}

		public CTQualifiedVar D_NODE_SIGNAL_LEVEL
		{
			get { return NamedSeries.Get(_qualifiedVars, "D_NODE_SIGNAL_LEVEL"); }
			set { NamedSeries.Set(_qualifiedVars, "D_NODE_SIGNAL_LEVEL", value); }
		}
	}
}
