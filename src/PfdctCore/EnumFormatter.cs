using System;
using System.Reflection;


namespace PfdctCore
{
  /// <summary>
  /// Enum entry label attribute.
  /// </summary>
  [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
  public sealed class EnumEntryLabelAttribute : Attribute
  {
    public readonly string Label;

    public EnumEntryLabelAttribute()
    {
      Label = string.Empty;
    }

    public EnumEntryLabelAttribute(string label)
    {
      Label = label;
    }
  }


  /// <summary>
  /// Utility object for extracting attributes from enum types.
  /// </summary>
  public class EnumAttributeExtractor
  {
    /// <summary>
    /// Format given enum instance using attributes.
    /// </summary>
    /// <param name="enumValue">Enum instance</param>
    /// <returns>Formatted enum instance</returns>
    public static string GetEnumEntryLabel(Enum enumValue)
    {
      EnumEntryLabelAttribute enumEntryLabel = GetEnumEntryAttribute(enumValue, typeof(EnumEntryLabelAttribute)) as EnumEntryLabelAttribute;
      if (enumEntryLabel != null)
        return enumEntryLabel.Label;
      else
        return null;
    }

    /// <summary>
    /// Extracts an enum entry's attribute.
    /// </summary>
    /// <param name="enumValue">Enum instance</param>
    /// <param name="attributeType">Attribute to be extracted</param>
    /// <returns>Attribute instance or <c>null</c> if not found</returns>
    public static object GetEnumEntryAttribute(Enum enumValue, Type attributeType)
    {
      return GetEnumEntryAttribute(enumValue.GetType(), enumValue.ToString(), attributeType);
    }

    /// <summary>
    /// Extracts an enum entry's attribute.
    /// </summary>
    /// <param name="enumType">Enum type</param>
    /// <param name="enumName">Enum entry name</param>
    /// <param name="attributeType">Attribute to be extracted</param>
    /// <returns>Attribute instance or <c>null</c> if not found</returns>
    public static object GetEnumEntryAttribute(Type enumType, string enumName, Type attributeType)
    {
      MemberInfo[] memInfo = enumType.GetMember(enumName);
      // A name that is not a single member, such as a combined flags value whose ToString gives
      // "A, B", finds no member. It returns null rather than the first entry's attribute.
      if (memInfo != null && memInfo.Length == 1)
      {
        object[] attribs = memInfo[0].GetCustomAttributes(attributeType, false);
        // Inherited attributes are not searched, and more than one matching attribute also gives
        // null.
        if (attribs != null && attribs.Length == 1)
          return attribs[0];
      }
      return null;
    }

    /// <summary>
    /// Extracts all attributes of an enum instance.
    /// </summary>
    /// <param name="enumValue">Enum instance</param>
    /// <returns>Array of attribute instances or <c>null</c> if not found</returns>
    public static object[] GetEnumEntryAttributes(Enum enumValue)
    {
      // Like the lookup above, this returns null for values that are not one named member, such as
      // undefined numbers or flag combinations. Otherwise it returns every attribute, not only
      // labels.
      MemberInfo[] memInfo = enumValue.GetType().GetMember(enumValue.ToString());
      if (memInfo != null && memInfo.Length == 1)
      {
        object[] attributes = memInfo[0].GetCustomAttributes(false);
        return attributes;
      }
      return null;
    }

  }
}
