/*
 * Models a tree of devices read from configuration XML, where each node holds a block name, a
 * class name, an assignment, a parent link and a list of children. A node is built in one of three
 * ways: from a configuration XML node, from plain values, or empty so that DeserializeData can
 * fill it from the attributes that SerializeData writes. AddChildren sets the parent link, which
 * the DevicePath overrides in derived types read. IsDataEqual compares a node's own fields, and
 * IsEqual extends that comparison recursively over children matched by block name.
 */
using BrinoLin.Infrastructure.DesignByContract;
using System;
using System.Collections;
using System.Xml;

namespace Briririx.ZenraFen.DeviceModel.Structure.Tagging.Honeywell
{
   /// <summary>
   /// HoneywellDevice class to map FF
   /// devices and and HoneywellLinking Device
   /// block in Honeywell System via configuration
   /// </summary>
   public abstract class HoneywellDevice
   {
      /// <summary>
      /// Set by AddChildren. It stays null until the node is added to a parent.
      /// </summary>
      protected HoneywellDevice _parent;
      protected string _blockName;
      protected string _className;
      protected string _assignedTo;
      /// <summary>
      /// Holds HoneywellDevice items. Children copies them into a new array, so callers get a
      /// snapshot rather than the live list.
      /// </summary>
      protected ArrayList _children = new ArrayList();

      /// <summary>
      /// Constructor for deserialized XML data.
      /// </summary>
      /// <param name="node">The XML representation of the device.</param>
      protected HoneywellDevice(XmlNode node, XmlNamespaceManager nsmgr)
      {
         // BlockName and ClassName must be present. If either element is missing, SelectSingleNode
         // returns null and the InnerText access throws. AssignedTo instead falls back to an empty
         // string.
         _blockName = node.SelectSingleNode("default:BlockDef/default:BlockName", nsmgr).InnerText;
         _className = node.SelectSingleNode("default:BlockDef/default:ClassName", nsmgr).InnerText;
         XmlNode assignedTo = node.SelectSingleNode("default:BlockDef/default:AssignedTo", nsmgr);
         if (assignedTo != null)
         {
            _assignedTo = assignedTo.InnerText;
         }
         else
         {
            _assignedTo = string.Empty;
         }

      }

      protected HoneywellDevice(string blockName, string className, string assignedTo)
      {
         _blockName = blockName;
         _className = className;
         _assignedTo = assignedTo;
      }

      /// <summary>
      /// Leaves every field unset, so DeserializeData must fill the node afterwards.
      /// </summary>
      internal HoneywellDevice() { }

      /// <summary>
      /// Indicates if the device is selected or not.
      /// </summary>
      public bool Selected
      {
         get;
         set;
      }

      /// <summary>
      /// The 'Tag' attribute holds any object for later use.
      /// </summary>
      public object Tag
      {
         get;
         set;
      }

      /// <summary>
      /// Determines if the specified object is equal to this object.
      /// </summary>
      /// <param name="hd">The object to determine equality to.</param>
      public virtual bool IsDataEqual(HoneywellDevice hd)
      {
         // Each check returns at the first mismatch. The exact runtime type must match, so an
         // instance of a derived type never equals an instance of its base type. Children,
         // Selected and Tag are not compared here.
         bool equal = hd != null;
         if (!equal)
            return false;

         equal &= GetType() == hd.GetType();
         if (!equal)
            return false;

         equal &= AssignedTo == hd.AssignedTo;
         if (!equal)
            return false;

         equal &= BlockName == hd.BlockName;
         if (!equal)
            return false;

         equal &= ClassName == hd.ClassName;
         if (!equal)
            return false;

         return true;
      }

      /// <summary>
      /// Determines if the specified object is equal to this object.
      /// </summary>
      /// <param name="source">The object to determine equality to.</param>
      public virtual bool IsEqual(HoneywellDevice source)
      {
         // IsDataEqual returns false for null, so a null source returns before source.Children is
         // read.
         bool equal = this.IsDataEqual(source);
         if (!equal)
            return false;
         if (source.Children == null && this.Children == null)
            return true;
         if (source.Children == null || this.Children == null)
            return false;
         // Children are matched by block name, not by position. With equal counts, every source
         // child must find a partner. Example: source children A, B against this node's B, A
         // compare A with A and B with B. A duplicated block name always matches the first child
         // with that name.
         if (source.Children.Length != Children.Length)
            return false;
         foreach (HoneywellDevice hdSource in source.Children)
         {
            bool foundComparedGroup = false;
            foreach (HoneywellDevice hdThis in Children)
            {
               if (hdSource.BlockName == hdThis.BlockName)
               {
                  foundComparedGroup = true;
                  // A mismatch in a matched child does not return at once. The loop still checks
                  // that the remaining source children have partners, and false is returned at the
                  // end.
                  equal &= hdSource.IsEqual(hdThis);
                  break;
               }
            }
            // There is group in source but not in destination -> not equal
            if (!foundComparedGroup)
               return false;
         }

         return equal;
      }

      internal virtual void SerializeData(XmlNode root)
      {
         XmlAttribute attribute = root.OwnerDocument.CreateAttribute("BlockName");
         attribute.Value = _blockName;
         root.Attributes.Append(attribute);

         attribute = root.OwnerDocument.CreateAttribute("ClassName");
         attribute.Value = _className;
         root.Attributes.Append(attribute);

         if (AssignedTo != null)
         {
            attribute = root.OwnerDocument.CreateAttribute("AssignedTo");
            attribute.Value = _assignedTo;
            root.Attributes.Append(attribute);
         }
      }

      internal virtual void DeserializeData(XmlNode root)
      {
         XmlNode node = root.Attributes.GetNamedItem("BlockName");
         _blockName = node.Value;

         node = root.Attributes.GetNamedItem("ClassName");
         _className = node.Value;

         // A missing AssignedTo attribute is read back as an empty string, the same default the
         // XML constructor uses.
         node = root.Attributes.GetNamedItem("AssignedTo");
         if (node != null)
         {
            _assignedTo = node.Value;
         }
         else
         {
            _assignedTo = string.Empty;
         }
      }

      public void AddChildren(HoneywellDevice device)
      {
         // The parent link is set before the device is added. Nothing removes the device from an
         // earlier parent's list.
         device._parent = this;
         _children.Add(device);
      }

      public void AddChildren(HoneywellDevice[] devices)
      {
         foreach (HoneywellDevice hd in devices)
            AddChildren(hd);
      }

      public HoneywellDevice[] Children
      {
         get
         {
            // Each call allocates a new array of the current size, so it is empty, not null, when
            // there are no children.
            HoneywellDevice[] devices = new HoneywellDevice[_children.Count];
            _children.CopyTo(devices);
            return devices;
         }
      }

      public virtual string ClassName
      {
         get { return _className; }
      }

      public virtual string BlockName
      {
         get { return _blockName; }
      }

      public virtual string DevicePath
      {
         get { return _blockName; }
      }

      public string AssignedTo
      {
         get { return _assignedTo; }
      }

      public HoneywellDevice Parent
      {
         get { return _parent; }
      }
   }
}
