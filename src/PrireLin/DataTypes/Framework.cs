using System;
using System.Collections;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;

namespace PrireLin.DataTypes
{
    [Serializable]
    public abstract class MenuEntry : CustomHashDataServiceParameterBase
    {
        /// <summary>
        /// The lowest capability that sees an entry given no other (FunctionReferenceMenuEntry's default).
        /// </summary>
        public const EUserCapabilities DefaultUserCapabilityVisibility = EUserCapabilities.Simple;
    }

    [Serializable]
    public class FunctionReferenceMenuEntry : MenuEntry
    {
        /// <summary>
        /// Only the function's internal name is kept, so the function must be non-null, and the
        /// descriptor itself is not retained.
        /// </summary>
        public readonly string InternalFunctionName;
		public readonly EUserCapabilities MinimumVisibleUserCapabilities;

        /// <summary>
        /// Defaults to EUserCapabilities.Simple as the minimum capability for which the entry is
        /// visible.
        /// </summary>
        public FunctionReferenceMenuEntry(FunctionDescriptor function)
			: this(function, EUserCapabilities.Simple)
        {
        }

		public FunctionReferenceMenuEntry(FunctionDescriptor function, EUserCapabilities minimumVisibleUserCapabilities)
        {
            InternalFunctionName = function.InternalName;
			MinimumVisibleUserCapabilities = minimumVisibleUserCapabilities;
        }

		/// <summary>
		/// Both the function name and the capability level go into the hash, so the same function
		/// at different levels hashes differently.
		/// </summary>
		protected override void OnGetHashData(ArrayList customHashFields)
		{
			customHashFields.Add(InternalFunctionName);
			customHashFields.Add(MinimumVisibleUserCapabilities);
		}
    }

    [Serializable]
    public sealed class SeparatorMenuEntry : MenuEntry
    {	
		protected override void OnGetHashData(ArrayList customHashFields)
		{
			// Only the type is hashed, so all separators give equal hash data.
			customHashFields.Add(typeof(SeparatorMenuEntry));
		}
    }

    [Serializable]
    public class MenuDescriptor : MenuEntry, ICloneable
    {
		/// <summary>
		/// Creates an empty menu descriptor with identifier "Standalone" for menu bar entries in standalone mode. 
		/// </summary>
		public static MenuDescriptor CreateStandaloneMainMenuDescriptor()
		{
			// These factories differ only by identifier, and name and help are left empty.
			return new MenuDescriptor("Standalone", LocalizedString.Empty, LocalizedString.Empty);
		}

		/// <summary>
		/// Creates an empty menu descriptor with identifier "StandaloneToolbar" for toolbar entries in standalone mode.
		/// </summary>
		public static MenuDescriptor CreateStandaloneToolbarDescriptor()
		{
			return new MenuDescriptor("StandaloneToolbar", LocalizedString.Empty, LocalizedString.Empty);
		}

		/// <summary>
		/// Creates an empty menu descriptor with identifier "FDTRootMenu" for FDT root menu entries.
		/// </summary>
		public static MenuDescriptor CreateFdtRootMenuDescriptor()
		{
			return new MenuDescriptor("FDTRootMenu", LocalizedString.Empty, LocalizedString.Empty);
		}

		// Members
		public readonly LocalizedString Name;
		public readonly LocalizedString Help;
		public readonly string Identifier;
		public readonly LocalizedImage Icon = LocalizedImage.Empty;
		private System.Collections.Generic.List<MenuEntry> _menuEntries = new System.Collections.Generic.List<MenuEntry>();

		// Constructors
		public MenuDescriptor() { }
		public MenuDescriptor(string identifier, LocalizedString name, LocalizedString help)
		{
		    Identifier = identifier;
		    Name       = name;
		    Help       = help;
		}
		public MenuDescriptor(string identifier, LocalizedString name, LocalizedString help, LocalizedImage icon)
		{
		    Identifier = identifier;
		    Name       = name;
		    Help       = help;
		    Icon       = icon;
		}

		public MenuEntry[] Entries
		{
			// Returns a copy, so changing the returned array does not alter the menu. Use AddEntry
			// or the setter instead.
			get { return _menuEntries.ToArray(); }
			set 
			{
				_menuEntries.Clear();
				// Assigning null throws from AddRange after the list has already been cleared.
				_menuEntries.AddRange(value);
			}
		}

        public void AddEntry(MenuEntry entry)
        {
			_menuEntries.Add(entry);
        }

		protected override void OnGetHashData(ArrayList customHashFields)
		{
			customHashFields.Add(Name);
			customHashFields.Add(Help);
			customHashFields.Add(Identifier);
			customHashFields.Add(Icon);
			// Entries are hashed in order, so reordering them changes the hash data.
			customHashFields.AddRange(Entries);
		}

		public object Clone ()
		{
			// MemberwiseClone copies the field references, so the clone gets its own entry list;
			// the entries themselves are still shared.
			MenuDescriptor clone = (MenuDescriptor)this.MemberwiseClone();
			clone._menuEntries = new System.Collections.Generic.List<MenuEntry>(_menuEntries);
			return clone;
		}

	}

}
