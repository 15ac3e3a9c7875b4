using BrinoLin.BasicDataTypes;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object holding how the private dialogs of the device functions are shown; it starts allowed.
	/// </summary>
	public class PrivateDialogSettingDataObject : DataObjectBase
	{
		public PrivateDialogSettingDataObject()
		{
			_value = new GenericEnumValue<EPrivateDialogSetting>(EPrivateDialogSetting.Allowed);
		}

		public EPrivateDialogSetting Value
		{
			get { return ((GenericEnumValue<EPrivateDialogSetting>)_value).Value; }
			set { VariantValue = new GenericEnumValue<EPrivateDialogSetting>(value); }
		}
	}
}
