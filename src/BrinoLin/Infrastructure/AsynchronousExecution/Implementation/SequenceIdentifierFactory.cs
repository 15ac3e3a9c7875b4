using System;
using System.Collections;

using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;

namespace BrinoLin.Infrastructure.AsynchronousExecution.Implementation
{
	/// <summary>
	/// Provides a thread-safe way of generating unique sequence identifiers.
	/// The first call to the <see cref="Create"/> method returns
	/// the identifier 1, the second 2 and etc. The first sequence
	/// identifier generated will have value of 1 and this factory 
	/// handles any eventual overflows of the internal counter. When the
	/// current interval is exhausted, a call to the <see cref="Create"/> method
	/// will automatically find a suitable free interval of valid sequence identifiers.
	/// This is achieved by searching for occupied sequence identifiers
	/// using the <see cref="CoRoutine.GetSequenceContextRequestIdentifiers"/> method
	/// and look for free intervals.
	/// </summary>
	public class SequenceIdentifierFactory
	{
		/// <summary>
		/// Static, so every factory instance shares one lock even though the ranges are per
		/// instance.
		/// </summary>
		private static readonly object _SyncRoot = new object();

		/// <summary>
		/// Defines the absolute maximum value allowed for the sequence identifiers.
		/// </summary>
		private const int MaxValue = Int32.MaxValue-1;

		/// <summary>
		/// Defines a constant for undefined request identifier.
		/// </summary>
		public const int UndefinedRequestIdentifier = -1;

		/// <summary>
		/// Initializes a new instance of the <see cref="SequenceIdentifierFactory"/> class.
		/// </summary>
		internal SequenceIdentifierFactory()
		{
			// Starts at 0, so the first Create returns 1.
			reset();
		}

		/// <summary>
		/// Generates a unique sequence identifier.
		/// </summary>
		/// <returns>The generated sequence identifier.</returns>
		public int Create()
		{
			lock(_SyncRoot)
			{
				// Increment first: _MinSequenceId is the last identifier handed out, never the
				// next one.
				_MinSequenceId++;
				if (_MinSequenceId > _MaxSequenceId)
				{
					LogTrace.Trace(this, "The sequence identifier interval is overflowed. Searching new interval ...");
					searchFreeInterval();
					// After a search, _MinSequenceId holds an occupied identifier or the value
					// before a fresh range, so it is stepped once more before being returned.
					_MinSequenceId++;
				}
				return _MinSequenceId;
			}
		}

		/// <summary>
		/// Reset the sequence identifier factory state.
		/// </summary>
		private void reset()
		{
			_MinSequenceId = 0;
			_MaxSequenceId = MaxValue;
		}

		/// <summary>
		/// Searches for free sequence identifier interval from outside the current
		/// valid range - for which the factory has generated sequence identifiers too.
		/// </summary>
		private void searchFreeInterval()
		{
			// Start searching after the current upper limit by requesting the
			// identifiers of sequence contextes.
			ArrayList sequenceIdentifierList = CoRoutine.GetSequenceContextRequestIdentifiers();
			// Sort the array
			sequenceIdentifierList.Sort();

			// With no running sequences every identifier is free, so the range restarts from 1.
			if (sequenceIdentifierList.Count == 0)
			{
				int oldUpperInterval = _MaxSequenceId;
				reset();
				// If the previous range ended low, the new range starts just above it, e.g. an
				// upper limit of 100 gives identifiers from 101 upward.
				if (oldUpperInterval < Int32.MaxValue / 2)
				{
					_MinSequenceId = oldUpperInterval; 
				}
			}
			else
			{
				// Fetch the occupied sequence identifier interval as array
				// for faster access.

				int[] identifierArray = (int[])sequenceIdentifierList.ToArray(typeof(int));

				// Search up to where we want to start looking for a free interval
				int i = 0;
				// Finds the first occupied identifier at or above the old upper limit; if none
				// exists, i stays 0 and the search starts from the lowest one.
				for (int j = 0; j < identifierArray.Length; j++)
				{
					int reservedIdentifier = identifierArray[j];
					if (reservedIdentifier >= _MaxSequenceId)
					{
						i = j;
						break;
					}
				}

				// Search from the start index for a suitable interval.
				bool searchResult = FindFreeInterval(i, identifierArray);

				// A second pass from the beginning covers gaps below the old upper limit.
				if (!searchResult && i != 0)
				{
					// Look for a free interval from the start, since
					// the search above starts at the largest possible 
					// sequence identifier.
					searchResult = FindFreeInterval(0, identifierArray);
				}

				// If every identifier is occupied, the assertion fails instead of returning a
				// duplicate.
				DbC.Assert(this, searchResult, "It was not possible to find free interval for sequence identifier.");
			}
			LogTrace.Trace(this, "The sequence identifier interval is set: [" + _MinSequenceId  + ", " + _MaxSequenceId + "]"); 
		}

		/// <summary>
		/// Finds a free interval for choosing sequence identifier values.
		/// </summary>
		/// <param name="startIndex">The identifier to start searching at.</param>
		/// <param name="sequenceIdentifiers">The array of occupied sequence identifiers.</param>
		/// <returns><code>true</code> if a suitable interval is found, otherwise <code>false</code></returns>
		private bool FindFreeInterval(int startIndex, int [] sequenceIdentifiers)
		{
			for ( int i = startIndex; i < sequenceIdentifiers.Length; i++)
			{
				// Check upper interval
				int lowerSequenceIdentifier = sequenceIdentifiers[i];
				// Past the last occupied identifier, the gap extends to int.MaxValue.
				int upperSequenceIdentifier = int.MaxValue;
				if (i+1<sequenceIdentifiers.Length)
				{
					upperSequenceIdentifier = sequenceIdentifiers[i+1];
				}

				// A difference of 1 means adjacent identifiers with no free value between them;
				// e.g. 5 and 9 give the range 6 to 8.
				if ((upperSequenceIdentifier - lowerSequenceIdentifier) > 1)
				{
					// We've found a free interval, choose it!
					_MinSequenceId = lowerSequenceIdentifier;
					// The lower bound is the occupied identifier itself; Create increments before
					// returning, so it is never handed out.
					_MaxSequenceId = upperSequenceIdentifier - 1;
					return true;
				}
			}
			return false;
		}
		
		#region Private fields.
		/// <summary>
		/// Stores the current lower valid boundary for the factory.
		/// </summary>
		protected int _MinSequenceId;
		
		/// <summary>
		/// Stores the current upper valid boundary for the factory.
		/// </summary>
		protected int _MaxSequenceId;
		#endregion
	}
}
