namespace BrinoLin.Services.Application.DataAccess.DataAccessService
{
	using BrinoLin.Infrastructure.DesignByContract;
	using BrinoLin.BasicDataTypes;
	using System;
	using System.Collections;

	///<summary>
	/// The Input parameter of the function <code>WriteDataObjects</code>.
	///</summary>
	///<remarks>
	/// All instance fields are read only because instances of this class
	/// are serialzed, therefore they should not be modified once they are created.
	///</remarks>
	[Serializable]
	public class WriteRequestData : DataContainer
	{
		#region public fields

		///<summary>
		/// Specifies the data object the client is going to write to.
		///</summary>
		public readonly DataObjectReferenceValue DataObjectReference;

		#endregion

		#region Constructors and Destructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dataObjectReference">Reference to the data object wher the value should
		/// be written to.</param>
		/// <param name="clientReference">The client data reference used for identification
		/// of the input in the calling context.</param>
		/// <param name="value">The value written to the data object</param>
		public WriteRequestData(DataObjectReferenceValue dataObjectReference, int clientReference, CoDIAValue value)
			: this(dataObjectReference, clientReference, value, "Write request")
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dataObjectReference">Reference to the data object wher the value should
		/// be written to.</param>
		/// <param name="clientReference">The client data reference used for identification
		/// of the input in the calling context.</param>
		/// <param name="value">The value written to the data object</param>
		/// <param name="name">Name of the request data container used to indecate the source of the
		/// data container
		/// e.g. "Write parameter", "Write invalid parameter"</param>
		public WriteRequestData(DataObjectReferenceValue dataObjectReference, int clientReference, CoDIAValue value, string name)
			: base(null, clientReference, value, name)
		{
			// The base constructor has already stored the value and name when this check runs.
			// Flags are passed as null because a write request carries none.
			DbC.RequireParameterNotNull(this, dataObjectReference);
			DataObjectReference = dataObjectReference;
		}

		#endregion

		#region Methods from CustomHashDataServiceParameterBase

		protected override void OnGetHashData(ArrayList customHashFields)
		{
			// The reference is added before the base data, so it leads the hash field order for
			// write requests.
			customHashFields.Add(DataObjectReference);
			base.OnGetHashData(customHashFields);
		}

		#endregion
	}
}
