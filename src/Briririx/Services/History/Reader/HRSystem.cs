/*
 * Serves a system record: its element rows come from the SystemElement children and are wrapped as
 * complex elements. The time and reboot properties parse the Act text of fixed tags.
 */
using System;
using System.Data;

namespace Briririx.Services.History.Reader
{
  /// <summary>
  /// Readable system record of a history entry.
  /// </summary>
  public class HRSystem : HRObject
  {
    public HRSystem(HistoryDataSet.SystemDataRow dataRow)
      : base(dataRow)
    {
    }

    /// <summary>
    /// Rohdaten
    /// </summary>
    public string RawData
    {
      get { return Row.RawData; }
    }

    public uint ActualTime
    {
      // Convert.ToUInt32 throws FormatException for empty or non-numeric Act and OverflowException
      // outside 0 to 4294967295.
      get { return Convert.ToUInt32(GetElement("C_ACTUAL_TIME").Act); }
    }

    public uint LastTimeSync
    {
      get { return Convert.ToUInt32(GetElement("D_LAST_TIME_SYNC").Act); }
    }

    public bool Rebooted
    {
      // Any nonzero value counts: "1" or "2" give true, "0" false.
      get { return Convert.ToUInt32(GetElement("H_REBOOT_FLAG").Act) != 0; }
    }

    private HistoryDataSet.SystemDataRow Row
    {
      get { return _dataRow as HistoryDataSet.SystemDataRow; }
    }

    protected override DataRow[] DataElementsRows
    {
      get { return Row.GetSystemElementRows(); }
    }

    protected override HRDataElement BuildDataElement(DataRow dataElementRow)
    {
      return new HRComplexDataElement(dataElementRow);
    }

    /// <summary>
    /// This hides rather than overrides, so a call through an HRObject reference gets the base
    /// result. The as cast yields null for a non-complex element.
    /// </summary>
    new public HRComplexDataElement GetElement(string tag)
    {
      return base.GetElement(tag) as HRComplexDataElement;
    }
  }
}
