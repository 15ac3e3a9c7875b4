/*
 * Holds the live device's communication settings and parameters; the reports port casts its online
 * model to this type to reach Parameters.ALARMS.
 */
using System.Xml.Serialization;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using Briririx.Alvatec.DeviceModel.Structure.Containers;

namespace Briririx.Alvatec.DeviceModel.Structure
{
    public class AlvatecOnlineDeviceModel : OnlineDeviceModelBase
    {
        public AlvatecDataObjectContainer CommSettings;
        public AlvatecParametersContainer Parameters;
    }
}
