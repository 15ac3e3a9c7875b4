namespace BrinoLin.Services.Application.DataAccess.DataAccessService
{
	#region using Statements

	using System;
	using BrinoLin.BasicDataTypes;

	#endregion

	///<summary>
	/// Describes the return parameters of the <code>IDataAccessServer.ReadDataObject</code> operation.
	///</summary>
	///<remarks>
	/// All instance fields are read only because instances of this class
	/// are serialzed, therefore they should not be modified once they are created.
	///</remarks>
	[Serializable]
	public class ReadResponseData : DataContainer
	{
		#region Constructors and Destructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="flags">Flags of the data value for this reference</param>
		/// <param name="clientReference">The client data reference used for identification
		/// of the input in the calling context.</param>
		/// <param name="value">Value of the data object</param>
		/// <param name="name">Name of the request data container used to indecate the source of the
		/// data container
		/// e.g. "Read parameter", "Read invalid parameter"</param>
		public ReadResponseData(IBasicDataObjectFlagsValue flags, int clientReference, CoDIAValue value, string name)
			: base(flags, clientReference, value, name)
		{
		}

		#endregion
	}
}
