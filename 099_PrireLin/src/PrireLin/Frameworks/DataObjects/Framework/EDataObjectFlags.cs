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
		IsModified = 4,
		NeedUpdate = 8,
		Protected = 16,
		Unapplicable = 32,
		DependenciesNotCalculatable = 64,
		ConstraintsNotCalculatable = 128,
		IsEnabled_8 = 256,
		UIExclusiveSet = 512,
		IgnoreQuality = 1024,
		Undefined = 2048
	}
}
