using System;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.Alvatec.CommServer.SoapTiming
{
	/// <summary>
	/// Helper class for debugging/logging purpose, especially to measure
	/// execution duration of SOAP functions.
	/// </summary>
	internal class SoapTimingHelper
	{
		/// <summary>
		/// Shared by all callers; the field below is static and unsynchronized, so concurrent
		/// requests may each measure from whichever call wrote it last.
		/// </summary>
		private static readonly Type logType = typeof(SoapTimingHelper);
		/// <summary>
		/// Starts at type load, so the first logged silence covers the time since this class was
		/// first touched.
		/// </summary>
		private static DateTime _lastSoapRequestTime = DateTime.Now;

		/// <summary>
		/// Should be invoked every time a new request is recived.
		/// It will output the time between the last RequestFinished and here.
		/// </summary>
		public static void LogLastRequestTime(string functionName)
		{
			// Only calculate the time when Trace is enabled. This saves some calculation.
			if (Log.IsEnabledFor.Trace(logType))
			{
				DateTime now = DateTime.Now;
				TimeSpan duration = now - _lastSoapRequestTime;
				// Reset only while Trace is enabled; with Trace off, only RequestFinished moves
				// this mark.
				_lastSoapRequestTime = now;
				LogTrace.Trace(logType, "ALVATEC executing SOAP function " + functionName +
					" after " + duration.TotalMilliseconds + " ms silence.");
			}
		}

		/// <summary>
		/// Should be invoked when a previously called retrieve-traffic-function
		/// finishes.
		/// </summary>
		public static void RequestFinished()
		{
			// Sets the start of the next "silence" interval reported by LogLastRequestTime; it
			// runs whether or not Trace is enabled.
			_lastSoapRequestTime = DateTime.Now;
		}

		/// <summary>
		/// Should be invoked every time a request was finished.
		/// It outputs the duration between the given start time and now.
		/// </summary>
		public static void LogRequestNeededTime(string functionName, DateTime started)
		{
			if (Log.IsEnabledFor.Trace(logType))
			{
				DateTime now = DateTime.Now;
				// The caller captures started before the call, e.g. started at 10:00:00.000 and
				// now at 10:00:00.250 logs 250 ms.
				TimeSpan duration = now - started;
				LogTrace.Trace(logType, "ALVATEC executing SOAP function " + functionName +
					" needed " + duration.TotalMilliseconds + " ms.");
			}
		}
	}
}
