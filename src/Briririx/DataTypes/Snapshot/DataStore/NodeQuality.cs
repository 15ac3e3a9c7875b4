using System.Collections.Generic;

namespace Briririx.DataTypes.Snapshot.DataStore
{
	/// <summary>
	/// The quality limits of a field device's values, by name.
	/// </summary>
	public class NodeQuality
	{
		private readonly List<CTQualifiedVar> _qualifiedVars;
		private readonly CTFieldDevice _device;

		/// <summary>No limits yet.</summary>
		public NodeQuality()
			: this(new List<CTQualifiedVar>(), new CTFieldDevice())
		{
		}

		internal NodeQuality(List<CTQualifiedVar> qualifiedVars, CTFieldDevice device)
		{
			_qualifiedVars = qualifiedVars;
			_device = device;
		}

		/// <summary>The device sits on a spur (kept with the device).</summary>
		public bool IsSpurNode
		{
			get { return _device.IsSpurNode; }
			set { _device.IsSpurNode = value; }
		}

		internal List<CTQualifiedVar> QualifiedVars
		{
			get { return _qualifiedVars; }
		}

		public CTQualifiedVar D_NODE_SIGNAL_LEVEL
		{
			get
			{
				CTQualifiedVar limits = NamedSeries.Get(_qualifiedVars, "D_NODE_SIGNAL_LEVEL");
				if (limits == null)
				{
					limits = new CTQualifiedVar();
					NamedSeries.Set(_qualifiedVars, "D_NODE_SIGNAL_LEVEL", limits);
				}
				return limits;
			}
			set { NamedSeries.Set(_qualifiedVars, "D_NODE_SIGNAL_LEVEL", value); }
		}
	
		/// <summary>The coupler's maintenance-required warning is switched on.</summary>
		public bool CouplerMREnabled
		{
			get { return CouplerError.Item.MaintenanceHiEnabled; }
			set { CouplerError.Item.MaintenanceHiEnabled = value; }
		}

		/// <summary>The coupler's out-of-specification alarm is switched on.</summary>
		public bool CouplerOOSEnabled
		{
			get { return CouplerError.Item.OutOfSpecHiEnabled; }
			set { CouplerError.Item.OutOfSpecHiEnabled = value; }
		}

		/// <summary>The coupler error's switches, kept as the enabled flags of its limits.</summary>
		private CTQualifiedVar CouplerError
		{
			get
			{
				CTQualifiedVar couplerError = NamedSeries.Get(_qualifiedVars, "A_NODE_COUPLER_ERROR");
				if (couplerError == null)
				{
					couplerError = new CTQualifiedVar();
					couplerError.Item = new CTComplexQualityLimits();
					NamedSeries.Set(_qualifiedVars, "A_NODE_COUPLER_ERROR", couplerError);
				}
				return couplerError;
			}
		}
	}
}
