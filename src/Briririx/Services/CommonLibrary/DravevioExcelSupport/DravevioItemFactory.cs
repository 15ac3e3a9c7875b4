/*
 * Creates DravevioItem subclasses from a static array of registered types. One overload picks the
 * first type whose public static ObjectTypeRegex matches the dot-joined type structure. The other
 * picks the type whose class name equals the 'type' attribute that DravevioItem.Serialize writes.
 * Both call a constructor through reflection, so each registered type needs a (string[], string,
 * AspectPropertyCollection) or (XmlNode) constructor. RegisterType and UnregisterType swap in a
 * new array rather than editing it in place.
 */
using System;
using System.Xml;
using System.Xml.XPath;

using PrireLin.Infrastructure.Helper;
using System.Text.RegularExpressions;
using Briririx.Services.CommonLibrary.DravevioExcelSupport.Devices.PF;
using Briririx.Services.CommonLibrary.DravevioExcelSupport.Devices.DRAVEVIO;
using System.Reflection;

namespace Briririx.Services.CommonLibrary.DravevioExcelSupport {
	/// <summary>
	/// Provides a generic interface to instantiate device type specific DravevioItems
	/// </summary>
	public class DravevioItemFactory {
		private DravevioItemFactory() {}

		/// <summary>
		/// Search follows array order, so when several regexes match, the earlier type wins;
		/// registered types are appended at the end.
		/// </summary>
		private static Type[] SupportedTypes = new Type[] {
			typeof(H1Device),
			typeof(H1Link),
			typeof(LD800HSE),
			typeof(HseSubnet),
			typeof(Devices.PF.Adm),
			typeof(Devices.PF.Alvatec),
			typeof(PFNetwork),
			typeof(Port),
			typeof(Segment)
		};

		public static void RegisterType (Type type) {
			if (!type.IsSubclassOf(typeof(DravevioItem)))
				throw new ArgumentException("Only types derived from 'DravevioItem' can be registered");

			Type[] types = new Type[SupportedTypes.Length + 1];
			SupportedTypes.CopyTo(types, 0);
			types[types.Length - 1] = type;
			SupportedTypes = types;
		}

		/// <summary>
		/// Removes the first equal entry by copying the parts before and after it into an array one
		/// shorter. For example, with five types and index 2, entries 0-1 are copied, then entries
		/// 3-4 land at 2-3. Returns false if the type is absent.
		/// </summary>
		public static bool UnregisterType (Type type) {
			int index = 0;
			for (index = 0; index < SupportedTypes.Length; index++)
				if (SupportedTypes[index].Equals(type))
					break;

			if (index < SupportedTypes.Length) {
				Type[] newTypes = new Type[SupportedTypes.Length - 1];

				if (newTypes.Length > 0) {
					if (index > 0)
						Array.Copy(SupportedTypes, 0, newTypes, 0, index);

					if (index < SupportedTypes.Length - 1)
						Array.Copy(SupportedTypes, index + 1, newTypes, index, SupportedTypes.Length - 1 - index);
				}

				SupportedTypes = newTypes;
				return true;
			}
			return false;
		}

		public static DravevioItem CreateDravevioItem (string[] objectTypeStructure, string path, AspectPropertyCollection properties) {
			
			if (objectTypeStructure == null || objectTypeStructure.Length == 0)
				throw new ArgumentException("Value is null or empty!", "objectTypeStructure");
			
			DravevioItem instanceItem = null;
			foreach (Type currentType in SupportedTypes) {
				Regex typeRegex = null;

				// FlattenHierarchy lets the static member sit on a base class. A field is tried
				// first, then a property, and a type having neither throws.
				FieldInfo typeRegexField = currentType.GetField("ObjectTypeRegex", BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
				if (typeRegexField != null)
					typeRegex = typeRegexField.GetValue(null) as Regex;
				else {
					PropertyInfo typeRegexProperty = currentType.GetProperty("ObjectTypeRegex", BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
					if (typeRegexProperty != null)
						typeRegex = typeRegexProperty.GetValue(null, null) as Regex;
				}
				
				if (typeRegex == null)
					throw new Exception(string.Format("Could not resolve 'ObjectTypeRegex' for supported type '{0}'!", currentType.Name));

				// A structure {"A","B"} is tested as "A.B"; if no type matches, null is returned.
				if (typeRegex.IsMatch(string.Join(".", objectTypeStructure))) {
					instanceItem = Activator.CreateInstance(currentType, new object[] {objectTypeStructure, path, properties}) as DravevioItem;
					break;
				}
			}
			
			return instanceItem;
		}

		public static  DravevioItem CreateDravevioItem (XmlNode serializedXmlData) {
			
			if (serializedXmlData.Attributes[DravevioItem.ItemTypeXmlAttribute] == null)
				throw new InvalidOperationException("Failed to load xml data due to lack of node type!");

			DravevioItem instanceItem = null;
			string nodeTypeName = serializedXmlData.Attributes[DravevioItem.ItemTypeXmlAttribute].Value;

			// Matching uses the short class name, so same-named types from different namespaces
			// resolve to the first registered; an unknown name returns null.
			foreach (Type currentType in SupportedTypes)
				if (nodeTypeName == currentType.Name) {
					instanceItem = Activator.CreateInstance(currentType, new object[] {serializedXmlData}) as DravevioItem;
					break;
				}

			return instanceItem;
		}
	}
}
