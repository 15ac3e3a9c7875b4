namespace BrinoLin.Services.Application.Communication
{
	#region using Statements

	using System;
	using BrinoLin.BasicDataTypes;

	#endregion

	/// <summary>
	/// Base serialization and deserialization class for all kind of connections
	/// </summary>
	[Serializable]
	public abstract class ConnectionParametersBase : CustomHashDataServiceParameterBase
	{
	}
}
