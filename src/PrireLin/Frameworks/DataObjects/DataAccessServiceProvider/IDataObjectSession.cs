namespace PrireLin.Frameworks.DataObjects.DataAccessServiceProvider
{
	/// <summary>
	/// A session of a data object tree: the user's changes are collected in the session tree and, once
	/// the session is frozen, applied (to the dataset or the device) or reset; listeners hear before and
	/// after each step.
	/// </summary>
	public interface IDataObjectSession
	{
		/// <summary>
		/// The root of the session tree (an IDataObjectTreeNode).
		/// </summary>
		PrireLin.Frameworks.DataObjects.Framework.IDataObjectTreeNode Session { get; }

		bool Frozen { get; }

		void Freeze();

		void Unfreeze();

		void Apply();

		void Reset();

		event DataObjectSessionEventDelegate PreApplyEvent;

		event DataObjectSessionEventDelegate PostApplyEvent;

		event DataObjectSessionEventDelegate PostFreezeEvent;

		event DataObjectSessionEventDelegate PostRevertEvent;
	}
}
