using System;
using System.Collections.Generic;
using System.Reflection;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.BaseModules
{
    /// <summary>
    /// The dataset of a device model module (the class "Dataset" in the module's namespace): the
    /// decorated offline device model it keeps and persists, with the version of its layout.
    /// </summary>
    public abstract class DataObjectContainerDatasetBase : IModuleDataset
    {
        private readonly OfflineDeviceModelBase _dataObjectContainer;
        private readonly int _version;

        protected DataObjectContainerDatasetBase(OfflineDeviceModelBase dataObjectContainer, int version)
        {
            _dataObjectContainer = dataObjectContainer;
            _version = version;
            _dataObjectContainer.Decorate(string.Empty, false, null, false);
        }

        public OfflineDeviceModelBase DataObjectContainer { get { return _dataObjectContainer; } }

        DataObjectContainerBase IModuleDataset.DataObjectContainer { get { return _dataObjectContainer; } }

        public int Version { get { return _version; } }

        /// <summary>
        /// The manager of the dataset and its persistence, set when it takes the dataset.
        /// </summary>
        public ModuleDatasetManager DatasetManager { get; internal set; }

        internal void OnInitializationDone()
        {
            InitializationDone();
        }

        /// <summary>
        /// The dataset has its manager (DatasetManager): e.g. its persistence converters can be hooked.
        /// </summary>
        protected virtual void InitializationDone()
        {
        }

        /// <summary>
        /// The data objects of a tree by their path (the elements of its arrays too: "Segment[1].Tag").
        /// </summary>
        public static Dictionary<string, DataObjectBase> DataObjects(DataObjectContainerBase root)
        {
            return DataObjects(root, false);
        }

        /// <summary>
        /// As DataObjects; with internal, the data objects of internal fields too (which the tree's
        /// decoration names as well, e.g. a session's internal device model commands).
        /// </summary>
        public static Dictionary<string, DataObjectBase> DataObjects(DataObjectContainerBase root, bool @internal)
        {
            Dictionary<string, DataObjectBase> dataObjects = new Dictionary<string, DataObjectBase>();
            Collect(root, dataObjects, @internal);
            return dataObjects;
        }

        private static void Collect(DataObjectContainerBase container, Dictionary<string, DataObjectBase> dataObjects, bool @internal)
        {
            foreach (FieldInfo field in Array.FindAll(container.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance), f => f.IsPublic || @internal && f.IsAssembly))
            foreach (object child in field.GetValue(container) as System.Array ?? new[] { field.GetValue(container) })
            {
                DataObjectBase dataObject = child as DataObjectBase;
                if (dataObject != null && dataObject.Name != null)
                    dataObjects[dataObject.Name] = dataObject;
                DataObjectContainerBase childContainer = child as DataObjectContainerBase;
                if (childContainer != null && childContainer.Parent == container)
                    Collect(childContainer, dataObjects, @internal);
            }
        }
    }
}
