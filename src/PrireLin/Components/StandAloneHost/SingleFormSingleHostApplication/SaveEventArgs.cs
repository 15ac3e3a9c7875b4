/*
 * Carries a save request to handlers: whether it is a save-as, an optional completion handler, and
 * a Canceled flag handlers may set.
 */
using System;

namespace PrireLin.Components.StandAloneHost.SingleFormSingleHostApplication {
	public class SaveEventArgs : EventArgs {
		public bool SaveAs { get; private set; }
		public SaveCompletedHandler SaveCompletedHandler { get; private set; }
		public bool Canceled { get; set; }
		/// <summary>
		/// The completion handler defaults to null when omitted, so SaveCompletedHandler may be
		/// null.
		/// </summary>
		public SaveEventArgs(bool saveAs, SaveCompletedHandler saveCompletedHandler = null) {
			this.SaveAs = saveAs;
			this.SaveCompletedHandler = saveCompletedHandler;
		}
	}
}
