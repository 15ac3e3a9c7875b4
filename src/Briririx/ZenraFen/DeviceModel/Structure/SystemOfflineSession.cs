/*
 * Offline session root holding the resource block, 16 ADM transducer blocks and the IO transducer
 * block, and rewriting data references so the names WarningHighLimit and WarningLowLimit resolve
 * to the Value member of the warning records.
 */
using Briririx.ZenraFen.DeviceModel.Structure.Container;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DataAccessServiceProvider;
using PrireLin.Frameworks.DataObjects.ProtocolSpecific.FF;

namespace Briririx.ZenraFen.DeviceModel.Structure
{
    public class SystemOfflineSession : FFOfflineSessionBase , IDataReferenceFilter
    {
	    public ResourceBlockOfflineSessionContainer ResourceBlock;

		[DataObjectContainerArray(16)]
        public TBAdmOfflineSessionContainer[] TransducerBlockAdm;

        public TBIOOfflineSessionContainer TransducerBlockIO;

        #region IDataReferenceFilter Members

        public string[] Filter(string[] references)
        {
            int length = references.Length;

            // Special filter for the warning limits
            if (length > 3)
            {
                // E.g. TransducerBlockAdm.0.X.WarningHighLimit has four parts and becomes
                // TransducerBlockAdm.0.X.WarningHigh.Value with five; references of three parts or
                // fewer return unchanged.
                string referenceString = string.Join(".", references);
                referenceString = referenceString.Replace("WarningHighLimit", "WarningHigh.Value");
                referenceString = referenceString.Replace("WarningLowLimit", "WarningLow.Value");
                return referenceString.Split('.');
            }

            return references;
        }

        #endregion
    }
}
