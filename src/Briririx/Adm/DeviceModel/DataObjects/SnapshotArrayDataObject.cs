using Briririx.Adm.DeviceModel.Container;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.DataTypes;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;

namespace Briririx.Adm.DeviceModel.DataObjects
{
    /// <summary>
    /// Provides a data object class for database objects of type SnapshotArray
    /// </summary>
    public class SnapshotArrayDataObject : SimpleDataObjectBase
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
        public SnapshotItem[] Value
        {
            // The cast uses "as", so a variant value of another type surfaces as a null reference
            // on .Value.
            get { return (VariantValue as SnapshotArrayValue).Value; }
            set { VariantValue = new SnapshotArrayValue(value); }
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
        /// Initializes a new instance of the <see cref="SnapshotArrayDataObject"/> class.
        /// </summary>
        public SnapshotArrayDataObject()
        {
            // Assigns the backing field so the constructor does not route through the Value
            // setter.
            _value = new SnapshotArrayValue();
        }

        #endregion

        #region Template Class

        private class Template : DataObjectTemplate
        {
            private static Template _instance;


            private Template()
            {
                Parent = DataObjectBase.GetStaticTemplate;
                Name = "SnapshotArrayDataObjectStaticTemplate";
                // The default instance is created while the template is being built, so its
                // constructor must not depend on this template.
                AddAttribute("Default", new SnapshotArrayDataObject());
            }


            public static DataObjectTemplate Instance()
            {
                // Lazy singleton with no lock; two threads can each create a template on first
                // use.
                if (_instance == null)
                    _instance = new Template();

                return _instance;
            }
        }

        #endregion
    }
}
