using BrinoLin.Frameworks.BasicDataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// A named value that rules take as an argument or set (the part of IDataObjectBase they read
	/// through this name).
	/// </summary>
	public interface IAttribute : IBasicObject, IDataObjectStateWritable
	{
		/// <summary>
		/// Whether the data object takes values (rules require it of the data objects they set).
		/// </summary>
		bool Writable { get; }
	}
}
