using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Marks a data object field that data access may write; Initial = false makes it start read only
	/// (the code enables it later).
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, AllowMultiple = false)]
	public sealed class DAWritableAttribute : Framework.DataObjectDecoratorAttributeBase
	{
		private bool _initial = true;
		private bool _freezeSessionBeforeWrite = true;

		public bool Initial
		{
			get { return _initial; }
			set { _initial = value; }
		}

		/// <summary>
		/// Whether the session is frozen (its values kept from the device's) while the field is written;
		/// false writes it straight through.
		/// </summary>
		public bool FreezeSessionBeforeWrite
		{
			get { return _freezeSessionBeforeWrite; }
			set { _freezeSessionBeforeWrite = value; }
		}
	}
}
