using System.Collections;

namespace Briririx.Services.History.Reader
{
  /// <summary>
  /// Readable history entry: its system record and its segment records.
  /// </summary>
  public class HREntry
  {
    private readonly HistoryDataSet.EntryRow _row;

    public HREntry(HistoryDataSet.EntryRow row)
    {
      _row = row;
    }

    public ushort HistoryIndex
    {
      get { return _row.HistoryIndex; }
    }

    /// <summary>
    /// Null when the entry holds no system record.
    /// </summary>
    public HRSystem System
    {
      get
      {
        HistoryDataSet.SystemDataRow[] rows = _row.GetSystemDataRows();
        return (rows.Length > 0) ? new HRSystem(rows[0]) : null;
      }
    }

    public HRSegment[] Segments
    {
      get
      {
        ArrayList a = new ArrayList();
        foreach (HistoryDataSet.SegmentDataRow row in _row.GetSegmentDataRows())
          a.Add(new HRSegment(row));
        return a.ToArray(typeof(HRSegment)) as HRSegment[];
      }
    }
  }
}
