/*
 * Reads custom attributes placed on individual enum fields through reflection, returning labels,
 * help texts, images, tags or raw attribute arrays. Single-attribute lookups go through
 * GetEnumEntryAttribute, which finds the entry by its name and returns an attribute only when
 * exactly one of the requested type is present, and null otherwise. Image-entry lookups instead
 * scan every attribute of that type. With no image id they pick the one marked as default,
 * otherwise the one whose entry id matches. All methods are static and share no state.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Collections;
using BrinoLin.Infrastructure.Localization;

namespace PrireLin.Infrastructure.Helper
{
    public class EnumAttributeExtractor
    {
        /// <summary>
        /// Returns null when the entry has no label attribute or has several, because the lookup
        /// then yields null and the as-cast keeps it null.
        /// </summary>
        public static LocalizedString GetEnumEntryLabel(Enum enumValue)
        {
            EnumEntryLabelAttribute labelAttribute = GetEnumEntryAttribute(enumValue, 
                typeof(EnumEntryLabelAttribute)) as EnumEntryLabelAttribute;

            if (labelAttribute != null)
            {
                return labelAttribute.Value;
            }
            return null;
        }

        public static LocalizedString GetEnumEntryHelp(Enum enumValue)
        {
            EnumEntryHelpAttribute helpAttribute = GetEnumEntryAttribute(enumValue, 
                typeof(EnumEntryHelpAttribute)) as EnumEntryHelpAttribute;

            if (helpAttribute != null)
            {
                return helpAttribute.Value;
            }
            return null;
        }

        /// <summary>
        /// Works from a raw number: for example, with an entry B defined as 2, passing 2 resolves
        /// the name B and reads the label attributes on that field.
        /// </summary>
        public static LocalizedString GetEnumEntryLabel(Type enumType, int enumValue)
        {
            string enumName = Enum.GetName(enumType, enumValue);
            EnumEntryLabelAttribute labelAttribute = GetEnumEntryAttribute(enumType, 
                enumName, typeof(EnumEntryLabelAttribute)) as EnumEntryLabelAttribute;

            if (labelAttribute != null)
            {
                return labelAttribute.Value;
            }
            return null;
        }

        public static LocalizedImage GetEnumEntryImage(Enum enumValue)
        {
            EnumEntryImageAttribute imageAttribute = GetEnumEntryAttribute(enumValue, 
                typeof(EnumEntryImageAttribute)) as EnumEntryImageAttribute;

            if (imageAttribute != null)
            {
                return imageAttribute.Value;
            }
            return null;
        }

        /// <summary>
        /// This method gets all EnumEntryImage attributes for all values in an enum type specified
        /// </summary>
        /// <param name="enumType"></param>
        /// <returns></returns>
        public static IList<LocalizedImage> GetEnumImages(Type enumType)
        {
            // Entries with no image attribute, or with more than one, add nothing, so the list can
            // be shorter than the number of entries and follows the order GetMembers returns.
            List<LocalizedImage> images = new List<LocalizedImage>();
            Type imageAttributeType = typeof(EnumEntryImageAttribute);

            MemberInfo[] memberInfoArray = enumType.GetMembers();
            foreach (MemberInfo memberInfo in memberInfoArray)
            {
                // GetMembers also returns methods and other members of the enum type, so only
                // fields are inspected.
                if (memberInfo.MemberType == MemberTypes.Field)
                {
                    object[] customAttributes = memberInfo.GetCustomAttributes(imageAttributeType, false);
                    if (customAttributes.Length == 1)
                    {
                        images.Add((customAttributes[0] as EnumEntryImageAttribute).Value);
                    }
                }
            }

            return images;
        }
    
        /// <summary>
        /// This method gets all EnumEntryImageEntry attributes for all values in an enum type specified
        /// </summary>
        /// <param name="imageId"></param>
        /// <returns></returns>
        public static IDictionary<T, LocalizedImage> GetEnumEntryImageEntries<T>(string imageId = null)
        {
            // T is not constrained, so a type argument that is not an enum makes Enum.GetNames
            // throw an ArgumentException.
            Type enumType = typeof(T);
            Type imageAttributeType = typeof(EnumEntryImageEntryAttribute);
            Dictionary<T, LocalizedImage> images = new Dictionary<T, LocalizedImage>();

            String[] memberNames = Enum.GetNames(enumType);
            foreach (String name in memberNames)
            {
                MemberInfo[] memberInfoArray = enumType.GetMember(name);
                if (memberInfoArray.Length == 1)
                {
                    object[] customAttributes = memberInfoArray[0].GetCustomAttributes(imageAttributeType, false);
                                      
                    // For each entry the first matching attribute wins and break ends the scan, so
                    // each entry has at most one dictionary value. Entries with no match are left
                    // out of the dictionary.
                    foreach (EnumEntryImageEntryAttribute attribute in customAttributes)
                    {
                        // A null or empty imageId selects the attribute flagged IsDefault. Any
                        // other imageId selects the attribute whose EntryID equals it under
                        // ordinal, case-sensitive string comparison.
                        if (String.IsNullOrEmpty(imageId))
                        {
                            if (attribute.IsDefault)
                            {
                                images.Add((T)Enum.Parse(enumType, name), attribute.Value.GetLocalizedImage());
                                break;
                            }
                        }
                        else
                        {
                            if (attribute.Value.EntryID == imageId)
                            {
                                images.Add((T)Enum.Parse(enumType, name), attribute.Value.GetLocalizedImage());
                                break;
                            }
                        }
                    }
                }
            }
            return images;
        }

        /// <summary>
        /// Uses the same selection rule as GetEnumEntryImageEntries, but for one value. The first
        /// matching attribute in the returned array is used, and null is returned when none matches
        /// or the name resolves to no single member.
        /// </summary>
        public static LocalizedImage GetEnumEntryImageEntry(Enum enumValue, string imageId = null)
        {
            object[] imageAttributes = GetEnumEntryAttributes(enumValue,
                typeof(EnumEntryImageEntryAttribute));

            if (imageAttributes != null && (imageAttributes.Length > 0))
            {
                foreach (EnumEntryImageEntryAttribute image in imageAttributes)
                {
                    if (String.IsNullOrEmpty(imageId))
                    {
                        if (image.IsDefault)
                        {
                            return image.Value.GetLocalizedImage();
                        }
                    }
                    else
                    {
                        if (image.Value.EntryID == imageId)
                        {
                            return image.Value.GetLocalizedImage();
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the attribute object itself rather than a value taken from it.
        /// </summary>
        public static EnumEntryTagAttribute GetEnumEntryTag(Enum enumValue)
        {
            return GetEnumEntryAttribute(enumValue, typeof(EnumEntryTagAttribute)) as EnumEntryTagAttribute;
        }

        public static object GetEnumEntryAttribute(Enum enumValue, Type attributeType)
        {
            // A combined flags value or an undefined number formats as a string that names no
            // single member, so the lookup then returns null.
            return GetEnumEntryAttribute(enumValue.GetType(), enumValue.ToString(), attributeType);
        }

        /// <summary>
        /// GetMember without binding flags matches public members by exact, case-sensitive name.
        /// Two attributes of the requested type on one entry also give null rather than the first
        /// one.
        /// </summary>
        public static object GetEnumEntryAttribute(Type enumType, string enumName, Type attributeType)
        {
            MemberInfo[] memberInfoArray = enumType.GetMember(enumName);
            if (memberInfoArray.Length == 1)
            {
                object[] customAttributes = memberInfoArray[0].GetCustomAttributes(attributeType, false);
                if (customAttributes.Length == 1)
                {
                    return customAttributes[0];
                }
            }
            return null;
        }

        public static object[] GetEnumEntryAttributes(Enum enumValue, Type attributeType)
        {
            return GetEnumEntryAttributes(enumValue.GetType(), enumValue.ToString(), attributeType);
        }

        /// <summary>
        /// Unlike the single-attribute lookup, this returns every attribute of the type, possibly
        /// as an empty array. It returns null only when the name does not resolve to exactly one
        /// member.
        /// </summary>
        public static object[] GetEnumEntryAttributes(Type enumType, string enumName, Type attributeType)
        {
            MemberInfo[] memberInfoArray = enumType.GetMember(enumName);
            if (memberInfoArray.Length == 1)
            {
                return memberInfoArray[0].GetCustomAttributes(attributeType, false);
            }

            return null;
        }

        /// <summary>
        /// Returns the entry's custom attributes of every type, without looking at inherited
        /// attributes.
        /// </summary>
        public static  object[] GetEnumEntryAttributes(Enum enumValue)
        {
            MemberInfo[] memberInfoArray = enumValue.GetType().GetMember(enumValue.ToString());
            if (memberInfoArray.Length == 1)
            {
                object[] customAttributes = memberInfoArray[0].GetCustomAttributes(false);
                return customAttributes;
            }
            return null;
        }
    }
}
