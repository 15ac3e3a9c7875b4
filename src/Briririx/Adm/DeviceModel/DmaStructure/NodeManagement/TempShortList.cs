/*
 * Holds NodesShortListItem entries keyed by integer index in a SortedList, so GetList returns them
 * in ascending index order.
 */
namespace Briririx.Adm.DeviceModel.DmaStructure.NodeManagement
{
  using System.Collections;

  using Briririx.DataTypes;

  internal class TempShortList
  {
    private readonly SortedList  _list = new SortedList();

    public void Clear()
    {
      _list.Clear();
    }

    public bool ContainsIndex(int index)
    {
      // An index stored with a null item also counts as absent, because a missing key also reads
      // as null.
      return this[index] != null;
    }

    public NodesShortListItem this[int index]
    {
      get {return _list[index] as NodesShortListItem;}
      set {_list[index] = value;}
    }

    public NodesShortListItem[] GetList()
    {
      var items = new NodesShortListItem[_list.Count];

      _list.Values.CopyTo(items, 0);

      return items;
    }
  } // TempShortList
} // namespace Briririx.Adm.DeviceModel.DmaStructure.NodeManagement
