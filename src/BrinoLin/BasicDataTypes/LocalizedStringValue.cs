using System;
using System.ComponentModel;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;

namespace BrinoLin.BasicDataTypes
{
    //---------------------------------------------------------------------------
    /// <summary>
    /// Data type that represents a localized string.
    /// </summary>
    [Serializable]
    public class LocalizedStringValue : GenericValueBase<LocalizedString>
    {
        /// <summary>
        /// Value of empty localized string
        /// </summary>
        protected static readonly LocalizedString DefaultValue = LocalizedString.Empty;

        /// <summary>
        /// Instance of empty localized string
        /// </summary>
        public static readonly LocalizedStringValue Empty = new LocalizedStringValue(DefaultValue);

        //-----------------------------------------------------------------------------
        /// <summary>
        /// Initializes the instance with a localized string.
        /// </summary>
        /// <param name="ns">Resource namespace for current component</param>
        /// <param name="id">String identifier</param>
        /// <param name="uuid">String identifier with uuid prefix</param>
        /// <param name="defaultText">Default string value that should be displayed in case
        /// if localized text was not found in a resource.</param>
        /// <param name="metaInfo">Any data relevant to translation process to support translators appropriately</param>
        /// <param name="stringArgs">Arguments that specify format item values</param>
        public LocalizedStringValue(string ns, string id, string uuid, string defaultText, string metaInfo,
                                    params object[] stringArgs)
            : base(new LocalizedString(ns, id, uuid, defaultText, metaInfo, stringArgs))
        {
        }
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Initializes the instance with a localized string.
        /// </summary>
        /// <param name="data">Localized string value as LocalizedString instance
        /// </param>
        public LocalizedStringValue(LocalizedString data)
            : base(data ?? LocalizedString.Empty)
        {
        }
        //-----------------------------------------------------------------------------
        /// <summary>
        /// !!! Don't use empty default constructor because it is needed to be
        /// non-instantiable since the switch to DAL 2.0 is made.
        /// </summary>
        [Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!", true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public LocalizedStringValue()
            : base(DefaultValue)
        {
        }
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Gets namespace for resource file
        /// </summary>
        public string ResourceNamespace
        {
            // Every accessor reads the wrapped LocalizedString; null input became Empty in the
            // constructor, so these return Empty's fields.
            get { return Value.ResourceNamespace; }
        }
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Gets the identifier of a localized string
        /// </summary>
        public string Id
        {
            get { return Value.Id; }
        }
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Gets the string identifier with uuid prefix
        /// </summary>
        public string Uuid
        {
            get { return Value.Uuid; }
        }
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Gets default text
        /// </summary>
        public string DefaultText
        {
            get { return Value.DefaultText; }
        }
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Gets an array of objects to convert format items to strings
        /// </summary>
        public object[] StringArgs
        {
            // The arguments array is returned as stored, so changes to it affect the wrapped
            // value.
            get { return Value.StringArgs; }
        }
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Determines whether the value references an empty localized string
        /// </summary>
        /// <param name="value">Localized string instance to test</param>
        /// <returns>True, if the specified localized string is null object or doesn't containt any text.</returns>
        public static bool IsNullOrEmpty(LocalizedStringValue value)
        {
            // A null reference and a value with no text both count as empty; Value itself cannot
            // be null.
            return (value == null) || value.Value.IsEmpty();
        }
        //-----------------------------------------------------------------------------
    }
    //---------------------------------------------------------------------------
}
