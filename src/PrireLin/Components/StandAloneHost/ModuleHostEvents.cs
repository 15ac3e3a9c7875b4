using System;
using System.Windows.Forms;
using PrireLin.DataTypes;

namespace PrireLin.Components.StandAloneHost
{
	/// <summary>
	/// Zusatzargumente für das AppRequestShowProgress Event.
	/// </summary>
	public class ShowProgressEventArgs:EventArgs
	{
		/// <summary>
		/// Titel des Prozesses
		/// </summary>
		public readonly string Title;
		/// <summary>
		/// Minimum
		/// </summary>
		public readonly int Min;
		/// <summary>
		/// Maximum
		/// </summary>
		public readonly int Max;
		/// <summary>
		/// Aktueller Wert
		/// </summary>
		public readonly int Current;
		/// <summary>
		/// Initialisierung der Argumente.
		/// </summary>
		/// <param name="title">Titel</param>
		/// <param name="min">Min</param>
		/// <param name="max">Max</param>
		/// <param name="current">Fortschritt</param>
		public ShowProgressEventArgs(string title, int min, int max, int current)
		{
			// Values are stored as given; nothing checks that Min <= Current <= Max, so a consumer
			// that sets a progress bar from them must clamp first.
			Title=title;
			Min=min;
			Max=max;
			Current=current;
		}

	}
	/// <summary>
	/// Enthält die Parameter für das OnHostMenuDataChanged event.
	/// </summary>
	public class MenuDataChangedEventArgs:EventArgs
	{
		/// <summary>
		/// The host receives these arrays exactly as passed; the constructor does not copy or check
		/// them, so null or later changes made by the sender reach the handler unchanged.
		/// </summary>
		public readonly MenuDescriptor[] Descriptor;
		public readonly FunctionDescriptor[] Functions;
		public MenuDataChangedEventArgs(MenuDescriptor[] descriptor, FunctionDescriptor[] functions)
		{
			this.Descriptor=descriptor;
			this.Functions=functions;
		}
	}
	/// <summary>
	/// Carries one EUserCapabilities value, fixed at construction, for the host's user interface.
	/// </summary>
	public class UserCapabilitiesValueEventArgs :EventArgs
	{
		public readonly EUserCapabilities Caps;
		public UserCapabilitiesValueEventArgs(EUserCapabilities caps)
		{
			Caps=caps;
		}
	}
}
