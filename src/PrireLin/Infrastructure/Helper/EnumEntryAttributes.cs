/*
 * Declares attributes that attach display data to enum fields: a label, help text, one image or
 * several keyed image entries, visibility, selectability and a sort index. Each keeps its data in
 * a public Value field set once by a constructor. They all derive from EnumEntryAttributeBase, so
 * the list generator reads every one of them from a field with a single GetCustomAttributes call
 * on that base type. Text attributes either wrap a plain string or build a localized reference;
 * the Type overloads use the type's full name as resource namespace, and the shortest one takes
 * its default text from the type's static Strings dictionary through TableText.
 */
#region Using directives

using System;
using BrinoLin.Infrastructure.Localization;

#endregion Using directives

namespace PrireLin.Infrastructure.Helper {
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
	public sealed class EnumEntryLabelAttribute : EnumEntryAttributeBase {
		public readonly LocalizedString Value;

		/// <summary>
		/// Gives the field an empty label, the same result as passing a null or empty string to the
		/// next constructor.
		/// </summary>
		public EnumEntryLabelAttribute() {
			Value = LocalizedString.Empty;
		}

		public EnumEntryLabelAttribute(String unlocalizedString) {
			// A null or empty text becomes LocalizedString.Empty rather than an UnlocalizedString
			// wrapping an empty string.
			Value = string.IsNullOrEmpty(unlocalizedString) ? LocalizedString.Empty : new UnlocalizedString(unlocalizedString);
		}

		/// <summary>
		/// Forwards a null format-argument array, not an empty one, to the six-parameter
		/// constructor.
		/// </summary>
		public EnumEntryLabelAttribute(String resourceNamespace, String identifier, String uuid, String defaultText, String metaInformation) : this(resourceNamespace, identifier, uuid, defaultText, metaInformation, null) {}

		/// <summary>
		/// The resource table is named by its class: its full name is the resource namespace.
		/// </summary>
		public EnumEntryLabelAttribute(Type resourceType, String identifier, String uuid, String defaultText, String metaInformation) : this(resourceType.FullName, identifier, uuid, defaultText, metaInformation, null) {}

		/// <summary>
		/// A text of a generated string table class (its static Strings dictionary, by id), formatted
		/// with the arguments.
		/// </summary>
		public EnumEntryLabelAttribute(Type resourceType, String identifier, params Object[] stringArgs) : this(resourceType.FullName, identifier, identifier, TableText(resourceType, identifier), null, stringArgs) {}

		public EnumEntryLabelAttribute(String resourceNamespace, String identifier, String uuid, String defaultText, String metaInformation, params Object[] stringArgs) {
			Value = new LocalizedString(resourceNamespace, identifier, uuid, defaultText, metaInformation, stringArgs);
		}
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
	public sealed class EnumEntryHelpAttribute : EnumEntryAttributeBase {
		public readonly LocalizedString Value;

		public EnumEntryHelpAttribute(String unlocalizedString) {
			Value = string.IsNullOrEmpty(unlocalizedString) ? LocalizedString.Empty : new UnlocalizedString(unlocalizedString);
		}

		public EnumEntryHelpAttribute(String resourceNamespace, String identifier, String uuid, String defaultText, String metaInformation) : this(resourceNamespace, identifier, uuid, defaultText, metaInformation, null) {}

		/// <summary>
		/// The resource table is named by its class: its full name is the resource namespace.
		/// </summary>
		public EnumEntryHelpAttribute(Type resourceType, String identifier, String uuid, String defaultText, String metaInformation) : this(resourceType.FullName, identifier, uuid, defaultText, metaInformation, null) {}

		/// <summary>
		/// The identifier also serves as the uuid, and metaInformation is null. The default text
		/// comes from TableText, so an id missing from the Strings table shows as the id itself. A
		/// null resourceType throws a NullReferenceException at FullName.
		/// </summary>
		public EnumEntryHelpAttribute(Type resourceType, String identifier, params Object[] stringArgs) : this(resourceType.FullName, identifier, identifier, TableText(resourceType, identifier), null, stringArgs) {}

		public EnumEntryHelpAttribute(String resourceNamespace, String identifier, String uuid, String defaultText, String metaInformation, params Object[] stringArgs) {
			Value = new LocalizedString(resourceNamespace, identifier, uuid, defaultText, metaInformation, stringArgs);
		}
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
	public sealed class EnumEntryImageAttribute : EnumEntryAttributeBase {
		public readonly LocalizedImage Value;

		public EnumEntryImageAttribute() {
			Value = LocalizedImage.Empty;
		}

		public EnumEntryImageAttribute(String entryId, int emptyImageWidth, int emptyImageHeight) {
			Value = new LocalizedImage(emptyImageWidth, emptyImageHeight);
		}

		public EnumEntryImageAttribute(String resourceNamespace, String imageIdentifier) {
			Value = new LocalizedImage(resourceNamespace, imageIdentifier);
		}

		public EnumEntryImageAttribute(String resourceNamespace, String imageIdentifier, String uuid) {
			Value = new LocalizedImage(resourceNamespace, imageIdentifier, uuid);
		}

		public EnumEntryImageAttribute(String resourceNamespace, String imageIdentifier, String uuid, String metaInformation) {
			Value = new LocalizedImage(resourceNamespace, imageIdentifier, uuid, metaInformation);
		}
	}

	/// <summary>
	/// Only this attribute may repeat on a field. The generator combines all entries into one
	/// LocalizedImage, and asserts that the field does not also carry EnumEntryImageAttribute.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public sealed class EnumEntryImageEntryAttribute : EnumEntryAttributeBase {
		public readonly LocalizedImageEntry Value;
		/// <summary>
		/// Set as a named argument. The reader moves the entry marked true to the front of its
		/// entry list and asserts that at most one entry per field is marked. A field that has
		/// entries but none marked fails an assertion when its list is built.
		/// </summary>
		public bool IsDefault;

		public EnumEntryImageEntryAttribute(String entryId) {
			Value = new LocalizedImageEntry(entryId);
		}

		public EnumEntryImageEntryAttribute(String entryId, int emptyImageWidth, int emptyImageHeight) {
			Value = new LocalizedImageEntry(entryId, emptyImageWidth, emptyImageHeight);
		}

		public EnumEntryImageEntryAttribute(String entryId, String resourceNamespace, String imageIdentifier) {
			Value = new LocalizedImageEntry(entryId, resourceNamespace, imageIdentifier);
		}

		public EnumEntryImageEntryAttribute(String entryId, String resourceNamespace, String imageIdentifier, String uuid) {
			Value = new LocalizedImageEntry(entryId, resourceNamespace, imageIdentifier, uuid);
		}

		public EnumEntryImageEntryAttribute(String entryId, String resourceNamespace, String imageIdentifier, String uuid, String metaInformation) {
			Value = new LocalizedImageEntry(entryId, resourceNamespace, imageIdentifier, uuid, metaInformation);
		}
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
	public sealed class EnumEntryVisibleAttribute : EnumEntryAttributeBase {
		/// <summary>
		/// When a field has no such attribute, the reader reports it as visible.
		/// </summary>
		public readonly bool Value;

		public EnumEntryVisibleAttribute(bool entryVisible) {
			Value = entryVisible;
		}
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
	public sealed class EnumEntrySelectableAttribute : EnumEntryAttributeBase {
		/// <summary>
		/// When a field has no such attribute, the reader reports it as selectable.
		/// </summary>
		public readonly bool Value;

		public EnumEntrySelectableAttribute(bool entrySelectable) {
			Value = entrySelectable;
		}
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
	public sealed class EnumEntryIndexAttribute : EnumEntryAttributeBase {
		/// <summary>
		/// Replaces the enum value as the sort key. Example: A = 5 with index 0 and B = 1 with
		/// index 1 are listed A then B. The generator asserts the attribute is on every field or on
		/// none. It converts the value to Int32 or UInt32, so a value outside that range throws
		/// OverflowException.
		/// </summary>
		public readonly Int64 Value;

		public EnumEntryIndexAttribute(Int64 index) {
			Value = index;
		}
	}

	public abstract class EnumEntryAttributeBase : Attribute {
		/// <summary>
		/// The text of an id in a generated string table class (its public static Strings
		/// dictionary); the id where the table lacks it.
		/// </summary>
		protected static String TableText(Type resourceType, String identifier) {
			// Only a public static field named exactly Strings is found; a property of that name
			// is not.
			System.Reflection.FieldInfo field = resourceType.GetField("Strings", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
			// A missing field, or one whose value is not a string-to-string dictionary, leaves
			// table null.
			System.Collections.Generic.IDictionary<String, String> table = field == null ? null : field.GetValue(null) as System.Collections.Generic.IDictionary<String, String>;
			String text;
			// Example: with Strings holding "Ok" → "Okay", identifier "Ok" returns "Okay", and
			// "Cancel", which is absent, returns "Cancel".
			return table != null && table.TryGetValue(identifier, out text) ? text : identifier;
		}
	}
}
