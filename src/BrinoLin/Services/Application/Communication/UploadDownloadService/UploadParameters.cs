using System;
using BrinoLin.BasicDataTypes;

namespace BrinoLin.Services.Application.Communication.UploadDownloadService
{
	/// <summary>
	/// Base of the parameters a server takes to start an upload.
	/// </summary>
	[Serializable]
	public abstract class UploadParameters : CustomHashDataServiceParameterBase
	{
	}
}
