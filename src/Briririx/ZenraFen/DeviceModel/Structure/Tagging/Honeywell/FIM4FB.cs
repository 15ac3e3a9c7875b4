using System.Xml;

using PrireLin.Frameworks.DataObjects;



namespace Briririx.ZenraFen.DeviceModel.Structure.Tagging.Honeywell
{
    /// <summary>
    /// Reads and writes one FIM4FB tagging entry from XML, using the FIMbase serialization under
    /// the type name "FIM4FB".
    /// </summary>
    public class FIM4FB : FIMbase
    {
        public const string SERIALIZETYPE = "FIM4FB";

        public FIM4FB(XmlNode node, XmlNamespaceManager nsmgr) : base(node, nsmgr) {}

        protected FIM4FB() {}

        public override string SerializeType { get { return SERIALIZETYPE; } }

        /// <summary>
        /// "new" hides the base's static Deserialize so callers get a FIM4FB. The object is built
        /// empty by the protected constructor, and the base fills it from the node's children.
        /// </summary>
        public static new FIM4FB Deserialize(XmlNode node)
        {
            FIM4FB fim4fb = new FIM4FB();

            fim4fb.DeserializeChildren(node, fim4fb);
            return fim4fb;
        }
    }
}
