using System;
using System.Collections;
using BrinoLin.BasicDataTypes;
using BrinoLin.Frameworks.BasicDataObjects.Framework;
using PrireLin.DataTypes;

namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// A named value of a data object tree with its state; rules read their arguments through it.
	/// </summary>
	public interface IDataObjectBase : IAttribute, IDataObjectStateWritable, ISyncPublisher
	{
		/// <summary>
		/// Raised when the value or the state of the data object changed.
		/// </summary>
		event EventHandler Changed;

		/// <summary>
		/// The value as the device holds it (through the field's device filters).
		/// </summary>
		CoDIAValue DeviceValue { get; set; }

		/// <summary>
		/// A copy of the value the data object started with.
		/// </summary>
		CoDIAValue DefaultValue { get; }

		/// <summary>
		/// The container (or record) whose field holds the data object.
		/// </summary>
		IDataObjectNavigation Parent { get; }

		/// <summary>
		/// The entries of the communication context; a key without entry gives null.
		/// </summary>
		IDictionary Context { get; }

		/// <summary>
		/// An attribute (Min, Max ...) of the data object as a data object of its own; null where it has none.
		/// </summary>
		IDataObjectBase GetAttributeDataObject(string attributeName);

		/// <summary>
		/// A contract check of a rule on this data object: fails (DbC) when the condition is false.
		/// </summary>
		void Require(object sender, bool condition, string message);

		/// <summary>
		/// The help text shown while the value is not valid; a constraint sets the reason it found.
		/// </summary>
		LocalizedStringValue ErrorHelp { get; set; }

		/// <summary>
		/// Whether the data object is a record of data objects.
		/// </summary>
		bool IsRecord { get; }

		/// <summary>
		/// Whether the value stands for a parameter of the device (its field is a DeviceParameter).
		/// </summary>
		bool IsDeviceParameter { get; set; }

		/// <summary>
		/// Whether the device parameter is calculated by the model, not read from the device.
		/// </summary>
		bool IsVirtualDeviceParameter { get; }

		/// <summary>
		/// Whether the device parameter may not be read or written now (e.g. while not applicable).
		/// </summary>
		bool IsDeviceAccessDenied { get; set; }

		/// <summary>
		/// Whether the device parameter is written to the device too.
		/// </summary>
		bool IsDeviceWritable { get; set; }

		/// <summary>
		/// Whether the value is stored in the device.
		/// </summary>
		bool StorageTargetIsDevice { get; set; }

		/// <summary>
		/// The full name of the data object in its tree.
		/// </summary>
		string FullQualifiedName { get; }

		/// <summary>
		/// The name of the data object (its field's) and where it stands in its tree, for logs.
		/// </summary>
		string InstanceName();

		string ContextInfo();

		/// <summary>
		/// Whether the value is to be kept refreshed from its source.
		/// </summary>
		bool RefreshEnabled { get; }

		/// <summary>
		/// Sets the value without marking the session modified, and sets and resets the given flags.
		/// </summary>
		void SetVariantValueAndFlags(CoDIAValue value, EDataObjectFlags setFlags, EDataObjectFlags resetFlags);
	}
}
