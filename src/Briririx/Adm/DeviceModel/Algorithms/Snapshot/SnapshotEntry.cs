using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;

using Briririx.DataTypes.Snapshot;

using PrireLin.Frameworks.DataObjects;


using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.Adm.DeviceModel.Container.DmaSegment;
using Briririx.Services;


namespace Briririx.Adm.DeviceModel.Algorithms.Snapshot
{
	/// <summary>Snapshot domain entry containing various segment and field device information required for snapshot basedentries for segment checker messaging</summary>
	/// <remarks>Documented by Dev08, 2008-12-01</remarks>
	[Serializable]
	public class SnapshotEntry
	{
		#region Constructor

		/// <summary>
		/// Start time is taken at construction; TimeStamp stays DateTime.MinValue until Completed
		/// is called.
		/// </summary>
		public SnapshotEntry(int segmentId)
		{
			startTime = DateTime.Now;
			this.segmentId = segmentId;
		}
		#endregion

		#region Public methods

		public SystemData System
		{
			get { return system; }
		}

		public SegmentData Segment
		{
			get { return segment; }
		}

		public FieldDeviceValue[] FieldDevices
		{
			get 
			{ 
				// Returns a copy of the devices as an array, so callers changing the array do not
				// change the snapshot; order follows the hashtable, not the address.
				FieldDeviceValue[] result = new FieldDeviceValue[this.fieldDevices.Count];
				this.fieldDevices.Values.CopyTo(result, 0);

				return result; 
			}
		}

		public int SegmentId
		{
			get { return this.segmentId; }
		}

		/// <summary>Start time of the snapshot</summary>
		/// <remarks>Documented by Dev08, 2008-12-01</remarks>
		public DateTime StartTime
		{
			get { return this.startTime; }
		}

		public DateTime TimeStamp
		{
			get { return this.timeStamp; }
		}

		/// <summary>Adds the details about a fielddevice to the snapshot</summary>
		/// <param name="fd"></param>
		/// <remarks>Documented by Dev08, 2008-12-01</remarks>
		public void SetFieldDevice(FieldDeviceValue fd)
		{
			// Keyed by address, so a later device with the same address replaces the earlier one.
			this.fieldDevices[fd.Address] = fd;
		}

		/// <summary>Gets a fielddevice record with a given address</summary>
		/// <param name="address"></param>
		/// <returns></returns>
		/// <remarks>Documented by Dev08, 2008-12-01</remarks>
		public FieldDeviceValue GetFieldDevice(byte address)
		{
			// Returns null when no device is stored at that address.
			return (this.fieldDevices[address] as FieldDeviceValue);
		}

		public void AddFieldDeviceDummy(byte address)
		{
			// Adds an empty placeholder only if the address is free, so real device data is never
			// overwritten.
			if(!this.fieldDevices.Contains(address))
				this.fieldDevices[address] = new FieldDeviceValue(address);
		}

		public void RemoveFieldDevice(byte address)
		{
			// Removing an address that is not present does nothing.
			if (this.fieldDevices.Contains(address))
				this.fieldDevices.Remove(address);
		}

		public void Completed()
		{
			this.timeStamp = DateTime.Now;
		}

		/// <summary>Indicates whether the snapshot is complete</summary>
		/// <remarks>Documented by Dev08, 2008-12-01</remarks>
		public bool Complete
		{
			// Complete relies on MinValue as the "not finished" marker set by the field default.
			get { return timeStamp != DateTime.MinValue; }
		}

		#endregion

		#region Enums
		#endregion

		#region Private members

		/// <summary>Deep clone</summary>
		/// <returns></returns>
		/// <remarks>Documented by Dev08, 2008-12-01</remarks>
		public SnapshotEntry Clone()
		{
			MemoryStream ms = new MemoryStream();
			// FieldDeviceValue is listed as a known type because the devices are held in an
			// untyped Hashtable.
			DataContractSerializer serializer = new DataContractSerializer(typeof(SnapshotEntry), new Type[] { typeof(FieldDeviceValue) });
			serializer.WriteObject(ms, this);
			// Rewinds the stream so the copy is read from the start of what was just written.
			ms.Position = 0;
			return (SnapshotEntry)serializer.ReadObject(ms);
		}
		
		private readonly int segmentId;
		private readonly DateTime startTime;
		private DateTime timeStamp;
		private readonly SystemData system = new SystemData();
		private readonly SegmentData segment = new SegmentData();
		/// <summary>
		/// Maps a byte address to its FieldDeviceValue.
		/// </summary>
		private readonly Hashtable fieldDevices = new Hashtable();		
		#endregion
	}
}
