namespace PrireLin.Frameworks.DataObjects.DefaultTrees
{
	/// <summary>
	/// Progress and status text of a job that the container's commands start.
	/// </summary>
	public class ProgessStatusCommandContainer : DataObjectContainerBase
	{
		[NoConstraints]
		public ProgressDataObject Progress;

		[NoConstraints]
		public LocalizedStringDataObject Status;
	}
}
