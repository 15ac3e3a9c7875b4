namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

    /// <summary>
    /// Attaches RecordValueLabelDependency: the tag that names the record's value (argument path)
    /// and the localized default label (namespace, id, uuid, text, meta information, arguments).
    /// </summary>
    public class RecordValueLabelDependencyAttribute : ParameterDependencyAttribute
    {
        public RecordValueLabelDependencyAttribute(string tag, string resourceNamespace, string id, string uuid, string defaultText, string metaInformation, params object[] stringArgs)
            : base(typeof(RecordValueLabelDependency), new object[] { resourceNamespace, id, uuid, defaultText, metaInformation, stringArgs }, tag)
        {
        }
    }
}
