using Briririx.Adm.DeviceModel.Container;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.DataTypes;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Adm.DeviceModel.DataObjects
{
    /// <summary>
    /// Provides a data object class for database objects of type SnapshotListArray
    /// </summary>
    public class SnapshotListArrayDataObject : SimpleDataObjectBase
    {
        #region Properties

        /// <summary>
        /// Gets the static template.
        /// </summary>
        public override DataObjectTemplate StaticTemplate
        {
            get { return GetStaticTemplate; }
        }

        /// <summary>
        /// Gets the static template used for new instances.
        /// </summary>
        /// <value>The static template.</value>
        public static DataObjectTemplate GetStaticTemplate
        {
            get { return Template.Instance(); }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public SnapshotListItem[] Value
        {
            // The cast uses "as", so if the variant value is not a SnapshotListArrayValue this
            // throws a null reference rather than an invalid cast.
            get { return (VariantValue as SnapshotListArrayValue).Value; }
            set { VariantValue = new SnapshotListArrayValue(value); }
        }

        public int Length
        {
            get
            {
                // Throws when Value is null; an empty array gives 0.
                return Value.Length;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="SnapshotListArrayDataObject"/> class.
        /// </summary>
        public SnapshotListArrayDataObject()
        {
            // Sets the backing field directly so construction never goes through the Value setter.
            _value = new SnapshotListArrayValue();
        }

        #endregion

        #region Template Class

        private class Template : DataObjectTemplate
        {
            private static Template _instance;


            private Template()
            {
                Parent = DataObjectBase.GetStaticTemplate;
                Name = "SnapshotListArrayDataObjectStaticTemplate";
                // The default instance is built inside the template constructor, so creating it
                // must not require the template to exist yet.
                AddAttribute("Default", new SnapshotListArrayDataObject());
            }


            public static DataObjectTemplate Instance()
            {
                // Lazy creation without locking; concurrent first calls can build two templates.
                if (_instance == null)
                    _instance = new Template();

                return _instance;
            }
        }

        #endregion
    }
}
