/*
 * Serves the info block through the base class. DataElementsRows supplies the InfoElement children
 * of the info row, and BuildDataElement wraps each as a simple element. The typed properties then
 * fetch the Data of a fixed tag through GetData.
 */
using System.Data;

namespace Briririx.Services.History.Reader
{
  /// <summary>
  /// Readable info block of a history file: the tag/data pairs written by HistoryWriter.
  /// A tag the file does not hold reads as null.
  /// </summary>
  public class HRInfo : HRObject
  {
    public HRInfo(HistoryDataSet.InfoDataRow dataRow)
      : base(dataRow)
    {
    }

    public string DMAType { get { return GetData("DMA_TYPE"); } }
    public string SegmentTag { get { return GetData("SEGMENT_TAG"); } }
    public string SerialNo { get { return GetData("SERIAL_NO"); } }
    public string FieldbusType { get { return GetData("FIELDBUS_TYPE"); } }
    public string Date { get { return GetData("DATE"); } }
    public string DMARev { get { return GetData("DMA_FIRMWARE_REV"); } }
    public string DTMRev { get { return GetData("DTM_SOFTWARE_REV"); } }
    public string HistoryPeriod { get { return GetData("HISTORY_PERIOD"); } }
    public string TimeZoneOffset { get { return GetData("TIME_ZONE_OFFSET"); } }

    private string GetData(string tag)
    {
      // Both a null lookup and an element of another type yield null here rather than throwing.
      HRSimpleDataElement element = GetElement(tag) as HRSimpleDataElement;
      return (element != null) ? element.Data : null;
    }

    protected override DataRow[] DataElementsRows
    {
      get { return (_dataRow as HistoryDataSet.InfoDataRow).GetInfoElementRows(); }
    }

    protected override HRDataElement BuildDataElement(DataRow dataElementRow)
    {
      return new HRSimpleDataElement(dataElementRow);
    }
  }
}
