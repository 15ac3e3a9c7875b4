/*
 * Reads one node row of a history data set, exposing its index and raw data and building each of
 * its data element rows as a complex element, so address and status are the Act values of the
 * D_NODE_ADDRESS and D_NODE_STATUS elements.
 */
using System;
using System.Data;

namespace Briririx.Services.History.Reader
{
  public class HRNode : HRObject
  {
    /// <summary>
    /// Bits of the node status word (D_NODE_STATUS) that the history converter tests: the
    /// node's status bits (NodeStatus.NodeStateEnum) active and data valid.
    /// </summary>
    [Flags]
    public enum Mask : ushort
    {
      RESPONDING = (ushort)Briririx.DataTypes.NodeStatus.NodeStateEnum.NodeActive,
      READY_FOR_OPERATE = (ushort)Briririx.DataTypes.NodeStatus.NodeStateEnum.NodeDataValid
    }

    public HRNode(HistoryDataSet.NodeDataRow dataRow)
      :base(dataRow)
    {
    }

    public ushort NodeIndex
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

    public string Address
    {
      get { return GetElement("D_NODE_ADDRESS").Act; }
    }

    public string Status
    {
      get { return GetElement("D_NODE_STATUS").Act; }
    }

    private HistoryDataSet.NodeDataRow Row
    {
      get { return _dataRow as HistoryDataSet.NodeDataRow; }
    }

    protected override DataRow[] DataElementsRows
    {
      get { return Row.GetNodeElementRows(); }
    }

    protected override HRDataElement BuildDataElement(DataRow dataElementRow)
    {
      return new HRComplexDataElement(dataElementRow);
    }

    /// <summary>
    /// Hides the base lookup to return the complex element type; the as-cast gives null when the
    /// base returns another type, and reading Act on null throws.
    /// </summary>
    new public HRComplexDataElement GetElement(string tag)
    {
      return base.GetElement(tag) as HRComplexDataElement;
    }
  }
}
