using System.Xml;
using BrinoLin.Frameworks.DeviceApplicationModules.DeviceApplicationModuleBuilder;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Services.Extensions.Fdt.Helper;

namespace PrireLin.Frameworks.FdtParametersAdapter
{
    /// <summary>
    /// Parameters adapter of a device on a user defined bus, which has no bus address the frame
    /// knows: only the DTM's tag (the "Tag" data object of the module's dataset) goes between the
    /// FDT parameters and the dataset.
    /// </summary>
    public class DummyUserDefinedBusConverter : IParametersAdapter
    {
        private readonly IModuleDataset _dataset;

        public DummyUserDefinedBusConverter(IModuleDataset dataset)
        {
            DbC.RequireParameterNotNull(this, dataset);
            _dataset = dataset;
        }

        private StringDataObject Tag
        {
            get
            {
                DataObjectContainerBase container = _dataset.DataObjectContainer as DataObjectContainerBase;
                DbC.Assert(this, container != null, "Module dataset without data object container");
                StringDataObject tag = container.Resolve("Tag") as StringDataObject;
                DbC.Assert(this, tag != null, "Module dataset without Tag");
                return tag;
            }
        }

        public virtual void GetParameters(XmlDocument doc, XmlElement dtmDeviceNode, out string tag)
        {
            tag = Tag.Value;
            dtmDeviceNode.SetAttribute("tag", tag);
        }

        public virtual CoDIAException SetParameters(XmlDocument doc, string tag)
        {
            Tag.Value = tag;
            SetExportedVariables(doc as FdtXmlDocument);
            return CoDIAException.Success;
        }

        /// <summary>
        /// Takes the DTM's own variables the frame exported (ExportedVariables of the parameter
        /// document) into the dataset; a device on a user defined bus has none.
        /// </summary>
        protected virtual void SetExportedVariables(FdtXmlDocument doc)
        {
        }
    }
}
