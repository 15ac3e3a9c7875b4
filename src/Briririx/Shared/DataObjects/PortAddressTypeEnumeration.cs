/*
 * Builds the port-type list for an enumeration data object. It has four entries: Invalid,
 * Diagnostic Gateway, Serial Port and AlvatecComm, each with a localized label, and the last three
 * also have help text and a value cast from PortAddress.EnumPortType. Whether AlvatecComm is
 * visible is read from a current-user registry setting each time GetList runs, so a changed
 * setting shows on the next call.
 */
namespace Briririx.Shared.DataObjects
{
	using Briririx.DataTypes.ALVATECTopology;
	using BrinoLin.BasicDataTypes;
	using BrinoLin.Infrastructure.Localization;
	using Microsoft.Win32;
	using PrireLin.Frameworks.DataObjects;
	using PrireLin.DataTypes;
	using System.Collections;
	using System.Collections.Generic;

	/// <summary>
	/// Lists the port types; the AlvatecComm entry is visible only if enabled in the user's settings.
	/// </summary>
	public class PortAddressTypeEnumeration : IEnumerationListProvider
	{
		public IList<EnumerationListEntry> GetList()
		{
			bool bAlvatecCommVisible = false;
			// OpenSubKey without a writable flag opens read-only. A missing "AlvatecCommVisible"
			// value yields the default "False". bool.Parse accepts "True" or "False" in any case;
			// a non-string value becomes null through the as-cast and makes Parse throw, as does
			// any other text.
			RegistryKey Key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Dordevel+Quadalio\Alvatec DTM\Settings");
			// A missing key leaves AlvatecComm hidden.
			if (Key != null)
			{
				// initialize options from registry settings
                bAlvatecCommVisible = bool.Parse(Key.GetValue("AlvatecCommVisible", "False") as string);
            }
			// The length matches the four port types listed below.
			EnumerationListEntry[] entryList = new EnumerationListEntry[4];

            // Invalid is the only entry built without help text, and its value is the literal 0
            // instead of a cast from EnumPortType.
            entryList[0] = new EnumerationListEntry(new LocalizedStringValue("Briririx.Shared.DataObjects.Strings", "EnumPortType.Invalid", "f485e699-52eb-4d55-874d-5aff9787a87a", "Invalid", "EnumPortType Invalid label"), 0, false);
            entryList[1] = new EnumerationListEntry(new LocalizedStringValue("Briririx.Shared.DataObjects.Strings", "EnumPortType.DiagnosticGateway", "d509ad5f-8abd-444b-ad3a-25f416b3b811", "Diagnostic Gateway", "EnumPortType Diagnostic Gateway label"), new LocalizedStringValue("Briririx.Shared.DataObjects.Strings", "EnumPortType.DiagnosticGateway.Help", "bbb88276-3118-437b-a1e1-5440dfa3e487", "Diagnostic Gateway", "EnumPortType Diagnostic Gateway help"), (int)PortAddress.EnumPortType.DiagnosticGateway);
            entryList[2] = new EnumerationListEntry(new LocalizedStringValue("Briririx.Shared.DataObjects.Strings", "EnumPortType.SerialPort", "0942cfc0-88b8-41aa-854d-23f1ea2ebe59", "Serial Port", "EnumPortType SerialPort label"), new LocalizedStringValue("Briririx.Shared.DataObjects.Strings", "EnumPortType.SerialPort.Help", "ad25f711-79e8-4527-bddd-e2e98199677f", "Serial Port", "EnumPortType SerialoPort help"), (int)PortAddress.EnumPortType.SerialPort);
            // The trailing registry flag makes this the only entry whose visibility varies.
            entryList[3] = new EnumerationListEntry(new LocalizedStringValue("Briririx.Shared.DataObjects.Strings", "EnumPortType.AlvatecComm", "e5b95c70-8279-49d1-980e-09b2bd0cc766", "AlvatecComm (DEBUG only)", "EnumPortType AlvatecComm label"), new LocalizedStringValue("Briririx.Shared.DataObjects.Strings", "EnumPortType.AlvatecComm.Help", "f7adfa26-554a-4fac-bfc8-c16c350128f8", "AlvatecComm", "EnumPortType AlvatecComm help"), (int)PortAddress.EnumPortType.AlvatecComm, bAlvatecCommVisible);
			
			// An array satisfies IList, but the list is fixed-size, so callers cannot add or
			// remove entries.
			return entryList;
		}
	}
}
