using PrireLin.Frameworks.DataObjects.Framework;

namespace BrinoLin.BasicDataTypes
{
	/// <summary>
	/// What the flags of a data object tell of its state.
	/// </summary>
	public static class DataObjectFlagsValue
	{
		/// <summary>Whether the flags mark the data object's value as delivered by its source.</summary>
		public static bool SourceSynchronized(EDataObjectFlags flags)
		{
			return (flags & EDataObjectFlags.SourceSynchronized) != 0;
		}
	}
}
