/*
 * Declares an abstract offline session that holds the online-command, connection-check,
 * communication-settings and device-information containers. On initialization it puts CommSettings
 * into the shared init dictionary under AlvatecCommSettingsAlias before calling the base, and the
 * check container later reads that entry back by the same alias.
 */
using System.Collections;
using Briririx.Alvatec.DeviceModel.Structure.Containers;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.DefaultTrees;

namespace Briririx.Alvatec.DeviceModel.Structure
{
    /// <summary>
    /// Base for offline ALVATEC sessions, holding the session's command containers and the
    /// communication settings container.
    /// </summary>
    public abstract class AlvatecOfflineSessionBase :  OfflineSessionBase
    {
        public const string AlvatecCommSettingsAlias = "AlvatecCommSettings";
        public AlvatecOnlineCommandsSessionContainer OnlineCommands = null;
        public AlvatecCheckCommandContainer CheckAlvatecCommand = null;
        public AlvatecDataObjectContainer CommSettings = null;
        public AlvatecDeviceInformationSessionContainer AlvatecDeviceInformation = null;

        public override void Initialize(IDictionary initData)
        {
            // IDictionary.Add throws if the alias key is already present, so initData must not
            // hold it yet when this runs.
            initData.Add(AlvatecCommSettingsAlias, CommSettings);
            base.Initialize(initData);
        }
    }
}
