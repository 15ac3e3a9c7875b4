namespace PrireLin.Services.ProtocolSpecific.Profibus
{
	using PrireLin.Services.Application.Communication.TransactionManagementService;
	using System;
	using System.Collections;

	/// <summary>
	/// Base for requests addressed by slot and index. Equality covers Reference, MayFail, Slot and
	/// Index in that order.
	/// </summary>
	[Serializable]
	public abstract class ProfibusRequest : TransactionRequestBase
	{
		#region readonly fields passed with constructor

		/// <summary>
		/// Specifies which sub module shall be addressed.
		/// </summary>
		public readonly byte Slot;

		/// <summary>
		/// Specifies the data block to read, index range from 0 to 255, but not all values may be valid.
		/// </summary>
		public readonly byte Index;

		#endregion

		protected ProfibusRequest(uint reference, bool mayFail, byte slot, byte index) : base(reference, mayFail)
		{
			Slot = slot;
			Index = index;
		}

		#region Overrides of Object

		public override string ToString()
		{
			return base.ToString() + " Slot: " + Slot + " Index: " + Index;
		}

		#endregion

		#region Overrides of CustomHashDataServiceParameterBase

		protected override void OnGetHashData(ArrayList customHashFields)
		{
			// Base fields go first, keeping the order Reference, MayFail, Slot, Index for every
			// derived request.
			base.OnGetHashData(customHashFields);
			customHashFields.Add(Slot);
			customHashFields.Add(Index);
		}

		#endregion
	}
}
