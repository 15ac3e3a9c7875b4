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
		Undefined = 2048,
		/// <summary>The value is not (yet) to be trusted.</summary>
		Insecure = 4096,
		SourceNotSynchronized = 8192,
		SourceSynchronized = 16384,
		Invalid = 32768,
		InvalidDependencyData = 65536,
		HasSource = 131072,
		/// <summary>Set where the data object's arguments are not all source synchronized (dependency flag).</summary>
		DfIOMndtry = 262144,
		/// <summary>Set where the data object's arguments are session modified (dependency flag).</summary>
		DfDIMndtry = 524288,
		IsLocalyUnsynchronized = 1048576,
		/// <summary>The value is still to be written to the device (reset where a value the device already holds is set).</summary>
		WriteToDevice = 2097152
	}
}
