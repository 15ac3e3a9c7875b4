using System;
using Briririx.Services.History.Reader;
using System.Collections;
using System.Text;
using Briririx.Services.CommonLibrary;
using System.Globalization;

namespace Briririx.Services.History.Converter
{
	/// <summary>
	/// This class can be used to import a DMA history XML file and convert its contents into a different data format.
	/// Currently CSV is supported only.
	/// </summary>
	public class HistoryConverter
	{
		/// <summary>
		/// Reader supplies the parsed info and history entries; the converter only reads from it.
		/// </summary>
		private readonly HistoryReader _historyReader;
		/// <summary>
		/// Sorted, duplicate-free list of field device address strings, ordered numerically by
		/// AddressComparer and capped at 32 entries.
		/// </summary>
		private readonly ArrayList _nodeAddressList;
		private readonly AddressComparer _addrComparer;
		/// <summary>
		/// Maps each address in _nodeAddressList to the status word seen in the previous exported
		/// entry; NodeFilter2_ reads and updates it.
		/// </summary>
		private readonly Hashtable _lastNodeStatusHT;
		private readonly HRInfo _info;

		/// <summary>
		/// Parses the XML string and return its history data.
		/// </summary>
		/// <param name="xmlString">The XML dat as a string.</param>
		public HistoryConverter(string xmlString)
            : this(new HistoryReader(xmlString))
		{
		}

        /// <summary>
        /// Parses the XML string and return its history data.
        /// </summary>
        /// <param name="stream">The XML data as a stream.</param>
        public HistoryConverter(System.IO.Stream stream)
            : this(new HistoryReader(stream))
        {
        }

        /// <summary>
        /// Takes the first info entry as the module information for the whole file, so the reader
        /// must yield at least one info entry or this throws.
        /// </summary>
        protected HistoryConverter(HistoryReader reader)
        {
            _historyReader = reader;
            _nodeAddressList = new ArrayList();
            _addrComparer = new AddressComparer();
            _lastNodeStatusHT = new Hashtable();
            _info = _historyReader.InfoEntries[0];
        }

		/// <summary>
		/// Adds an address once, keeping the list sorted so BinarySearch stays valid; once 32
		/// addresses are held, further new addresses are silently dropped.
		/// </summary>
		private void updateNodeAddressList(string address)
		{
			int index = _nodeAddressList.BinarySearch(address, _addrComparer);
			if (index < 0)
			{
				// Addresses met after the 32nd distinct one never get a column in the CSV.
				if (_nodeAddressList.Count < 32)
				{
					_nodeAddressList.Add(address);
					// Re-sorting after each add keeps the precondition of the next BinarySearch
					// call.
					_nodeAddressList.Sort(_addrComparer);
				}
			}
		}

		/// <summary>
		/// Test if the node contains valid data.
		/// </summary>
		/// <param name="node">Device information of this node.</param>
		/// <returns>List of devices with information to export.</returns>
		public bool NodeFilter1_(HRNode node)
		{
			// Status is converted from its stored form to a 16-bit word before testing bits; a
			// value that does not fit throws.
			ushort nodeStatus = Convert.ToUInt16(node.Status);
			if ((nodeStatus & (ushort) HRNode.Mask.RESPONDING) == 0)
				return false;

			if ((nodeStatus & (ushort) HRNode.Mask.READY_FOR_OPERATE) == 0)
				return false;

			// Assumes every node carries a complex D_NODE_SIGNAL_LEVEL element; otherwise the cast
			// yields null and the next line throws.
			HRComplexDataElement signalLevel = node.GetElement("D_NODE_SIGNAL_LEVEL") as HRComplexDataElement;
			ushort max = Convert.ToUInt16(signalLevel.Max);

			// A maximum signal level of zero is treated as a node without valid measurements.
			if (max == 0) return false;

			return true;
		}
		/// <summary>
		/// Tests if the device reports deviation from ready for operation.
		/// </summary>
		/// <param name="node">Device information of this node.</param>
		/// <returns>List of devices with information to export.</returns>
		public bool NodeFilter2_(HRNode node)
		{
			// Result is true unless the node is not responding, or it is not ready now and was not
			// ready in the previous entry either; a single drop out of ready therefore still
			// exports.
			bool testroop = true;
			ushort nodeStatus = Convert.ToUInt16(node.Status);
			if ((nodeStatus & (ushort) HRNode.Mask.RESPONDING) == 0)
				testroop = false;
			else
			{
				if ((nodeStatus & (ushort) HRNode.Mask.READY_FOR_OPERATE) == 0)
				{
					// Unboxing requires the address to be present in _lastNodeStatusHT, which
					// ConvertToCSV seeds with 0 for every listed address before it calls this
					// method.
					ushort lastStatus = (ushort) _lastNodeStatusHT[node.Address];
					if ((lastStatus & (ushort) HRNode.Mask.READY_FOR_OPERATE) == 0)
						testroop = false;
				}
			}
			
			HRComplexDataElement signalLevel = node.GetElement("D_NODE_SIGNAL_LEVEL") as HRComplexDataElement;
			ushort max = Convert.ToUInt16(signalLevel.Max);

			// Returns before the status is stored, so a node with zero signal level leaves the
			// previous status unchanged.
			if (max == 0) return false;

			// Remembers this status for the next, older entry processed by ConvertToCSV.
			_lastNodeStatusHT[node.Address] = nodeStatus;
			return testroop;
		}

		/// <summary>
		/// Converts a time/date value from the ADM format to a .NET DateTime value.
		/// </summary>
		/// <param name="uiTimeValue">ADM time stamp.</param>
		/// <param name="mode">Time mode: Time of counter.</param>
		/// <returns>The converted date/time value.</returns>
		public static DateTime ConvertADMTime2DateTime(uint uiTimeValue, int timeZoneOffsetInSec, CommonFunctions.EAdmTime mode)
		{
            // Converts to UTC first and then shifts by the offset; for example, an offset of 3600
            // moves the result one hour later.
            return CommonFunctions.ConvertAdmTimeToUTCTime(uiTimeValue, mode).AddSeconds(timeZoneOffsetInSec);
		}

        /// <summary>
        /// Like ConvertADMTime2DateTime, but maps the module's not-yet-synchronized marker to
        /// DateTime.MinValue, which ConvertDateTimeToOleString writes as an empty cell.
        /// </summary>
        public static DateTime ConvertSyncTime2DateTime(uint uiTimeValue, int timeZoneOffset, CommonFunctions.EAdmTime mode)
        {
            // Im ADM-DMA werden so die Werte für "not yet synchronized" vorgegeben.
            if (uiTimeValue == 0x9DFF4400)
                return DateTime.MinValue;

            return HistoryConverter.ConvertADMTime2DateTime(uiTimeValue, timeZoneOffset, mode);
        }

		/// <summary>
		/// Converts a date/time value to OLE string format.
		/// </summary>
		/// <param name="value">The date/time value.</param>
		/// <returns>A string containing the OLE representation of the date/time value.</returns>
		public static string ConvertDateTimeToOleString(DateTime value)
		{
			// DateTime.MinValue stands for "no time" and becomes an empty CSV cell rather than an
			// OLE date.
			if (value == DateTime.MinValue)
				return string.Empty;

			// Have to hardcode english culture because German Excel fails with dates in OLE string format (it converts "." to "," :-/)
			return value.ToOADate().ToString(new CultureInfo("en-US", true));
		}

		/// <summary>
		/// Computes the first and last entry date of the history records.
		/// </summary>
		/// <param name="recordingStart">First entry date</param>
		/// <param name="recordingEnd">Last entry date</param>
		/// <returns><c>true</c> in any case</returns>
		public bool GetRecordingTimes(HCDate segmentDateParam, out DateTime recordingStart, out DateTime recordingEnd)
		{
			// Start is read from the first entry and end from the last, so the result depends on
			// the reader's entry order; both come from the first segment only.
			HREntry[] list = _historyReader.Entries;
			// The context is filled in below but never passed on; segmentDateParam.GetValue only
			// receives the element.
			HCContext ctx = new HCContext(_info, null, null, null, null);

			// With no entries, both outputs are DateTime.MinValue even though the method still
			// returns true.
			if (list.Length == 0)
			{
				recordingStart = DateTime.MinValue;
				recordingEnd = DateTime.MinValue;
			}
			else
			{
				HREntry entry = list[0];
				ctx.entry = entry;
				ctx.segment = entry.Segments[0];
				HRComplexDataElement actElement = (HRComplexDataElement) entry.Segments[0].GetElement(segmentDateParam.getName());
				recordingStart = segmentDateParam.GetValue(actElement);

				if (list.Length == 1)
					recordingEnd = recordingStart;
				else
				{
					entry = list[list.Length - 1];
					ctx.entry = entry;
					ctx.segment = entry.Segments[0];
					actElement = (HRComplexDataElement) entry.Segments[0].GetElement(segmentDateParam.getName());
					recordingEnd = segmentDateParam.GetValue(actElement);
				}
			}
			return true;
		}

		/// <summary>
		/// Converts the history XML file into a CSV string.
		/// </summary>
		/// <param name="mainRev">CSV main revision number.</param>
		/// <param name="subRev">CSV sub revision number.</param>
		/// <param name="systemParam">List of system parameters we want to export.</param>
		/// <param name="segmentParam">List of segment parameters we want to export.</param>
		/// <param name="fielddeviceParam">List of fielddevice parameters we want to export.</param>
		/// <param name="seperator">Seperation character.</param>
		/// <param name="mode">Time mode: Time of counter or world time.</param>
		/// <returns>A string containing CSV data.</returns>
		public string ConvertToCSV(uint mainRev, uint subRev, HCComplexDataElement[] systemParam, HCComplexDataElement[] segmentParam, HCComplexDataElement[] fielddeviceParam, string seperator, CommonFunctions.EAdmTime mode)
		{
			// Output layout: a module info block, then two header rows (addresses, then tags),
			// then one row per entry from the last entry to the first.
			string returnString = "";
			// The module date uses the time zone offset stored in the info entry, not the one held
			// by the HCDate parameters.
			string formattedDMATime = ConvertDateTimeToOleString(ConvertADMTime2DateTime(Convert.ToUInt32(_info.Date), Convert.ToInt32(_info.TimeZoneOffset), mode));

			returnString += "CSV Revision" + seperator + mainRev + seperator + subRev + "\r\n";
			returnString += "CSV Type" + seperator + "history" + "\r\n";
			returnString += "Fieldbus Type" + seperator + _info.FieldbusType + "\r\n";
			// Text values are wrapped in single quotes so that spreadsheets keep them as text
			// instead of parsing them as numbers.
			returnString += "Segment Tag" + seperator + "'" + _info.SegmentTag + "'" + "\r\n";
			returnString += "Date" + seperator + formattedDMATime + "\r\n";
			returnString += "\r\n";
			returnString += "Type" + seperator + _info.DMAType + "\r\n";
			returnString += "Serial Number" + seperator + "'" + _info.SerialNo + "'" + "\r\n";
			returnString += "Software Revision" + seperator + "'" + _info.DMARev + "'" + "\r\n";
			returnString += "DTM Software Revision" + seperator + "'" + _info.DTMRev + "'" + "\r\n";
			returnString += "\r\n";
			
			StringBuilder outbuffer = new StringBuilder(returnString);

			// The first pass collects the addresses, so that every data row gets the same set of
			// device columns.
			HREntry[] list = _historyReader.Entries;
			// Creation of all fielddevice address existing within the history (max 32 fielddevices)
			for(int i=0; i<list.Length; i++)
			{
				HREntry current_entry = list[i];
				HRNode[] nodes = current_entry.Segments[0].Nodes;
				
				// Test if the node contains valid data, report only nodes surviving this filter:
				foreach (HRNode node in nodes)
					if (NodeFilter1_(node))
						updateNodeAddressList(node.Address);
			}
			// Creation of the hashtable with all fielddevices and a empty status information.
			for(int i=0; i<_nodeAddressList.Count; i++)
				_lastNodeStatusHT[_nodeAddressList[i]] = (ushort) 0;

			// Writing of the history header.
			outbuffer.Append("Address");

			// Counting the imported system parameter fields:
			uint systemFieldCount = 0;
			// getLength is the number of CSV columns an element produces, so these counts must
			// match what addValuesToStream writes.
			foreach (HCComplexDataElement systemParamElement in systemParam)
				systemFieldCount += systemParamElement.getLength();

			// Counting the imported segment parameter fields:
			uint segmentFieldCount = 0;
			foreach (HCComplexDataElement segmentParamElement in segmentParam)
				segmentFieldCount += segmentParamElement.getLength();

			// Counting the imported fielddevice parameter fields:
			uint fielddeviceFieldCount = 0;
			foreach (HCComplexDataElement fielddeviceParamElement in fielddeviceParam)
				fielddeviceFieldCount += fielddeviceParamElement.getLength();

			// Writing the header fields of the system / segment parameter.
			uint systemSegmentFieldCount = segmentFieldCount + systemFieldCount;
			// Leaves the system and segment columns of the address row empty so the addresses line
			// up over their device columns; the extra separator of the Entry ID column comes from
			// the first device cell.
			for (int i=0; i<systemSegmentFieldCount; i++)
				outbuffer.Append(seperator);

			// For each fielddevice we know we print its address and additional space for all exported fielddevice paramter fields.
			for (int i=0; i<_nodeAddressList.Count; i++)
			{
				// Each device column is labelled with its address, once per field, so an address
				// repeats fielddeviceFieldCount times.
				for (uint j=0; j<fielddeviceFieldCount; j++)
				{
					outbuffer.Append(seperator);
					outbuffer.Append(_nodeAddressList[i].ToString());
				}
			}
			outbuffer.Append("\r\n");

			outbuffer.Append("Entry ID");
			outbuffer.Append(seperator);
			
			// Writing the system parameter header.
			foreach (HCComplexDataElement systemParamElement in systemParam)
				outbuffer.Append(systemParamElement.addTagsToStream(seperator));

			// Writing the segment parameter header.
			foreach (HCComplexDataElement segmentParamElement in segmentParam)
				outbuffer.Append(segmentParamElement.addTagsToStream(seperator));

			// For each fielddevice we print all exported fielddevice paramter.
			for (int i=0; i<_nodeAddressList.Count; i++)
			{
				// Writing the fielddevice paramter header.
				foreach (HCComplexDataElement fielddeviceParamElement in fielddeviceParam)
					outbuffer.Append(fielddeviceParamElement.addTagsToStream(seperator));
			}
			outbuffer.Append("\r\n");

			// Writing the history sample values.
			HCContext ctx = new HCContext(_info, null, null, null, null);
			// Walks backwards so that NodeFilter2_ sees the entries in the same order in which
			// they are written; _lastNodeStatusHT therefore holds the status from the row above.
			for (int i=list.Length-1; i>=0; i--)
			{
				HRDataElement entryIdElement;
				HREntry current_entry = list[i];
				ctx.entry = current_entry;

				outbuffer.Append(current_entry.HistoryIndex);
				outbuffer.Append(seperator);

				// Writing the system parameter sample values.
				foreach (HCComplexDataElement systemParamElement in systemParam)
				{
					// The context is refreshed before each call because element converters may
					// read the current system, segment or node from it.
					ctx.system = current_entry.System;
					entryIdElement = current_entry.System.GetElement(systemParamElement.getName());
					outbuffer.Append(systemParamElement.addValuesToStream(ctx, seperator, entryIdElement));
				}

				// Writing the segment parameter sample values.
				foreach (HCComplexDataElement segmentParamElement in segmentParam)
				{
					ctx.segment = current_entry.Segments[0];
					entryIdElement = current_entry.Segments[0].GetElement(segmentParamElement.getName());
					outbuffer.Append(segmentParamElement.addValuesToStream(ctx, seperator, entryIdElement));
				}

				for (int j=0; j<_nodeAddressList.Count; j++)
				{
					// Retrieving the fielddevice using its address.
					string fd_address = _nodeAddressList[j].ToString();
					// A device may be missing from this entry, in which case node is null and its
					// cells are written as placeholders.
					HRNode node = current_entry.Segments[0].GetNodeByAddress(fd_address);
					ctx.node = node;

					// Export data only for devices surviving the NodeFilter.
					if ((node != null) && !NodeFilter2_(node))
					{
						// NodeFilter2_ runs once per device and entry, before its fields are
						// written, because it updates the last-status table.
						node = null;
					}

					// Writing the fielddevice parameter sample values.
					foreach(HCComplexDataElement fielddeviceParamElement in fielddeviceParam)
					{
						if (node != null)
						{
							entryIdElement = node.GetElement(fielddeviceParamElement.getName());
						}
						else
						{
							// A placeholder element keeps the column count fixed when a device has
							// no data for this row.
							entryIdElement = new HRComplexDataElement("Dummy");
						}
						outbuffer.Append(fielddeviceParamElement.addValuesToStream(ctx, seperator, entryIdElement));
					}
				}
				outbuffer.Append("\r\n");
				// Rebuilt after every row, so the returned string is only complete once the loop
				// ends; with no entries, the header text built at the start is returned.
				returnString = outbuffer.ToString();
			}

			return returnString;
		}

		public HRInfo Info { get { return _info; } }
	}

	/// <summary>
	/// Class which is used to sort the devices in the history DMA according to their addresses.
	/// </summary>
	class AddressComparer : IComparer
	{
		/// <summary>
		/// Addresses are compared as 16-bit numbers, so "9" sorts before "10"; strings that are not
		/// numeric or exceed 65535 throw.
		/// </summary>
		public int Compare(object x, object y)
		{
			if ((x is string) && (y is string))
			{
				ushort iaddrx = Convert.ToUInt16(x);
				ushort iaddry = Convert.ToUInt16(y);
				return iaddrx.CompareTo(iaddry);
			}

			// Any non-string operand compares as smaller, which is not symmetric; only strings are
			// ever stored in the list.
			return -1;
		}
	}
}
