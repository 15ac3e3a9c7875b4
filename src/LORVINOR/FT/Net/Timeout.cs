using System;
using System.Diagnostics;

namespace LORVINOR.FT.Net {
	/// <summary>
	/// Measures elapsed time against a fixed limit. The stopwatch starts in the constructor, not on
	/// the first query, so time already counts before IsElapsed is read.
	/// </summary>
	public class Timeout {
		TimeSpan timeout;
		Stopwatch stopWatch;

		public Timeout( TimeSpan timeout ) {
			this.timeout = timeout;
			this.stopWatch = Stopwatch.StartNew();
		}

		public Timeout( uint timeoutMs )
			: this( TimeSpan.FromMilliseconds( timeoutMs ) ) {
		}

		public bool IsElapsed { get { return ( this.ElapsedTime >= this.timeout ); } }
		/// <summary>
		/// Returns elapsed time relative to the overall timeout value.
		/// </summary>
		/// <remarks>Do not rely on getting a sensible result for negative timeout values. </remarks>
		public double ElapsedPercentage { get { return ( Math.Min( 1, ( (double)this.ElapsedTime.Ticks ) / ( (double)this.timeout.Ticks ) ) ); } }

		public TimeSpan ElapsedTime { get { return ( this.stopWatch.Elapsed ); } }

		/// <summary>
		/// Restarts measuring from zero. The limit set at construction stays unchanged.
		/// </summary>
		public void Restart() {
			this.stopWatch.Reset( );
			this.stopWatch.Start( );
		}

	}
}
