using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies
{
   /// <summary>
   /// Attaches BlockNameDependency: the block tag (argument path), optionally the context entry
   /// that holds the block's index, and the localized format of the name (namespace, id, uuid,
   /// text, meta information).
   /// </summary>
   public class BlockNameDependencyAttribute : ParameterDependencyAttribute
   {
      public BlockNameDependencyAttribute(string blockTag, string resourceNamespace, string id, string uuid, string format, string metaInformation)
         : base(typeof(BlockNameDependency), new object[] { resourceNamespace, id, uuid, format, metaInformation }, blockTag)
      {
      }

      public BlockNameDependencyAttribute(string blockTag, string indexContextEntry, string resourceNamespace, string id, string uuid, string format, string metaInformation)
         : base(typeof(BlockNameDependency), new object[] { resourceNamespace, id, uuid, format, metaInformation, indexContextEntry }, blockTag)
      {
      }
   }
}
