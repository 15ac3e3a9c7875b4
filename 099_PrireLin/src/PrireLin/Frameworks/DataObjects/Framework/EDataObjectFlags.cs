using System;

namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// Flags a data object carries beside its value; SetVariantValueAndFlags sets and resets them.
	/// </summary>
	[Flags]
	public enum EDataObjectFlags
	{
		None = 0,
		IsSecure = 1,
		IsEnabled_1 = 2,
		IsEnabled_8 = 256,
		UIExclusiveSet = 512
	}
}
