namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Handed down through the decoration of a data object tree: containers that need the whole tree
	/// (other containers' data objects, the connected rules) subscribe to DecorationFinished, which the
	/// root raises once the tree has been decorated and its rules are connected.
	/// </summary>
	public class DecorationFinishedHandler
	{
		public event DecorationFinishedDelegate DecorationFinished;

		internal void RaiseDecorationFinished()
		{
			DecorationFinishedDelegate handler = DecorationFinished;
			if (handler != null)
			{
				handler();
			}
		}
	}
}
