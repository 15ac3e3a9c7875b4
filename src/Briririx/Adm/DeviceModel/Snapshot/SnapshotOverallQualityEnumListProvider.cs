/*
 * Builds the entries of the snapshot overall quality enumeration and gives each one a localized
 * label and help text. GetList takes the entries generated from SnapshotQualityEnum, reads each
 * entry's integer value, and overwrites Label and Help for the members it knows. The list is
 * returned with its size and order unchanged. Every LocalizedStringValue is built the same way:
 * the resource name DataTypes.Strings, a key of the form SnapshotOverallQualityEnum.<name>.Label
 * or .Help, an identifier string, the English text, the category Enum Value and an empty argument
 * array.
 */
using BrinoLin.BasicDataTypes;
using System;
using System.Collections.Generic;
using Briririx.DataTypes.Snapshot;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Infrastructure.Helper;

namespace Briririx.Adm.DeviceModel.Snapshot
{

  /// <summary>
  /// Holds no fields, so each GetList result depends only on SnapshotQualityEnum and the generator.
  /// </summary>
  public class SnapshotOverallQualityEnumListProvider : IEnumerationListProvider
  {
    public IList<EnumerationListEntry> GetList()
    {
      // Entries whose value matches none of the cases below keep whatever Label and Help the
      // generator gave them.
      IList<EnumerationListEntry> list = EnumListGenerator.CreateEnumerationList(typeof(SnapshotQualityEnum));
      // Only the properties of each entry are assigned and the list itself is never changed, so
      // assigning inside this foreach is allowed.
      foreach (EnumerationListEntry item in list)
      {
        // The cast expects every entry's Value to be an I32Value, and any other value type throws
        // InvalidCastException here. The cases compare against enum members cast to int, so
        // renumbering the enum keeps the mapping intact.
        switch (((I32Value)item.Value).Value)
        {
          case (int) SnapshotQualityEnum.NotSet:
            // Label and Help both carry the same short text.
            item.Label = new LocalizedStringValue("DataTypes.Strings", "SnapshotOverallQualityEnum.NotSet.Label", "683aa938-78c3-4e88-8bf4-6c250090b2aa", "Not set", "Enum Value", new object[0]);
            item.Help = new LocalizedStringValue("DataTypes.Strings", "SnapshotOverallQualityEnum.NotSet.Help", "3b89cc8b-10c6-4476-ade6-97c671e0cb0e", "Not set", "Enum Value", new object[0]);
            break;
          case (int) SnapshotQualityEnum.Excellent:
            // The Label holds the full sentence describing the quality and the Help holds a short
            // name, a pattern the graded levels below follow too.
            item.Label = new LocalizedStringValue("DataTypes.Strings", "SnapshotOverallQualityEnum.Excellent.Label", "e03d30ba-e2f8-49d0-b009-3090fd08cad3", "The overall quality of the segment is 'Excellent'. All physically measured segment parameters and their minimum and maximum values are qualified as 'Excellent'. Fieldbus communication is detected and the power supply modules are operating normally.", "Enum Value", new object[0]);
            item.Help = new LocalizedStringValue("DataTypes.Strings", "SnapshotOverallQualityEnum.Excellent.Help", "80163365-5c76-460d-ae7c-96b30d061ee4", "Excellent", "Enum Value", new object[0]);
            break;
          case (int) SnapshotQualityEnum.NoErrorBaseline:
            // Reuses the Excellent description with only the quoted quality name changed, and its
            // Help text is the member name itself.
            item.Label = new LocalizedStringValue("DataTypes.Strings", "SnapshotOverallQualityEnum.NoErrorBaseline.Label", "29648271-e31b-45dc-b743-d2570a74ae3a", "The overall quality of the segment is 'No Error'. All physically measured segment parameters and their minimum and maximum values are qualified as 'Excellent'. Fieldbus communication is detected and the power supply modules are operating normally.", "Enum Value", new object[0]);
            item.Help = new LocalizedStringValue("DataTypes.Strings", "SnapshotOverallQualityEnum.NoErrorBaseline.Help", "c097ca84-fe7b-40c6-9f58-2275d6e24614", "NoErrorBaseline", "Enum Value", new object[0]);
            break;
          case (int) SnapshotQualityEnum.Good:
            // From Good on, the description says values are within the fieldbus specification
            // rather than qualified as Excellent.
            item.Label = new LocalizedStringValue("DataTypes.Strings", "SnapshotOverallQualityEnum.Good.Label", "1f4b293a-462a-4c13-9f39-4c80f251dd5f", "The overall quality of the segment is 'Good'. All physically measured segment parameters and their minimum and maximum values are within the fieldbus specification. Fieldbus communication is detected and the power supply modules are operating normally.", "Enum Value", new object[0]);
            item.Help = new LocalizedStringValue("DataTypes.Strings", "SnapshotOverallQualityEnum.Good.Help", "41582c1c-c5b3-464a-becb-6e96c2e69c35", "Good", "Enum Value", new object[0]);
            break;
          case (int) SnapshotQualityEnum.GoodWithWarning:
            // The keys use GoodbutDiagnosticMessages instead of the member name GoodWithWarning,
            // so searching the resources for the member name will not find them.
            item.Label = new LocalizedStringValue("DataTypes.Strings", "SnapshotOverallQualityEnum.GoodbutDiagnosticMessages.Label", "6205d53d-fa44-4021-87a3-dbb85997c948", "The overall quality of the segment is 'Good (Diagnostic Messages)'. All physically measured segment parameters and their minimum and maximum values are within the fieldbus specification. Fieldbus communication is detected and the power supply modules are operating normally.", "Enum Value", new object[0]);
            item.Help = new LocalizedStringValue("DataTypes.Strings", "SnapshotOverallQualityEnum.GoodbutDiagnosticMessages.Help", "5e9ed775-fc53-407b-9716-094a8f0b090d", "Good (Diagnostic Messages)", "Enum Value", new object[0]);
            break;
          case (int) SnapshotQualityEnum.GoodIgnoredWarnings:
            // Same description as Good, differing only in the quoted quality name.
            item.Label = new LocalizedStringValue("DataTypes.Strings", "SnapshotOverallQualityEnum.GoodIgnoredWarnings.Label", "e8b46577-c97e-4b4e-96d0-8dd075b4660c", "The overall quality of the segment is 'Good (Ignored Warnings)'. All physically measured segment parameters and their minimum and maximum values are within the fieldbus specification. Fieldbus communication is detected and the power supply modules are operating normally.", "Enum Value", new object[0]);
            item.Help = new LocalizedStringValue("DataTypes.Strings", "SnapshotOverallQualityEnum.GoodIgnoredWarnings.Help", "af0e1b88-c32d-4e22-8a0a-f89473f602ce", "Good (Ignored Warnings)", "Enum Value", new object[0]);
            break;
          case (int) SnapshotQualityEnum.MaintenanceRequiredBaseline:
            // Unlike the levels above, this description leaves out the sentence about fieldbus
            // communication and power supply modules, and Help is again the member name.
            item.Label = new LocalizedStringValue("DataTypes.Strings", "SnapshotOverallQualityEnum.MaintenanceRequiredBaseline.Label", "ca832be4-aae0-436f-9329-d44b6484dd73", "The overall quality of the segment is 'Maintenance Required'. All physically measured segment parameters and their minimum and maximum values are within the fieldbus specification.", "Enum Value", new object[0]);
            item.Help = new LocalizedStringValue("DataTypes.Strings", "SnapshotOverallQualityEnum.MaintenanceRequiredBaseline.Help", "68a8c325-5dad-441e-9766-32652d694373", "MaintenanceRequiredBaseline", "Enum Value", new object[0]);
            break;
          case (int) SnapshotQualityEnum.OutOfSpec:
            // The out-of-specification texts list alternative causes joined by or, any one of
            // which is enough for this level.
            item.Label = new LocalizedStringValue("DataTypes.Strings", "SnapshotOverallQualityEnum.OutOfSpec.Label", "ea4217a8-9e57-4ad7-9117-0088eb947e2a", "The overall quality of the segment is 'Out of Specification'. Either at least one physically measured segment parameter or its minimum or maximum value exeeds the fieldbus specification, no Fieldbus communication is detected or a power supply module has a defect.", "Enum Value", new object[0]);
            item.Help = new LocalizedStringValue("DataTypes.Strings", "SnapshotOverallQualityEnum.OutOfSpec.Help", "5975a0ea-9a95-4d3c-9641-ce3f95a03f06", "Out of Specification", "Enum Value", new object[0]);
            break;
          case (int) SnapshotQualityEnum.OutOfSpecIgnoredWarnings:
            // Same description as OutOfSpec apart from the quoted name.
            item.Label = new LocalizedStringValue("DataTypes.Strings", "SnapshotOverallQualityEnum.OutOfSpecIgnoredWarnings.Label", "2866a762-980d-445e-9337-70dcb80ffc2e", "The overall quality of the segment is 'Out of Specification (Ignored Warnings)'. Either at least one physically measured segment parameter or its minimum or maximum value exeeds the fieldbus specification, no Fieldbus communication is detected or a power supply module has a defect.", "Enum Value", new object[0]);
            item.Help = new LocalizedStringValue("DataTypes.Strings", "SnapshotOverallQualityEnum.OutOfSpecIgnoredWarnings.Help", "6b56340a-9be4-48cf-842b-60386ec97af9", "Out of Specification (Ignored Warnings)", "Enum Value", new object[0]);
            break;
          case (int) SnapshotQualityEnum.Invalid:
            // The last three members get short status texts instead of a segment description.
            item.Label = new LocalizedStringValue("DataTypes.Strings", "SnapshotOverallQualityEnum.Invalid.Label", "09de2455-f429-4023-a8da-1dd2e2283876", "Invalid quality status", "Enum Value", new object[0]);
            item.Help = new LocalizedStringValue("DataTypes.Strings", "SnapshotOverallQualityEnum.Invalid.Help", "a604933c-d857-42b8-a577-b36c959060e9", "Invalid", "Enum Value", new object[0]);
            break;
          case (int) SnapshotQualityEnum.Disabled:
            item.Label = new LocalizedStringValue("DataTypes.Strings", "SnapshotOverallQualityEnum.Disabled.Label", "6b5ebe1b-21d2-46d7-816f-d433f7dcfd31", "Segment Disabled", "Enum Value", new object[0]);
            item.Help = new LocalizedStringValue("DataTypes.Strings", "SnapshotOverallQualityEnum.Disabled.Help", "3bf323fb-3e65-4c16-b889-eedfc4cb71d4", "Segment is disabled", "Enum Value", new object[0]);
            break;
          case (int) SnapshotQualityEnum.Fail:
            item.Label = new LocalizedStringValue("DataTypes.Strings", "SnapshotOverallQualityEnum.Fail.Label", "d45828d5-92b5-4fa9-b191-4aa13cacb066", "Fail", "Enum Value", new object[0]);
            item.Help = new LocalizedStringValue("DataTypes.Strings", "SnapshotOverallQualityEnum.Fail.Help", "72129afa-6165-482b-806e-ca1ae2ae8213", "Fail", "Enum Value", new object[0]);
            break;
        }
      }
      // The list from the generator is returned with the replaced texts.
      return list;
    }
  }
}
