/*
 * Builds the printable tree for this module: a root node with a localized title, filled with the
 * tag and IP address settings from the offline device model.
 */
using BrinoLin.Frameworks.DeviceApplicationModules;
using PrireLin.Services.Application.DataAccess.PrintService;
using PrireLin.Frameworks.BaseModules;
namespace Briririx.ZenraFenComm.DeviceModel
{
    public partial class OfflinePrintPort
    {

        public override PrintTreenode GetPrintData()
        {

            var printRoot = new PrintTreenode(ResourceManager.GetString("ZenraFenComm.DeviceModel.Strings", "PrintRootNode", "c2829e76-1a52-4e13-b8a2-781f552e3c21", "Parameters", "Print node name"), false);
            var printVisitor = new PrintVisitor(printRoot, ResourceManager);
            // Both entries are read through Dataset, so this needs the module's data container to
            // be the offline device model.
            printVisitor.AddDataObjectToTreenode(Dataset.Settings.Tag);
            printVisitor.AddDataObjectToTreenode(Dataset.Settings.IpAddress);


            return printRoot;

        }
    }
}
