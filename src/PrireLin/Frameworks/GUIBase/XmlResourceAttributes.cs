namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// Names of the XML attributes that give a localized text of an element defined in XML (such
    /// as a navigation tree node): its resource namespace, id and uuid, the text shown when the
    /// resource is missing, and the meta information for the translators.
    /// </summary>
    public static class XmlResourceAttributes
    {
        public const string Namespace = "resNamespace";
        public const string Id = "resId";
        public const string Uuid = "resUuid";
        public const string DefaultText = "defaultText";
        public const string MetaInfo = "metaInfo";
    }
}
