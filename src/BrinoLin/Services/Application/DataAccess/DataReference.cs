namespace BrinoLin.Services.Application.DataAccess
{
	#region using Statements

	using System;
	using BrinoLin.Infrastructure.DesignByContract;
	using BrinoLin.BasicDataTypes;
	using System.Collections;
	using System.ComponentModel;

	#endregion

	///<summary>
	/// A data reference according to function <code>IDataAccessServer.ReadDataObjectsRequest</code>
	/// to use in array parameter
	///</summary>
	///<remarks>
	/// All instance fields are read only because instances of this class
	/// are serialzed, therefore they should not be modified once they are created.
	///</remarks>
	[Serializable]
	public class DataReference : CustomHashDataServiceParameterBase
	{
		#region public fields

		/// <summary>
		/// The client reference of the desired data.
		/// </summary>
		public readonly int ClientReference;

		///<summary>
		/// Specifies the data object the client references
		///</summary>
		public readonly DataObjectReferenceValue DataObjectReference;

		#endregion

		#region Constructors and Destructor

		/// <summary>
		/// Default constructor. Used by .NET Remoting.
		/// This constructor should not be used from the outside
		/// because this will make the instance unusable.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public DataReference()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dataObjectReference">A reference to the data object the client will use
		/// from here.</param>
		/// <param name="clientReference">The client data reference used for identification
		/// of the input in the calling context.</param>
		public DataReference(DataObjectReferenceValue dataObjectReference, int clientReference)
		{
			// Null is rejected because this value is hash data and is printed by ToString. The
			// parameterless constructor leaves ClientReference at 0 and this field null.
			DbC.RequireParameterNotNull(this, dataObjectReference);
			ClientReference = clientReference;
			DataObjectReference = dataObjectReference;
		}

		#endregion

		public override string ToString()
		{
			return "DataReference: DataObject: " + DataObjectReference + " ClientRef: " + ClientReference;
		}

		protected override void OnGetHashData(ArrayList customHashFields)
		{
			// Both fields decide equality, ClientReference first.
			customHashFields.Add(ClientReference);
			customHashFields.Add(DataObjectReference);
		}
	}
}
