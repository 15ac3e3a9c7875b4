/*
 * Sets whether its target object can be written, based on one enumeration argument that selects a
 * proxy type. A manual proxy makes the target writable. No proxy or the default proxy makes it
 * read-only, and if the user had entered a value there that broke its constraints, that value is
 * first reset to the default. Any other value makes it read-only.
 */
using System.Linq;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Framework;
using Briririx.Services.Communication.AlvatecCommunicationService;
using PrireLin.Frameworks.DataObjects;

namespace Briririx.Alvatec.DeviceModel.Structure.Rules
{
    public class ProxyTypeChangedRule : ArgumentListeningDependencyBase
    {
        /// <summary>
        /// Checks parameters of this rule in range.
        /// </summary>
        public override void PerformDbCChecks()
        {
            DbC.Require(this, this.Arguments.Length == 1, "SnapshotLocationChangedRule requires one arguments");
            DbC.Require(this, this.Arguments[0] is EnumerationDataObjectBase, "Source objects shall be from type EnumerationDataObject");
        }

        /// <summary>
        /// Updates the writability of the data object based on the selected proxy type.
        /// </summary>
        public override void Calculate(object sender)
        {
            // The cast expects the argument's variant value to be an I32Value.
            int proxyType = ((BrinoLin.BasicDataTypes.I32Value)this.Arguments[0].VariantValue).Value;

            IDataObjectBase dataObject = this.DataObject as IDataObjectBase;

            // A source that cannot be written overrides the proxy type and locks the target.
            if (Arguments[0].IsDAWritable == false)
            {
                // Nothing more to do
                dataObject.IsDAWritable = false;
                return;
            }
            
            switch ((enumSoapProxy)proxyType)
            {
                case enumSoapProxy.NoProxy:
                case enumSoapProxy.DefaultProxy:
                    // The value is reset only when it both breaks the constraints and was changed
                    // in the session. The constraints are then marked satisfied, since the object
                    // becomes read-only.
                    if ((dataObject.AreConstraintsSatisfied == false) &&
                        (dataObject.IsSessionModified))
                        dataObject.VariantValue = dataObject.DefaultValue;
                    dataObject.IsDAWritable = false;
                    dataObject.AreConstraintsSatisfied = true;
                    break;

                case enumSoapProxy.ManualProxy:
                    dataObject.IsDAWritable = true;
                    break;

                default:
                    dataObject.IsDAWritable = false;
                    break; 
            }
        }
    }
}
