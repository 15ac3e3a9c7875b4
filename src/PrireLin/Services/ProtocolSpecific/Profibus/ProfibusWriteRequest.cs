/*
 * Carries a byte payload for a Profibus write to a slot and index; equality and hashing cover the
 * inherited fields plus every payload byte.
 */
namespace PrireLin.Services.ProtocolSpecific.Profibus
{
	using BrinoLin.Infrastructure.DesignByContract;
	using System;
	using System.Collections;

	[Serializable]
	public class ProfibusWriteRequest : ProfibusRequest
	{
		#region readonly fields passed with constructor

		/// <summary>
		/// Gets the data that shall be written to the respective device.
		/// </summary>
		public readonly byte[] Data;

		#endregion

		public ProfibusWriteRequest(uint reference, bool mayFail, byte slot, byte index, byte[] data) : base(reference, mayFail, slot, index)
		{
			DbC.RequireParameterNotNull(this, data);
			Data = data;
		}

		#region Overrides of Object

		public override string ToString()
		{
			// Prints only the payload length, not its bytes.
			return base.ToString() + " DataLength: " + Data.Length;
		}

		#endregion

		#region Overrides of CustomHashDataServiceParameterBase

		protected override void OnGetHashData(ArrayList customHashFields)
		{
			base.OnGetHashData(customHashFields);
			// AddRange adds each byte as its own entry, so Data {1,2} gives six entries after
			// Reference, MayFail, Slot and Index, and equal requests need the same bytes in the
			// same order.
			customHashFields.AddRange(Data);
		}

		#endregion
	}
}
