/*
 * Keeps track of which devices hold a license and whether premium functions are on, using three
 * sources: a record list stored in the current user's registry, the licensing service's list of
 * licenses and keys, and a 32-byte licensing data object on the connected device. Every public
 * operation runs as a resumable coroutine sequence. The Impl method switches on the context's
 * execution position, starts a child sequence or service request, yields, and either returns to
 * wait or jumps to the next case. Most operations begin by calling the update sequence, which
 * reloads the registry records and recomputes the free keys before any decision is made. Outcomes
 * end in SetPremiumMode, which raises LicensingChanged only when the premium flag actually flips.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Briririx.DataTypes.Fdh1;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.AsynchronousExecution.Implementation;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using PrireLin.Frameworks.DataObjects.Communication;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Services.Application.Licensing.LicensingService;
using PrireLin.Services.Implementation.Application.Licensing.LicensingService;
using Microsoft.Win32;
using System.Text;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.UserInteraction.MessagingService;

namespace Briririx.Fdh1.DeviceModel.Licensing
{
    /// <summary>
    /// Instance methods share mutable state (the record list, free keys, super license flag and
    /// premium flag), and the sequences call each other on that state, so one instance should not
    /// run overlapping sequences on the same data.
    /// </summary>
    public class LicenseManagement
    {
        /// <summary>
        /// Gives the coroutine framework's automatic breakpoint settings to ProcessBreakpoint,
        /// which may stop in the debugger at each step.
        /// </summary>
        private static AutomaticSequenceBreakpoints AutomaticBreakpoints { get { return CoRoutine.Diagnostic.AutomaticBreakpoints; } }
        /// <summary>
        /// Licensing service identifier whose active keys count as keys that can be written to a
        /// device.
        /// </summary>
        private const string DeviceBundledLicenseName = "FDH1";
        /// <summary>
        /// Licensing service identifier that, when enabled, makes IsCurrentDeviceLicensed grant
        /// premium without checking any device key.
        /// </summary>
        private const string SuperLicenseName = "FDH1Super";
        /// <summary>
        /// Subkey under the current user hive where the serialized device records are kept.
        /// </summary>
        private const string RegistryPath = @"SOFTWARE\ObneRel\FDH-1";
        private const string LicensingValueName = "Licensing";

        public delegate void LicensingChangedDelegate(bool isPremium);
        public event LicensingChangedDelegate LicensingChanged;

        /// <summary>
        /// Device records (serial, tag, license key) restored from the registry. LoadLicensingData
        /// replaces the whole object on each update, so outside code should not hold on to an old
        /// reference.
        /// </summary>
        public LicensingData LicensedDevices = new LicensingData();
        /// <summary>
        /// Recomputed by the update sequence: active keys of the bundled license, as reported by
        /// the licensing service, that no stored device record uses. Association takes the first
        /// entry.
        /// </summary>
        public readonly List<string> UnusedLicensingKeyInRegistry = new List<string>();

        private readonly StaticMainPort _mainPort;
        private readonly ILicensingServer _licensingServer;
        private readonly IMessagingServer _messagingServer;
        /// <summary>
        /// Set only when the service's response lists the super license. If a later response omits
        /// it, the previous value stays.
        /// </summary>
        private bool _superLicenseAvailable;

        /// <summary>
        /// Current premium state; change it through SetPremiumMode so subscribers are notified.
        /// </summary>
        public bool PremiumFunctionsAvailable = false;
        /// <summary>
        /// Reset to DateTime.MinValue on every update and set only when the super license is time
        /// limited, so MinValue means no end date is known.
        /// </summary>
        public DateTime SuperLicenseEndTime = DateTime.MinValue;
        /// <summary>
        /// Only stores the collaborators; no data is loaded until a sequence runs.
        /// </summary>
        public LicenseManagement(StaticMainPort mainPort, ILicensingServer licensingServer, IMessagingServer messagingServer)
        {
            _licensingServer = licensingServer;
            _mainPort = mainPort;
            _messagingServer = messagingServer;
        }

        /// <summary>
        /// Common entry for every sequence: a null context gets a fresh one, a disposed one is
        /// rejected, then the function to run is recorded and the framework starts executing it
        /// with the packed parameters.
        /// </summary>
        private static void StartSequence(SequenceContext context, SequenceFunction sequenceFunction, object[] parameters)
        {
            if (context == null) context = new SequenceContext();
            if (context.IsDisposed()) throw new ObjectDisposedException("SequenceContext", "Sequence execution is already finished and SequenceContext object is disposed. Re-create the SequenceContext object or set it to null to start sequence again.");
            context.ContextInformation.SequenceFunction = sequenceFunction;
            BrinoLin.Infrastructure.AsynchronousExecution.CoRoutine.ExecuteSequence(context, parameters);
        }

        /// <summary>
        /// Calls Debugger.Break when the automatic breakpoint settings ask for a stop at this step.
        /// </summary>
        private static void ProcessBreakpoint(SequenceContext context)
        {
            if (AutomaticBreakpoints.ProcessAtomaticBreak(context)) Debugger.Break();
        }

        /// <summary>
        /// Saves locals on the context stack before a sequence returns to wait. Pop them in reverse
        /// order on resumption, because the stack gives back the last value pushed first.
        /// </summary>
        private static void PushLocals(SequenceContext context, params object[] locals)
        {
            foreach (object local in locals) context.PushObject(local);
        }

        /// <summary>
        /// Refreshes the records from the registry, then, using the licensing service, updates the
        /// super license state and the list of free keys.
        /// </summary>
        public void Sequence_UpdateLicensingData(SequenceContext context)
        {
            StartSequence(context, Sequence_UpdateLicensingData_Proxy, new object[0]);
        }

        [SequenceImplementationFound]
        private void Sequence_UpdateLicensingData_Proxy(SequenceContext context)
        {
            Sequence_UpdateLicensingData_Impl(context);
        }

        /// <summary>
        /// Position 0 loads the registry and sends the request. WaitForResponse(1) returns true
        /// when the reply has to be awaited, and execution then resumes at case 1. Otherwise it
        /// continues straight into case 1.
        /// </summary>
        private void Sequence_UpdateLicensingData_Impl(SequenceContext context)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            switch (context.ExecutionPosition)
            {
                case 0:
                    ProcessBreakpoint(context);
                    LoadLicensingData();
                    _licensingServer.GetLicensesRequest(context.RequestIdentifier);
                    context.Yield();
                    if (context.WaitForResponse(1)) return;
                    context.BreakAfterYield = true;
                    goto case 1;

                case 1:
                    ProcessBreakpoint(context);
                    // Both assertions run before the cast so a failed or unexpected reply is
                    // reported instead of causing an invalid cast.
                    DbC.AssertResponseSuccess(this, context);
                    DbC.AssertResponseType(this, context, typeof(LicensingClientData.GetLicensesResponse));
                    LicensingClientData.GetLicensesResponse response = (LicensingClientData.GetLicensesResponse)context.ExecutionResult.Result;
                    SuperLicenseEndTime = DateTime.MinValue;
                    List<string> registeredLicensingKeys = new List<string>();
                    // Inactive keys of the bundled license are skipped, so a deactivated key never
                    // appears as free.
                    foreach (ILicenseDescriptor license in response.Licenses)
                    {
                        if (license.Identifier == DeviceBundledLicenseName)
                        {
                            // Check that license is still active
                            foreach (IKeyDescriptor licensingKey in license.AssociatedKeys)
                            {
                                if (licensingKey.IsActive) registeredLicensingKeys.Add(licensingKey.RawKey);
                            }
                        }
                        else if (license.Identifier == SuperLicenseName)
                        {
                            _superLicenseAvailable = license.IsEnabled;
                            if (license.IsTimeLimited)
                                SuperLicenseEndTime = license.EndDate;
                        }
                    }

                    // Find unused license keys in registry
                    UnusedLicensingKeyInRegistry.Clear();
                    // Example: the service reports active keys A and B, and a stored record holds
                    // A, so the free list becomes [B]. A key reported twice would be added twice.
                    foreach (string key in registeredLicensingKeys)
                    {
                        bool found = false;
                        foreach (var item in LicensedDevices.List)
                        {
                            if (item.LicenseKey == key)
                            {
                                found = true;
                                break;
                            }
                        }

                        if (!found) UnusedLicensingKeyInRegistry.Add(key);
                    }

                    break;

                default:
                    throw new ExecutionFinishedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Gives the device a free key: rejects a device whose current key is already valid,
        /// refreshes data, writes the first free key to the device, then records the association in
        /// the registry and turns premium on.
        /// </summary>
        public void Sequence_AssociateCurrentDevice(SequenceContext context, string serial, string tag, byte[] deviceLicensingData)
        {
            StartSequence(context, Sequence_AssociateCurrentDevice_Proxy, new object[] { serial, tag, deviceLicensingData });
        }

        [SequenceImplementationFound]
        private void Sequence_AssociateCurrentDevice_Proxy(SequenceContext context)
        {
            // Parameters are read back from the context on every resumption, which is why case 0
            // writes the trimmed serial and tag into them.
            object[] parameters = context.SequenceParameters;
            Sequence_AssociateCurrentDevice_Impl(context, (string)parameters[0], (string)parameters[1], (byte[])parameters[2]);
        }

        /// <summary>
        /// The only local that survives a wait is key. It is pushed before each early return and
        /// popped here whenever the position is past 0. Cases 5, 6 and 7 only end the sequence
        /// after an error message has been answered.
        /// </summary>
        private void Sequence_AssociateCurrentDevice_Impl(SequenceContext context, string serial, string tag, byte[] deviceLicensingData)
        {
            string key = null;

            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            if (context.ExecutionPosition != 0) key = (string)context.PopObject();

            switch (context.ExecutionPosition)
            {
                case 0:
                    ProcessBreakpoint(context);
                    // The device's raw bytes become text with NUL and space padding stripped; an
                    // all-padding area becomes an empty string, which the validity check rejects.
                    string license = DeviceLicensingDataToString(deviceLicensingData);
                    tag = Trim(tag);
                    serial = Trim(serial);
                    context.SequenceParameters[0] = serial;
                    context.SequenceParameters[1] = tag;
                    Sequence_IsLicenseKeyValid(context.NewChild(), license);
                    context.Yield();

                    if (context.WaitForResponse(1)) { PushLocals(context, key); return; }
                    context.BreakAfterYield = true;
                    goto case 1;

                case 1:
                    ProcessBreakpoint(context);
                    // A successful child result means the device already carries a valid key, so
                    // association is refused and the sequence ends at case 7.
                    if (context.ExecutionResult.IsSuccessful())
                    {
                        _messagingServer.ShowErrorMessageRequest(context.RequestIdentifier,
                            new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings", "Licensing.ErrorAssociatingLicense.Title", "c12e1b9a-0a19-4ee5-8c4c-8d7f546e3dfe", "Error associating a license to device", "Title of error message"),
                            new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings", "Licensing.DeviceAlreadyLicensed", "00000000-0003-0000-0030-000000000008", "The device already contains a valid license", "Error message shown when user tries to associate a license to a device but device already contains a valid license"));
                        context.Yield();
                        if (context.WaitForResponse(7)) { PushLocals(context, key); return; }
                        context.BreakAfterYield = true;
                        goto case 7;
                    }

                    // Refresh before choosing a key so the free list reflects current service and
                    // registry data.
                    Sequence_UpdateLicensingData(context.NewChild());
                    context.Yield();

                    if (context.WaitForResponse(2)) { PushLocals(context, key); return; }
                    context.BreakAfterYield = true;
                    goto case 2;

                case 2:
                    ProcessBreakpoint(context);
                    if (UnusedLicensingKeyInRegistry.Count <= 0)
                    {
                        _messagingServer.ShowErrorMessageRequest(context.RequestIdentifier,
                            new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings", "Licensing.ErrorAssociatingLicense.Title", "02537c3d-df75-428f-b0d5-d059ff1443f5", "Error associating a license to device", "Title of error message"),
                            new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings", "Licensing.NoFreeLicenses", "00000000-0003-0000-0030-000000000007", "No free licenses available, contact MINEMEX and enter license key using Add License Key... button", "Error message shown when no free licenses are available and user tries to associate a license to a device"));
                        context.Yield();
                        if (context.WaitForResponse(6)) { PushLocals(context, key); return; }
                        context.BreakAfterYield = true;
                        goto case 6;
                    }

                    // Always takes the first free key; the list order is the order in which the
                    // service reported the keys.
                    key = UnusedLicensingKeyInRegistry[0];
                    Sequence_WriteLICENSING_DATA(context.NewChild(), key);
                    context.Yield();
                    if (context.WaitForResponse(3)) { PushLocals(context, key); return; }
                    context.BreakAfterYield = true;
                    goto case 3;

                case 3:
                    ProcessBreakpoint(context);
                    // The registry record is added only after the device write and read-back
                    // succeeded, so a failed write leaves the registry unchanged.
                    if (context.ExecutionResult.IsSuccessful())
                    {
                        var item = new Fdh1LicensingInfo(serial, tag, key);
                        LicensedDevices.List.Add(item);
                        SaveLicensingData();
                        // Refresh again so the key just used drops out of the free list before
                        // premium is turned on.
                        Sequence_UpdateLicensingData(context.NewChild());
                        context.Yield();
                        if (context.WaitForResponse(4)) { PushLocals(context, key); return; }
                        context.BreakAfterYield = true;
                        goto case 4;
                    }
                    else
                    {
                        _messagingServer.ShowErrorMessageRequest(context.RequestIdentifier,
                            new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings", "Licensing.ErrorAssociatingLicense.Title", "0961c133-f1ca-4db7-b258-11657d1289b0", "Error associating a license to device", "Title of error message"),
                            new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings", "Licensing.ErrorWritingLicenseData", "00000000-0003-0000-0030-000000000006", "Error writing license data to device", "Error message shown when licensing data could not be written to device"));
                        context.Yield();
                        if (context.WaitForResponse(5)) { PushLocals(context, key); return; }
                        context.BreakAfterYield = true;
                        goto case 5;
                    }

                case 4:
                    ProcessBreakpoint(context);
                    SetPremiumMode(true);
                    break;

                case 5:
                    ProcessBreakpoint(context);
                    break;

                case 6:
                    ProcessBreakpoint(context);
                    break;

                case 7:
                    ProcessBreakpoint(context);
                    break;

                default:
                    throw new ExecutionFinishedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Clears the device's licensing area by writing an empty key. Only if that succeeds does
        /// it remove the first stored record for the serial, save, refresh, and turn premium off.
        /// </summary>
        public void Sequence_INTERNAL_DeassociateCurrentDevice(SequenceContext context, string serial)
        {
            StartSequence(context, Sequence_INTERNAL_DeassociateCurrentDevice_Proxy, new object[] { serial });
        }

        [SequenceImplementationFound]
        private void Sequence_INTERNAL_DeassociateCurrentDevice_Proxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_INTERNAL_DeassociateCurrentDevice_Impl(context, (string)parameters[0]);
        }

        /// <summary>
        /// No locals need saving across waits here; serial is kept through SequenceParameters.
        /// </summary>
        private void Sequence_INTERNAL_DeassociateCurrentDevice_Impl(SequenceContext context, string serial)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            switch (context.ExecutionPosition)
            {
                case 0:
                    ProcessBreakpoint(context);
                    serial = Trim(serial);
                    context.SequenceParameters[0] = serial;
                    Sequence_UpdateLicensingData(context.NewChild());
                    context.Yield();

                    if (context.WaitForResponse(1)) return;
                    context.BreakAfterYield = true;
                    goto case 1;

                case 1:
                    ProcessBreakpoint(context);
                    // An empty string becomes 32 zero bytes in the write sequence, so the device
                    // afterwards decodes to an empty key.
                    Sequence_WriteLICENSING_DATA(context.NewChild(), string.Empty);
                    context.Yield();

                    if (context.WaitForResponse(2)) return;
                    context.BreakAfterYield = true;
                    goto case 2;

                case 2:
                    ProcessBreakpoint(context);
                    // On a failed write, the sequence ends without touching the registry or the
                    // premium flag.
                    if (!context.ExecutionResult.IsSuccessful()) break;

                    Fdh1LicensingInfo item = null;
                    // Only the first record with a matching serial is removed; SaveLicensingData
                    // runs even when none matched.
                    foreach (var listItem in LicensedDevices.List)
                    {
                        if (listItem.Serial == serial)
                        {
                            item = listItem;
                            break;
                        }
                    }
                    if (item != null) LicensedDevices.List.Remove(item);
                    SaveLicensingData();
                    Sequence_UpdateLicensingData(context.NewChild());
                    context.Yield();
                    if (context.WaitForResponse(3)) return;
                    context.BreakAfterYield = true;
                    goto case 3;

                case 3:
                    ProcessBreakpoint(context);
                    SetPremiumMode(false);
                    break;

                default:
                    throw new ExecutionFinishedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Same registry clean-up as deassociation, but the device is not written and the premium
        /// flag is left as it is.
        /// </summary>
        public void Sequence_RemoveLicenseFromPersistence(SequenceContext context, string serial)
        {
            StartSequence(context, Sequence_RemoveLicenseFromPersistence_Proxy, new object[] { serial });
        }

        [SequenceImplementationFound]
        private void Sequence_RemoveLicenseFromPersistence_Proxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_RemoveLicenseFromPersistence_Impl(context, (string)parameters[0]);
        }

        /// <summary>
        /// The only difference from the deassociate sequence is that there is no device write step
        /// and no premium change at the end.
        /// </summary>
        private void Sequence_RemoveLicenseFromPersistence_Impl(SequenceContext context, string serial)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            switch (context.ExecutionPosition)
            {
                case 0:
                    ProcessBreakpoint(context);
                    serial = Trim(serial);
                    context.SequenceParameters[0] = serial;
                    Sequence_UpdateLicensingData(context.NewChild());
                    context.Yield();

                    if (context.WaitForResponse(1)) return;
                    context.BreakAfterYield = true;
                    goto case 1;

                case 1:
                    ProcessBreakpoint(context);
                    Fdh1LicensingInfo item = null;
                    foreach (var listItem in LicensedDevices.List)
                    {
                        if (listItem.Serial == serial)
                        {
                            item = listItem;
                            break;
                        }
                    }
                    if (item != null) LicensedDevices.List.Remove(item);
                    SaveLicensingData();
                    Sequence_UpdateLicensingData(context.NewChild());
                    context.Yield();
                    if (context.WaitForResponse(2)) return;
                    context.BreakAfterYield = true;
                    goto case 2;

                case 2:
                    ProcessBreakpoint(context);
                    break;

                default:
                    throw new ExecutionFinishedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Decides whether the connected device may use premium functions. It fixes up registry
        /// records along the way, writes a remembered key back to the device when needed, and sets
        /// the sequence result to success only when premium is granted.
        /// </summary>
        public void Sequence_IsCurrentDeviceLicensed(SequenceContext context, string serial, string tag, byte[] deviceLicensingData)
        {
            StartSequence(context, Sequence_IsCurrentDeviceLicensed_Proxy, new object[] { serial, tag, deviceLicensingData });
        }

        [SequenceImplementationFound]
        private void Sequence_IsCurrentDeviceLicensed_Proxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_IsCurrentDeviceLicensed_Impl(context, (string)parameters[0], (string)parameters[1], (byte[])parameters[2]);
        }

        /// <summary>
        /// Four locals survive waits. They are pushed as license, premium, licensed, item and
        /// popped here in the reverse order.
        /// </summary>
        private void Sequence_IsCurrentDeviceLicensed_Impl(SequenceContext context, string serial, string tag, byte[] deviceLicensingData)
        {
            string license = null;
            bool premium = false;
            bool licensed = false;
            Fdh1LicensingInfo item = null;

            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;
            if (context.ExecutionPosition != 0)
            {
                item = (Fdh1LicensingInfo)context.PopObject();
                licensed = (bool)context.PopObject();
                premium = (bool)context.PopObject();
                license = (string)context.PopObject();
            }

            switch (context.ExecutionPosition)
            {
                case 0:
                    ProcessBreakpoint(context);
                    license = DeviceLicensingDataToString(deviceLicensingData);
                    tag = Trim(tag);
                    serial = Trim(serial);
                    context.SequenceParameters[0] = serial;
                    context.SequenceParameters[1] = tag;

                    Sequence_UpdateLicensingData(context.NewChild());
                    context.Yield();
                    if (context.WaitForResponse(1)) { PushLocals(context, license, premium, licensed, item); return; }
                    context.BreakAfterYield = true;
                    goto case 1;

                case 1:
                    ProcessBreakpoint(context);
                    // An enabled super license grants premium at once and skips all device key
                    // checks and record maintenance.
                    premium = false;

                    // First check with super license is enabled
                    if (_superLicenseAvailable)
                    {
                        premium = true;
                        break;
                    }

                    // Must check if license is valid
                    Sequence_IsLicenseKeyValid(context.NewChild(), license);
                    context.Yield();

                    if (context.WaitForResponse(2)) { PushLocals(context, license, premium, licensed, item); return; }
                    context.BreakAfterYield = true;
                    goto case 2;

                case 2:
                    ProcessBreakpoint(context);
                    // licensed reflects only whether the key read from the device is valid with
                    // the licensing service.
                    licensed = context.ExecutionResult.IsSuccessful();
                    item = null;

                    foreach (var listItem in LicensedDevices.List)
                    {
                        if (listItem.Serial == serial)
                        {
                            item = listItem;
                            break;
                        }
                    }

                    // Write license known for this device back to the device
                    if (!licensed && item != null && !string.IsNullOrEmpty(item.LicenseKey))
                    {
                        Sequence_WriteLICENSING_DATA(context.NewChild(), item.LicenseKey);
                        context.Yield();
                        if (context.WaitForResponse(3)) { PushLocals(context, license, premium, licensed, item); return; }
                        context.BreakAfterYield = true;
                    }
                    goto case 3;

                case 3:
                    // Repeating the same condition lets case 3 tell whether a write-back happened.
                    // If so, the stored key is taken as the device's license. The breakpoint is
                    // processed only in that path, because otherwise case 2 already processed it
                    // for this step.
                    if (!licensed && item != null && !string.IsNullOrEmpty(item.LicenseKey))
                    {
                        ProcessBreakpoint(context);
                        licensed = true;
                        license = item.LicenseKey;
                    }
                    bool found = false;
                    // Manage licensing data and registry
                    if (licensed)
                    {
                        // A licensed key found on records of other serials is moved: those records
                        // are blanked and a new record for this serial with the key is appended
                        // and becomes item. Example: record for S1 holds K and device S2 reports
                        // K, so S1's key becomes empty and a record (S2, tag, K) is added.
                        foreach (var listItem in LicensedDevices.List)
                        {
                            if (listItem.Serial != serial && listItem.LicenseKey == license)
                            {
                                found = true;
                                // Must clean up item list, remove license key
                                listItem.LicenseKey = string.Empty;
                            }
                        }
                        if (found)
                        {
                            var newItem = new Fdh1LicensingInfo(serial, tag, license);
                            LicensedDevices.List.Add(newItem);
                            item = newItem;
                            SaveLicensingData();
                        }
                    }

                    // A licensed device with no record whose key no other record uses gets a fresh
                    // record.
                    if (licensed && item == null && !found)
                    {
                        // Must create new item and save it
                        Fdh1LicensingInfo newItem = new Fdh1LicensingInfo(serial, tag, license);
                        LicensedDevices.List.Add(newItem);
                        item = newItem;
                        SaveLicensingData();
                    }

                    // Update tag
                    if (licensed && item != null && item.Tag != tag)
                    {
                        item.Tag = tag;
                        SaveLicensingData();
                    }

                    if (item == null)
                    {
                        // An unlicensed device with no record only gets an informational dialog
                        // when free keys exist. Premium stays off either way.
                        if (!licensed && UnusedLicensingKeyInRegistry.Count > 0)
                        {
                            _messagingServer.ShowInputDialogRequest(context.RequestIdentifier,
                                new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings", "Licensing.NotLicensedLicenseAvailable.Title", "6abb3d2a-24c8-4f1e-9c5c-7ed96c43dca8", "Unlicensed device found", "Title of a message box"),
                                new LocalizedStringValue("Briririx.Fdh1.DeviceModel.Strings", "Licensing.NotLicensedLicenseAvailable", "00000000-0003-0000-0030-000000000005", "Current device is not licensed. There are free licenses available. You can associate a license to the device using the Licensing function from the menu.", "Message shown when current device does not have license, but free licenses are available"),
                                InputDialogIcon.Information, InputDialogButtons.Ok, InputDialogButton.Ok);
                            context.Yield();

                            if (context.WaitForResponse(4)) { PushLocals(context, license, premium, licensed, item); return; }
                            context.BreakAfterYield = true;
                            goto case 4;
                        }
                    }
                    else
                    {
                        // Premium requires the record's key to match the device's key. For
                        // example, a record blanked because its key moved to another device yields
                        // no premium.
                        if (!string.IsNullOrEmpty(item.LicenseKey) && item.LicenseKey == license) premium = true;
                    }
                    break;

                case 4:
                    ProcessBreakpoint(context);
                    break;

                default:
                    throw new ExecutionFinishedException();
            }

            // Every path that ends the sequence, including the super license shortcut, comes here,
            // so the premium flag and the sequence result always agree.
            SetPremiumMode(premium);

            if (premium) context.SetSequenceResult(CoDIAException.Success);
            else context.SetSequenceResult(new CoDIAException("Device is not licensed"));

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Example: flag false and premium true, so the event fires once with true. A second call
        /// with true changes nothing and fires nothing.
        /// </summary>
        private void SetPremiumMode(bool premium)
        {
            bool changed = premium != PremiumFunctionsAvailable;
            PremiumFunctionsAvailable = premium;
            if (changed && LicensingChanged != null)
                LicensingChanged(PremiumFunctionsAvailable);
        }

        /// <summary>
        /// Writes a key string into the device's licensing data object and then reads the object
        /// back.
        /// </summary>
        private void Sequence_WriteLICENSING_DATA(SequenceContext context, string data)
        {
            StartSequence(context, Sequence_WriteLICENSING_DATA_Proxy, new object[] { data });
        }

        [SequenceImplementationFound]
        private void Sequence_WriteLICENSING_DATA_Proxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_WriteLICENSING_DATA_Impl(context, (string)parameters[0]);
        }

        /// <summary>
        /// A failed write ends the sequence before the read. The child's result stays in
        /// ExecutionResult, which callers inspect through IsSuccessful.
        /// </summary>
        private void Sequence_WriteLICENSING_DATA_Impl(SequenceContext context, string data)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            switch (context.ExecutionPosition)
            {
                case 0:
                    ProcessBreakpoint(context);

                    // ASCII bytes are copied into a zero-filled 32-byte buffer: "AB" becomes
                    // 'A','B' followed by 30 zero bytes. Data longer than 32 bytes makes CopyTo
                    // throw.
                    byte[] licensesAsBytes = Encoding.ASCII.GetBytes(data);
                    byte[] licensingData = new byte[32];
                    licensesAsBytes.CopyTo(licensingData, 0);

                    // Writes the single LICENSING_DATA object of the online device model through
                    // the main port.
                    _mainPort.ExplicitDataObjectCommunicationServer.Sequence_WriteMultipleDataObjectValuesRequest(context.NewChild(), 0, new IDataObjectBase[] { _mainPort.OnlineDeviceModel.LICENSING_DATA }, new CoDIAValue[] { new ByteArrayValue(licensingData) });
                    context.Yield();

                    if (context.WaitForResponse(1)) return;
                    context.BreakAfterYield = true;
                    goto case 1;

                case 1:
                    ProcessBreakpoint(context);
                    if (!context.ExecutionResult.IsSuccessful()) break;

                    // Reads the object back after a successful write. The read's outcome becomes
                    // the last execution result seen by the caller.
                    _mainPort.ExplicitDataObjectCommunicationServer.Sequence_ReadDataObjectRequest(context.NewChild(), _mainPort.OnlineDeviceModel.LICENSING_DATA);
                    context.Yield();
                    if (context.WaitForResponse(2)) return;
                    context.BreakAfterYield = true;
                    goto case 2;

                case 2:
                    ProcessBreakpoint(context);
                    break;

                default:
                    throw new ExecutionFinishedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Example: "K1" followed by 30 zero bytes decodes and trims to "K1". Non-ASCII bytes
        /// decode as '?'.
        /// </summary>
        private string DeviceLicensingDataToString(byte[] data)
        {
            var str = Encoding.ASCII.GetString(data);
            return Trim(str);
        }

        /// <summary>
        /// Sets the sequence result to success when the licensing service reports the key as valid,
        /// and to a failure otherwise.
        /// </summary>
        private void Sequence_IsLicenseKeyValid(SequenceContext context, string key)
        {
            StartSequence(context, Sequence_IsLicenseKeyValid_Proxy, new object[] { key });
        }

        [SequenceImplementationFound]
        private void Sequence_IsLicenseKeyValid_Proxy(SequenceContext context)
        {
            object[] parameters = context.SequenceParameters;
            Sequence_IsLicenseKeyValid_Impl(context, (string)parameters[0]);
        }

        /// <summary>
        /// An empty or null key fails immediately with no service request, so a blank device area
        /// counts as invalid.
        /// </summary>
        private void Sequence_IsLicenseKeyValid_Impl(SequenceContext context, string key)
        {
            if (context.ExecutionPosition < 0) throw new ExecutionNotStartedException();
            context.ExecutionState = SequenceContext.SequenceExecutionState.Running;

            switch (context.ExecutionPosition)
            {
                case 0:
                    ProcessBreakpoint(context);

                    if (string.IsNullOrEmpty(key))
                    {
                        context.SetSequenceResult(new CoDIAException("Key is not valid"));
                        break;
                    }

                    _licensingServer.GetKeyDescriptorRequest(context.RequestIdentifier, key);
                    context.Yield();
                    if (context.WaitForResponse(1)) return;
                    context.BreakAfterYield = true;
                    goto case 1;

                case 1:
                    ProcessBreakpoint(context);
                    // The reply type is asserted before the cast; the result then depends only on
                    // the descriptor's IsValid flag.
                    DbC.AssertResponseType(this, context, typeof(LicensingClientData.GetKeyDescriptorResponse));
                    LicensingClientData.GetKeyDescriptorResponse response = (LicensingClientData.GetKeyDescriptorResponse)context.ExecutionResult.Result;

                    if (response.KeyDescriptor.IsValid) context.SetSequenceResult(CoDIAException.Success);
                    else context.SetSequenceResult(new CoDIAException("Key is not valid"));

                    break;

                default:
                    throw new ExecutionFinishedException();
            }

            context.ExecutionState = SequenceContext.SequenceExecutionState.Finished;
        }

        /// <summary>
        /// Strips NUL and space characters from both ends, which removes the zero padding of the
        /// device area. A null value throws.
        /// </summary>
        private string Trim(string value)
        {
            return value.Trim(new char[] { '\0', ' ' });
        }

        /// <summary>
        /// CreateSubKey opens the subkey or creates it. A missing value reads as an empty string,
        /// and if deserialization yields null an empty record set is used, so LicensedDevices is
        /// not left null.
        /// </summary>
        private void LoadLicensingData()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath))
            {
                if (key != null)
                {
                    LicensedDevices = LicensingData.Deserialize(key.GetValue(LicensingValueName, string.Empty).ToString());
                    if (LicensedDevices == null) LicensedDevices = new LicensingData();
                    key.Close();
                }
            }
        }

        /// <summary>
        /// Writes the whole record set as one string value, replacing what was stored. Every change
        /// to the records is followed by a call here.
        /// </summary>
        private void SaveLicensingData()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath))
            {
                if (key != null)
                {
                    key.SetValue(LicensingValueName, LicensingData.Serialize(LicensedDevices), RegistryValueKind.String);
                    key.Close();
                }
            }
        }
    }
}
