using System;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.BaseModules
{
    /// <summary>
    /// Watches the persistent data objects of a dataset: a change marks the dataset dirty (it has
    /// to be saved) unless dirty notification is disabled, e.g. while values are set that do not
    /// come from the user.
    /// </summary>
    public class DataObjectPersistenceManager
    {
        private int _disabled;
        private bool _isDirty;

        public DataObjectPersistenceManager(DataObjectContainerDatasetBase dataset)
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

        /// <summary>
        /// Takes data the module saved before CoDIA (the module's part of an old project, as the
        /// DTM's persistence converter gives it) into the dataset.
        /// </summary>
        public delegate void PreCoDIAPersistenceLoader(byte[] data, int encodingVersion, int encodingFormat);

        public event PreCoDIAPersistenceLoader PreCoDIAPersistenceLoadEvent;

        /// <summary>
        /// Hands the module's old data to the dataset's loader; loading it does not make the
        /// dataset dirty.
        /// </summary>
        public void LoadPreCoDIAPersistence(byte[] data, int encodingVersion, int encodingFormat)
        {
            PreCoDIAPersistenceLoader load = PreCoDIAPersistenceLoadEvent;
            if (load == null)
                return;
            DisableDirtyNotification();
            try
            {
                load(data, encodingVersion, encodingFormat);
            }
            finally
            {
                EnableDirtyNotification();
            }
        }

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
