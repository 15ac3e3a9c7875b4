using System.Collections.Generic;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;

namespace PrireLin.Frameworks.GUIBase.StandardControls.Grid
{
    /// <summary>
    /// Shows a grid row or column only while its data says so: the data object at DataPath (and
    /// those at AdditionalDataPaths, combined by ConjunctionType), below the RootPathProvider's
    /// path, each count as shown once a value of it has arrived that is applicable and not a
    /// boolean false. Until then the element has DefaultVisibility. A row or column the grid's
    /// own code hides (Visible = false before the controller takes over) is shown only through
    /// the controller.
    /// </summary>
    public class GridElementVisibilityController : IManageableControl, IDataPathProvider
    {
        private readonly Dictionary<int, bool> _shown = new Dictionary<int, bool>();
        private object _element;
        private Observer _observer;

        public GridElementVisibilityController()
        {
            DefaultVisibility = true;
        }

        /// <summary>A controller of the row or column (a CodiaRow or a Column).</summary>
        public GridElementVisibilityController(object element, bool defaultVisibility, bool filterInsecureObjects)
        {
            _element = element;
            DefaultVisibility = defaultVisibility;
            FilterInsecureObjects = filterInsecureObjects;
        }

        /// <summary>Raised for each value received, before it counts: the handler may judge it otherwise.</summary>
        public event CompareSubscriptionValueEventHandler CompareSubscriptionData;

        /// <summary>The row the controller shows or hides (null for a column or while unassigned).</summary>
        public global::Xceed.Grid.GridElement AssignedGridElement
        {
            get { return _element as global::Xceed.Grid.GridElement; }
        }

        public IDataPathProvider RootPathProvider { get; set; }

        public DataPath DataPath { get; set; }

        public bool DataPathValid { get; set; }

        /// <summary>Further paths below the root path that decide together with DataPath.</summary>
        public DataPath[] AdditionalDataPaths { get; set; }

        public ConjunctionType ConjunctionType { get; set; }

        /// <summary>Whether the element is shown before any of its data has arrived.</summary>
        public bool DefaultVisibility { get; set; }

        /// <summary>Whether data objects that are not applicable count as not shown (they always do here).</summary>
        public bool FilterInsecureObjects { get; set; }

        public DataPath FullDataPath
        {
            get { return Resolve(DataPath); }
        }

        /// <summary>Whether the element is shown now.</summary>
        public bool Visible
        {
            get
            {
                if (_shown.Count == 0)
                {
                    return DefaultVisibility;
                }
                int paths = 1 + (AdditionalDataPaths == null ? 0 : AdditionalDataPaths.Length);
                bool any = false;
                bool all = true;
                for (int i = 0; i < paths; i++)
                {
                    bool shown;
                    if (!_shown.TryGetValue(i, out shown))
                    {
                        shown = DefaultVisibility;
                    }
                    any |= shown;
                    all &= shown;
                }
                return ConjunctionType == ConjunctionType.And ? all : any;
            }
        }

        internal object Element
        {
            get { return _element; }
            set { _element = value; }
        }

        /// <summary>Subscribes the data paths; the element takes the default visibility until they arrive.</summary>
        public void Connect(IControlManager controlManager)
        {
            if (_observer != null || !DataPathValid || FullDataPath == null)
            {
                return;
            }
            _observer = new Observer(Published);
            _observer.AddSubscription(0, FullDataPath);
            if (AdditionalDataPaths != null)
            {
                for (int i = 0; i < AdditionalDataPaths.Length; i++)
                {
                    _observer.AddSubscription(i + 1, Resolve(AdditionalDataPaths[i]));
                }
            }
            Apply();
            controlManager.RegisterObserver(_observer);
        }

        public void Release()
        {
            if (_observer != null)
            {
                _observer.Release();
                _observer = null;
            }
            _shown.Clear();
        }

        private DataPath Resolve(DataPath path)
        {
            DataPath root = RootPathProvider != null ? RootPathProvider.FullDataPath : null;
            if (root == null || path == null)
            {
                return path ?? root;
            }
            return root.Append(path);
        }

        private void Published(SubscriptionData data)
        {
            BooleanValue boolean = data.Value as BooleanValue;
            bool shown = data.Value != null
                && (data.Flags == null || data.Flags.IsApplicable)
                && (boolean == null || boolean.Value);
            CompareSubscriptionValueEventHandler handler = CompareSubscriptionData;
            if (handler != null)
            {
                DataPath path = data.ClientReference == 0 ? FullDataPath : Resolve(AdditionalDataPaths[data.ClientReference - 1]);
                CompareSubscriptionValueEventArgs args = new CompareSubscriptionValueEventArgs(path, data.Value, shown);
                handler(this, args);
                shown = args.IsValid;
            }
            _shown[data.ClientReference] = shown;
            Apply();
        }

        private void Apply()
        {
            bool visible = Visible;
            global::Xceed.Grid.Row row = _element as global::Xceed.Grid.Row;
            global::Xceed.Grid.Column column = _element as global::Xceed.Grid.Column;
            if (row != null)
            {
                row.Visible = visible;
            }
            else if (column != null)
            {
                column.Visible = visible;
            }
        }
    }
}
