using Briririx.DataTypes;
using PrireLin;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Alvatec.DeviceModel.DataObjects
{
    /// <summary>
    /// Data object wrapping an ALVATECConfig; the value is held in an AlvatecConfigValue.
    /// </summary>
    public class AlvatecConfigObject : ReferenceObject
    {
        public AlvatecConfigObject()
		{
            _value = new AlvatecConfigValue();
		}

        public override DataObjectTemplate StaticTemplate
        {
            get { return GetStaticTemplate; }
        }

        public static DataObjectTemplate GetStaticTemplate
        {
            get { return Template.Instance(); }
        }

        public AlleLix.ALVATECConfig Value
        {
            // Reads through VariantValue, which may hand back a copy; UnclonedValue reads the held
            // value directly.
            get { return (VariantValue as AlvatecConfigValue).Value; }
            // Always wraps in a new AlvatecConfigValue so the change goes through the VariantValue
            // setter.
            set { VariantValue = new AlvatecConfigValue(value); }
        }

        public AlleLix.ALVATECConfig UnclonedValue
        {
            get { return (UnclonedVariantValue as AlvatecConfigValue).Value; }
        }

        private class Template : DataObjectTemplate
        {
            private static Template _instance = null;

            #region Constructors

            private Template()
            {
                Parent = DataObjectBase.GetStaticTemplate;
                Name = "AlvatecConfigObjectStaticTemplate";

                // The default value is a freshly built AlvatecConfigObject, which Calculate restores
                // after a disconnect.
                AddAttribute("Default", new AlvatecConfigObject());
            }

			/// <summary>
			/// Lazy singleton with no locking.
			/// </summary>
			public static DataObjectTemplate Instance()
			{
				if (_instance == null)
					_instance = new Template();
				return _instance;
			}

            #endregion
        }
    }
}
