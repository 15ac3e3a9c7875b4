using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object of a command (its value a CommandValue): how far the command has got.
	/// </summary>
	public abstract class CommandDataObjectBase : DataObjectBase
	{
		public ECommandState State
		{
			get { return ((CommandValue)_value).State; }
		}

		/// <summary>
		/// Whether the command can be started (it is not running).
		/// </summary>
		public bool IsReady
		{
			get { return ((CommandValue)_value).IsReady; }
		}
	}
}
