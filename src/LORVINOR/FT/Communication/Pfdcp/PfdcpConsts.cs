namespace LORVINOR.FT.Communication.Pfdcp
{
	/// <summary>
	/// Sizes used to split reads over several frames.
	/// </summary>
	public static class PfdcpConsts
	{
		/// <summary>
		/// Bytes a variable takes besides its key: type byte, two 16-bit lengths.
		/// </summary>
		public const int VariableOverhead = 5;

		/// <summary>
		/// Value size assumed for a variable whose value is not known yet (a short string).
		/// </summary>
		public const int EstimatedValueLength = 32;

		/// <summary>
		/// Bytes the answer for this key is expected to take in a response frame.
		/// </summary>
		public static int EstimatedVariableLength(string key)
		{
			return VariableOverhead + System.Text.Encoding.UTF8.GetByteCount(key) + EstimatedValueLength;
		}
	}
}
