using PrireLin.Frameworks;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Infrastructure;

namespace Briririx.Adm.DeviceModel.DataObjects
{
    /// <summary>
    /// Holds the coding of loop status.
    /// </summary>
    public class ExtendedNamurStatusDataObject :
        PrireLin.Frameworks.DataObjects.GenericNonExtendableEnumerationDataObject<Briririx.DataTypes.ExtendedNamurStatus>
    {
        /// <summary>
        /// Access for the static template.
        /// </summary>
        public override DataObjectTemplate StaticTemplate
        {
            get
            {
                return GetStaticTemplate;
            }
        }

        /// <summary>
        /// Static access for the static template.
        /// </summary>
        public static DataObjectTemplate GetStaticTemplate
        {
            get
            {
                return Template.Instance();
            }
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        public ExtendedNamurStatusDataObject() { }


        /// <summary>
        /// Static template singleton class.
        /// </summary>
        class Template : DataObjectTemplate
        {
            /// <summary>
            /// Singleton instance.
            /// </summary>
            static Template _instance = null;


            /// <summary>
            /// Ctor.
            /// </summary>
            Template()
            {
                // Parent links this template to the generic enumeration template so inherited
                // attributes still apply.
                Parent = PrireLin.Frameworks.DataObjects.GenericNonExtendableEnumerationDataObject<Briririx.DataTypes.ExtendedNamurStatus>.GetStaticTemplate;
                Name =
                    "ExtendedNamurStatusDataObjectStaticTemplate";

                // The enumeration list fixes which status values this object accepts.
                this.AddAttribute("EnumerationList",
                    new PrireLin.Frameworks.DataObjects.EnumerationListAttributeDataObject(
                    new ExtendedNamurStatusEnumList()));
                // Default coding is 0 until a value is read or set.
                this.AddAttribute("Default", new PrireLin.Frameworks.DataObjects.I32DataObject(0));
            }

            /// <summary>
            /// Provides singleton instance of static template.
            /// </summary>
            /// <returns>Instance of template.</returns>
            public static DataObjectTemplate Instance()
            {
                // The template is created lazily on first access and cached, so every instance
                // shares one template; the check is not locked, so concurrent first calls may each
                // build one.
                if (_instance == null)
                    _instance = new Template();
                return _instance;
            }
        }
    }
}
