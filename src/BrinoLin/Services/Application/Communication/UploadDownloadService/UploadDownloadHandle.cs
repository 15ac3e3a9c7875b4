using System;
using System.Collections;
using BrinoLin.BasicDataTypes;

namespace BrinoLin.Services.Application.Communication.UploadDownloadService
{
	/// <summary>
	/// Names one running upload or download: the server hands it out in its start response and
	/// takes it back to cancel the transfer; finish and progress notifications carry it.
	/// </summary>
	[Serializable]
	public class UploadDownloadHandle : CustomHashDataServiceParameterBase
	{
		/// <summary>
		/// The number the server gave the transfer.
		/// </summary>
		public readonly int Id;

		public UploadDownloadHandle(int id)
		{
			Id = id;
		}

		protected override void OnGetHashData(ArrayList customHashFields)
		{
			customHashFields.Add(Id);
		}
	}
}
