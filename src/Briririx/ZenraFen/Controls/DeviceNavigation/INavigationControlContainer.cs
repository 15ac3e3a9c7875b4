namespace Briririx.ZenraFen.Controls.DeviceNavigation
{
	/// <summary>
	/// The order of the members sets their numeric values, so adding a member in the middle changes
	/// the values of all the members after it.
	/// </summary>
	public enum ZenraFenNavigationLevel
	{
		Overview,
		Resource,
		FunctionBlockRoot,
		FunctionBlockMDI,
		FunctionBlockDI,
		FunctionBlockMDO,
		FunctionBlockMAI,
		AdmTransducerRoot,
		AdmTransducer,
		AdmSegment,
		IOTransducerRoot,
		IOTransducer,
		/// <summary>No node chosen yet.</summary>
		Undefined,
		/// <summary>The history settings of an ADM segment (the history export's level; after Undefined, so that no value above changes).</summary>
		HistorySetting,
		/// <summary>An ADM segment (as AdmSegment).</summary>
		Segment = AdmSegment
	}

	public delegate void NavigationLevelChangedEventHandler(object sender,
										  NavigationLevelChangedArgs e);

}
