/*
 * Turns a snapshot logging XML string into semicolon-separated text. The public method supplies
 * the tag-to-label table, the lists of system, segment and field device parameters and the
 * separator, then calls the private overload. That overload writes header lines from a
 * SnapshotReader, two column-title rows, and one row per sample, with each cell pair holding a
 * value and its timestamp.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml.XPath;
using Briririx.DataTypes.Snapshot;

namespace Briririx.Services.Snapshot.Converter
{
  public class CsvConverter
  {
    /// <summary>
    /// Convert xmlDmaLoggingRoot to Csv
    /// </summary>
    /// <remarks>Retain technical Tag, but provide a label for export</remarks>
    /// <param name="xmlDmaLoggingRoot"></param>
    /// <returns> string </returns>
    public static string ConvertToCsv(string xmlDmaLoggingRoot)
    {
      // Every parameter in the three lists needs an entry here, since a missing key makes the
      // label lookup call ToString on null.
      Hashtable lableHT = new Hashtable();
      lableHT.Add("D_U_PWR_PRI", "Primary Power[V]");
      lableHT.Add("D_U_PWR_SEC", "Secondary Power[V]");
      lableHT.Add("D_H1_U", "Voltage [V]");
      lableHT.Add("D_H1_I", "Current [mA]");
      lableHT.Add("D_H1_DC_UNBALANCE", "Unbalance [%]");
      lableHT.Add("D_NODE_SIGNAL_LEVEL", "Signal Level [mV]");
      lableHT.Add("D_NODE_JITTER_LEVEL", "Jitter [uS]");
      lableHT.Add("D_NODE_NOISE_LEVEL", "Noise [mV]");

      string[] systemParam = new string[]
      {
      "D_U_PWR_PRI",
      "D_U_PWR_SEC",
      };

      string[] segmentParam = new string[]
      {
      "D_H1_U",
      "D_H1_I",
      "D_H1_DC_UNBALANCE",
      };

      string[] fielddeviceParam = new string[]
      {
      "D_NODE_SIGNAL_LEVEL",
      "D_NODE_JITTER_LEVEL",
      "D_NODE_NOISE_LEVEL",
      };

      return ConvertToCsv(xmlDmaLoggingRoot, systemParam, segmentParam, fielddeviceParam, ';', lableHT);
    }

    /// <summary>
    /// Convert xmlDmaLoggingRoot to Csv
    /// </summary>
    /// <param name="systemParam">std system parameters</param>
    /// <param name="segmentParam">std segment parameters</param>
    /// <param name="fielddeviceParam">std device parameters</param>
    /// <param name="xmlDmaLoggingRoot"></param>
    /// <param name="seperator"></param>
    /// <param name="lableHT">Hashtable contains standard variable mappings ( variable/Label ) </param>
    /// <returns> string </returns>
    private static string ConvertToCsv(string xmlDmaLoggingRoot, string[] systemParam, string[] segmentParam, string[] fielddeviceParam, char seperator, Hashtable lableHT)
    {
      SnapshotReader reader = new SnapshotReader(xmlDmaLoggingRoot);

      string info = "";
      string value;

      // Lines end in CR LF throughout.
      info = info + "CSV Revision" + seperator + "1" + seperator + "1\r\n";
      info = info + "CSV Type" + seperator + "snapshot\r\n";
      info = info + "Fieldbus Type" + seperator + reader.ActualSystemInfo.FieldbusType + "\r\n";

      // Tag and revision values are wrapped in single quotes in their cells.
      info = info + "Segment Tag" + seperator + "'" + reader.Segment.Tag + "'\r\n";

      info = info + "Date" + seperator + reader.Time + "\r\n";
      
      info = info + "\r\n";
      info = info + "Type" + seperator + reader.Device.ModuleType + "\r\n";
      info = info + "Serial Number" + seperator + "'" + reader.Device.SerialNumber + "'\r\n";
      info = info + "Software Revision" + seperator + "'" + reader.Device.SoftwareRevision + "'\r\n";
      info = info + "DTM Software Revision" + seperator + "'" + reader.DtmRevision + "'\r\n";
      info = info + "\r\n";

      StringBuilder sb = new StringBuilder(info);

      uint sampleCount = Convert.ToUInt32(reader.SampleCount);
      int deviceCount = reader.Segment.NumberOfFieldDevices;
      // The number of field device nodes the reader reports; it bounds both iterator walks.
      int sFDCnt = reader.GetNumberOfAlvaTec;

      // Add first two lines
      sb.Append("Address");
      // With the defaults this leaves (2 + 3) * 2 = 10 empty cells under the system and segment
      // columns.
      for (int index = 0; index < ((systemParam.Length + segmentParam.Length) * 2); index++)
        sb.Append(seperator);

      // Addresses of the segment's devices; only field devices whose address is in this list get
      // columns, in the title and data rows alike.
      ArrayList addressHT = new ArrayList(deviceCount);
      for (int cnt = 0; cnt < deviceCount; cnt++)
      {
        string address = Convert.ToString(reader.Segment.GetDevice(cnt).Address);
        addressHT.Add(address);
        // Each device address fills 3 * 2 = 6 cells, one per value and timestamp column of its
        // parameters.
        for (int columnIndex = 0; columnIndex < (fielddeviceParam.Length * 2); columnIndex++)
        {
          sb.Append(seperator);
          sb.Append(address);
        }
      }
      sb.Append("\r\n");

      sb.Append("Sample ID");

      // A null label table uses the raw tag as the column title.
      foreach (string s in systemParam)
      {
        if (lableHT != null)
          value = lableHT[s].ToString();
        else
          value = s;

        sb.Append(seperator);
        sb.Append(value);
        sb.Append(":Value");
        sb.Append(seperator);
        sb.Append(value);
        sb.Append(":Timestamp");
      }
      foreach (string s in segmentParam)
      {
        if (lableHT != null)
          value = lableHT[s].ToString();
        else
          value = s;

        sb.Append(seperator);
        sb.Append(value);
        sb.Append(":Value");
        sb.Append(seperator);
        sb.Append(value);
        sb.Append(":Timestamp");
      }

      // The second title row and the data rows walk the field device iterator, not the segment
      // device list, so their columns follow the iterator's order; the first row above follows
      // segment order.
      XPathNodeIterator alvatec = reader.GetFDIterator();
      for (int cnt = 0; cnt < sFDCnt; cnt++)
      {
        alvatec.MoveNext();
        string address = (reader.GetFDTextValue(alvatec, "@Address"));
        // Addresses are compared as strings, so the text from @Address must equal the converted
        // segment device address exactly.
        if (addressHT.IndexOf(address) >= 0)
        {
          foreach (string s in fielddeviceParam)
          {
            if (lableHT != null)
              value = lableHT[s].ToString();
            else
              value = s;

            sb.Append(seperator);
            sb.Append(value);
            sb.Append(":Value(");
            sb.Append(address);
            sb.Append(")");
            sb.Append(seperator);
            sb.Append(value);
            sb.Append(":Timestamp(");
            sb.Append(address);
            sb.Append(")");

          }
        }
      }
      sb.Append("\r\n");

      // Example with two matched devices: each sample row has 1 + 10 + 2 * 6 = 23 cells, the same
      // count as the title rows.
      for (int cnt = 0; cnt < sampleCount; cnt++)
      {
        sb.Append(cnt.ToString());

        foreach (string s in systemParam)
        {
          sb.Append(seperator);
          // Each cell is read by appending the Value or timestamp attribute to the XPath
          // expression the reader builds for this sample and tag.
          sb.Append(reader.GetSystemTextValue(reader.GetSingleValidNumericExpr(cnt, s) + "/@Value"));
          sb.Append(seperator);
          sb.Append(reader.GetSystemTextValue(reader.GetSingleValidNumericExpr(cnt, s) + "/@timestamp"));
        }
        foreach (string s in segmentParam)
        {
          sb.Append(seperator);
          sb.Append(reader.GetSegmentTextValue(reader.GetSingleValidNumericExpr(cnt, s) + "/@Value"));
          sb.Append(seperator);
          sb.Append(reader.GetSegmentTextValue(reader.GetSingleValidNumericExpr(cnt, s) + "/@timestamp"));
        }

        // The iterator is fetched again for every sample because the previous pass moved it to the
        // end.
        alvatec = reader.GetFDIterator();
        for (int fdIndex = 0; fdIndex < sFDCnt; fdIndex++)
        {
          alvatec.MoveNext();
          string address = (reader.GetFDTextValue(alvatec, "@Address"));
          if (addressHT.IndexOf(address) >= 0)
          {
            foreach (string s in fielddeviceParam)
            {
              sb.Append(seperator);
              sb.Append(reader.GetFDTextValue(alvatec, reader.GetSingleValidNumericExpr(cnt, s) + "/@Value"));
              sb.Append(seperator);
              sb.Append(reader.GetFDTextValue(alvatec, reader.GetSingleValidNumericExpr(cnt, s) + "/@timestamp"));
            }
          }
        }
        sb.Append("\r\n");
      }

      // The finished text ends with CR LF after the last sample row; zero samples leave only the
      // header lines and the two title rows.
      return sb.ToString();
    }
  }
}
