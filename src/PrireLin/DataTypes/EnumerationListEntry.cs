/*
 * One entry of an enumeration list: an integer value, a localized label, help text and image, and
 * visible and selectable flags. Every constructor passes through to the six-argument one, filling
 * a missing label, help or image with the shared Empty instances and missing flags with true.
 * Label, help, image and the flags can be changed after construction, but the value cannot.
 * Equality compares all six fields, the hash combines the four object fields, and Clone makes a
 * shallow copy that shares the localized objects.
 */
using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;

namespace PrireLin.DataTypes
{
  [Serializable]
  public class EnumerationListEntry : ICloneable
  {
    private readonly I32Value _value;
    private LocalizedStringValue _label;
    private LocalizedStringValue _help;
    private LocalizedImageValue _image;

    private bool _visible;

    private bool _selectable;

    public EnumerationListEntry()
      : this(LocalizedStringValue.Empty, LocalizedImageValue.Empty, LocalizedStringValue.Empty, 0, true, true)
    {
    }


    public EnumerationListEntry(LocalizedImageValue image, LocalizedStringValue help, int value)
      : this(LocalizedStringValue.Empty, image, help, value, true, true)
    {
    }

    public EnumerationListEntry(LocalizedImageValue image, LocalizedStringValue help, int value,
      bool visible)
      : this(LocalizedStringValue.Empty, image, help, value, visible, true)
    {
    }


    public EnumerationListEntry(LocalizedStringValue label,
      LocalizedStringValue help, int value)
      : this(label, LocalizedImageValue.Empty, help, value, true, true)
    {
    }


    public EnumerationListEntry(LocalizedStringValue label, int value)
      : this(label, LocalizedImageValue.Empty, LocalizedStringValue.Empty, value, true, true)
    {
    }


    public EnumerationListEntry(LocalizedStringValue label, int value,
      bool visible)
      : this(label, LocalizedImageValue.Empty, LocalizedStringValue.Empty, value, visible, true)
    {
    }

    public EnumerationListEntry(LocalizedStringValue label, LocalizedStringValue help, int value, bool visible)
      : this(label, LocalizedImageValue.Empty, help, value, visible, true)
    {
    }

    public EnumerationListEntry(LocalizedStringValue label, LocalizedImageValue image, LocalizedStringValue help,
      int value)
      : this(label, image, help, value, true, true)
    {
    }

    public EnumerationListEntry(LocalizedStringValue label, LocalizedImageValue image,
      LocalizedStringValue help, int value, bool visible)
      : this(label, image, help, value, visible, true)
    {
    }

    public EnumerationListEntry(LocalizedStringValue label, LocalizedStringValue help, int value,
      bool visible, bool selectable)
      : this(label, LocalizedImageValue.Empty, help, value, visible, selectable)
    {
    }

    /// <summary>
    /// Label, help and image are kept by reference, and any of them may be null; Equals and
    /// GetHashCode allow for null, but ToString needs a label.
    /// </summary>
    public EnumerationListEntry(LocalizedStringValue label, LocalizedImageValue image,
      LocalizedStringValue help, int value, bool visible, bool selectable)
    {
      _label = label;
      _image = image;
      _help = help;
      // The field is readonly and Value has no setter, so the number is fixed for the entry's
      // lifetime.
      _value = new I32Value(value);
      _visible = visible;
      _selectable = selectable;
    }


    public override string ToString()
    {
      // A null label makes this throw NullReferenceException.
      return _label.DefaultText;
    }


    public LocalizedStringValue Label
    {
      get { return _label; }
      set { _label = value; }
    }


    public LocalizedStringValue Help
    {
      get { return _help; }
      set { _help = value; }
    }


    public LocalizedImageValue Image
    {
      get { return _image; }
      set { _image = value; }
    }


    public I32Value Value
    {
      get { return _value; }
    }


    public bool Visible
    {
      get { return _visible; }
      set { _visible = value; }
    }


    public bool Selectable
    {
      get { return _selectable; }
      set { _selectable = value; }
    }


    public override bool Equals(object obj)
    {
      // Requires the exact runtime type, so an instance of a subclass never equals a base instance
      // even when all fields match, which keeps the comparison symmetric.
      if ((obj == null) || (GetType() != obj.GetType()))
      {
        return false;
      }

      EnumerationListEntry other = obj as EnumerationListEntry;

      // Each reference field is matched the same way: two nulls count as equal, one null does not,
      // and otherwise the field's own Equals decides.
      if (_label != null)
      {
        if (!_label.Equals(other._label))
        {
          return false;
        }
      }
      else if (other._label != null)
      {
        return false;
      }

      if (_help != null)
      {
        if (!_help.Equals(other._help))
        {
          return false;
        }
      }
      else if (other._help != null)
      {
        return false;
      }

      if (_image != null)
      {
        if (!_image.Equals(other._image))
        {
          return false;
        }
      }
      else if (other._image != null)
      {
        return false;
      }

      if (_value != null)
      {
        if (!_value.Equals(other._value))
        {
          return false;
        }
      }
      else if (other._value != null)
      {
        return false;
      }

      if (!_visible.Equals(other._visible))
      {
        return false;
      }

      if (!_selectable.Equals(other._selectable))
      {
        return false;
      }

      return true;
    }


    /// <summary>
    /// XOR of the four object fields, leaving the flags out; for example, a label hash of 6 and a
    /// help hash of 3 give 0^6 = 6, then 6^3 = 5. Equal entries still get equal hashes, but
    /// changing Label, Help or Image changes the hash, so an entry should not be changed while it
    /// is a key in a hashed collection.
    /// </summary>
    public override int GetHashCode()
    {
      // Starting from zero ties the hash only to the fields compared in Equals.
      int hashCode = 0;

      if (_label != null)
      {
        hashCode = hashCode ^ _label.GetHashCode();
      }

      if (_help != null)
      {
        hashCode = hashCode ^ _help.GetHashCode();
      }

      if (_image != null)
      {
        hashCode = hashCode ^ _image.GetHashCode();
      }

      if (_value != null)
      {
        hashCode = hashCode ^ _value.GetHashCode();
      }

      return hashCode;
    }


    /// <summary>
    /// MemberwiseClone copies references, so the clone shares the label, help, image and I32Value
    /// objects with the original, and only the flags are copied by value; GenericListValueBase
    /// clones entries through this method.
    /// </summary>
    public object Clone()
    {
      return MemberwiseClone();
    }
  }
}
