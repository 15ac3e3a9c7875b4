using System;
using System.Text;

namespace BrinoLin.Infrastructure.Localization
{
    /// <summary>
    /// Names a string resource by namespace, id and uuid, with the default text used where the
    /// resource is not found and optional arguments that the resolved text is formatted with.
    /// IResourceManager.GetString resolves it.
    /// </summary>
    [Serializable]
    public class LocalizedString : ICloneable
    {
        /// <summary>
        /// A string without resource and text.
        /// </summary>
        public static readonly LocalizedString Empty = new UnlocalizedString(string.Empty);

        public readonly string ResourceNamespace;
        public readonly string Id;
        public readonly string Uuid;
        public readonly string DefaultText;
        public readonly string MetaInformation;
        public readonly object[] StringArgs;

        public LocalizedString(string resourceNamespace, string id, string uuid, string defaultText, string metaInformation, params object[] stringArgs)
        {
            ResourceNamespace = resourceNamespace;
            Id = id;
            Uuid = uuid;
            DefaultText = defaultText;
            MetaInformation = metaInformation;
            StringArgs = stringArgs != null && stringArgs.Length > 0 ? stringArgs : null;
        }

        /// <summary>
        /// A resource named without UUID and default text: it stands in the UUID's place too (the
        /// resource managers require one; the lookup falls back to the id alone); where the table
        /// lacks it, its id is shown.
        /// </summary>
        public LocalizedString(string resourceNamespace, string id, string metaInformation)
            : this(resourceNamespace, id, id, id, metaInformation)
        {
        }

        /// <summary>
        /// A resource named with its UUID and default text but without meta information.
        /// </summary>
        public LocalizedString(string resourceNamespace, string id, string uuid, string defaultText)
            : this(resourceNamespace, id, uuid, defaultText, string.Empty)
        {
        }

        /// <summary>
        /// The same resource with other arguments.
        /// </summary>
        public LocalizedString(LocalizedString template, params object[] stringArgs)
            : this(template.ResourceNamespace, template.Id, template.Uuid, template.DefaultText, template.MetaInformation, stringArgs)
        {
        }

        /// <summary>
        /// True for a string that names no resource and has no default text.
        /// </summary>
        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(Id) && string.IsNullOrEmpty(DefaultText);
        }

        /// <summary>
        /// A copy of this string; its fields are read-only, so the copy shares the arguments.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// The default text, formatted with the arguments where there are any.
        /// </summary>
        public override string ToString()
        {
            if (StringArgs == null || DefaultText == null)
            {
                return DefaultText;
            }
            try
            {
                return string.Format(DefaultText, StringArgs);
            }
            catch (FormatException)
            {
                return DefaultText;
            }
        }
    }
}
