using System;
using System.Collections.Generic;
using System.ComponentModel;

using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;

namespace BrinoLin.Infrastructure.AsynchronousExecution.Implementation
{
	/// <summary>
	/// This class manages named sequence domains allowing grouping
	/// actions relevant to a number of identofiers.
	///  Note that all operations of this class are
	/// thread safe.
	/// </summary>
	public sealed class SequenceDomains
	{
		/// <summary>
		/// The name of the default sequence domain.
		/// </summary>
		public const string DefaultDomainName = "Default";

		public delegate void EmptyDomainEventHandler(string domainName);

		public event EmptyDomainEventHandler OnDomainEmpty 
		{
			add
			{
				// Subscription uses the same lock as the domain dictionary, so it cannot
				// interleave with reading the handler in RemoveSequence.
				lock (_sequenceDomains)
				{
					OnDomainEmptyEvent += value;
				}
			}
			remove
			{
				lock (_sequenceDomains)
				{
					OnDomainEmptyEvent -= value;
				}
			}

		}
		private event EmptyDomainEventHandler OnDomainEmptyEvent;

		private readonly Dictionary<string, List<SequenceContext>> _sequenceDomains;

		/// <summary>
		/// Initializes this instance of the <see cref="SequenceDomains"/> class.
		/// </summary>
		internal SequenceDomains()
		{
			_sequenceDomains = new Dictionary<string, List<SequenceContext>>();
		}

		/// <summary>
		/// Adds the specified <paramref name="context"/> to the domain named in its
		/// context information.
		/// </summary>
		/// <param name="context">The context to add as a part of a sequence.</param>
		internal void AddSequence(SequenceContext context)
		{
			// Verify pre-conditions
			DbC.RequireParameterNotNull(this, context);
			LogTrace.Method.Enter(this, "AddSequence", context);
			lock (_sequenceDomains)
			{
				string sequenceDomainName = context.ContextInformation.SequenceDomainName;
				// Domains are created on first use and removed when their last sequence leaves.
				if (!_sequenceDomains.ContainsKey(sequenceDomainName))
				{
					_sequenceDomains.Add(sequenceDomainName, new List<SequenceContext>());
				}

			
				_sequenceDomains[sequenceDomainName].Add(context);
			}
		}

		/// <summary>
		/// Removes a sequence from this instance of the <see cref="SequenceDomains"/> class.
		/// </summary>
		/// <param name="context">The sequence to remove.</param>
		internal void RemoveSequence(SequenceContext context)
		{
			// Verify pre-conditions
			DbC.RequireParameterNotNull(this, context);
			LogTrace.Method.Enter(this, "RemoveContext", context);
			EmptyDomainEventHandler emptyDomainDelegate = null;
			string domainName;
			lock (_sequenceDomains)
			{
				domainName = context.ContextInformation.SequenceDomainName;
				// The domain name is read from the context again, so it must not change between
				// adding and removing.
				DbC.Require(this, _sequenceDomains.ContainsKey(domainName), "The specified sequence was not found in sequence domains collection.");
			
				List<SequenceContext> domainContextes = _sequenceDomains[domainName];
				domainContextes.Remove(context);
				if (domainContextes.Count == 0)
				{
					_sequenceDomains.Remove(domainName);
					// The handler is copied under the lock but invoked outside it, so handlers may
					// call back into this class without deadlocking.
					emptyDomainDelegate = OnDomainEmptyEvent;
				}
				else
				{
					// Cleared so the notification below only fires when the domain actually became
					// empty.
					domainName = null;
				}
			}

			if (emptyDomainDelegate != null)
			{
				LogTrace.Method.Call(this, "OnDomainEmpty", domainName);
				emptyDomainDelegate(domainName);
			}
		}

		/// <summary>
		/// Returns the number of sequences currently in a domain.
		/// </summary>
		/// <param name="domainName">The name of the domain to get count for.</param>
		/// <returns>The count.</returns>
		public int GetSequencesCount(string domainName)
		{
			lock(_sequenceDomains)
			{
				List<SequenceContext> domain;
				// An unknown domain counts as 0, not as an error; a null name throws from
				// TryGetValue.
				if (_sequenceDomains.TryGetValue(domainName, out domain))
				{
					return domain.Count;
				}
			}
			return 0;
		}

		public string [] GetSequenceNames(string domainName)
		{
			IList<SequenceContext> sequenceContextes = GetDomainSequences(domainName);
			List<string> nameList = new List<string>(sequenceContextes.Count);
			foreach(SequenceContext context in sequenceContextes)
			{
				// Each entry reads as the method name, the word on, and the target's string form;
				// for a static method the target is empty.
				nameList.Add(context.ContextInformation.SequenceFunction.Method.Name + " on " + context.ContextInformation.SequenceFunction.Target);
			}
			return nameList.ToArray();
		}

		/// <summary>
		/// Gets the number of sequences currently in the default domain..
		/// </summary>
		/// <returns>The count.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int GetSequencesCount()
		{
			return GetSequencesCount(SequenceDomains.DefaultDomainName);
		}

		/// <summary>
		/// Returns if the default domain is empty.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsEmptyDomain()
		{
			return IsEmptyDomain(SequenceDomains.DefaultDomainName);
		}

		/// <summary>
		/// Returns if the specified domain is empty.
		/// </summary>
		/// <returns></returns>
		public bool IsEmptyDomain(string domainName)
		{
			return GetSequencesCount(domainName) == 0;
		}

		/// <summary>
		/// Returns the sequences in the specified domain.
		/// </summary>
		/// <returns>Context sequences in the original order.</returns>
		public SequenceContext [] GetDomainSequences(string domainName)
		{
			lock(_sequenceDomains)
			{
				List<SequenceContext> domain;
				if (_sequenceDomains.TryGetValue(domainName, out domain))
				{
					// Returns a copy, so callers can iterate without holding the lock while
					// sequences are added or removed.
					return domain.ToArray();
				}
			}
			return new SequenceContext[0];
		}

		/// <summary>
		/// Gets a set of names of the currently used domains. A sequence
		/// using a domain will exist, if no such exists, the domain is deleted.
		/// </summary>
		/// <returns>Returns an set of the currently available domains.</returns>
		public ICollection<string> GetDomains()
		{
			lock( _sequenceDomains )
			{
                // A copy of the keys is returned, so callers can read it outside the lock while
                // domains change.
                return new List<string>(_sequenceDomains.Keys);
			}
		}

		/// <summary>
		/// Lookes up all the currenlty registered sequence domains and 
		/// cancels all contexts in the domains retrieved starting with
		/// the specified domain name.
		/// </summary>
		public void CancelAllDomainsStartingWith(string domainNameStart)
		{
			bool mustLookup;
			List<int> failedRequests = new List<int>();
			do
			{
				mustLookup = false;
				int requestIdentifier = 0;
				// Only the first sequence not yet failed in a matching domain is looked up per pass,
				// under the lock; it is cancelled outside it, because cancelling takes the context's
				// lock, and a sequence finishing under that lock takes this one to leave its domain.
				lock(_sequenceDomains)
				{
					foreach(KeyValuePair<string, List<SequenceContext>> pair in _sequenceDomains)
					{
						string domainName = pair.Key;
						if (domainName.StartsWith(domainNameStart)) 
						{
							List<SequenceContext> domainSequences = pair.Value;
							SequenceContext firstSequenceContext = domainSequences.Find(delegate(SequenceContext c) { return !failedRequests.Contains(c.RequestIdentifier); });
							if (firstSequenceContext != null)
							{
								mustLookup = true;
								requestIdentifier = firstSequenceContext.RequestIdentifier;
								break;
							}
						}
					}
				}
				if (mustLookup)
				{
					try
					{
						CoRoutine.CancelSequence(requestIdentifier);
					}
					catch(Exception ex)
					{
						Log.Warn(this, "Failed to cancel sequence " + requestIdentifier + ": " + ex);
						// After a failed cancel the context is skipped on later
						// passes, so the loop ends.
						failedRequests.Add(requestIdentifier);
					}
				}
			} while (mustLookup);
		}
	}
}
