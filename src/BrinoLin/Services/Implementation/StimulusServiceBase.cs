namespace BrinoLin.Services.Implementation
{
	/// <summary>
	/// Abstract base class of internal stimulus services.
	/// </summary>
	public abstract class StimulusServiceBase : ServiceBase, IExternalStimulusFinished
	{
		#region Events ...

		/// <summary>
		/// Occurs when the external stimulus has finished.
		/// </summary>
		public event ExternalStimulusFinishedDelegate ExternalStimulusFinishedEvent;
		#endregion Events ...

		#region Methods ...

		#region protected ...

		/// <summary>
		/// Sends the stimulus finished message.
		/// </summary>
		protected void StimulusFinished()
		{
			// Raised only when at least one handler is attached, so a service with no listener
			// finishes without error.
			if(ExternalStimulusFinishedEvent != null)
			{
				ExternalStimulusFinishedEvent();
			}
		}

		/// <summary>
		/// Disposes the StimulusServiceBase.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Clearing the event drops every subscriber, so later StimulusFinished calls notify no
			// one.
			if(disposing)
			{
				//delete all delegates to event handlers
				ExternalStimulusFinishedEvent = null;
			}
			base.Dispose(disposing);
		}
		#endregion protected ...
		#endregion Methods ...
	}
}
