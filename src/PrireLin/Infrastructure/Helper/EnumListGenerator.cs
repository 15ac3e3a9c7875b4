#region Using directives

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using PrireLin.DataTypes;

#endregion Using directives

namespace PrireLin.Infrastructure.Helper {

	/// <summary>
	/// Turns enum types whose fields carry EnumEntry attributes into sorted display lists, in a
	/// plain form and in a flags form. Every list is built fresh on each call, so callers may
	/// change the entries they get back.
	/// </summary>
	public class EnumListGenerator {

		#region CanGenerateEnumList method

		/// <summary>
		/// Checks if the enumeration type contains EnumEntry attributes in it's fields.
		/// </summary>
		/// <param name="enumerationType"> Type of the enumeration. </param>
		/// <returns>
		/// 	<c>true</c> if label is found; otherwise, <c>false</c>.
		/// </returns>
		public static bool CanGenerateEnumList(Type enumerationType) {
			DbC.Require(typeof(EnumListGenerator), enumerationType.IsSubclassOf(typeof(Enum)), "This is not an enum");
			FieldInfo[] fieldInfos = enumerationType.GetFields(BindingFlags.Static | BindingFlags.Public);
			// Only the first public static field is checked, so the answer stands for the whole
			// enum. An enum with no members fails here with an index error, because the lookup is
			// never guarded.
			object[] customAttributes = fieldInfos[0].GetCustomAttributes(typeof(EnumEntryLabelAttribute), true);
			return (customAttributes.Length == 1);
		}

		#endregion CanGenerateEnumList method

		#region CreateEnumerationList methods

		#region CreateEnumerationListInternal method

		/// <summary>
		/// Keys are the sort position: the index attribute when every member has one, otherwise the
		/// numeric value. Two members that share a key make SortedList.Add throw, so aliased enum
		/// values are rejected.
		/// </summary>
		private static SortedList<Int32, EnumerationListEntry> CreateEnumerationListInternal(Type enumerationType) {
			DbC.Require(typeof(EnumListGenerator), enumerationType.IsSubclassOf(typeof(Enum)), "This is not an enum");
			FieldInfo[] fieldInfos = enumerationType.GetFields(BindingFlags.Static | BindingFlags.Public);
			SortedList<Int32, EnumerationListEntry> resultList = new SortedList<Int32, EnumerationListEntry>();
			bool hasIndexSetting = false;
			for (Int32 i = 0; i < fieldInfos.Length; i++) {
				ReflectedEnumEntry entry = new ReflectedEnumEntry(fieldInfos[i]);

				// The conversion throws an OverflowException for members of a uint or long enum
				// that lie outside the Int32 range.
				Int32 value = Convert.ToInt32(entry.Value);
				Int32 index;
				if (entry.IndexAttr != null) {
					// The index attribute is all-or-none. The first field decides the mode, and
					// every later field must then match it.
					DbC.Assert(typeof(EnumListGenerator), (i == 0) || (hasIndexSetting), "IndexAttribute must be applied on ALL fields of an enum or none.");
					hasIndexSetting = true;
					index = Convert.ToInt32(entry.Index.Value);
				} else {
					DbC.Assert(typeof(EnumListGenerator), !hasIndexSetting, "IndexAttribute must be applied on ALL fields of an enum or none.");
					index = value;
				}

				// A second name of a listed value (an alias without label) is not listed again.
				if (entry.LabelAttr == null && resultList.ContainsKey(index)) continue;
				DbC.Assert(typeof(EnumListGenerator), entry.LabelAttr != null, "No label found for enum member (missing EnumEntryLabelAttribute)");
				LocalizedStringValue labelStr = entry.Label;
				// A label attribute without text falls back to the member name, so no entry is
				// shown blank.
				if (labelStr.Value.IsEmpty()) {
					labelStr = new LocalizedStringValue(new UnlocalizedString(entry.Name));
				}

				LocalizedImageValue imageSrc;
				if (entry.ImageEntryAttr.Count > 0) {
					// With several image entries, exactly one must be marked IsDefault, and it
					// must not be mixed with a plain image attribute. The constructor of
					// ReflectedEnumEntry puts the default first in the list.
					DbC.Assert(typeof(EnumListGenerator), entry.ImageEntryDefault != null, "There is no Default type specified for EnumEntryImageEntryAttributes");
					DbC.Assert(typeof(EnumListGenerator), entry.ImageAttr == null, "It is not possible to use EnumEntryImageAttribute and EnumEntryImageEntryAttribute in combination on the same enum value");
					imageSrc = new LocalizedImageValue(new LocalizedImage(entry.ImageEntries.ToArray()));
				} else {
					imageSrc = entry.Image;
				}

				resultList.Add(index, new EnumerationListEntry(labelStr, imageSrc, entry.Help, value, entry.Visible, entry.Selectable));
			}
			return resultList;
		}

		#endregion CreateEnumerationListInternal method

		/// <summary>
		/// Creates an sorted enumeration list from the given enum type all collection elements are visible and selectable.
		/// </summary>
		/// <param name="enumerationType"> Type of the enumeration. </param>
		/// <returns> Non empty list of enumeration entries. </returns>
		public static IList<EnumerationListEntry> CreateEnumerationList(Type enumerationType) {
			// The Values view of the SortedList is returned, so entries come out ordered by index
			// or by value, not in declaration order.
			return CreateEnumerationListInternal(enumerationType).Values;
		}

		/// <summary>
		/// Creates a list of enumeration list entries from the <paramref name="enumerationType"/> specified. The <see cref="EnumerationListEntry.Visible"/> property for
		/// each item will be set to <paramref name="overallItemVisibility"/>
		/// </summary>
		/// <param name="enumerationType"> Type of the enumeration. </param>
		/// <param name="overallItemVisibility"> if set to <c>true</c> [overall item visibility]. </param>
		/// <returns> List of enumeration list entries </returns>
		public static IList<EnumerationListEntry> CreateEnumerationList(Type enumerationType, bool overallItemVisibility) {
			IList<EnumerationListEntry> entries = CreateEnumerationList(enumerationType);
			foreach (EnumerationListEntry entryItem in entries) {
				// This overwrites any EnumEntryVisible attribute value for every entry.
				entryItem.Visible = overallItemVisibility;
			}
			return entries;
		}

		/// <summary>
		/// Creates a list of enumeration list entries from the <paramref name="enumerationType"/> specified. The <see cref="EnumerationListEntry.Visible"/> property for
		/// each item will be set to <c>true</c>, if contained in <paramref name="visibleItems"/> and <c>false</c> otherwise.
		/// </summary>
		/// <param name="enumerationType"> Type of the enumeration. </param>
		/// <param name="visibleItems"> Visible items. </param>
		/// <returns> List of enumeration list entries </returns>
		[SuppressMessage("Microsoft.Usage", "CA2233:OperationsShouldNotOverflow", MessageId = "i+1"), SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Reflection.Assembly.LoadWithPartialName")]
		public static IList<EnumerationListEntry> CreateEnumerationList(Type enumerationType, params int[] visibleItems) {
			IList<EnumerationListEntry> entries = CreateEnumerationList(enumerationType);
			foreach (EnumerationListEntry entryItem in entries) {
				// Visibility comes only from membership in the array, and any visible attribute is
				// ignored. Passing null for the array makes Array.IndexOf throw.
				entryItem.Visible = (Array.IndexOf(visibleItems, entryItem.Value.Value) >= 0);
			}
			return entries;
		}

		/// <summary>
		/// Creates the enumeration, taking the default values from <paramref name="enumerationType"/> and overriding them with the ones from <paramref name="extEnumerationType"/>.
		/// </summary>
		/// <param name="enumerationType"> Enumeration type - entries will be taken from it if definition from <paramref name="extEnumerationType"/> is missing. </param>
		/// <param name="extEnumerationType"> Extension enumeration type - this type describes the enumeration entries. </param>
		/// <returns> List of defined entries </returns>
		public static IList<EnumerationListEntry> CreateEnumerationList(Type enumerationType, Type extEnumerationType) {
			// The base list is built first, so the ordering and the all-or-none index rule both
			// come from the base enum.
			SortedList<Int32, EnumerationListEntry> baseList = CreateEnumerationListInternal(enumerationType);

			DbC.Require(typeof(EnumListGenerator), extEnumerationType.IsSubclassOf(typeof(Enum)), "This is not an enum");
			FieldInfo[] extFieldInfos = extEnumerationType.GetFields(BindingFlags.Static | BindingFlags.Public);
			foreach (FieldInfo extFieldInfo in extFieldInfos) {
				ReflectedEnumEntry ext = new ReflectedEnumEntry(extFieldInfo);

				EnumerationListEntry baseEntry = null;
				// Entries are matched by numeric value, not by name, using a linear search. The
				// unboxing cast in the test below only works when the extension enum has an int
				// underlying type.
				foreach (EnumerationListEntry it in baseList.Values) {
					if (it.Value.Value == (Int32) ext.Value) {
						baseEntry = it;
						break;
					}
				}

				// Each override is applied only when the extension member carries that attribute,
				// so attributes it leaves out keep the base values.
				if (baseEntry != null) {
					if (ext.VisibleAttr != null) {
						baseEntry.Visible = ext.Visible;
					}
					if (ext.SelectableAttr != null) {
						baseEntry.Selectable = ext.Selectable;
					}
					if (ext.LabelAttr != null) {
						baseEntry.Label = ext.Label;
					}
					if (ext.HelpAttr != null) {
						baseEntry.Help = ext.Help;
					}

					if (ext.ImageEntryAttr.Count > 0) {
						baseEntry.Image = new LocalizedImageValue(new LocalizedImage(ext.ImageEntries.ToArray()));
					} else if (ext.ImageAttr != null) {
						baseEntry.Image = ext.Image;
					} else if (ext.IndexAttr != null) {
						DbC.Fail(typeof(EnumListGenerator), "Enum entry index cannot be changed!");
					}

				} else {
					// A member that is new in the extension enum is appended with the same rules
					// as a base member. Its key must not collide with any base key, or Add throws.
					Int32 value = Convert.ToInt32(ext.Value);
					Int32 index; 
					if (ext.IndexAttr != null) {
						// An explicit index converts the same way as in the base path. Mixing
						// explicit and implicit indices is allowed here, unlike in the base enum.
						index = Convert.ToInt32((Int64) ext.Index);
					} else {
						index = value;
					}
					DbC.Assert(typeof(EnumListGenerator), ext.LabelAttr != null, "No label found for enum member (missing EnumEntryLabelAttribute)");
					LocalizedStringValue labelStr = ext.Label;
					if (labelStr.Value.IsEmpty()) {
						labelStr = new LocalizedStringValue(new UnlocalizedString(ext.Name));
					}

					LocalizedImageValue imageSrc;
					if (ext.ImageEntryAttr.Count > 0) {
						DbC.Assert(typeof(EnumListGenerator), ext.ImageEntryDefault != null, "There is no Default type specified for EnumEntryImageEntryAttributes");
						DbC.Assert(typeof(EnumListGenerator), ext.ImageAttr == null, "It is not possible to use EnumEntryImageAttribute and EnumEntryImageEntryAttribute in combination on the same enum value");
						imageSrc = new LocalizedImageValue(new LocalizedImage(ext.ImageEntries.ToArray()));
					} else {
						imageSrc = ext.Image;
					}

					baseList.Add((Int32) index, new EnumerationListEntry(labelStr, imageSrc, ext.Help, value, ext.Visible, ext.Selectable));
				}
			}

			return baseList.Values;
		}

		/// <summary>
		/// Creates the enumeration list, taking the default values from <paramref name="enumerationType"/> and overriding them with the ones from <paramref name="extEnumerationType"/> according to visibility described by
		/// <paramref name="visibleItems"/> array.
		/// </summary>
		/// <param name="enumerationType"> Enumeration type - entries will be taken from it if definition from <paramref name="extEnumerationType"/> is missing. </param>
		/// <param name="extEnumerationType"> Extension enumeration type - this type describes the enumeration entries. </param>
		/// <param name="visibleItems"> Visible items. </param>
		/// <returns> List of defined entries </returns>
		public static IList<EnumerationListEntry> CreateEnumerationList(Type enumerationType, Type extEnumerationType, int[] visibleItems) {
			IList<EnumerationListEntry> entries = CreateEnumerationList(enumerationType, extEnumerationType);
			foreach (EnumerationListEntry entryItem in entries) {
				// This runs after the extension overrides, so the array replaces any visibility
				// the extension set.
				entryItem.Visible = (Array.IndexOf(visibleItems, entryItem.Value.Value) >= 0);
			}
			return entries;
		}

		/// <summary>
		/// Creates the enumeration list, taking the default values from <paramref name="enumerationType"/> and overriding them with the ones from <paramref name="extEnumerationType"/> according to visibility described by
		/// <paramref name="overallItemVisibility"/>.
		/// </summary>
		/// <param name="enumerationType"> Enumeration type - entries will be taken from it if definition from <paramref name="extEnumerationType"/> is missing. </param>
		/// <param name="extEnumerationType"> Extension enumeration type - this type describes the enumeration entries. </param>
		/// <param name="overallItemVisibility"> if set to <c>true</c> [overall item visibility]. </param>
		/// <returns> List of defined entries </returns>
		public static IList<EnumerationListEntry> CreateEnumerationList(Type enumerationType, Type extEnumerationType, bool overallItemVisibility) {
			IList<EnumerationListEntry> entries = CreateEnumerationList(enumerationType, extEnumerationType);
			foreach (EnumerationListEntry entryItem in entries) {
				// The fixed value replaces any visibility the extension set.
				entryItem.Visible = overallItemVisibility;
			}
			return entries;
		}

		#endregion CreateEnumerationList methods

		#region SetEnumerationListVisibility method

		/// <summary>
		/// Sets the enumeration list visibility to values described by the <paramref name="visibleItems"/> array.
		/// </summary>
		/// <param name="enumList"> The enum list. </param>
		/// <param name="visibleItems"> The visible items. </param>
		/// <returns> A new list instance with the specified visibility. </returns>
		[SuppressMessage("Microsoft.Usage", "CA2233:OperationsShouldNotOverflow", MessageId = "i+1"), SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Reflection.Assembly.LoadWithPartialName")]
		public static IList<EnumerationListEntry> SetEnumerationListVisibility(IList<EnumerationListEntry> enumList, int[] visibleItems) {
			// New entry objects are built here, so the input list and its entries are left
			// unchanged. Label, image and help are shared by reference.
			EnumerationListEntry[] entries = new EnumerationListEntry[enumList.Count];

			for (int i = 0; i < enumList.Count; i++) {
				entries[i] =
					new EnumerationListEntry(enumList[i].Label, enumList[i].Image, enumList[i].Help, enumList[i].Value.Value, (Array.IndexOf(visibleItems, enumList[i].Value.Value) >= 0),
					                         enumList[i].Selectable);
			}
			return entries;
		}

		#endregion SetEnumerationListVisibility method

		#region Bit enumerations methods

		#region CreateBitEnumerationListInternal method

		private static SortedList<UInt32, BitEnumerationListEntry> CreateBitEnumerationListInternal(Type enumerationType) {
			DbC.Require(typeof(EnumListGenerator), enumerationType.IsSubclassOf(typeof(Enum)), "This is not an enum");
			// Requires the [Flags] attribute directly on the enum type. An enum without it is
			// rejected even if its values are powers of two.
			DbC.Require(typeof(EnumListGenerator), enumerationType.GetCustomAttributes(typeof(FlagsAttribute), false).Length == 1, "This is not an BIT enum (it is a normal enum)");
			FieldInfo[] fieldInfos = enumerationType.GetFields(BindingFlags.Static | BindingFlags.Public);
			SortedList<UInt32, BitEnumerationListEntry> resultList = new SortedList<UInt32, BitEnumerationListEntry>();
			bool hasIndexSetting = false;
			for (Int32 i = 0; i < fieldInfos.Length; i++) {
				ReflectedEnumEntry entry = new ReflectedEnumEntry(fieldInfos[i]);

				// Values and keys are UInt32, so a negative member value or an index outside that
				// range throws on conversion.
				UInt32 value = Convert.ToUInt32(entry.Value);
				UInt32 index;
				if (entry.IndexAttr != null) {
					DbC.Assert(typeof(EnumListGenerator), (i == 0) || (hasIndexSetting), "IndexAttribute must be applied on ALL fields of an enum or none.");
					hasIndexSetting = true;
					index = Convert.ToUInt32(entry.Index.Value);
				} else {
					DbC.Assert(typeof(EnumListGenerator), !hasIndexSetting, "IndexAttribute must be applied on ALL fields of an enum or none.");
					index = value;
				}

				DbC.Assert(typeof(EnumListGenerator), entry.LabelAttr != null, "No label found for enum member (missing EnumEntryLabelAttribute)");
				LocalizedStringValue labelStr = entry.Label;
				if (labelStr.Value.IsEmpty()) {
					labelStr = new LocalizedStringValue(new UnlocalizedString(entry.Name));
				}

				LocalizedImageValue imageSrc;
				if (entry.ImageEntryAttr.Count > 0) {
					DbC.Assert(typeof(EnumListGenerator), entry.ImageEntryDefault != null, "There is no Default type specified for EnumEntryImageEntryAttributes");
					DbC.Assert(typeof(EnumListGenerator), entry.ImageAttr == null, "It is not possible to use EnumEntryImageAttribute and EnumEntryImageEntryAttribute in combination on the same enum value");
					imageSrc = new LocalizedImageValue(new LocalizedImage(entry.ImageEntries.ToArray()));
				} else {
					imageSrc = entry.Image;
				}

				resultList.Add(index, new BitEnumerationListEntry(labelStr, imageSrc, entry.Help, value, entry.Visible, entry.Selectable));
			}
			return resultList;
		}

		#endregion CreateBitEnumerationListInternal method

		/// <summary>
		/// Creates an sorted bit enumeration list from the given enum type all collection elements are visible and selectable.
		/// </summary>
		/// <param name="enumerationType"> Type of the enumeration. </param>
		/// <returns> Non empty list of enumeration entries. </returns>
		public static IList<BitEnumerationListEntry> CreateBitEnumerationList(Type enumerationType) {
			return CreateBitEnumerationListInternal(enumerationType).Values;
		}

		/// <summary>
		/// Creates a list of bit enumeration bit enumeration list entries from the <paramref name="enumerationType"/> specified. The <see cref="EnumerationListEntry.Visible"/> property of the entry
		/// will be set to <c>true</c> if item's value is contained according to <paramref name="visibleMask"/>.
		/// </summary>
		/// <param name="enumerationType"> Type of the enumeration. </param>
		/// <param name="visibleMask"> Combined visibility mask. </param>
		/// <returns> List of bit enumeration bit enumeration list entries </returns>
		public static IList<BitEnumerationListEntry> CreateBitEnumerationList(Type enumerationType, UInt32 visibleMask) {
			IList<BitEnumerationListEntry> entries = CreateBitEnumerationList(enumerationType);
			foreach (BitEnumerationListEntry entryItem in entries) {
				// An entry is visible if it shares any bit with the mask. For example, with mask
				// 0x6, the value 0x2 is visible, 0x5 is visible (it shares bit 0x4), and 0x8 is
				// hidden. A zero-valued member is always hidden.
				entryItem.Visible = ((entryItem.Value.Value & visibleMask) != 0);
			}
			return entries;
		}

		/// <summary>
		/// Creates the enumeration, taking the default values from <paramref name="enumerationType"/> and overriding them with the ones from <paramref name="extEnumerationType"/>.
		/// </summary>
		/// <param name="enumerationType"> Enumeration type - entries will be taken from it if definition from <paramref name="extEnumerationType"/> is missing. </param>
		/// <param name="extEnumerationType"> Extension enumeration type - this type describes the enumeration entries. </param>
		/// <param name="visibleMask"> Visibility mask </param>
		/// <returns> List of defined entries </returns>
		[SuppressMessage("Microsoft.Usage", "CA2233:OperationsShouldNotOverflow", MessageId = "i+1"), SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Reflection.Assembly.LoadWithPartialName")]
		public static IList<BitEnumerationListEntry> CreateBitEnumerationList(Type enumerationType, Type extEnumerationType, UInt32? visibleMask = null) {
			SortedList<UInt32, BitEnumerationListEntry> baseList = CreateBitEnumerationListInternal(enumerationType);

			DbC.Require(typeof(EnumListGenerator), extEnumerationType.IsSubclassOf(typeof(Enum)), "This is not an enum");
			FieldInfo[] extFieldInfos = extEnumerationType.GetFields(BindingFlags.Static | BindingFlags.Public);
			foreach (FieldInfo extFieldInfo in extFieldInfos) {
				ReflectedEnumEntry ext = new ReflectedEnumEntry(extFieldInfo);

				BitEnumerationListEntry baseEntry = null;
				foreach (BitEnumerationListEntry it in baseList.Values) {
					// The extension value is converted to UInt32 here, so any underlying type
					// with a value in that range can be compared.
					if (it.Value.Value == Convert.ToUInt32(ext.Value)) {
						baseEntry = it;
						break;
					}
				}

				if (baseEntry != null) {
					if (ext.VisibleAttr != null) {
						baseEntry.Visible = ext.Visible;
					}
					if (ext.SelectableAttr != null) {
						baseEntry.Selectable = ext.Selectable;
					}
					if (ext.LabelAttr != null) {
						baseEntry.Label = ext.Label;
					}
					if (ext.HelpAttr != null) {
						baseEntry.Help = ext.Help;
					}
					if (ext.ImageEntryAttr.Count > 0) {
						baseEntry.Image = new LocalizedImageValue(new LocalizedImage(ext.ImageEntries.ToArray()));
					} else if (ext.ImageAttr != null) {
						baseEntry.Image = ext.Image;
					} else if (ext.IndexAttr != null) {
						DbC.Fail(typeof(EnumListGenerator), "Enum entry index cannot be changed!");
					}
				} else {
					UInt32 value = Convert.ToUInt32(ext.Value);
					UInt32 index;
					if (ext.IndexAttr != null) {
						index = Convert.ToUInt32((Int64) ext.Index);
					} else {
						index = value;
					}
					DbC.Assert(typeof(EnumListGenerator), ext.LabelAttr != null, "No label found for enum member (missing EnumEntryLabelAttribute)");
					LocalizedStringValue labelStr = ext.Label;
					if (labelStr.Value.IsEmpty()) {
						labelStr = new LocalizedStringValue(new UnlocalizedString(ext.Name));
					}

					LocalizedImageValue imageSrc;
					if (ext.ImageEntryAttr.Count > 0) {
						DbC.Assert(typeof(EnumListGenerator), ext.ImageEntryDefault != null, "There is no Default type specified for EnumEntryImageEntryAttributes");
						DbC.Assert(typeof(EnumListGenerator), ext.ImageAttr == null, "It is not possible to use EnumEntryImageAttribute and EnumEntryImageEntryAttribute in combination on the same enum value");
						imageSrc = new LocalizedImageValue(new LocalizedImage(ext.ImageEntries.ToArray()));
					} else {
						imageSrc = ext.Image;
					}

					baseList.Add(index, new BitEnumerationListEntry(labelStr, imageSrc, ext.Help, value, ext.Visible, ext.Selectable));
				}
			}

			IList<BitEnumerationListEntry> result = baseList.Values;
			// A null mask keeps the attribute and extension visibility. A non-null mask replaces
			// it, using the any-shared-bit rule.
			if (visibleMask != null) {
				foreach (BitEnumerationListEntry entryItem in result) {
					entryItem.Visible = ((entryItem.Value.Value & visibleMask.Value) != 0);
				}
			}
			return result;
		}

		#endregion Bit enumerations methods

		#region SetBitEnumerationListVisibility methods

		/// <summary>
		/// Sets the bit enumeration list visibility to values described by the <paramref name="visibleItems"/> mask specified.
		/// </summary>
		/// <param name="bitEnumList"> The bit enum list. </param>
		/// <param name="visibleItems"> The visible items mask. </param>
		/// <returns> A new list instance with the specified visibility. </returns>
		public static IList<BitEnumerationListEntry> SetBitEnumerationListVisibility(IList<BitEnumerationListEntry> bitEnumList, UInt32 visibleItems) {
			BitEnumerationListEntry[] entries = new BitEnumerationListEntry[bitEnumList.Count];

			for (int i = 0; i < bitEnumList.Count; i++) {
				entries[i] =
					new BitEnumerationListEntry(bitEnumList[i].Label, bitEnumList[i].Image, bitEnumList[i].Help, bitEnumList[i].Value.Value, ((visibleItems & bitEnumList[i].Value.Value) != 0),
					                            bitEnumList[i].Selectable);
			}
			return entries;
		}

		/// <summary>
		/// Sets the bit enumeration list visibility to values described by the <paramref name="visibleItems"/> array.
		/// </summary>
		/// <param name="bitEnumList"> The bit enum list. </param>
		/// <param name="visibleItems"> The visible items. </param>
		/// <returns> A new list instance with the specified visibility. </returns>
		[SuppressMessage("Microsoft.Usage", "CA2233:OperationsShouldNotOverflow", MessageId = "i+1"), SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Reflection.Assembly.LoadWithPartialName")]
		public static IList<BitEnumerationListEntry> SetBitEnumerationListVisibility(IList<BitEnumerationListEntry> bitEnumList, UInt32[] visibleItems) {
			BitEnumerationListEntry[] entries = new BitEnumerationListEntry[bitEnumList.Count];

			for (int i = 0; i < bitEnumList.Count; i++) {
				// This matches exact values from the array, not bits. A combined value such as 0x3
				// does not make 0x1 visible.
				entries[i] =
					new BitEnumerationListEntry(bitEnumList[i].Label, bitEnumList[i].Image, bitEnumList[i].Help, bitEnumList[i].Value.Value, (Array.IndexOf(visibleItems, bitEnumList[i].Value.Value) >= 0),
					                            bitEnumList[i].Selectable);
			}
			return entries;
		}

		#endregion SetBitEnumerationListVisibility methods

		#region nested ReflectedEnumEntry class

		/// <summary>
		/// Collects the EnumEntry attributes of one enum field. Wrapper properties return null, or
		/// true for Visible and Selectable, when an attribute is absent.
		/// </summary>
		private class ReflectedEnumEntry {
			#region Public fields

			public String Name;
			public EnumEntryLabelAttribute LabelAttr;
			public EnumEntryHelpAttribute HelpAttr;
			public EnumEntryImageAttribute ImageAttr;
			public EnumEntryImageEntryAttribute ImageEntryDefault;
			public EnumEntryVisibleAttribute VisibleAttr;
			public EnumEntrySelectableAttribute SelectableAttr;
			public EnumEntryIndexAttribute IndexAttr;
			/// <summary>
			/// The object is replaced by the boxed field value at the end of the constructor. The
			/// boxed value keeps the enum's own type, which is why callers convert it before
			/// comparing.
			/// </summary>
			public Object Value = 0;
			public List<EnumEntryImageEntryAttribute> ImageEntryAttr = new List<EnumEntryImageEntryAttribute>();

			#endregion Public fields

			#region constructor

			public ReflectedEnumEntry(FieldInfo enumField) {
				// Attributes are read without inheritance. Any attribute derived from
				// EnumEntryAttributeBase that this chain does not handle hits the failure at the
				// end.
				EnumEntryAttributeBase[] attributes = enumField.GetCustomAttributes(typeof(EnumEntryAttributeBase), false) as EnumEntryAttributeBase[];
				for (int j = 0; j < attributes.Length; j++) {
					EnumEntryLabelAttribute lbabel = attributes[j] as EnumEntryLabelAttribute;
					if (lbabel != null) {
						LabelAttr = lbabel;
						continue;
					}
					EnumEntryHelpAttribute help = attributes[j] as EnumEntryHelpAttribute;
					if (help != null) {
						HelpAttr = help;
						continue;
					}
					EnumEntryImageAttribute image = attributes[j] as EnumEntryImageAttribute;
					if (image != null) {
						ImageAttr = image;
						continue;
					}
					EnumEntryImageEntryAttribute imageEntry = (attributes[j] as EnumEntryImageEntryAttribute);
					if (imageEntry != null) {
						// At most one image entry may be marked IsDefault.
						DbC.Assert(typeof(EnumListGenerator), (ImageEntryDefault == null) || (!imageEntry.IsDefault), "There are multiple EnumEntryImageEntryAttributes which have IsDefault=true");
						if (imageEntry.IsDefault) {
							ImageEntryDefault = imageEntry;
							// The default image entry goes first whatever the order of the
							// attributes on the field.
							ImageEntryAttr.Insert(0, imageEntry);
						} else {
							ImageEntryAttr.Add(imageEntry);
						}
						continue;
					}

					EnumEntryVisibleAttribute visible = attributes[j] as EnumEntryVisibleAttribute;
					if (visible != null) {
						VisibleAttr = visible;
						continue;
					}

					EnumEntrySelectableAttribute selectable = attributes[j] as EnumEntrySelectableAttribute;
					if (selectable != null) {
						SelectableAttr = selectable;
						continue;
					}

					EnumEntryIndexAttribute index = attributes[j] as EnumEntryIndexAttribute;
					if (index != null) {
						IndexAttr = index;
						continue;
					}
					DbC.Fail(typeof(EnumListGenerator), "Unsupported attribute on enum member: " + attributes[j].GetType());
				}
				// Reading a static field passes null as the instance.
				Value = enumField.GetValue(null);
				Name = enumField.Name;
			}

			#endregion constructor

			#region wrapper properties

			public bool Visible {
				get {
					if (VisibleAttr == null) {
						return true;
					}
					return VisibleAttr.Value;
				}
			}

			public bool Selectable {
				get {
					if (SelectableAttr == null) {
						return true;
					}
					return SelectableAttr.Value;
				}
			}

			public Int64? Index {
				get {
					if (IndexAttr != null) {
						return IndexAttr.Value;
					}
					return null;
				}
			}

			public LocalizedStringValue Label {
				get {
					if (LabelAttr == null) {
						return null;
					}
					return new LocalizedStringValue(LabelAttr.Value);
				}
			}

			public LocalizedStringValue Help {
				get {
					if (HelpAttr == null) {
						return null;
					}
					return new LocalizedStringValue(HelpAttr.Value);
				}
			}

			public LocalizedImageValue Image {
				get {
					if (ImageAttr == null) {
						return null;
					}
					return new LocalizedImageValue(ImageAttr.Value);
				}
			}

			public List<LocalizedImageEntry> ImageEntries {
				get {
					if (ImageEntryAttr.Count == 0) {
						return null;
					}
					List<LocalizedImageEntry> entries = new List<LocalizedImageEntry>();
					foreach (EnumEntryImageEntryAttribute attr in ImageEntryAttr) {
						entries.Add(attr.Value);
					}
					return entries;
				}
			}

			#endregion wrapper properties
		}

		#endregion nested ReflectedEnumEntry class
	}
}
