using System;
using System.Reflection;
using System.Xml;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.BaseModules
{
    /// <summary>
    /// Watches the persistent data objects of a dataset: a change marks the dataset dirty (it has
    /// to be saved) unless dirty notification is disabled, e.g. while values are set that do not
    /// come from the user. Saves the persistent data objects as XML (a DataObject element by name for
    /// each, a SubTree element for each container below, the dataset's version on the root) and
    /// loads them back; XML of an older version is first handed to the dataset's converters.
    /// </summary>
    public class DataObjectPersistenceManager
    {
        private readonly DataObjectContainerBase _root;
        private readonly int _version;
        private int _disabled;
        private bool _isDirty;

        public DataObjectPersistenceManager(DataObjectContainerBase root, int version)
        {
            _root = root;
            _version = version;
            foreach (DataObjectBase dataObject in DataObjectContainerDatasetBase.DataObjects(root).Values)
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

        /// <summary>
        /// Converts the persistence of an older version of the dataset (doc, its version) in place
        /// before it is loaded.
        /// </summary>
        public delegate void OldPersistenceLoadDelegate(XmlDocument doc, int encodingVersion);

        public event OldPersistenceLoadDelegate PreOldPersistenceLoadEvent;

        public delegate void OldPersistenceLoadHookDelegate(DataObjectPersistenceManager sender, XmlDocument doc, int encodingVersion);

        public event OldPersistenceLoadHookDelegate OldPersistenceLoadHook;

        /// <summary>
        /// The persistent data objects' values.
        /// </summary>
        public XmlDocument Save()
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("Dataset")).Attributes.Append(doc.CreateAttribute("Version")).Value = _version.ToString();
            Save(_root, doc.DocumentElement);
            _isDirty = false;
            return doc;
        }

        private static void Save(object container, XmlElement element)
        {
            foreach (FieldInfo field in container.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                object child = field.GetValue(container);
                DataObjectBase dataObject = child as DataObjectBase;
                IPersistenceSerializer value = dataObject == null ? null : dataObject.UnclonedVariantValue as IPersistenceSerializer;
                if (value != null && dataObject.IsPersistent)
                    value.Serialize(Append(element, "DataObject", field.Name));
                DataObjectContainerBase childContainer = child as DataObjectContainerBase;
                if (childContainer != null && childContainer.Parent == container)
                    Save(childContainer, Append(element, "SubTree", field.Name));
                // a persistent record (MODE_BLK): its persistent members below it
                if (child is SimpleRecordDataObjectBase && dataObject.IsPersistent)
                    Save(child, Append(element, "SubTree", field.Name));
            }
        }

        private static XmlElement Append(XmlElement parent, string kind, string name)
        {
            XmlElement element = (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(kind));
            element.SetAttribute("Name", name);
            return element;
        }

        /// <summary>
        /// Takes saved values into the data objects (names the dataset does not hold are passed over;
        /// Save writes only the persistent ones, a migration of older data may add others that
        /// then live for the session); loading does not make the dataset dirty.
        /// </summary>
        public void Load(XmlDocument doc)
        {
            int encodingVersion = doc.DocumentElement.HasAttribute("Version") ? int.Parse(doc.DocumentElement.GetAttribute("Version")) : 0;
            if (encodingVersion < _version)
            {
                if (PreOldPersistenceLoadEvent != null)
                    PreOldPersistenceLoadEvent(doc, encodingVersion);
                if (OldPersistenceLoadHook != null)
                    OldPersistenceLoadHook(this, doc, encodingVersion);
            }
            DisableDirtyNotification();
            try
            {
                Load(_root, doc.DocumentElement);
            }
            finally
            {
                EnableDirtyNotification();
            }
        }

        private static void Load(object container, XmlElement element)
        {
            foreach (XmlNode node in element.ChildNodes)
            {
                XmlElement child = node as XmlElement;
                if (child == null)
                    continue;
                FieldInfo field = container.GetType().GetField(child.GetAttribute("Name"), BindingFlags.Public | BindingFlags.Instance);
                object target = field == null ? null : field.GetValue(container);
                DataObjectBase dataObject = target as DataObjectBase;
                IPersistenceSerializer value = dataObject == null ? null : dataObject.UnclonedVariantValue as IPersistenceSerializer;
                if (child.Name == "DataObject" && value != null)
                    dataObject.VariantValue = (CoDIAValue)value.Deserialize(child);
                else if (child.Name == "SubTree" && (target is DataObjectContainerBase || target is SimpleRecordDataObjectBase))
                    Load(target, child);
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
