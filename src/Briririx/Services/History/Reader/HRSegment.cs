/*
 * Reads one segment row of a history data set, exposing its index, raw data, complex data elements
 * and its node rows wrapped as HRNode objects.
 */
using System;
using System.Collections;
using System.Data;

namespace Briririx.Services.History.Reader
{
  /// <summary>
  /// Readable Segment
  /// </summary>
  public class HRSegment : HRObject
  {
    public HRSegment(HistoryDataSet.SegmentDataRow dataRow)
      : base(dataRow)
    {
    }

    public ushort Index
    {
      get { return Row.Index; }
    }

    /// <summary>
    /// Rohdaten
    /// </summary>
    public string RawData
    {
      get { return Row.RawData; }
    }

    /// <summary>
    /// Linear search using ordinal, case-sensitive string equality on each node's address; returns
    /// the first match or null.
    /// </summary>
    public HRNode GetNodeByAddress(string nodeAddress)
    {
      foreach (HRNode hrn in Nodes)
        if (hrn.Address.Equals(nodeAddress))
          return hrn;
      return null;
    }

    public HRNode[] Nodes
    {
      get
      {
        // Each read builds new HRNode wrappers in row order, so repeated calls give distinct
        // arrays and objects.
        ArrayList a = new ArrayList();
        foreach (HistoryDataSet.NodeDataRow row in Row.GetNodeDataRows())
          a.Add(new HRNode(row));
        return a.ToArray(typeof(HRNode)) as HRNode[];
      }
    }

    private HistoryDataSet.SegmentDataRow Row
    {
      get { return _dataRow as HistoryDataSet.SegmentDataRow; }
    }

    protected override DataRow[] DataElementsRows
    {
      get { return Row.GetSegmentElementRows(); }
    }

    protected override HRDataElement BuildDataElement(DataRow dataElementRow)
    {
      return new HRComplexDataElement(dataElementRow);
    }

    new public HRComplexDataElement GetElement(string tag)
    {
      return base.GetElement(tag) as HRComplexDataElement;
    }
  }
}
