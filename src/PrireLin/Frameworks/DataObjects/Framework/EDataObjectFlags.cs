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
		WriteToDevice = 2097152,
		/// <summary>The value is write protected for the user.</summary>
		ReadOnlyFlag = 4194304,
		/// <summary>The value is the one the data object started with.</summary>
		DefaultValue = 8388608,
		/// <summary>The value was set past the change rules of the data object.</summary>
		IgnoreChangeRules = 16777216,
		/// <summary>The value was checked and found valid (reset with Invalid where that no longer holds).</summary>
		Valid = 33554432,
		/// <summary>A visitor goes into every element of the tree's arrays.</summary>
		AccessAllDimensions = 67108864,
		/// <summary>Names of None and SourceSynchronized that the device models' containers use.</summary>
		NoFlags = None,
		NONE = None,
		SourceSynchronousFlag = SourceSynchronized,
		AUTO_SYNCHRONIZED = SourceSynchronized
	}
}
