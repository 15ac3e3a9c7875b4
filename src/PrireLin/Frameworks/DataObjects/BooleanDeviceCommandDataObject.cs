using System;
using BrinoLin.BasicDataTypes;
using PrireLin.DataTypes;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// A command to the device given as a boolean (a reset or save request bit): started, it is
	/// written to the device as true; the device clears the bit when it has carried it out, which
	/// finishes the command.
	/// </summary>
	public class BooleanDeviceCommandDataObject : DeviceModelCommandDataObject
	{
		protected override Type DeviceValueType
		{
			get { return typeof(BooleanValue); }
		}

		public override CoDIAValue DeviceValue
		{
			get { return new BooleanValue(State == ECommandState.Active); }
			set
			{
				IsSourceSynchronized = true;
				if (!((BooleanValue)value).Value && State == ECommandState.Active)
				{
					ExecutionFinishedWithSuccess();
				}
			}
		}
	}
}
