/*
 * Builds a tree of tagged items. Each node keeps its children in an ArrayList and adds itself to
 * its parent's list when it is constructed. Any edit raises a change event that bubbles from the
 * edited node up to the root. The tree can be walked to collect Segment nodes keyed by device
 * path. It is written to XML as nested elements named by each node's SerializerType, while reading
 * back restores only the node's own tag.
 */
using System;
using System.Collections;
using System.Xml;

using BrinoLin.Infrastructure.DesignByContract;
using Briririx.DataTypes.ALVATECTopology;

namespace Briririx.Shared.Gui.ProjectBuilder.Data
{
  /*
   * Class: ALVATECItem
   * Base class for all Paramters of the ALVATEC Hierarchy
   */
  public abstract class ALVATECItem
  {
    //Events
    //******
    public event EventHandler ChildDataChanged;

    //Members
    //*******
    protected ALVATECItem _parent = null;
    protected string _tagName = "";
    protected ArrayList _items = new ArrayList();

    //C + D
    //*****
    protected ALVATECItem(ALVATECItem Parent)
    {
      // Because the item is attached here, it is already in its parent's Items by the time a
      // subclass constructor body runs.
      _parent = Parent;
      if (_parent != null)
      {
        _parent.Items.Add(this);
      }
    }

    protected ALVATECItem(ALVATECItem Parent, string TagName)
      : this(Parent)
    {
      // Only this constructor checks the 32-character limit; assigning TagName afterwards does
      // not.
      DbC.Assert(this, 
        TagName.Length <= 32,
        "Tag shall be <= 32 characters");

      _tagName = TagName;
    }

    public bool CheckIfChildTagNameUnique(String val)
    {
      // Checks only direct children, using ordinal string equality; an empty Items list yields
      // true.
      foreach (ALVATECItem item in Items)
      {
        if ( item.TagName == val)
        {
          return false;
        }
      }
      return true;
    }

    //Publics
    //*******
    public virtual string TagName
    {
      get { return _tagName; }
      set
      {
        _tagName = value;
        FireChildDataChanged();
      }
    }

    public virtual int MinData
    {
      get { return 0;}
    }

    public virtual int MaxData
    {
      get { return 0;}
    }

    public ArrayList Items
    {
      get { return _items; }
    }

    public virtual string Title
    {
      get { return TagName; }
    }

    public virtual void Clear()
    {
      // Children are cleared depth-first before this list is emptied, so every level raises its
      // own change notification on the way up.
      foreach (ALVATECItem i in _items)
      {
        if (i != null)
        {
          i.Clear();
        }
      }

      _items.Clear();
      FireChildDataChanged();
    }

    public virtual void Remove()
    {
      Clear();
      Parent = null;
    }

    public virtual ALVATECItem Parent
    {
      get { return _parent; }
      set
      {
        if (_parent != null)
        {
          if (_parent.Items.Contains(this))
          {
            _parent.Items.Remove(this);
          }
          _parent = value;
          if (_parent != null)
          {
            _parent.Items.Add(this);
          }
        }
        FireChildDataChanged();
      }
    }

    public Segment[] GetSegments(bool onlyActiveSegments)
    {
      SortedList list = new SortedList();
      GetSegments(this, ref list, onlyActiveSegments);
      Segment[] segments = new Segment[list.Count];
      list.Values.CopyTo(segments, 0);

      return segments;
    }

    public Segment[] SegmentList
    {
      get
      {
        return GetSegments(true);
      }
    }

    private static void GetSegments(ALVATECItem item, ref SortedList list, bool onlyActiveSegments)
    {
      foreach (ALVATECItem i in item.Items)
      {
        if (i != null)
        {
          // A Segment with a device ends this branch of the walk and its children are not
          // searched; anything else, including a Segment without a device, is descended into.
          if (i is Segment && (i as Segment).Device != null)
          {
            if (!onlyActiveSegments || (i as Segment).Active)
            {
              // Keys are device paths, so the returned array is ordered by them, and a second
              // segment with the same DevicePath makes SortedList.Add throw ArgumentException.
              list.Add((i as Segment).Device.DevicePath, i);
            }
          }
          else
          {
            GetSegments(i, ref list, onlyActiveSegments);
          }
        }
      }
    }

    //Protecteds and Privates
    //***********************
    //ChildDataChanged
    protected void FireChildDataChanged()
    {
      // The event fires on this node first, then the call repeats on each ancestor, so a
      // subscriber on the root hears about a change anywhere below it.
      if (ChildDataChanged != null)
      {
        ChildDataChanged(this, EventArgs.Empty);
      }
      if (Parent != null)
		  {
		    Parent.FireChildDataChanged();
      }
    }

    //Serialize
    //*********
    protected internal virtual void Serialize(XmlNode xmlElem)
    {
      XmlAttribute attrib = xmlElem.OwnerDocument.CreateAttribute("Tag"); ;
      attrib.Value = _tagName;
      xmlElem.Attributes.Append(attrib);

      XmlNode newNode;
      foreach (ALVATECItem i in Items)
      {
        if (i != null)
        {
          // Each child becomes an element named by its SerializerType, so each subclass produces
          // its own element kind.
          newNode = xmlElem.OwnerDocument.CreateElement(i.SerializerType);
          i.Serialize(newNode);
          xmlElem.AppendChild(newNode);
        }
      }
    }

    protected internal virtual void DeSerialize(XmlNode xmlNode)
    {
      // Only the Tag attribute is read here; child elements are not turned back into items by this
      // method.
      XmlNode attrib = xmlNode.Attributes.GetNamedItem("Tag");
      if (attrib != null)
      {
        _tagName = attrib.Value;
      }
    }

    //... "ALVATECItem"
    protected internal virtual string SerializerType
    {
      get { return "ALVATECItem"; }
    }
  }
}
