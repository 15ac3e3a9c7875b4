/*
 * Holds the firmware update state for the device: a flag that says whether to check for updates, a
 * command that turns that check off, a computed flag that says whether the firmware bundled with
 * the DTM is newer than the device's, and a localized message describing the result. Two nested
 * dependency rules compute the flag and the message from their listed arguments. The message rule
 * takes the computed flag as its first input, so the flag's result drives the message.
 */
using System;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using System.Text.RegularExpressions;

namespace Briririx.Fdh1.DeviceModel.Structure
{
    public class FirmwareUpdateContainer : DataObjectContainerBase
    {
        /// <summary>
        /// The firmwareversion that is included with the DTM.
        /// </summary>
        [NoConstraints]
        public StringDataObject IncludedFirmwareVersion;

        /// <summary>
        /// Indicates, if the DTM has to check for applicable FW update on connection.
        /// </summary>
        [NoConstraints]
        [ConstantBooleanDefault(true)]
        [OnlinePersistent]
        public BooleanDataObject FirmwareUpdateCheckEnabled;

        /// <summary>
        /// Command to disable firmware update check.
        /// </summary>
        [NoConstraints]
        [DAWritable]
        public CommandDataObject DisableFirmwareUpdateCheck;

        /// <summary>
        /// Indicates, if the DTM has a newer firmware version than the device.
        /// </summary>
        [NoConstraints]
        [ConstantBooleanDefault(false)]
        [Dependency(typeof(FirmwareUptodateRule), "FirmwareUpdateCheckEnabled", "$.DeviceIdentification.SW_REVISION", "IncludedFirmwareVersion", Usage = EConstraintDependencyUsage.Continuous)]
        public BooleanDataObject FirmwareUpdateAvailable;

        /// <summary>
        /// Message that is shown in diagnostic overview of Online Parameterization
        /// </summary>
        [NoConstraints]
        [Dependency(typeof(FirmwareUptodateMessageRule), "FirmwareUpdateAvailable", "$.DeviceIdentification.SW_REVISION", "IncludedFirmwareVersion", Usage = EConstraintDependencyUsage.Continuous)]
        public LocalizedStringDataObject FirmwareUpdateMessage;

        /// <summary>
        /// Runs the base decoration first and then subscribes the handler that reacts when the
        /// disable command is executed.
        /// </summary>
        public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
        {
            base.Decorate(name, forceInternal, initializationFinished, isSession);
            DisableFirmwareUpdateCheck.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(DisableFirmwareUpdateCheck_ExecuteCommandEvent);
        }

        void DisableFirmwareUpdateCheck_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
            // FirmwareUpdateAvailable has a continuous dependency on this value. Clearing it makes
            // FirmwareUptodateRule yield false, which in turn makes the message rule show the
            // up-to-date text.
            FirmwareUpdateCheckEnabled.Value = false;
            // Success is reported right after the assignment. This handler has no failure path.
            DisableFirmwareUpdateCheck.ExecutionFinishedWithSuccess();
        }

        /// <summary>
        /// Sets the destination flag to true only when checking is enabled and the DTM version is
        /// strictly greater than the device version. The arguments arrive in the order listed in
        /// the Dependency attribute: the enabled flag, then the device revision, then the included
        /// version.
        /// </summary>
        public class FirmwareUptodateRule : ArgumentListeningDependencyBase
        {
            public override void PerformDbCChecks()
            {
                DbC.Require(this, Arguments.Length == 3, "Exactly 3 arguments expected!");
                DbC.Require(this, Arguments[0] is BooleanDataObject, "First argument has to be a BooleanDataObject");
                DbC.Require(this, Arguments[1] is StringDataObject, "Second argument has to be a StringDataObject");
                DbC.Require(this, Arguments[2] is StringDataObject, "Third argument has to be a StringDataObject");
                // Calculate writes its result into the destination, so the destination must be
                // writable. The type checks above match the casts made there.
                DbC.Require(this, DataObject.Writable, "Destination data object must be writeable");
            }

            public override void Calculate(object sender)
            {
                BooleanDataObject argFwUpdateCheckEnabled = Arguments[0] as BooleanDataObject;
                StringDataObject argDviceFwVersion = Arguments[1] as StringDataObject;
                StringDataObject argDtmFwVersion = Arguments[2] as StringDataObject;

                // Stays false when checking is off or when either string lacks a four-part number.
                bool firmwareUptodate = false;

                if (argFwUpdateCheckEnabled.Value)
                {
                    string deviceFwVer = argDviceFwVersion.Value;
                    string dtmFwVer = argDtmFwVersion.Value;

                    Regex wildcardRemover = new Regex(@"\d+\.\d+\.\d+\.\d+");
                    Match deviceVersionMatch = wildcardRemover.Match(deviceFwVer);
                    Match dtmVersionMatch = wildcardRemover.Match(dtmFwVer);

                    if (deviceVersionMatch.Success && dtmVersionMatch.Success)
                    {
                        deviceFwVer = deviceVersionMatch.Value;
                        dtmFwVer = dtmVersionMatch.Value;

                        Version deviceVersion = new Version(deviceFwVer);
                        Version dtmVersion = new Version(dtmFwVer);
                        if (dtmVersion > deviceVersion)
                            firmwareUptodate = true;
                    }
                }

                (DataObject as BooleanDataObject).Value = firmwareUptodate;
            }
        }

        /// <summary>
        /// Builds the diagnostic text from the computed update flag rather than from the enabled
        /// flag, so the text follows FirmwareUptodateRule's result.
        /// </summary>
        public class FirmwareUptodateMessageRule : ArgumentListeningDependencyBase
        {
            public override void PerformDbCChecks()
            {
                DbC.Require(this, Arguments.Length == 3, "Exactly 3 arguments expected!");
                DbC.Require(this, Arguments[0] is BooleanDataObject, "First argument has to be a BooleanDataObject");
                DbC.Require(this, Arguments[1] is StringDataObject, "Second argument has to be a StringDataObject");
                DbC.Require(this, Arguments[2] is StringDataObject, "Third argument has to be a StringDataObject");
                // Calculate assigns a LocalizedStringValue through a cast to
                // LocalizedStringDataObject, so the destination must have that type.
                DbC.Require(this, DataObject is LocalizedStringDataObject, "Destination data object must be a LocalizedStringDataObject");
                DbC.Require(this, DataObject.Writable, "Destination data object must be writeable");
            }

            public override void Calculate(object sender)
            {
                BooleanDataObject argFwUpdateAvailable = Arguments[0] as BooleanDataObject;
                StringDataObject argDviceFwVersion = Arguments[1] as StringDataObject;
                StringDataObject argDtmFwVersion = Arguments[2] as StringDataObject;

                // A false flag covers all of these cases alike: checking disabled, unparsable
                // versions, and an included version that is older or equal. Each of them gets the
                // up-to-date text.
                if (!argFwUpdateAvailable.Value)
                {
                    (DataObject as LocalizedStringDataObject).Value = /*CoDIAValueLocalized*/new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings", "FirmwareUpToDate", "92f983fd-3278-4f5f-b7b1-3b78a949b00e", "The FDH-1 firmware is up-to-date. There is no update available.", "Message that is shown in diagnostic overview of Online Parameterization when the DTM integrated Firmware is not newer than the one on the device.");
                }
                else
                {
                    string deviceFwVer = argDviceFwVersion.Value;
                    string dtmFwVer = argDtmFwVersion.Value;

                    Regex wildcardRemover = new Regex(@"\d+\.\d+\.\d+\.\d+");
                    Match deviceVersionMatch = wildcardRemover.Match(deviceFwVer);
                    Match dtmVersionMatch = wildcardRemover.Match(dtmFwVer);

                    deviceFwVer = deviceVersionMatch.Value;
                    dtmFwVer = dtmVersionMatch.Value;

                    (DataObject as LocalizedStringDataObject).Value = /*CoDIAValueLocalized*/new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings", "FirmwareUpdateAvailable", "49ad6aaf-82d1-4237-9014-97b30b092c6d", "A Firmware Update for the FDH-1 is available. Current FDH-1 Firmware Version is {0}, DTM integrated Firmware Version is {1}.\r\nTo install the new Firmware, start the Firmware Update function.", "Message that is shown in diagnostic overview of Online Parameterization when the DTM integrated Firmware is newer than the one on the device.", deviceFwVer, dtmFwVer);
                }
            }
        }
    }
}
