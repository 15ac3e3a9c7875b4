/*
 * Converts a node's raw configuration record between a flat byte array and its REVISION, TAG,
 * DEV_ID and DEV_REV data objects. The array starts with a revision byte and a 32-byte ASCII tag.
 * Revision 1 adds a fieldbus-type byte and, for FF, a 32-byte device ID and a device revision
 * byte. Decorate defers the lookup of the management fieldbus-type object to the
 * decoration-finished event, and the getter uses that object to decide whether to fill the FF
 * part. The setter accepts shorter or older layouts and resets to defaults whatever the array does
 * not cover.
 */
using System;
using System.Collections.Generic;
using System.Text;

using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;

using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Infrastructure.Exceptions;
using PrireLin.Infrastructure.Helper;

using Briririx.DataTypes;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects
{
	/// <summary>
	/// Spezialized data object to hold the raw data of the node configuration.
	/// </summary>
	public class NodeRawRecordDataObject : SimpleRecordDataObjectBase
	{
		/// <summary>
		/// Byte layout: offset 0 holds the revision, offsets 1 to 32 the ASCII tag, offset 33 the
		/// fieldbus type, offsets 34 to 65 the FF device ID and offset 66 the FF device revision.
		/// </summary>
		private const int REVISION_OFFSET = 0;
		private const int TAG_OFFSET = 1;
		private const int TAG_LENGTH = 32;

		private const byte REVISION_0_ID = 0;
		/// <summary>
		/// Revision 0 carries only the revision byte and the tag, so it is 1 + 32 = 33 bytes.
		/// </summary>
		private const int REVISION_0_LENGTH = 33;

		private const int FIELDBUS_TYPE_OFFSET = 33;

		private const int FF_DEV_ID_OFFSET = 34;
		private const int FF_DEV_ID_LENGTH = 32;
		private const int FF_DEV_REV_OFFSET = 66;

		private const byte REVISION_1_ID = 1;
		/// <summary>
		/// Revision 1 adds the fieldbus-type byte, so a PA record needs 34 bytes and an FF record
		/// 34 + 32 + 1 = 67 bytes.
		/// </summary>
		private const int REVISION_1_PB_LENGTH = 34;
		private const int REVISION_1_FF_LENGTH = 67;

		/// <summary>
		/// Stays null until DecorationFinished resolves it, and the getter reads it to choose
		/// between the PA and FF layouts.
		/// </summary>
		private GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum> _fieldbusType;

		[ConstantLabel("Briririx.Adm.DeviceModel", "NodeRawDataRevision.Label", "28571918-2b51-4dcf-940f-6f310390072a", "Node Raw Data Format Revision", "Device Model Parameter")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "NodeRawDataRevision.Help", "5b9e7ad0-3961-4c2f-900c-ec561c66ef4a", "Node Raw Data Format Revision", "Device Model Parameter")]
		[NodeItemApplicable("^.IsListEntryValid")]
		[NoConstraints]
		[Persistent]
		[ConstantU8Default(REVISION_1_ID)]
		public U8DataObject REVISION;

		/// <summary>
		/// The device filter takes TAG_LENGTH, the width of the tag slot at offset 1, and the regex
		/// constraint allows 0 to 32 characters.
		/// </summary>
		[ConstantLabel("Briririx.Adm.DeviceModel", "NodeTag.Label", "1f002a0c-c70a-4541-a6ed-f3a5fcd159b8", "Tag", "Device Model Parameter")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "NodeTag.Help", "a946e82e-42cd-4acb-a9ff-a0779c2474ec", "Node Tag", "Device Model Parameter")]
		[NodeItemApplicable("^.IsListEntryValid")]
		[Constraint(typeof(StringRegexValidationMatchWhenSessionModifiedConstraint), Usage = EConstraintDependencyUsage.WhenModified)]
		[ConstantStringValidationRegex(".*", 0, TAG_LENGTH)]
		[ConstantDeviceFilter(typeof(StringPadAndTrimRight), TAG_LENGTH)]
		[Persistent]
		[DAWritable]
		public RefreshCountingStringDataObject TAG;

		/// <summary>
		/// Applicability is tied to the FF fieldbus type; the device filter takes the 32-byte width
		/// of the slot at offset 34.
		/// </summary>
		[ConstantLabel("Briririx.Adm.DeviceModel", "NodeDeviceId.Label", "b5cc20ab-8011-444a-a38c-dc6dd261532c", "Device ID", "Device Model Parameter")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "NodeDeviceId.Help", "fd2900a6-f5a2-4fee-aaae-206e37230928", "Node Device ID", "Device Model Parameter")]
		[NodeItemApplicable("^.IsListEntryValid", "$.Management.C_FIELDBUS_TYPE", FieldbusTypeEnum.FF)]
		[NoConstraints]
		[ConstantDeviceFilter(typeof(StringPadRight), FF_DEV_ID_LENGTH)]
		[Persistent]
		[DAWritable]
		public StringDataObject DEV_ID;

		[ConstantLabel("Briririx.Adm.DeviceModel", "NodeDeviceRevision.Label", "61ae3655-4d69-4ad3-a02e-cc83687b28d9", "Device Revision", "Device Model Parameter")]
		[ConstantHelp("Briririx.Adm.DeviceModel", "NodeDeviceRevision.Help", "a482b3ff-eb78-4ff9-9eff-c0ffedf53b8a", "Node Device Revision", "Device Model Parameter")]
		[NodeItemApplicable("^.IsListEntryValid", "$.Management.C_FIELDBUS_TYPE", FieldbusTypeEnum.FF)]
		[NoConstraints]
		[Persistent]
		[DAWritable]
		public U8DataObject DEV_REV;
		public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
		{
			base.Decorate(name, forceInternal, initializationFinished, isSession);
			// The fieldbus-type path is resolved only once the decoration-finished event fires,
			// not during this call.
			initializationFinished.DecorationFinished += DecorationFinished;
		}

		private void DecorationFinished()
		{
			_fieldbusType = Treenode.FindDataObject("$.Management.C_FIELDBUS_TYPE") as GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum>;
			DbC.Assert(this, (_fieldbusType != null), "C_FIELDBUS_TYPE not found");
		}

		/// <summary>
		/// Node raw data format is distinguished between 3 variants of raw data structures: Only Pa and block derived from ConfiguredNodeAddressListEntryDataObject with revision 0, only Ff and block derived from ConfiguredNodeAddressListEntryDataObject with revision 1.
		/// </summary>
		public override CoDIAValue RecordDeviceValue
		{
			// Must be read only after DecorationFinished has run, because _fieldbusType is
			// dereferenced here.
			get
			{
				// The array is always 67 bytes and always marked revision 1, whatever REVISION
				// holds. Even for PA the length stays 67, and bytes 34 to 66 stay zero.
				byte[] data = new byte[REVISION_1_FF_LENGTH];

				data[REVISION_OFFSET] = REVISION_1_ID;
				// ASCII encoding turns any non-ASCII character into '?', and the bytes are copied
				// from offset 1 onward.
				Encoding.ASCII.GetBytes(((StringValue)TAG.DeviceValue).Value).CopyTo(data, TAG_OFFSET);

				if (_fieldbusType.Value == FieldbusTypeEnum.PA)
				{
					data[FIELDBUS_TYPE_OFFSET] = (byte)FieldbusTypeEnum.PA;
				}
				else
				{
					data[FIELDBUS_TYPE_OFFSET] = (byte)FieldbusTypeEnum.FF;

					Encoding.ASCII.GetBytes(((StringValue)DEV_ID.DeviceValue).Value).CopyTo(data, FF_DEV_ID_OFFSET);
					data[FF_DEV_REV_OFFSET] = DEV_REV.Value;
				}
				return new ByteArrayValue(data, false);
			}
			set
			{
				byte[] data = ((ByteArrayValue)value).Value;
				// An empty array resets every field to its default, REVISION included.
				if (data.Length > 0)
				{
					byte revision = data[REVISION_OFFSET];
					REVISION.DeviceValue = new U8Value(revision);
					// Because revision is a byte, the first test always holds, so the length alone
					// decides: 33 or more bytes means a tag is present.
					if (revision >= REVISION_0_ID && data.Length >= REVISION_0_LENGTH)
					{
						TAG.DeviceValue = new StringValue(Encoding.ASCII.GetString(data, TAG_OFFSET, TAG_LENGTH));
					}
					else
					{
						if (revision >= REVISION_0_ID && data.Length < REVISION_0_LENGTH)
						{
							Log.Warn(this, String.Format("Wrong size of Node Raw Data (Rev.0)! Is={0} Expected={1}", data.Length, REVISION_0_LENGTH));
						}
						// Without a tag the field falls back to its default and is marked
						// synchronized with the device.
						TAG.VariantValue = TAG.DefaultValue;
						TAG.IsSourceSynchronized = true;
					}
					// Device ID and revision are read only from a revision-1 record of the full 67
					// bytes whose type byte says FF. A revision-0 record, a PA record or a shorter
					// record takes the else branch.
					if ((revision >= REVISION_1_ID) && data.Length >= REVISION_1_FF_LENGTH && data[FIELDBUS_TYPE_OFFSET] == (byte)FieldbusTypeEnum.FF)
					{
						DEV_ID.DeviceValue = new StringValue(Encoding.ASCII.GetString(data, FF_DEV_ID_OFFSET, (FF_DEV_ID_LENGTH)));
						DEV_REV.DeviceValue = new U8Value(data[FF_DEV_REV_OFFSET]);
					} 
					else
					{
						// Only a revision-1 record shorter than 34 bytes is logged. For example, a
						// 34-byte PA record resets DEV_ID and DEV_REV without a warning.
						if (revision >= REVISION_1_ID && (data.Length < REVISION_1_PB_LENGTH))
						{
							Log.Warn(this, String.Format("Wrong size of Node Raw Data (Rev.1)! Is={0} Expected={1}", data.Length, REVISION_1_PB_LENGTH));
						}
						
						DEV_ID.VariantValue = DEV_ID.DefaultValue;
						DEV_ID.IsSourceSynchronized = true;

						DEV_REV.VariantValue = DEV_REV.DefaultValue;
						DEV_REV.IsSourceSynchronized = true;
					}
				}
				else
				{
					SetDefault();
				}
			}
		}

		/// <summary>
		/// Resets all four fields and marks each one synchronized, as the empty-array case of the
		/// setter needs.
		/// </summary>
		private void SetDefault()
		{
			TAG.VariantValue = TAG.DefaultValue;
			TAG.IsSourceSynchronized = true;

			DEV_ID.VariantValue = DEV_ID.DefaultValue;
			DEV_ID.IsSourceSynchronized = true;

			DEV_REV.VariantValue = DEV_REV.DefaultValue;
			DEV_REV.IsSourceSynchronized = true;

			REVISION.VariantValue = REVISION.DefaultValue;
			REVISION.IsSourceSynchronized = true;
		}
	}
}
