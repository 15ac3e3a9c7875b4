/*
 * Maps device entry times to synchronized times, starting from an offset of PC time minus device
 * time. Once a time sync is seen, the entry time is used directly. Otherwise the offset is added.
 * After a reboot flag, unsynchronized entries are reported as invalid.
 */
namespace Briririx.Services.History.Writer
{
	public class HWSyncTimeHandler
	{
		#region Constructor
		public HWSyncTimeHandler(uint pcTime, uint actualDevTime, uint tPeriod) {
			this._pcTime = pcTime;
			this._tPeriod = tPeriod * 60;	// history configuration time is given in minutes
			this._rebootDetected = false;
			this._tDiff = this._pcTime - actualDevTime;
		}
		#endregion

		#region Public Methods
		public bool Calc(uint actualEntryTime, uint lastTimeSync, bool rebootFlag, out uint syncTime) {
			bool valueValid = true;
			// IsSynchronized compares against this same value, so it means no sync has happened.
			syncTime = 2650752000u;	// initial value same as in ADM DF
			if (this.IsSynchronized(lastTimeSync)) {
				syncTime = actualEntryTime;
				this._tDiff = actualEntryTime - this._tPeriod;
			} else if (!this._rebootDetected) {
				syncTime = (uint)(actualEntryTime + this._tDiff);
			} else {
				valueValid = false;
			}

			// The reboot flag is recorded only after this entry's result is computed, so it
			// affects later calls only.
			if (rebootFlag) {
				this._rebootDetected = true;
			}
			return valueValid;
		}
		#endregion

		#region Private Methods
		private bool IsSynchronized(uint lastTimeSync)
		{
			return ((lastTimeSync == 2650752000u) ? false : true);
		}
		#endregion

		#region Fields
		private readonly uint _pcTime;
		private readonly uint _tPeriod;
		private long _tDiff;
		private bool _rebootDetected;
		#endregion
	}
}
