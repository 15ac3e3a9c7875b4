using System;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.BaseModules
{
    /// <summary>
    /// Watches the persistent data objects of a dataset: a change marks the dataset dirty (it has
    /// to be saved) unless dirty notification is disabled, e.g. while values are set that do not
    /// come from the user.
    /// </summary>
    public class PersistenceManager
    {
        private int _disabled;
        private bool _isDirty;

        public PersistenceManager(DataObjectContainerDatasetBase dataset)
        {
            foreach (DataObjectBase dataObject in DataObjectContainerDatasetBase.DataObjects(dataset.DataObjectContainer).Values)
            {
                if (dataObject.IsPersistent)
                    dataObject.Changed += DataObject_Changed;
            }
        }

        /// <summary>
        /// Raised when the dataset becomes dirty.
        /// </summary>
        public event EventHandler DirtyNotification;

        public bool IsDirty { get { return _isDirty; } }

        public void DisableDirtyNotification()
        {
            _disabled++;
        }

        public void EnableDirtyNotification()
        {
            if (_disabled > 0)
                _disabled--;
        }

        /// <summary>
        /// The dataset was saved.
        /// </summary>
        public void ResetDirty()
        {
            _isDirty = false;
        }

        private void DataObject_Changed(object sender, EventArgs e)
        {
            if (_disabled > 0)
                return;
            _isDirty = true;
            if (DirtyNotification != null)
                DirtyNotification(this, EventArgs.Empty);
        }
    }
}
