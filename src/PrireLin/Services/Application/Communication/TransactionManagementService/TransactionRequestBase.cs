namespace PrireLin.Services.Application.Communication.TransactionManagementService
{
	#region using Statements

	using BrinoLin.Services.Application.Communication;
	using System;
	using System.Collections;
	using System.ComponentModel;

	#endregion

	/// <summary>
	/// Base class for requests that are handled within a transaction.
	/// </summary>
	[Serializable]
	public abstract class TransactionRequestBase : ConnectionParametersBase, ICloneable
	{
		#region public fields

		/// <summary>
		/// Reference of the request.
		/// </summary>
		public uint Reference;

		/// <summary>
		/// Indicates whether the request is allowed to fail.
		/// </summary>
		public bool MayFail;

		#endregion

		#region Constructors and Destructor

		/// <summary>
		/// Default constructor. Used by serialization only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected TransactionRequestBase()
		{
		}

		/// <summary>
		/// Both values become hash data, so two requests that differ only in MayFail are not equal.
		/// </summary>
		protected TransactionRequestBase(uint reference, bool mayFail)
		{
			Reference = reference;
			MayFail = mayFail;
		}

		#endregion

		#region ICloneable Members

		public object Clone()
		{
			// This is a shallow copy, so reference fields of derived classes, such as
			// ProfibusWriteRequest.Data, are shared with the clone.
			return MemberwiseClone();
		}

		#endregion

		#region Overrides of Object

		public override string ToString()
		{
			return base.ToString() + " MayFail: " + MayFail + " Reference: " + Reference;
		}

		#endregion

		#region Overrides of CustomHashDataServiceParameterBase

		protected override void OnGetHashData(ArrayList customHashFields)
		{
			// Derived classes call this first, so these two fields always lead the hash data.
			customHashFields.Add(Reference);
			customHashFields.Add(MayFail);
		}

		#endregion
	}
}
