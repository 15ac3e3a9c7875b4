namespace Briririx.Adm.DeviceModel.SnapshotExplorer
{
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.DefaultTrees;

    /// <summary>
    /// Base for SnapshotExplorer session objects
    /// </summary>
    public interface ISnapshotExplorerSessionBase
    {
        /// <summary>
        /// The container for the SnapshotExplorer automatic table component.
        /// </summary>
        SnapshotExplorerContainer SnapshotExplorer { get; }

        /// <summary>
        /// The container for the environment information overview table.
        /// </summary>
        EnvironmentInformationContainer EnvironmentInformation { get; }

        /// <summary>
        /// Number of tables imported or to be imported
        /// </summary>
        U32DataObject ImportCounter { get; }

        /// <summary>
        /// Maximum number of tables that can be imported in a session.
        /// </summary>
        U32DataObject ImportCounterMax { get; }
    }
}
