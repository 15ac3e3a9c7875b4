using System.Linq;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Shared.DataObjects;
using Briririx.Alvatec.DeviceModel.DataObjects.RulesAndDependencies;
using Briririx.AlvatecForPrm.DeviceModel.DataObjects.RulesAndDependencies;

namespace Briririx.AlvatecForPrm.DeviceModel.DataObjectContainer
{
  public class AlvatecForPrmTopologyContainer : DataObjectContainerBase, IAlvatecTopology
  {
    [Constraint(typeof(AlvatecTopologyConstraint))]
    [Dependency(typeof(XmlTopologyDocumentMirroringRule), EConstraintDependencyUsage.Guiding, "XmlTopologyDocument")]
    [Dependency(typeof(AlvatecTagMirroringRule_UpdateAlvatecTopologyObject), EConstraintDependencyUsage.Guiding, "^.AlvatecDeviceInformation.TAG")]
    public AlvatecTopologyObject Tree;

    /// <summary>
    /// The default topology is an empty ALVATEC element, so the mirroring rule finds no ports and
    /// builds an empty tree.
    /// </summary>
    [ConstantXmlDocumentDefault("<?xml version=\"1.0\" encoding=\"utf-8\" ?>" +
                                "<Topology> <!-- xmlns=\"http://tempuri.org/ALVATECSchema.xsd\" -->" +
                                "<ALVATEC>" +
                                "</ALVATEC>" +
                                "</Topology>")]
    [NoConstraints]
    [Persistent]
    [DAWritable]
    // Dependencies:
    //   Derive data object AlvatecTopologyObject (target) from this document via XmlTopologyDocumentMirroringRule
    public XmlDocumentDataObject XmlTopologyDocument;

    #region IAlvatecTopology Members
    public AlvatecTopologyObject TopologyTree
    {
      get { return Tree; }
    }
    #endregion
  }
}
