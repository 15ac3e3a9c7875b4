/*
 * Collects timing for change-indication handlers. A caller takes a start time from
 * ChangedIndicationCalled and later passes it, with a function name, to ChangedIndicationFinished,
 * which adds the elapsed ticks to a total and to a per-function sum in shared static state. Once
 * more than one second has passed since the last report, Print logs the call count, the window
 * length, the total and the per-function milliseconds at Info level, then resets the counters.
 * Both reporting methods are conditional on DEBUG, so calls to them disappear in other builds.
 */
using System;
using System.Collections;
using System.Diagnostics;

using BrinoLin.Infrastructure.Logging;

namespace Briririx.Adm.DeviceModel.DmaStructure.NodeManagement
{
	/// <summary>
	/// Summary description for NodeDataMgrTiming.
	/// </summary>
	public class NodeDataMgrTiming
	{
		static private DateTime _lastPrint = DateTime.Now;
		static Hashtable _function2Ticks = new Hashtable();

		static private string GetTimeConsumingFunctions()
		{
			string result = "";
			foreach( DictionaryEntry entry in _function2Ticks )
			{
				// Each entry becomes "name: ms; ". For example, 25,000,000 ticks give 2500 ms.
				result += "" + entry.Key + ": " + (int)TimeSpan.FromTicks((long)entry.Value).TotalMilliseconds  + "; ";
			}
			// Replacing the table means each report lists only the calls made since the previous
			// report.
			_function2Ticks = new Hashtable();
			return result;
		}

		[Conditional( "DEBUG" )]
		static private void Print()
		{
			TimeSpan needsForElapsed = DateTime.Now - _lastPrint;
			if ( needsForElapsed.TotalMilliseconds > 1000 )
			{
				if( Log.IsEnabledFor.Info( typeof( NodeDataMgrTiming ) ) )
				{
					string description;
					if( _indicationCount > 0 )
						description = "NodeDataMgrTiming: " + _indicationCount + " calls in " + (int)needsForElapsed.TotalMilliseconds + " ms" + "; total time: " + (int)TimeSpan.FromTicks( _needed ).TotalMilliseconds + " ms. " + GetTimeConsumingFunctions();
					else
						description = "NodeDataMgrTiming: NO calls in " + (int)needsForElapsed.TotalMilliseconds + " ms";
					Log.Info( typeof( NodeDataMgrTiming ), description, null );
				}

				// The total and the count reset even when Info logging is off, but the
				// per-function table is cleared only when it is listed.
				_needed = 0;
				_indicationCount = 0;
				_lastPrint = DateTime.Now;
			}
		}

		static long _needed = 0L;
		static int _indicationCount = 0;

		static public DateTime ChangedIndicationCalled()
		{
			return DateTime.Now;
		}

		[Conditional( "DEBUG" )]
		static public void ChangedIndicationFinished( DateTime started, string function )
		{
			long ticksNeeded = ( DateTime.Now - started ).Ticks;
			_needed += ticksNeeded;
			object functionTicks = _function2Ticks[function];
			long timingByFunction = ticksNeeded;
			if( functionTicks != null )
			{
				// Adds the new ticks to the function's running sum; a function seen for the first
				// time starts at its own ticks.
				timingByFunction = ( (long)functionTicks ) + ticksNeeded;
			}
			_function2Ticks[function] = timingByFunction;
			_indicationCount++;
			Print();
		}
	}
}
