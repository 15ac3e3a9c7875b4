/*
 * Converts a four-byte ASCII protocol revision record to two numeric data objects and back. The
 * setter splits the device bytes: the first two characters give the incompatible revision and the
 * next two the compatible one. The getter formats both values as two-digit decimal text in that
 * same order. The static helpers parse the text and return 0 for records shorter than four bytes.
 */
using System;
using System.Text;

using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects;
using BrinoLin.BasicDataTypes;

namespace Briririx.Adm.DeviceModel.DataObjects
{
	public class ProtocolRevisionRecordDataObject : SimpleRecordDataObjectBase
	{
		#region Device/Service related implementation

		//Convert the Record Byte[] to the two DataObjects
		public override CoDIAValue RecordDeviceValue
		{
			get 
			{
				// With Incompatible 1 and Compatible 6 this gives "0106". Only values 0 to 99 keep
				// the four-character layout, because larger values print with more digits.
				string buffer = string.Format("{0:00}{1:00}", Incompatible.Value, Compatible.Value);
				Byte[] format = Encoding.ASCII.GetBytes(buffer);

				return new ByteArrayValue(format, false);
			}
			set 
			{
				// The incoming value must be a ByteArrayValue, or the cast throws
				// InvalidCastException.
				ByteArrayValue _value = (ByteArrayValue)value;
				Byte[] values = _value.Value;
				Incompatible.DeviceValue = new U32Value(GetIncompatibleRevision(values));
				Compatible.DeviceValue = new U32Value(GetCompatibleRevision(values));
			}
		}

		/// <summary>
		/// Reads characters 2 and 3, so "0106" yields 6. Convert.ToByte throws for text that is not
		/// a number in byte range.
		/// </summary>
		public static byte GetCompatibleRevision(byte[] val)
		{
			Byte[] buf = new Byte[2];

			if(val.Length >= 4)
			{
				Array.Copy(val, 2, buf, 0, 2);
				string str = Encoding.ASCII.GetString(buf);
				return System.Convert.ToByte(str);
			}			
			return 0;
		}

		/// <summary>
		/// Reads characters 0 and 1, so "0106" yields 1. Input shorter than four bytes yields 0, as
		/// in GetCompatibleRevision.
		/// </summary>
		public static byte GetIncompatibleRevision(byte[] val)
		{
			Byte[] buf = new Byte[2];

			if(val.Length >= 4)
			{
				Array.Copy(val, 0, buf, 0, 2);
				string str = Encoding.ASCII.GetString(buf);
				return System.Convert.ToByte(str);
			}			
			return 0;
		}
		#endregion

		#region Device Conditions

		#endregion

		#region Dynamic (runtime) information for RecordReferences or contained Arrays (this must be implemented manually!)

		#endregion

		#region Members used for the realization of the interfaces and to hold data

		/// <summary>
		/// Defaults to 6, and Incompatible defaults to 0, so before any record is read the getter
		/// produces "0006".
		/// </summary>
		[VirtualDeviceParameter(),NoConstraints()]
		[ConstantU32Default(6)]
		[ConstantHelp("Briririx.Adm.DeviceModel", @"DeviceIdentification_PROTOCOL_REVISION_COMPATIBLE.Help", "7f6d3b79-4529-4f4a-9789-4c9192b37550", "Compatible Protocol Revision", "Device Model Parameter")]
		[ConstantLabel("Briririx.Adm.DeviceModel", @"DeviceIdentification_PROTOCOL_REVISION_COMPATIBLE.Label", "7f2b7858-523d-48ac-bee3-07cd30454ba3", "Compatible Protocol Revision", "Device Model Parameter")]
		public U32DataObject Compatible;

		[VirtualDeviceParameter(), NoConstraints()]
		[ConstantU32Default(0)]
		[ConstantHelp("Briririx.Adm.DeviceModel", @"DeviceIdentification_PROTOCOL_REVISION_INCOMPATIBLE.Help", "34263A62-927F-4dc8-A3CE-60DF79A650EE", "Incompatible Protocol Revision", "Device Model Parameter")]
		[ConstantLabel("Briririx.Adm.DeviceModel", @"DeviceIdentification_PROTOCOL_REVISION_INCOMPATIBLE.Label", "0922763A-1342-4688-B7E2-2EF87D4F0EB7", "Incompatible Protocol Revision", "Device Model Parameter")]
		public U32DataObject Incompatible;

		#endregion
	}
}
