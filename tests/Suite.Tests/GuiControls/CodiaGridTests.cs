/*
 * Tests the grid controls against one fake that is both control manager and data manager.
 * Observers registered either way land in one list, where Publish finds them by path. The tests
 * show how a cell's path is built from grid, row and column paths. They also cover when
 * subscriptions start and end around Initialize, adding rows, ClearRows and Release. Other tests
 * cover how a text cell shows localized strings and how a row visibility controller combines its
 * conditions. FindGrid searches a container's control tree for its grid.
 */
using System.Collections.Generic;
using System.Linq;
using Briririx.ZenraFen.Controls.AlvatecPort;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.StandardControls.Grid;
using Xunit;

namespace Suite.Tests.GuiControls
{
    public class CodiaGridTests
    {
        /// <summary>The GUI's control manager as the managed controls see it: keeps their observers.</summary>
        private class Manager : IControlManager, IDataManager
        {
            /// <summary>
            /// Both RegisterObserver and AddObserver add here, so a test need not know which
            /// interface a control uses.
            /// </summary>
            public readonly List<Observer> Observers = new List<Observer>();

            public IResourceManager ResourceManager
            {
                get
                {
                    CodiaResourceManager.RegisterDeviceType("Suite.Tests.GuiControls", "1");
                    return CodiaResourceManager.GetResourceManager("Suite.Tests.GuiControls", "1");
                }
            }

            public IInteractionManager InteractionManager
            {
                // The tests in this file run with no interaction manager.
                get { return null; }
            }

            public void RegisterManageableControl(IManageableControl control) { }

            public void UnregisterManageableControl(IManageableControl control) { }

            public void RegisterObserver(Observer observer) { Observers.Add(observer); }

            public void AddObserver(Observer observer) { Observers.Add(observer); }

            public void AddObserver(ObserverCollection observers) { Observers.AddRange(observers); }

            public void Read(int clientReference, DataPath dataPath, ReadCompleteNotificationDelegate done) { }

            public void Read(BrinoLin.Services.Application.DataAccess.DataReference[] references, ReadCompleteNotificationDelegate done) { }

            public void Read(BrinoLin.Services.Application.DataAccess.DataReference reference, ReadCompleteNotificationDelegate done) { }

            public void Write(DataPath dataPath, CoDIAValue value) { }

            public void Write(int clientReference, DataPath dataPath, CoDIAValue value) { }

            public void Write(int clientReference, DataPath dataPath, CoDIAValue value, WriteCompleteNotificationDelegate done) { }

            public Observer ObserverOf(string path)
            {
                // Single throws unless exactly one observer subscribes to the path, compared as
                // text.
                return Observers.Single(o => o.Subscriptions.Values.Any(p => p.ToString() == path));
            }

            public void Publish(string path, CoDIAValue value)
            {
                Observer observer = ObserverOf(path);
                int reference = observer.Subscriptions.Single(s => s.Value.ToString() == path).Key;
                observer.Publish(new SubscriptionData(null, reference, value, true, false, path));
            }
        }

        [Fact]
        public void TheFieldDiagnosticGridSubscribesEachCellBelowItsRowAndShowsTheValuesThatArrive()
        {
            using (AlvatecPortFdConditionContainer container = new AlvatecPortFdConditionContainer())
            {
                Manager manager = new Manager();
                container.Initialize(manager, null, null, manager.ResourceManager);

                // the condition column names its path, the status cells their own
                IList<string> paths = manager.Observers.SelectMany(o => o.Subscriptions.Values).Select(p => p.ToString()).ToList();
                Assert.Contains("FDCondition[0].Condition", paths);
                Assert.Contains("FDCondition[6].OOS_STATUS", paths);
                Assert.Contains("FDCondition[9].MAINT_STATUS", paths);
                // Ten paths in all, the condition paths and the status paths together.
                Assert.Equal(10, paths.Count);

                CodiaGrid grid = FindGrid(container);
                // The second data row is the one for FDCondition[6], as the publish below shows.
                CodiaRow row6 = (CodiaRow)grid.InnerGridControl.DataRows[1];
                // Nothing has been published yet, so the cell holds no value.
                Assert.Null(row6["Condition"].Value);

                manager.Publish("FDCondition[6].Condition", new StringValue("Power supply"));
                Assert.Equal("Power supply", row6["Condition"].Value);
                // Row 0 takes nothing from the publish to index 6.
                Assert.Null(((CodiaRow)grid.InnerGridControl.DataRows[0])["Condition"].Value);

                // released, the grid takes no more updates
                container.Release(ReleaseReason.Destruction);
                // Release leaves the observers in the list but empties their subscriptions.
                Assert.All(manager.Observers, o => Assert.Empty(o.Subscriptions));
            }
        }

        [Fact]
        public void ACellGivenAnAdapterAfterTheStartIsSubscribedAtOnce()
        {
            CodiaGrid grid = new CodiaGrid();
            grid.DataPath = new DataPath("Segment");
            grid.DataPathValid = true;
            CodiaColumn value = new CodiaColumn("Value", PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter.ColumnDataType);
            value.DataPath = new DataPath("Actual");
            grid.AddColumns(value);

            Manager manager = new Manager();
            grid.Initialize(manager, null, null, manager.ResourceManager);
            // No row exists when Initialize runs, so nothing is subscribed yet.
            Assert.Empty(manager.Observers);

            CodiaRow row = grid.AddNewRow();
            row.DataPath = new DataPath("H1_U");
            row[value].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(
                new PrireLin.Frameworks.GUIBase.DataTypeAdapters.EnumerationAdapter(), false);
            // Ending the edit of a row added after Initialize subscribes its cell at once. Its
            // path joins grid, row and column paths: Segment, H1_U and Actual give
            // Segment.H1_U.Actual.
            row.EndEdit();

            manager.Publish("Segment.H1_U.Actual", new StringValue("24.1"));
            Assert.Equal("24.1", row[value].Value);

            // clearing the rows ends their subscriptions
            grid.ClearRows();
            Assert.Equal(0, grid.InnerGridControl.DataRows.Count);
            // The one observer stays in the list but reports Enabled false once the rows are
            // cleared.
            Assert.False(manager.Observers.Single().Enabled);
        }

        /// <summary>
        /// A text cell over a localized string shows its text in the resource manager's language;
        /// the empty (unlocalized) string, a localized string data object's value before it is set,
        /// shows as empty.
        /// </summary>
        [Fact]
        public void ATextCellShowsALocalizedStringAndTheEmptyOneAsEmpty()
        {
            CodiaGrid grid = new CodiaGrid();
            CodiaColumn value = new CodiaColumn("Value", PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter.ColumnDataType);
            value.DataPath = new DataPath("Tag");
            // The grid has no data path here, so the cell's path is just row and column,
            // General.Tag.
            grid.AddColumns(value);
            Manager manager = new Manager();
            grid.Initialize(manager, null, null, manager.ResourceManager);
            CodiaRow row = grid.AddNewRow();
            row.DataPath = new DataPath("General");
            row[value].CellAdapter = new PrireLin.Frameworks.GUIBase.StandardControls.Grid.CellAdapters.TextCellAdapter(
                new PrireLin.Frameworks.GUIBase.DataTypeAdapters.LocalizedStringAdapter(), false);
            row.EndEdit();

            manager.Publish("General.Tag", LocalizedStringValue.Empty);
            // The empty localized value shows as an empty string, not as null.
            Assert.Equal("", row[value].Value);
            manager.Publish("General.Tag", new LocalizedStringValue("Tests.Strings", "Tag", "5d1e3a52-0b6f-4c44-9a53-2f3c1b7d9e01", "Segment tag", null));
            Assert.Equal("Segment tag", row[value].Value);
        }

        [Fact]
        public void ARowWithAControllerIsShownOnlyWhileItsDataIsThereAndAllItsConditionsHold()
        {
            CodiaGrid grid = new CodiaGrid();
            grid.DataPath = new DataPath("Snapshot");
            grid.DataPathValid = true;
            grid.AddColumns(new LabelColumn("Label", 130));

            CodiaRow row = grid.AddNewRow();
            row.DataPath = new DataPath("Segment.H1_U");
            row.Label = "Voltage";
            row.RowController = new GridElementVisibilityController();
            // With the grid as root path provider, the controller's paths sit under the grid's
            // Snapshot path, as the published paths below show.
            row.RowController.RootPathProvider = grid;
            row.RowController.DataPath = new DataPath("Segment.H1_U.Actual");
            row.RowController.AdditionalDataPaths = new[] { new DataPath("System.IsFF") };
            row.RowController.ConjunctionType = ConjunctionType.And;
            row.RowController.DataPathValid = true;
            // Hidden by default, which is why the row is hidden right after Initialize, before any
            // data.
            row.RowController.DefaultVisibility = false;
            row.EndEdit();
            Assert.Equal("Voltage", row["Label"].Value);

            Manager manager = new Manager();
            grid.Initialize(manager, null, null, manager.ResourceManager);
            Assert.False(row.Visible);

            manager.Publish("Snapshot.Segment.H1_U.Actual", new FloatValue(24.1f));
            // Only the value is there; under And, the IsFF condition still fails, so the row stays
            // hidden.
            Assert.False(row.Visible);
            manager.Publish("Snapshot.System.IsFF", new BooleanValue(true));
            Assert.True(row.Visible);
            manager.Publish("Snapshot.System.IsFF", new BooleanValue(false));
            // False makes the IsFF condition fail again, and under And that hides the row.
            Assert.False(row.Visible);

            // with Or one condition is enough
            row.RowController.ConjunctionType = ConjunctionType.Or;
            // Republishing false under Or shows the row, since the value from the earlier publish
            // is still there.
            manager.Publish("Snapshot.System.IsFF", new BooleanValue(false));
            Assert.True(row.Visible);
        }

        private static CodiaGrid FindGrid(System.Windows.Forms.Control parent)
        {
            foreach (System.Windows.Forms.Control child in parent.Controls)
            {
                // Depth first: a child's whole subtree is searched before its next sibling, and
                // the first grid found is returned. Null means the tree holds none.
                CodiaGrid grid = child as CodiaGrid ?? FindGrid(child);
                if (grid != null)
                {
                    return grid;
                }
            }
            return null;
        }
    }
}
