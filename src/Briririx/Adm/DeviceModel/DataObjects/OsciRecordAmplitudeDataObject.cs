/*
 * Defines an enumeration data object whose selectable values are generated from the
 * OsciRecordAmplitude enum and whose default is 0. All instances share one lazily created static
 * template, chained to the base enumeration template. When a prototype is finished, the
 * enumeration list is made an instance attribute before the base class completes its own finishing
 * step.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Infrastructure.Helper;

namespace Briririx.Adm.DeviceModel.DataObjects
{
    public class OsciRecordAmplitudeDataObject : EnumerationDataObject
    {

        private class Template : DataObjectTemplate
        {

            private static Template _instance = null;

            private Template()
            {
                // Attributes not defined here are looked up in the base enumeration template
                // through this parent link.
                Parent = EnumerationDataObjectBase.GetStaticTemplate;

                Name = "OsciRecordAmplitudeDataObjectStaticTemplate";

                AddAttribute(
                    "EnumerationList",
                    new EnumerationListAttributeDataObject(
                        EnumListGenerator.CreateEnumerationList(typeof(OsciRecordAmplitude))
                    )
                );

                AddAttribute("Default", new I32DataObject(0));
            }

            static public DataObjectTemplate Instance()
            {
                if (_instance == null) _instance = new Template();
                return _instance;
            }
        }

        public override DataObjectTemplate StaticTemplate
        {
            get
            {
                return GetStaticTemplate;
            }
        }

        /// <summary>
        /// The new modifier hides the base static property, so code that asks this type for its
        /// template gets this template; the StaticTemplate override returns it for instance access.
        /// </summary>
        static public new DataObjectTemplate GetStaticTemplate
        {
            get
            {
                return Template.Instance();
            }
        }

        public override void PrototypeCreationFinished()
        {
            // This runs before the base call, so the base finishing step already sees the
            // enumeration list as an instance attribute rather than one shared only through the
            // template.
            CreateInstanceAttribute("EnumerationList");
            base.PrototypeCreationFinished();
        }
    }
}
