/*
 * Copies the help text of the entry selected in an enumeration argument into a target string
 * object. When entry 0 is selected, it writes an empty string instead. PerformDbCChecks states the
 * argument and target types that Calculate casts to.
 */
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.ZenraFenComm.DeviceModel.DataObjects
{
    public class ForwardIpAddressDependency : ArgumentListeningDependencyBase
    {
        public override void PerformDbCChecks()
        {
            DbC.Require(this, Arguments.Length == 1, "Exactly two arguments expected!");
            DbC.Require(this, Arguments[0] is EnumerationDataObject,
                        "First argument has to be a EnumerationDataObject");
            DbC.Require(this, DataObject is StringDataObject, "Target has to be a StringDataObject");
        }

        /// <summary>
        ///   Forwards the ip address of the selected enum entry to the target.
        /// </summary>
        /// <param name = "sender">Object soliciting this dependency</param>
        public override void Calculate(object sender)
        {
            EnumerationDataObject list = Arguments[0] as EnumerationDataObject;
            StringDataObject target = DataObject as StringDataObject;

            string sIpAddress = "";

            // Value 0 is the AutoDetect entry, so it forwards no address. Any other value takes
            // its entry's help text, which UpdateIpAddressListDependency fills with the device's
            // IP address.
            if (list.Value != 0)
                sIpAddress =
                    list.EnumEntries[list.Value].Help.Value.
                        DefaultText;

            // Assigns only when the text differs, so an unchanged selection leaves the target
            // alone.
            if (sIpAddress != target.Value) target.Value = sIpAddress;
        }
    }
}
