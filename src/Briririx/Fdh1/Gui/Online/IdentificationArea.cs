namespace Briririx.Fdh1.Gui.Online {
    using Briririx.DataTypes;
    using Briririx.Fdh1.Gui.Online;
    using Briririx.Fdh1.Shared;
    using Briririx.Fdh1.Shared.Database;
    using Briririx.Fdh1.Shared.Interfaces;
    using Briririx.Services;
    using CoDIA;
    using BrinoLin.BasicDataTypes;
    using BrinoLin.Infrastructure.DesignByContract;
    using BrinoLin.Infrastructure.Localization;
    using BrinoLin.Services.Application.DataAccess;
    using PrireLin.Components.GUI.NativeControls;
    using PrireLin.Components.GUI.NativeControls.MessageArea;
    using PrireLin.Frameworks.GUIBase;
    using PrireLin.Frameworks.GUIBase.AggregationClasses;
    using PrireLin.Frameworks.GUIBase.BaseControls;
    using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
    using PrireLin.Frameworks.GUIBase.StandardControls;
    using PrireLin.Frameworks.GUIBase.StandardControls.Components;
    using PrireLin.Infrastructure.Helper;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using System.Windows.Forms.Layout;

    [ToolboxItem(true)]
    public partial class IdentificationArea : ManagedControlContainerBase, IManagedDataComponent, IManageableControl, IDataPathProvider, IHostFormCallbacksClient {
        /// <summary>
        /// Set to true only at the end of OnInitialize and back to false first thing in OnRelease.
        /// UpdateSyncInfo returns early while it is false, because the message entries and the
        /// hostFormCallbacks event subscriptions do not exist outside that window.
        /// </summary>
        private bool initialized;

        //Central Access Interfaces
        private IHostFormCallbacks hostFormCallbacks;

        //layout engine
        private IdentificationAreaLayoutEngine layoutEngine;

        #region Data observing/manipulation

        #region Enum type definitions

        /// <summary>
        /// Client references of observed parameters
        /// </summary>
        private enum SubscriptionId : int {
            /// <summary>
            /// The numeric values are passed as client references to the observer subscriptions and
            /// are matched again in DataObserverUpdate, so each value must stay unique.
            /// </summary>
            CurrentSegmentUuid = 0,
            /// <summary>
            /// Tags updates of the premium flag; DataObserverUpdate compares each update's
            /// ClientReference against this value cast to int.
            /// </summary>
            IsPremium  = 1,
        }

        #endregion

        /// <summary>
        /// Data observer
        /// </summary>
        private readonly Observer dataObserver;

        /// <summary>
        /// Starts false, so until the observer reports, the premium-only menu items stay disabled
        /// and the no-license hint is allowed to show.
        /// </summary>
        private bool isPremium;

        /// <summary>
        /// Guid.Empty means no segment has been reported yet. An empty string from the observer
        /// also maps to Guid.Empty.
        /// </summary>
        private Guid segmentUuid = Guid.Empty;

        /// <summary>
        /// These four objects are identity keys only. CommandExecuter binds each one to a data path
        /// in the constructor, and CommandStateChanged tells the commands apart by reference
        /// comparison.
        /// </summary>
        private readonly object commandEnableFdh1Master = new object();
        /// <summary>
        /// Paired with commandEnableFdh1Master: the master menu item sends whichever of the two is
        /// the opposite of its current check state, and the constructor binds this one to
        /// Management.DisableCommunication.
        /// </summary>
        private readonly object commandDisableFdh1Master  = new object();
        /// <summary>
        /// Bound to Segment.FieldbusCommunication.EnableChangeDefaultAddresses; used when the
        /// change-default-address item is unchecked.
        /// </summary>
        private readonly object commandEnableChangeDefaultAddresses = new object();
        /// <summary>
        /// Bound to Segment.FieldbusCommunication.DisableChangeDefaultAddresses; its state drives
        /// the change-default-address item only while that item is checked.
        /// </summary>
        private readonly object commandDisableChangeDefaultAddresses = new object();

        /// <summary>
        /// These are adapters with no visible control (ParameterControlType.None). They exist only
        /// to observe device parameters, and they start delivering values after OnInitialize
        /// registers them with the ControlManager.
        /// </summary>
        private readonly BooleanAdapter internalMasterEnabledObserver = new BooleanAdapter();
        /// <summary>
        /// Feeds only UpdateCommStatusDisplay, where it picks between the primary and the secondary
        /// role text; it has no effect on the hints.
        /// </summary>
        private readonly BooleanAdapter internalMasterPrimaryModeObserver = new BooleanAdapter();
        /// <summary>
        /// Its value sets the check mark of the change-default-address menu item; a null value
        /// counts as unchecked.
        /// </summary>
        private readonly BooleanAdapter changeDefaultAddressesObserver = new BooleanAdapter();
        /// <summary>
        /// A null value blanks both status lines, and false shows the no-communication text; false
        /// is also one of the conditions for the enable-communication hint.
        /// </summary>
        private readonly BooleanAdapter communicationActiveObserver = new BooleanAdapter();
        /// <summary>
        /// Its value is cast to FieldbusTypeEnum in UpdateCommStatusDisplay; only FF and PA get a
        /// role text on the second status line.
        /// </summary>
        private readonly EnumerationAdapter fieldbusTypeObserver = new EnumerationAdapter();

        /// <summary>
        /// These entries are created in OnInitialize, not in the constructor. Any code that touches
        /// them must therefore run after initialization, which the initialized flag enforces in
        /// UpdateSyncInfo.
        /// </summary>
        private MessageAreaEntry commissioningRequiredMessage;
        /// <summary>
        /// Its link opens the upload wizard through MenuitemOpenUploadClick.
        /// </summary>
        private MessageAreaEntry uploadRequiredMessage;
        /// <summary>
        /// Its link opens management through MenuitemOpenManagementClick; UpdateSyncInfo shows it
        /// only with the premium flag set.
        /// </summary>
        private MessageAreaEntry downloadRequiredMessage;
        /// <summary>
        /// Its link opens the firmware updater through MenuitemOpenFirmwareUpdateClick.
        /// </summary>
        private MessageAreaEntry firmwareUpdateAvailableMessage;
        /// <summary>
        /// Its link runs MenuitemFdh1MasterEnabledClick; the entry is shown only while the enable
        /// command is available.
        /// </summary>
        private MessageAreaEntry enableCommunicationMessage;
        /// <summary>
        /// Its link opens licensing through MenuItemLicensingClick; it is the lowest-priority hint.
        /// </summary>
        private MessageAreaEntry noPremiumLicenseMessage;

        #endregion

        #region UI event handling

        /// <summary>
        /// Remembers which item was clicked, so the Closing handler can decide whether to keep the
        /// dropdown open. ItemClicked fires before Closing.
        /// </summary>
        private ToolStripItem lastClickedFunctionMenuItem;

        /// <summary>
        /// Handler for the control's own Paint event, attached in InitializeComponent; child
        /// controls draw their own areas on top of the gradient.
        /// </summary>
        private void IdentificationAreaPaint(object sender, PaintEventArgs e) {
            // Paints a vertical gradient from BackColor at the top to SystemColors.Control at the
            // bottom, over the whole client area. Double buffering is turned on in the constructor
            // to avoid flicker here.
            e.Graphics.FillRectangle(new LinearGradientBrush(Point.Empty, new Point(0, Height), this.BackColor, SystemColors.Control), ClientRectangle);
        }

        /// <summary>
        /// Attached to the menu's ItemClicked event. The stored item is never cleared, but
        /// MenustripAllFunctionsClosing reads it only when the close reason is ItemClicked, so a
        /// stale value from an earlier click is not used.
        /// </summary>
        private void MenustripAllFunctionsItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            lastClickedFunctionMenuItem = e.ClickedItem;
        }

        /// <summary>
        /// Keeps the menu open after a click on the change-default-address toggle, and after a
        /// click on the master item while it is checked, so the user sees the new check state. All
        /// other clicks close the menu as usual.
        /// </summary>
        private void MenustripAllFunctionsClosing(object sender, ToolStripDropDownClosingEventArgs e) {
            // Other close reasons, such as a click outside the menu or a key press, always let the
            // menu close.
            if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked) {
                // Checked is read at closing time. The click handlers in this class never set
                // Checked themselves; it changes only when the observers report. Example: clicking
                // the checked master item sends the disable command and keeps the menu open, while
                // clicking it unchecked sends the enable command and lets the menu close.
                e.Cancel = (lastClickedFunctionMenuItem == menuitemChangeDefaultAddress) ||
                           ((lastClickedFunctionMenuItem == menuitemFdh1MasterEnabled) && menuitemFdh1MasterEnabled.Checked);
            }
        }

        /// <summary>
        /// Shared by the menu item, buttonOpenManagement and the download hint link, so all three
        /// open the same function.
        /// </summary>
        private void MenuitemOpenManagementClick(object sender, EventArgs e) {
            InteractionManager.InvokeDtmFunction("ManagementGui");
        }

        /// <summary>
        /// Also the target of the upload hint link.
        /// </summary>
        private void MenuitemOpenUploadClick(object sender, EventArgs e) {
            InteractionManager.InvokeDtmFunction("UploadGui");
        }

        /// <summary>
        /// Also the target of the commissioning hint link; UpdateSyncInfo disables the menu item
        /// for the customized segment.
        /// </summary>
        private void MenuitemOpenCommissioningWizardClick(object sender, EventArgs e) {
            InteractionManager.InvokeDtmFunction("CommissioningGui");
        }

        /// <summary>
        /// Also the target of the firmware hint link.
        /// </summary>
        private void MenuitemOpenFirmwareUpdateClick(object sender, EventArgs e) {
            InteractionManager.InvokeDtmFunction("FirmwareUpdate");
        }

        /// <summary>
        /// A new dialog instance is created on each click and handed to the interaction manager
        /// together with a null second argument.
        /// </summary>
        private void MenuitemChangeDeviceTagClick(object sender, EventArgs e) {
            InteractionManager.ShowCustomDialog(new EditDeviceTagDialog(), null);
        }

        /// <summary>
        /// Also the target of the no-premium-license hint link.
        /// </summary>
        private void MenuItemLicensingClick(object sender, EventArgs e) {
            InteractionManager.InvokeDtmFunction("LicensingGui");
        }

        /// <summary>
        /// The menu item that calls this is enabled only with the premium flag set, so the segment
        /// dialog is reached only in that case.
        /// </summary>
        private void MenuitemSwitchSegmentClick(object sender, EventArgs e) {
            // A null result, or picking the segment that is already active, does nothing.
            Segment segment = hostFormCallbacks.SelectSegmentFromDialog(true, true);
            if ((segment != null) && (segment.Uuid != segmentUuid)) {
                // The segment is not written to segmentUuid here; the field changes only when the
                // observer later reports the new CommInformation.SegmentUuid, which then runs
                // OnSegmentChanged and UpdateSyncInfo.
                hostFormCallbacks.ActivateSegment(segment.Uuid, false);
            }
        }

        /// <summary>
        /// Checked reflects the current device state, so a click sends the opposite command. The
        /// same handler backs the "Enable communication" link in the message area, where the item
        /// is unchecked and the enable command is sent.
        /// </summary>
        private void MenuitemFdh1MasterEnabledClick(object sender, EventArgs e) {
            //Invoke command
            if (!menuitemFdh1MasterEnabled.Checked) {
                // The check mark does not change here; it follows only when
                // internalMasterEnabledObserver reports the new device value.
                commandExecuter.ExecuteControlCommand(commandEnableFdh1Master);
            } else {
                // After the device reports the disabled state, the item becomes unchecked and the
                // enable command's availability decides whether it is enabled.
                commandExecuter.ExecuteControlCommand(commandDisableFdh1Master);
            }
        }

        /// <summary>
        /// This is a toggle like the master item. The check state comes from
        /// changeDefaultAddressesObserver, not from the click.
        /// </summary>
        private void MenuitemChangeDefaultAddressClick(object sender, EventArgs e) {
            if (!menuitemChangeDefaultAddress.Checked) {
                // Example: with the item unchecked, the enable command is sent; the item shows as
                // checked only after Information.ChangeDefaultAddresses reports true.
                commandExecuter.ExecuteControlCommand(commandEnableChangeDefaultAddresses);
            } else {
                commandExecuter.ExecuteControlCommand(commandDisableChangeDefaultAddresses);
            }
        }

        private void MenuitemCommunicationSettingsClick(object sender, System.EventArgs e) {
            // A new settings dialog is created on each click and shown through the interaction
            // manager with a null second argument.
            InteractionManager.ShowCustomDialog(new CommunicationSettingsDialog(), null);
        }

        private void MenuitemEditSegmentDataClick(object sender, EventArgs e) {
            // Uses the UUID last reported by the observer. The item is disabled in OnInitialize
            // and stays so until OnSegmentChanged first runs, which needs a reported UUID
            // different from Guid.Empty.
            hostFormCallbacks.EditSegment(segmentUuid);
        }

        private void MenuitemSwitchToDatabaseSegmentClick(object sender, EventArgs e) {
            // Like the edit item, this one becomes enabled only once OnSegmentChanged has run.
            hostFormCallbacks.OpenSegmentInDatabaseManagement(segmentUuid);
        }

        private void MenuitemOpenSegmentCheckClick(object sender, System.EventArgs e) {
            // Shared by the menu item and buttonOpenSegmentCheck, which UpdateSyncInfo shows when
            // a hint slot is left free.
            InteractionManager.InvokeDtmFunction("CheckSegmentGui");
        }

        private void MenuitemOpenFailureMarginTest(object sender, System.EventArgs e) {
            // The menu item calling this is disabled by UpdateSyncInfo while the customized
            // segment is active.
            InteractionManager.InvokeDtmFunction("FailureMarginTestGui");
        }

        #endregion

        #region Data observing/manipulation

        /// <summary>
        /// Manages updates to the parameters observed by the <see cref="Observer"/> 
        /// are processed.
        /// </summary>
        /// <param name="sender">The observer that has updates</param>
        /// <param name="observerUpdateEventArgs">Additional event information</param>
        private void DataObserverUpdate(object sender, ObserverUpdateEventArgs observerUpdateEventArgs) {
            //Process all pending updates
            foreach (BaseSubscriptionService.SubscriptionData update in observerUpdateEventArgs.Updates) {
                // One event can carry several updates; each is routed by its client reference, and
                // a reference that matches neither branch is ignored.
                if (update.ClientReference == (int)SubscriptionId.CurrentSegmentUuid) {
                    // The segment UUID is expected as a StringValue holding the GUID text.
                    StringValue strSegmentUuid = update.Value as StringValue;
                    DbC.Assert(this, strSegmentUuid != null, "Unexpected data type for 'CurrentSegmentUuid' in observer update!");
                    // Throws FormatException if the string is not a valid GUID. An empty or null
                    // value means no segment.
                    Guid segmentUuid = (string.IsNullOrEmpty(strSegmentUuid.Value) ? Guid.Empty : new Guid(strSegmentUuid.Value));
                    // The handler ignores repeated updates with the same UUID. This avoids
                    // redundant database lookups in OnSegmentChanged and redundant hint
                    // re-evaluation.
                    if (segmentUuid != this.segmentUuid) {
                        // The field is written before the two calls below because both read
                        // this.segmentUuid, not the local of the same name.
                        this.segmentUuid = segmentUuid;
                        // The label and segment menu items are refreshed first; UpdateSyncInfo
                        // then looks up the same segment again for the commissioning hint.
                        OnSegmentChanged();
                        UpdateSyncInfo();
                    }
                    
                } else if (update.ClientReference == (int)SubscriptionId.IsPremium) {
                    // Unlike the segment branch, this one has no change check, so every report
                    // rebuilds both captions and recalculates the hints, even when the flag is
                    // unchanged.
                    BooleanValue isPremiumValue = update.Value as BooleanValue;
                    DbC.Assert(this, isPremiumValue != null, "Unexpected data type for 'IsPremium' in observer update!");
                    // The premium flag changes both the menu captions and the hint priorities, so
                    // everything that depends on it is refreshed below.
                    this.isPremium = isPremiumValue.Value;

                    //update open management
                    string menuItemText = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                    "IdentificationArea.DeviceFunctions.AllFunctionsMenu.OpenManagement.Text",
                                                                    "fd21eb6b-871a-4e9c-9d19-c15794d0604e",
                                                                    "Download segment records",
                                                                    ".");
                    // Without premium the caption gets a "(Premium only)" suffix and the item is
                    // disabled rather than hidden. Example: "Download segment records (Premium
                    // only)...".
                    if (!isPremium) {
                        menuItemText += " " + ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                        "IdentificationArea.DeviceFunctions.AllFunctionsMenu.OpenManagement.PremiumRequired.Porstfix",
                                                                        "c84f1b9f-2cd3-492a-b048-4ce70ec23de9",
                                                                        "(Premium only)",
                                                                        ".");
                    }
                    // The ellipsis is appended in both cases, so the caption always ends in "...",
                    // after the suffix when there is one.
                    menuItemText += "...";
                    // Replaces the caption set in OnInitialize, which has no suffix.
                    menuitemOpenManagement.Text = menuItemText;
                    // This overwrites the caption set in OnInitialize, because the license state
                    // is only known once the observer reports.
                    menuitemOpenManagement.Enabled = this.isPremium;

                    //Update switch segment record
                    menuItemText = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                             "IdentificationArea.DeviceFunctions.AllFunctionsMenu.SwitchSegment.Text",
                                                             "c7da6be9-e42b-4c63-a521-f5ff05fb88f3",
                                                             "Select Segment Record",
                                                             ".");
                    // Same pattern as the management caption, with its own suffix resource.
                    if (!isPremium) {
                        menuItemText += " " + ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                        "IdentificationArea.DeviceFunctions.AllFunctionsMenu.SwitchSegment.PremiumRequired.Postfix",
                                                                        "b6121d8e-5c9f-45de-abbe-afeda04bee0d",
                                                                        "(Premium only)",
                                                                        ".");
                    }
                    // As above, the ellipsis always comes last.
                    menuItemText += "...";
                    menuitemSwitchSegment.Text = menuItemText;
                    // Switching also requires a known segment. Note that OnSegmentChanged enables
                    // this item on premium alone.
                    menuitemSwitchSegment.Enabled = this.isPremium && (segmentUuid != Guid.Empty);

                    // Hint visibility depends on isPremium (download hint, no-license hint,
                    // management button), so it must be recalculated.
                    UpdateSyncInfo();
                }
            }
        }

        /// <summary>
        /// Runs when the master-enabled parameter changes. It refreshes the status text and hints,
        /// then syncs the menu check state and enablement.
        /// </summary>
        private void InternalMasterEnabledObserverValueChanged(object sender, EventArgs e) {
            // Both the status text and the enable-communication hint depend on the master-enabled
            // value, so both are refreshed before the menu state is synced.
            UpdateCommStatusDisplay(sender, e);
            UpdateSyncInfo();

            // A null value (not yet read) counts as unchecked.
            menuitemFdh1MasterEnabled.Checked = internalMasterEnabledObserver.Value.HasValue && internalMasterEnabledObserver.Value.Value;
            // Enablement follows whichever command the click would send. Disabling is only
            // possible when the disable command is visible and enabled, and likewise for enabling.
            if (menuitemFdh1MasterEnabled.Checked) {
                // The indexer returns the CommandAdapter registered under the same key object in
                // the constructor.
                CommandAdapter disableCommand = commandExecuter[commandDisableFdh1Master];
                menuitemFdh1MasterEnabled.Enabled = disableCommand.IsVisible && disableCommand.IsEnabled;
            } else {
                // Example: a value of false leaves the item unchecked, so the enable command's
                // visibility and enablement decide whether it can be clicked.
                CommandAdapter enableCommand = commandExecuter[commandEnableFdh1Master];
                menuitemFdh1MasterEnabled.Enabled = enableCommand.IsVisible && enableCommand.IsEnabled;
            }
        }

        /// <summary>
        /// Unlike the master item, this item's Visible property also follows the command state, so
        /// it disappears when the relevant command is hidden.
        /// </summary>
        private void ChangeDefaultAddressesObserverValueChanged(object sender, EventArgs e) {
            // A null value, meaning not read yet, leaves the item unchecked, so the enable
            // command's state then drives it.
            menuitemChangeDefaultAddress.Checked = changeDefaultAddressesObserver.Value.HasValue && changeDefaultAddressesObserver.Value.Value;
            if (menuitemChangeDefaultAddress.Checked) {
                CommandAdapter disableCommand = commandExecuter[commandDisableChangeDefaultAddresses];
                // The disable command's state is read directly here, because CommandStateChanged
                // may have skipped it while the item was unchecked.
                menuitemChangeDefaultAddress.Enabled = disableCommand.IsEnabled;
                menuitemChangeDefaultAddress.Visible = disableCommand.IsVisible;
            } else {
                CommandAdapter enableCommand = commandExecuter[commandEnableChangeDefaultAddresses];
                // Likewise the enable command's state is re-read, since changes to it were ignored
                // while the item was checked.
                menuitemChangeDefaultAddress.Enabled = enableCommand.IsEnabled;
                menuitemChangeDefaultAddress.Visible = enableCommand.IsVisible;
            }
        }

        /// <summary>
        /// Called by CommandExecuter whenever a command's availability changes. Only the command
        /// that matches the item's current check state may drive the item, so the state of the
        /// opposite command is ignored.
        /// </summary>
        private void CommandStateChanged(object commandObject, bool visible, bool enabled) {
            // Keys are compared by reference, so only the four objects registered in the
            // constructor can match; any other object falls through every branch and changes
            // nothing.
            if (commandObject == commandDisableFdh1Master) {
                // While the item is unchecked, changes to the disable command are ignored;
                // InternalMasterEnabledObserverValueChanged reads the right command again when the
                // check state flips.
                if (menuitemFdh1MasterEnabled.Checked) {
                    menuitemFdh1MasterEnabled.Enabled = visible && enabled;
                }
            } else if (commandObject == commandEnableFdh1Master) {
                // The enable-communication hint depends on the enable command being visible and
                // enabled, so a change in that command's state re-evaluates the hints.
                UpdateSyncInfo();
                // The hint refresh above runs whatever the check state; only the item's enablement
                // is limited to the unchecked case.
                if (!menuitemFdh1MasterEnabled.Checked) {
                    menuitemFdh1MasterEnabled.Enabled = visible && enabled;
                }
            } else if (commandObject == commandEnableChangeDefaultAddresses) {
                // Unlike the master item, both Enabled and Visible follow the command here,
                // matching ChangeDefaultAddressesObserverValueChanged.
                if (!menuitemChangeDefaultAddress.Checked) {
                    menuitemChangeDefaultAddress.Enabled = enabled;
                    menuitemChangeDefaultAddress.Visible = visible;
                }
            } else if (commandObject == commandDisableChangeDefaultAddresses) {
                // Ignored while unchecked; the observer handler re-reads this command once the
                // item becomes checked.
                if (menuitemChangeDefaultAddress.Checked) {
                    menuitemChangeDefaultAddress.Enabled = enabled;
                    menuitemChangeDefaultAddress.Visible = visible;
                }
            }
        }

        /// <summary>
        /// Communication activity affects both the general status line and the enable-communication
        /// hint.
        /// </summary>
        private void CommunicationActiveObserverValueChanged(object sender, EventArgs e) {
            UpdateCommStatusDisplay(sender, e);
            UpdateSyncInfo();
        }

        /// <summary>
        /// Raised by hostFormCallbacks.SyncInfo; subscribed in OnInitialize and removed in
        /// OnRelease.
        /// </summary>
        private void SyncInfoUploadRequiredChanged(object sender, EventArgs e) {
            UpdateSyncInfo();
        }

        /// <summary>
        /// The download hint is shown only with premium, so this change may leave the visible hints
        /// unchanged.
        /// </summary>
        private void SyncInfoDownloadRequiredChanged(object sender, EventArgs e) {
            UpdateSyncInfo();
        }

        /// <summary>
        /// Firmware availability comes after upload, download and commissioning in the hint order,
        /// so it may not get a slot.
        /// </summary>
        private void SyncInfoFirmwareUpdateAvailableChanged(object sender, EventArgs e) {
            UpdateSyncInfo();
        }

        /// <summary>
        /// Only edits to the active segment matter here, for example a change to its commissioned
        /// state.
        /// </summary>
        private void DataBaseSegmentDataChanged(object sender, SqlDatabaseItemModifedEventArgs e) {
            // The cast assumes the event item is a Segment. Any other type throws
            // NullReferenceException.
            if ((e.Item as Segment).Uuid == segmentUuid) {
                // Edits to any other segment are ignored.
                UpdateSyncInfo();
            }
        }

        /// <summary>
        /// Shows at most two hints in the device-functions section, chosen in a fixed priority
        /// order: enable communication, upload required, download required, commissioning required,
        /// firmware update, no premium license. Free slots are then filled by the management button
        /// and finally by the segment-check button. Example: if upload and firmware are both
        /// pending, upload takes one slot, firmware takes the other, and neither button shows.
        /// </summary>
        private void UpdateSyncInfo() {
            if (!initialized) {
                return;
            }
            // Paired with ResumeLayout(true) further down; there is no return between the two, so
            // the section layout is always resumed.
            sectionDeviceFunctions.SuspendLayout();

            // This is the number of remaining slots. Every entry shown decrements it, and once it
            // reaches 0 all lower-priority entries are hidden.
            int prioCounter = 2;
            // Suggests enabling communication only when both the master and the bus are reported
            // inactive and enabling is actually possible. A null observer value does not equal
            // false, so nothing is suggested before the values are known.
            if (prioCounter > 0 &&
                commandExecuter[commandEnableFdh1Master].IsVisible &&
                commandExecuter[commandEnableFdh1Master].IsEnabled &&
                (internalMasterEnabledObserver.Value == false) &&
                (communicationActiveObserver.Value == false)) {
                // The hint takes the first slot whenever its conditions hold.
                enableCommunicationMessage.Visible = true;
                prioCounter--;
            } else {
                enableCommunicationMessage.Visible = false;
            }
            // The SyncInfo flags are read from the host on every call rather than cached in this
            // class.
            if (prioCounter > 0 && hostFormCallbacks.SyncInfo.UploadRequired) {
                uploadRequiredMessage.Visible = true;
                prioCounter--;
            } else {
                uploadRequiredMessage.Visible = false;
            }
            // Download needs premium; without it this hint is skipped and the slot stays free.
            if (prioCounter > 0 && hostFormCallbacks.SyncInfo.DownloadRequired && isPremium) {
                // Example: premium set, upload and download both pending: upload and download fill
                // both slots and every later entry is hidden.
                downloadRequiredMessage.Visible = true;
                prioCounter--;
            } else {
                downloadRequiredMessage.Visible = false;
            }
            // Only user segments can be commissioned. The segment is looked up fresh from the
            // database, so a segment that was deleted (null) hides the hint.
            if (prioCounter > 0 && Fdh1Const.IsUserSegment(segmentUuid)) {
                // This is a database lookup on each call, done only while a slot is still free and
                // the segment is a user segment.
                Segment segment = hostFormCallbacks.Database.GetSegment(segmentUuid);
                if ((segment != null) && !segment.IsCommissioned) {
                    commissioningRequiredMessage.Visible = true;
                    prioCounter--;
                } else {
                    commissioningRequiredMessage.Visible = false;
                }
            } else {
                commissioningRequiredMessage.Visible = false;
            }
            // Firmware availability takes a slot only if fewer than two higher-priority hints are
            // shown.
            if (prioCounter > 0 && hostFormCallbacks.SyncInfo.FirmwareUpdateAvailable) {
                firmwareUpdateAvailableMessage.Visible = true;
                prioCounter--;
            } else {
                firmwareUpdateAvailableMessage.Visible = false;
            }
            if (prioCounter > 0 && !isPremium) {
                // Only installs without premium see this hint, and only when a slot is left over.
                noPremiumLicenseMessage.Visible = true;
                prioCounter--;
            } else {
                noPremiumLicenseMessage.Visible = false;
            }

            // The button is not shown next to the download hint because that hint already links to
            // management. Premium is required because management is premium-only.
            if (prioCounter > 0 && isPremium && !downloadRequiredMessage.Visible) {
                // The management button takes a free slot only with premium and when the download
                // hint is hidden.
                buttonOpenManagement.Visible = true;
                prioCounter--;
            } else {
                buttonOpenManagement.Visible = false;
            }

            // If all earlier checks left a slot free, the segment-check button fills it.
            buttonOpenSegmentCheck.Visible = (prioCounter > 0);

            // Visibility changes above are batched under SuspendLayout, so the section is laid out
            // once here.
            sectionDeviceFunctions.ResumeLayout(true);

            // The customized segment does not support the commissioning wizard or the failure
            // margin test.
            if (segmentUuid != Fdh1Const.CustomizedSegmentUuid) {
                // This part runs on every call, so the two items follow segment changes, since
                // DataObserverUpdate calls UpdateSyncInfo after each new UUID.
                menuitemOpenCommissioningWizard.Enabled = true;
                menuitemOpenFailureMarginTest.Enabled = true;
            } else {
                menuitemOpenCommissioningWizard.Enabled = false;
                menuitemOpenFailureMarginTest.Enabled = false;
            }
        }

        #endregion

        #region Layout handling

        /// <summary>
        /// Gets the host controls layout engine.
        /// </summary>
        public override LayoutEngine LayoutEngine {
            // Creates the layout engine lazily, because WinForms may query this property during
            // base construction, before field initializers of this class have run.
            get {
                // Once created, the same instance is returned on every call; GetPreferredSize
                // casts LayoutEngine to IdentificationAreaLayoutEngine and relies on getting this
                // type.
                if (layoutEngine == null) {
                    layoutEngine = new IdentificationAreaLayoutEngine();
                }
                return layoutEngine;
            }
        }

        #endregion

        #region Calculating proposed size of the control

        /// <summary>
        /// Gets the preferred size of the control according to the given mock size.
        /// </summary>
        /// <param name="proposedSize">The size to calculate the preferred size for.</param>
        /// <returns>The preferred control size.</returns>
        public override Size GetPreferredSize(Size proposedSize) {
            // The panel is sized to its content: the tallest of the two sections and the picture,
            // and the rightmost right edge of them. Padding is applied by the helper.
            Size preferredSize = (LayoutEngine as IdentificationAreaLayoutEngine).GetPreferredSize(this);
            // The helper receives the content size from the layout engine and the control's
            // Padding.Size and returns the size reported to the caller.
            return AutoSizeHelper.CalculatedSize2PreferredSize(this, preferredSize, Padding.Size);
        }

        #endregion

        #region Implementation of IManagedDataComponent

        /// <summary>
        /// Refreshes the active-segment label and the segment menu items. When the segment is not
        /// in the database, the previous label text and tooltip stay as they were.
        /// </summary>
        protected virtual void OnSegmentChanged() {
            // A null result means the UUID has no record in the database; in that case the label
            // is left unchanged.
            Segment currentSegment = hostFormCallbacks.Database.GetSegment(segmentUuid);
            if (currentSegment != null) {
                labelActiveSegment.Text = currentSegment.Label;
                // With the default resource text, a path of A\B gives a tooltip of "Database
                // path:", a line break, then "\A\B"; GetPath builds the path with backslash
                // separators, called with its second argument true.
                labelActiveSegment.Tooltip = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                       "IdentificationArea.MeasurementInfo.ActiveSegment.Tooltip",
                                                                       "fe2895aa-e6b3-428e-8306-8822376677ff",
                                                                       "Database path:\r\n\\{0}",
                                                                       "Tooltip for active segment ({0}=placeholder for full database path)",
                                                                       currentSegment.GetPath('\\', true));
            }
            // The unspecific segment has no record that can be edited.
            menuitemEditSegmentData.Enabled = (segmentUuid != Fdh1Const.UnspecificSegmentUuid);
            // Enabled whether or not the segment was found in the database.
            menuitemSwitchToDatabaseSegment.Enabled = true;
            // Unlike DataObserverUpdate, this does not check for an empty segment UUID.
            menuitemSwitchSegment.Enabled = isPremium;
        }

        /// <summary>
        /// Shows two status lines: the general bus state and the FDH1's own role. Both stay blank
        /// until the communication flag and the fieldbus type are known.
        /// </summary>
        private void UpdateCommStatusDisplay(object sender, EventArgs e) {
            if (communicationActiveObserver.Value == null ||
                fieldbusTypeObserver.Value == null) {

                // Empty text rather than a placeholder, so the row stays blank until both values
                // are read.
                labelGeneralCommStatus.Text = "";
                labelFdh1CommStatus.Text = "";
                return;
            }
            // When no communication is detected, the role line is cleared, since a role is
            // meaningless without traffic.
            if (communicationActiveObserver.Value == false) {
                // This default text is the same as the enable-communication hint's default text.
                labelGeneralCommStatus.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                        "IdentificationArea.MeasurementInfo.CommStatus.NoCommunication",
                                                                        "63a6fd6f-768f-460c-8aef-f04f014e0b84",
                                                                        "No communication detected",
                                                                        "Text shown when no communication is detected");
                labelFdh1CommStatus.Text = "";
                return;
            }
            // The general line shows the localized label of the fieldbus type.
            FieldbusTypeEnum fieldbusType = (FieldbusTypeEnum)fieldbusTypeObserver.Value;
            // The label taken from the enum entry is passed to ResourceManager.GetString to get
            // the shown text.
            labelGeneralCommStatus.Text = ResourceManager.GetString(EnumAttributeExtractor.GetEnumEntryLabel(fieldbusType));

            // The role is shown only when the internal master is enabled and its primary-mode
            // value is known. FF and PA have their own names for the role; any other bus type
            // leaves the line blank.
            if ((internalMasterEnabledObserver.Value == true) &&
                (internalMasterPrimaryModeObserver.Value != null)) {
                // Example: FF in primary mode shows the LAS text, and PA in secondary mode shows
                // the secondary master text.
                if (internalMasterPrimaryModeObserver.Value == true) {
                    if (fieldbusType == FieldbusTypeEnum.FF) {
                        labelFdh1CommStatus.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                             "IdentificationArea.MeasurementInfo.CommStatus.Fdh1InPrimaryMode.FF",
                                                                             "f2ad50c0-56ad-4748-883d-9cf90ee0453f",
                                                                             "FDH1 is LAS",
                                                                             "Text shown when FDH is in primary mode and fieldbus is FF");
                    } else if (fieldbusType == FieldbusTypeEnum.PA) {
                        labelFdh1CommStatus.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                             "IdentificationArea.MeasurementInfo.CommStatus.Fdh1InPrimaryMode.PA",
                                                                             "eb1a33a1-62ff-4076-a8f6-3d6ca19042e1",
                                                                             "FDH1 is Primary Master",
                                                                             "Text shown when FDH is in primary mode and fieldbus is PA");
                    } else {
                        // Bus types other than FF and PA have no role text.
                        labelFdh1CommStatus.Text = "";
                    }
                } else {
                    if (fieldbusType == FieldbusTypeEnum.FF) {
                        labelFdh1CommStatus.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                             "IdentificationArea.MeasurementInfo.CommStatus.Fdh1InSecondaryMode.FF",
                                                                             "3d602649-480a-4664-8460-4cdf429d70b5",
                                                                             "FDH1 is communicating",
                                                                             "Text shown when FDH is not in primary mode and fieldbus is FF");
                    } else if (fieldbusType == FieldbusTypeEnum.PA) {
                        labelFdh1CommStatus.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                             "IdentificationArea.MeasurementInfo.CommStatus.Fdh1InSecondaryMode.PA",
                                                                             "2c69eba8-6f6e-4b0f-8291-1af5e07b0954",
                                                                             "FDH1 is Secondary Master",
                                                                             "Text shown when FDH is not in primary mode and fieldbus is PA");
                    } else {
                        labelFdh1CommStatus.Text = "";
                    }
                }
            } else {
                // Covers the master being disabled or not yet read, and a primary-mode value not
                // yet read.
                labelFdh1CommStatus.Text = "";
            }
        }

        #endregion

        #region Implementation of IHostFormCallbacksClient

        /// <summary>
        /// Must be called before OnInitialize, which subscribes to the SyncInfo and Database events
        /// through this reference.
        /// </summary>
        public void RegisterIHostFormCallbacks(IHostFormCallbacks hostFormCallbacks) {
            // Only stores the reference; all event subscriptions through it are made in
            // OnInitialize.
            this.hostFormCallbacks = hostFormCallbacks;
        }

        #endregion

        #region Implementation of AddOnGuiFramework interface definition IControlBase

        /// <summary>
        /// The four managers are not kept; the only effect is adding the data observer, after which
        /// it can deliver updates.
        /// </summary>
        public void Initialize(IDataManager dataManager, IInteractionManager interactionManager, IInformationManager informationManager, IResourceManager resourceManager) {
            //register all observers at the data manager
            dataManager.AddObserver(dataObserver);
        }

        #endregion

        #region Interface implementation of IManagedDataComponent

        /// <summary>
        /// Releases the subscriptions that were registered in Initialize.
        /// </summary>
        void IManagedDataComponent.Release(ReleaseReason reason) {
            //release all observers subscribed via the data manager
            dataObserver.Release();
        }

        #endregion

        #region Lifetime management (construction/initialization, release, destruction)

        /// <summary>
        /// Constructs the identification area control.
        /// </summary>
        public IdentificationArea() {
            // Creates the child controls and commandExecuter, which the registrations below use.
            InitializeComponent();
            
            //DoubleBuffering is recommended for transparency
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            //register the command execution controls
            commandExecuter.AddCommandExecutionControl(commandEnableFdh1Master,
                                                       new DataPath("Management.EnableCommunication"),
                                                       CommandStateChanged);
            // Each key object is paired with a command data path and the same callback, which
            // receives the key back to tell the commands apart.
            commandExecuter.AddCommandExecutionControl(commandDisableFdh1Master,
                                                      new DataPath("Management.DisableCommunication"),
                                                      CommandStateChanged);
            // The change-default-address commands live under the segment's fieldbus communication
            // path, unlike the master commands under Management.
            commandExecuter.AddCommandExecutionControl(commandEnableChangeDefaultAddresses,
                                                      new DataPath("Segment.FieldbusCommunication.EnableChangeDefaultAddresses"),
                                                      CommandStateChanged);
            commandExecuter.AddCommandExecutionControl(commandDisableChangeDefaultAddresses,
                                                      new DataPath("Segment.FieldbusCommunication.DisableChangeDefaultAddresses"),
                                                      CommandStateChanged);

            // Each adapter gets the same settings: no control type, a data path, DataPathValid set
            // to true, then a ValueChanged handler.
            internalMasterEnabledObserver.ControlType = ParameterControlType.None;
            internalMasterEnabledObserver.DataPath = new DataPath("Information.InternalMasterEnabled");
            internalMasterEnabledObserver.DataPathValid = true;
            // Master-enabled changes update the status text, the hints and the master menu item.
            internalMasterEnabledObserver.ValueChanged += InternalMasterEnabledObserverValueChanged;

            internalMasterPrimaryModeObserver.ControlType = ParameterControlType.None;
            internalMasterPrimaryModeObserver.DataPath = new DataPath("Information.InternalMasterPrimaryMode");
            internalMasterPrimaryModeObserver.DataPathValid = true;
			// Only the status text depends on primary mode, so there is no hint refresh here.
			internalMasterPrimaryModeObserver.ValueChanged += UpdateCommStatusDisplay;

            changeDefaultAddressesObserver.ControlType = ParameterControlType.None;
            changeDefaultAddressesObserver.DataPath = new DataPath("Information.ChangeDefaultAddresses");
            changeDefaultAddressesObserver.DataPathValid = true;
            // Address-mode changes update only the change-default-address menu item.
            changeDefaultAddressesObserver.ValueChanged += ChangeDefaultAddressesObserverValueChanged;

            communicationActiveObserver.ControlType = ParameterControlType.None;
            // The communication-active flag is also used as a condition for showing the
            // enable-communication hint.
            communicationActiveObserver.DataPath = new DataPath("Information.D_H1_COMMUNICATION_ACTIVE");
            communicationActiveObserver.DataPathValid = true;
            // Communication changes update the status text and the hints.
            communicationActiveObserver.ValueChanged += CommunicationActiveObserverValueChanged;

            fieldbusTypeObserver.ControlType = ParameterControlType.None;
            fieldbusTypeObserver.DataPath = new DataPath("Information.C_FIELDBUS_TYPE");
            fieldbusTypeObserver.DataPathValid = true;
            // Bus type changes update only the status text.
            fieldbusTypeObserver.ValueChanged += UpdateCommStatusDisplay;

            //Observer for the generated parameters
            dataObserver = new Observer(this);
            // The enum value cast to int becomes the ClientReference that DataObserverUpdate
            // matches.
            dataObserver.AddSubscription(
                (int)SubscriptionId.CurrentSegmentUuid,
                new DataPath("CommInformation.SegmentUuid"));
            // The premium flag is read from the IsPremium data path.
            dataObserver.AddSubscription(
                (int)SubscriptionId.IsPremium,
                new DataPath("IsPremium"));

            // The observer is enabled here, but it delivers nothing until Initialize adds it to
            // the data manager.
            dataObserver.Enabled = true;
            dataObserver.Update += DataObserverUpdate;
        }

        /// <summary>
        /// Gets the components of the base control together with the designer components.
        /// </summary>
        public override ComponentCollection Components {
            // Merges the base components with the designer container into one collection. The base
            // components come first, followed by the designer components at offset
            // base.Components.Count.
            get {
                // The array is sized for both collections. Example: 2 base and 3 designer
                // components give 5 slots, with the designer components at indexes 2 to 4.
                IComponent[] allComponents = new IComponent[components.Components.Count + base.Components.Count];
                // The Count checks skip CopyTo when a collection is empty.
                if (base.Components.Count > 0) {
                    base.Components.CopyTo(allComponents, 0);
                }
                if (components.Components.Count > 0) {
                    components.Components.CopyTo(allComponents, base.Components.Count);
                }
                // A new collection is built on each read of the property.
                return new ComponentCollection(allComponents);
            }
        }

        /// <summary>
        /// Completes component initialization.
        /// The main control already completed its construction, so calling
        /// methods like Invalidate are valid, even if the control
        /// is not yet displayed.
        /// </summary>
        protected override void OnInitialize() {
            // The adapters are registered with the ControlManager here, after base initialization,
            // so they are bound to the data paths set in the constructor.
            base.OnInitialize();

            //Observer
            ControlManager.RegisterManageableControl(internalMasterEnabledObserver);
            // All five adapters are registered here, including the two that only drive the status
            // text.
            ControlManager.RegisterManageableControl(internalMasterPrimaryModeObserver);
            ControlManager.RegisterManageableControl(changeDefaultAddressesObserver);
            ControlManager.RegisterManageableControl(communicationActiveObserver);
            ControlManager.RegisterManageableControl(fieldbusTypeObserver);

            //Setup translations
            sectionMeasurementInfo.HeaderCaption.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                                  "IdentificationArea.MeasurementInfo.SectionCaption.Text",
                                                                                  "8ca28f8c-f2a4-4121-a453-04e0e5d731d8",
                                                                                  "Measurement Info",
                                                                                  ".");
            // Captions for the two rows of the measurement-info section.
            templateActiveSegment.LabelSettings.FixedText = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                                   "IdentificationArea.MeasurementInfo.ActiveSegment.Label",
                                                                                   "91bc340f-83eb-4907-85f7-0a95278801e7",
                                                                                   "Active Segment",
                                                                                   ".");
            templateCommStatus.LabelSettings.FixedText = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                                   "IdentificationArea.MeasurementInfo.CommStatus.Label",
                                                                                   "cc8a6c63-c43a-450e-9400-35418fcfc859",
                                                                                   "Communication",
                                                                                   ".");
            
            // The section's layout is suspended while its caption, button texts and images change,
            // and resumed with ResumeLayout(true) below.
            sectionDeviceFunctions.SuspendLayout();
            // A single image instance is shared by the buttons and menu items that open a
            // function.
            Image openFunctionImage = ResourceManager.GetImage("Briririx.Fdh1.Shared.Images", "OnlineGui.OpenFunction", "944ef14c-5209-48f8-8ab7-5ffd11e25a29");
            sectionDeviceFunctions.HeaderCaption.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                                  "IdentificationArea.DeviceFunctions.SectionCaption.Text",
                                                                                  "49e727dd-0d0e-4696-afc6-ef1f40cdb9cf",
                                                                                  "Device Functions",
                                                                                  ".");

            // Uses the same caption resource as the management menu item but never gets the
            // premium suffix; DataObserverUpdate rewrites only the menu item.
            buttonOpenManagement.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                  "IdentificationArea.DeviceFunctions.AllFunctionsMenu.OpenManagement.Text",
                                                                  "ff9d460e-9358-4d9d-8b0c-4f1f68de8ec1",
                                                                  "Download segment records",
                                                                  ".")+ "...";
            // The shared image is assigned to both shortcut buttons.
            buttonOpenManagement.Image = openFunctionImage;

            // The button shares its caption key with menuitemOpenSegmentCheck.
            buttonOpenSegmentCheck.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                    "IdentificationArea.DeviceFunctions.AllFunctionsMenu.SegmentCheck.Text",
                                                                    "8b6119ed-5b42-4ce2-ba87-b93e1b96ee1f",
                                                                    "Segment Check",
                                                                    ".") + "...";
            buttonOpenSegmentCheck.Image = openFunctionImage;

            // This button opens menustripAllFunctions, set as its DropDownMenuStrip.
            buttonShowAllFunctions.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                    "IdentificationArea.DeviceFunctions.ButtonAllFunctions.Text",
                                                                    "cbabf4af-89b5-4e4a-b488-626a6d29f851",
                                                                    "All Functions",
                                                                    ".") + "...";
            // This button has its own image, unlike the two shortcut buttons.
            buttonShowAllFunctions.Image = (Image)ResourceManager.GetImage("Briririx.Fdh1.Shared.Images", "OnlineGui.AllFunctions", "08758716-ece1-46f5-990b-8167e7d96afb");
            sectionDeviceFunctions.ResumeLayout(true);
            
            //All functions menu
            menustripAllFunctions.SuspendLayout();

            // Bold heading for the segment group of the menu; the font is set in
            // InitializeComponent.
            toollabelSegmentActions.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                     "IdentificationArea.DeviceFunctions.AllFunctionsMenu.LabelSegmentActions.Text",
                                                                     "b0b73717-0573-49b6-bb64-2aeb424315a3",
                                                                     "Segment",
                                                                     ".");
            // Provisional caption without premium suffix; DataObserverUpdate rewrites it on the
            // first premium report.
            menuitemSwitchSegment.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                   "IdentificationArea.DeviceFunctions.AllFunctionsMenu.SwitchSegment.Text",
                                                                   "d6dd0f1b-1935-4f59-8269-70bf7b0a7e97",
                                                                   "Select Segment Record",
                                                                   ".") + "...";
            menuitemOpenCommissioningWizard.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                             "IdentificationArea.DeviceFunctions.AllFunctionsMenu.CommissioningWizard.Text",
                                                                             "06e20393-6fef-4b31-9268-055752e61ba9",
                                                                             "Commissioning Wizard",
                                                                             ".") + "...";
            menuitemOpenSegmentCheck.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                      "IdentificationArea.DeviceFunctions.AllFunctionsMenu.SegmentCheck.Text",
                                                                      "e19926c2-b74c-4ade-8c14-b3742cacf857",
                                                                      "Segment Check",
                                                                      ".") + "...";
            menuitemOpenFailureMarginTest.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                           "IdentificationArea.DeviceFunctions.AllFunctionsMenu.FailureMarginTest.Text",
                                                                           "81a46a1a-f935-4567-a9b1-d6f4e3cd5c41",
                                                                           "Test Failure Margin",
                                                                           ".") + "...";
            menuItemLicensing.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                               "IdentificationArea.DeviceFunctions.AllFunctionsMenu.Licensing.Text",
                                                               "73be7fc8-a7b8-41d0-b04d-a827f083f489",
                                                               "Licensing",
                                                               ".") + "...";

            // The switch item uses its own image, unlike the other function items.
            menuitemSwitchSegment.Image = (Image)ResourceManager.GetImage("Briririx.Fdh1.Shared.Images", "ConfiguredSegments.Open", "a9020ad2-cb74-4060-bcb0-dc39805f28c5");
            menuitemOpenCommissioningWizard.Image = openFunctionImage;
            menuitemOpenSegmentCheck.Image = openFunctionImage;
            menuitemOpenFailureMarginTest.Image = openFunctionImage;
            menuItemLicensing.Image = openFunctionImage;

            // Heading for the database group.
            toollabelDatabase.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                               "IdentificationArea.DeviceFunctions.AllFunctionsMenu.LabelDatabase.Text",
                                                               "f143ba94-06e3-45ff-b4cd-e127e2254029",
                                                               "Segment Database",
                                                               ".");
            menuitemEditSegmentData.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                     "IdentificationArea.DeviceFunctions.AllFunctionsMenu.EditSegmentData.Text",
                                                                     "25cfcb41-7655-4642-ac46-af87f1621bce",
                                                                     "Edit segment data",
                                                                     ".") + "...";
            // This caption gets no ellipsis and the item gets no image.
            menuitemSwitchToDatabaseSegment.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                             "IdentificationArea.DeviceFunctions.AllFunctionsMenu.SwitchToDatabaseSegment.Text",
                                                                             "cbfd6a50-d720-4ada-969a-59547deccf25",
                                                                             "Go to segment record",
                                                                             ".");
            // The edit item uses the database edit symbol instead of the shared image.
            menuitemEditSegmentData.Image = (Image)ResourceManager.GetImage("Briririx.Fdh1.Shared.Images", "DatabaseManagement.ButtonEditSymbol", "98fb1021-87a8-4818-adbb-2f0173cd44bf");

            // Heading for the communication group, which holds the two toggle items and the
            // settings dialog.
            toollabelCommunication.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                    "IdentificationArea.DeviceFunctions.AllFunctionsMenu.LabelCommunication.Text",
                                                                    "c6d23d64-187a-41d4-9f6f-65f9324fc03f",
                                                                    "Fieldbus Communication",
                                                                    ".");
            // The designer leaves these captions empty, so localized text is assigned at runtime.
            menuitemFdh1MasterEnabled.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                     "IdentificationArea.DeviceFunctions.AllFunctionsMenu.Fdh1MasterEnabled.Text",
                                                                     "155fa5b3-214c-454a-8b9f-50ef2c557ee3",
                                                                     "Communication (enable/disble)",
                                                                     ".");
            // Like the master item, this caption has no ellipsis because the click sends a command
            // instead of opening a window.
            menuitemChangeDefaultAddress.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                         "IdentificationArea.DeviceFunctions.AllFunctionsMenu.ChangeDefaultAddress.Text",
                                                                         "63ea7950-a2cc-4546-bab0-a56572065377",
                                                                         "Change default addresses (enable/disble)",
                                                                         ".");
            // Opens a dialog, so this caption gets an ellipsis.
            menuitemCommunicationSettings.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                           "IdentificationArea.DeviceFunctions.AllFunctionsMenu.CommSettings.Text",
                                                                           "27c41c9a-f6d1-497e-8df7-02c71ef26262",
                                                                           "Communication settings",
                                                                           ".") + "...";

            // Heading for the device group.
            toollabelFdh1.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                            "IdentificationArea.DeviceFunctions.AllFunctionsMenu.LabelFdh1.Text",
                                                            "d4fa55eb-c737-455b-a48b-b7d8eec0c206",
                                                            "FDH-1",
                                                            ".");
            menuitemOpenUpload.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                "IdentificationArea.DeviceFunctions.AllFunctionsMenu.OpenUpload.Text",
                                                                "42aa67bb-8d2d-4d85-b791-3c19380e0605",
                                                                "Upload test records",
                                                                ".") + "...";
            // Provisional caption without premium suffix; replaced when the premium flag is first
            // reported.
            menuitemOpenManagement.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                    "IdentificationArea.DeviceFunctions.AllFunctionsMenu.OpenManagement.Text",
                                                                    "483d49a9-775e-4558-9640-c64e69f4b0b6",
                                                                    "Download segment records",
                                                                    ".") + "...";
            menuitemChangeDeviceTag.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                            "IdentificationArea.DeviceFunctions.AllFunctionsMenu.ChangeDeviceTag.Text",
                                                            "d90bf2d7-65c0-4b9a-9bc5-a4562e4b1dcf",
                                                            "Edit FDH-1 Tag",
                                                            ".") + "...";
            menuitemOpenFirmwareUpdate.Text = ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                        "IdentificationArea.DeviceFunctions.AllFunctionsMenu.OpenFirmwareUpdate.Text",
                                                                        "95efb76d-f850-48e4-9739-85304fb624c8",
                                                                        "Update Firmware/Language",
                                                                        ".") + "...";
            // The four device items share the open-function image.
            menuitemOpenUpload.Image = openFunctionImage;
            menuitemOpenManagement.Image = openFunctionImage;
            menuitemChangeDeviceTag.Image = openFunctionImage;
            menuitemOpenFirmwareUpdate.Image = openFunctionImage;
            // Resumes the menu layout after all captions and images are set.
            menustripAllFunctions.ResumeLayout(true);

            //Message Area
            MessageTemplate uploadRequiredMessageTemplate = new MessageTemplate("",
                                                               ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                                         "IdentificationArea.DeviceFunctions.Messages.UploadRequired.Text",
                                                                                         "b81c75c0-c88d-44c8-b620-51befc12d04c",
                                                                                         "Data to upload available",
                                                                                         "."),
                                                               ResourceManager.GetImage("Resources.PrireLin.CommonImages",
                                                                                        "IconStyle.Information"));
            // The link text gets an ellipsis, and clicking it calls the same handler as the upload
            // menu item.
            uploadRequiredMessageTemplate.Commands.Add(new MessageCommand(ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                                                    "IdentificationArea.DeviceFunctions.Messages.UploadRequired.OpenUploadLink",
                                                                                                    "60dc07fc-b6c8-4562-be26-a42fc3c6e33f",
                                                                                                    "Open Upload Wizard",
                                                                                                    ".")+"...",
                                                                                        MenuitemOpenUploadClick));
            // Links render in the regular font and become underlined while hot.
            uploadRequiredMessageTemplate.CommandStyle = FontStyle.Regular;
            uploadRequiredMessageTemplate.CommandStyleHot = FontStyle.Underline;
            // The entry wraps the template; the settings below dock it to the top of the section
            // and size it vertically to its text.
            uploadRequiredMessage = new MessageAreaEntry(uploadRequiredMessageTemplate);
            uploadRequiredMessage.Dock = DockStyle.Top;
            uploadRequiredMessage.AutoSizeDirection = AutoSizeDirection.Vertical;
            uploadRequiredMessage.AutoSize = true;
            // A 3-pixel bottom margin separates stacked hints.
            uploadRequiredMessage.Margin = new Padding(0, 0, 0, 3);
            // Starts hidden; UpdateSyncInfo decides its visibility.
            uploadRequiredMessage.Visible = false;

            MessageTemplate downloadRequiredMessageTemplate = new MessageTemplate("",
                                                               ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                                         "IdentificationArea.DeviceFunctions.Messages.SegmentsNotInSync.Text",
                                                                                         "bfce711b-32a3-455b-9524-2c4f4910e909",
                                                                                         "Segment Data not in sync",
                                                                                         "."),
                                                               ResourceManager.GetImage("Resources.PrireLin.CommonImages",
                                                                                        "IconStyle.Information"));

            // The link opens management through the handler that the menu item and the management
            // button also use.
            downloadRequiredMessageTemplate.Commands.Add(new MessageCommand(ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                                                        "IdentificationArea.DeviceFunctions.Messages.SegmentsNotInSync.OpenManagementLink",
                                                                                                        "70ab92bd-6efc-4890-8113-5fda7d42a11a",
                                                                                                        "Open Management",
                                                                                                        ".")+"...",
                                                                                            MenuitemOpenManagementClick));
            downloadRequiredMessageTemplate.CommandStyle = FontStyle.Regular;
            downloadRequiredMessageTemplate.CommandStyleHot = FontStyle.Underline;
            // Set up the same way as the upload entry: top-docked, vertical auto-size, 3-pixel
            // bottom margin, hidden.
            downloadRequiredMessage = new MessageAreaEntry(downloadRequiredMessageTemplate);
            downloadRequiredMessage.Dock = DockStyle.Top;
            downloadRequiredMessage.AutoSizeDirection = AutoSizeDirection.Vertical;
            downloadRequiredMessage.AutoSize = true;
            downloadRequiredMessage.Margin = new Padding(0, 0, 0, 3);
            downloadRequiredMessage.Visible = false;

            MessageTemplate firmwareUpdateAvailableMessageTemplate = new MessageTemplate("",
                                                               ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                                         "IdentificationArea.DeviceFunctions.Messages.FWUpdateAvailable.Text",
                                                                                         "24d1063b-d96f-4ed9-b577-1eb772696128",
                                                                                         "New firmware available",
                                                                                         "."),
                                                               ResourceManager.GetImage("Resources.PrireLin.CommonImages",
                                                                                        "IconStyle.Information"));

            // The link reuses the firmware update menu handler.
            firmwareUpdateAvailableMessageTemplate.Commands.Add(new MessageCommand(ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                                                             "IdentificationArea.DeviceFunctions.Messages.FWUpdateAvailable.OpenFWUpdateLink",
                                                                                                             "dda67775-b74c-4868-b5bb-4ebcfe0cffdd",
                                                                                                             "Open Firmware Updater",
                                                                                                             ".")+"...",
                                                                                             MenuitemOpenFirmwareUpdateClick));
            firmwareUpdateAvailableMessageTemplate.CommandStyle = FontStyle.Regular;
            firmwareUpdateAvailableMessageTemplate.CommandStyleHot = FontStyle.Underline;
            // Same docking, sizing, margin and hidden start as the other entries.
            firmwareUpdateAvailableMessage = new MessageAreaEntry(firmwareUpdateAvailableMessageTemplate);
            firmwareUpdateAvailableMessage.Dock = DockStyle.Top;
            firmwareUpdateAvailableMessage.AutoSizeDirection = AutoSizeDirection.Vertical;
            firmwareUpdateAvailableMessage.AutoSize = true;
            firmwareUpdateAvailableMessage.Margin = new Padding(0, 0, 0, 3);
            firmwareUpdateAvailableMessage.Visible = false;

            MessageTemplate commisioningRequiredMessageTemplate = new MessageTemplate("",
                                                               ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                                         "IdentificationArea.DeviceFunctions.Messages.CommissioningRequired.Text",
                                                                                         "4b730c60-884a-4416-91ff-6ff3b760f66b",
                                                                                         "Segment not commissioned",
                                                                                         "."),
                                                               ResourceManager.GetImage("Resources.PrireLin.CommonImages",
                                                                                        "IconStyle.Information"));

            // The link starts the commissioning wizard through the menu item's handler.
            commisioningRequiredMessageTemplate.Commands.Add(new MessageCommand(ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                                                          "IdentificationArea.DeviceFunctions.Messages.CommissioningRequired.OpenCommWizardLink",
                                                                                                          "ea99d959-fe0c-4e2b-9595-005618bc3e6d",
                                                                                                          "Start Commissioning",
                                                                                                          ".") + "...",
                                                                                         MenuitemOpenCommissioningWizardClick));
            commisioningRequiredMessageTemplate.CommandStyle = FontStyle.Regular;
            commisioningRequiredMessageTemplate.CommandStyleHot = FontStyle.Underline;
            // Same entry settings as the others.
            commissioningRequiredMessage = new MessageAreaEntry(commisioningRequiredMessageTemplate);
            commissioningRequiredMessage.Dock = DockStyle.Top;
            commissioningRequiredMessage.AutoSizeDirection = AutoSizeDirection.Vertical;
            commissioningRequiredMessage.AutoSize = true;
            commissioningRequiredMessage.Margin = new Padding(0, 0, 0, 3);
            commissioningRequiredMessage.Visible = false;

            MessageTemplate enableCommunicationMessageTemplate = new MessageTemplate("",
                                                               ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                                         "IdentificationArea.DeviceFunctions.Messages.EnableCommunication.Text",
                                                                                         "9266dacb-3932-49b2-824e-fb7643759479",
                                                                                         "No communication detected",
                                                                                         "."),
                                                               ResourceManager.GetImage("Resources.PrireLin.CommonImages",
                                                                                        "IconStyle.Information"));

            // This link gets no ellipsis because it sends a command rather than opening a window.
            enableCommunicationMessageTemplate.Commands.Add(new MessageCommand(ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                                                          "IdentificationArea.DeviceFunctions.Messages.EnableCommunication.EnableCommunicationLink",
                                                                                                          "f718aa16-ba19-4f96-aae7-206257c2bc79",
                                                                                                          "Enable communication",
                                                                                                          "."),
                                                                                         MenuitemFdh1MasterEnabledClick));
            enableCommunicationMessageTemplate.CommandStyle = FontStyle.Regular;
            enableCommunicationMessageTemplate.CommandStyleHot = FontStyle.Underline;
            // Same entry settings as the others.
            enableCommunicationMessage = new MessageAreaEntry(enableCommunicationMessageTemplate);
            enableCommunicationMessage.Dock = DockStyle.Top;
            enableCommunicationMessage.AutoSizeDirection = AutoSizeDirection.Vertical;
            enableCommunicationMessage.AutoSize = true;
            enableCommunicationMessage.Margin = new Padding(0, 0, 0, 3);
            enableCommunicationMessage.Visible = false;


            MessageTemplate noPremiumLicenseMessageTemplate = new MessageTemplate("",
                                                   ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                             "IdentificationArea.DeviceFunctions.Messages.NoPremiumLicense.Text",
                                                                             "d5c8646d-46d2-49a8-9704-7e7efb17386d",
                                                                             "No Premium license",
                                                                             "."),
                                                   ResourceManager.GetImage("Resources.PrireLin.CommonImages",
                                                                            "IconStyle.Information"));

            // The link opens licensing through the menu item's handler.
            noPremiumLicenseMessageTemplate.Commands.Add(new MessageCommand(ResourceManager.GetString("Fdh1.OnlineGui.Strings",
                                                                                                      "IdentificationArea.DeviceFunctions.Messages.NoPremiumLicense.StartLicensingLink",
                                                                                                      "4ea451db-d28f-4cd4-afc0-d75458fb3c30",
                                                                                                      "Start Licensing",
                                                                                                      ".")+"...",
                                                                                     MenuItemLicensingClick));
            noPremiumLicenseMessageTemplate.CommandStyle = FontStyle.Regular;
            noPremiumLicenseMessageTemplate.CommandStyleHot = FontStyle.Underline;
            // Same entry settings as the others.
            noPremiumLicenseMessage = new MessageAreaEntry(noPremiumLicenseMessageTemplate);
            noPremiumLicenseMessage.Dock = DockStyle.Top;
            noPremiumLicenseMessage.AutoSizeDirection = AutoSizeDirection.Vertical;
            noPremiumLicenseMessage.AutoSize = true;
            noPremiumLicenseMessage.Margin = new Padding(0, 0, 0, 3);
            noPremiumLicenseMessage.Visible = false;
            // Top-docked controls stack in reverse order of addition, so the last one added
            // appears at the top. This order therefore shows enable communication first and no
            // premium license last, matching the priority order in UpdateSyncInfo.
            sectionDeviceFunctions.Controls.Add(noPremiumLicenseMessage);


            // The remaining entries follow in falling order of position, ending with the entry
            // that appears at the top.
            sectionDeviceFunctions.Controls.Add(firmwareUpdateAvailableMessage);
            sectionDeviceFunctions.Controls.Add(commissioningRequiredMessage);
            sectionDeviceFunctions.Controls.Add(downloadRequiredMessage);
            sectionDeviceFunctions.Controls.Add(uploadRequiredMessage);
            // Added last, so it appears at the top of the section.
            sectionDeviceFunctions.Controls.Add(enableCommunicationMessage);

            //subscribe for device synchronization information
            hostFormCallbacks.SyncInfo.DownloadRequiredChanged += SyncInfoDownloadRequiredChanged;
            // These subscriptions need hostFormCallbacks to be registered already, and OnRelease
            // removes them again.
            hostFormCallbacks.SyncInfo.UploadRequiredChanged += SyncInfoUploadRequiredChanged;
            // A firmware availability change re-runs the hint selection.
            hostFormCallbacks.SyncInfo.FirmwareUpdateAvailableChanged += SyncInfoFirmwareUpdateAvailableChanged;
            // Database edits re-run the hint selection when they concern the active segment.
            hostFormCallbacks.Database.SegmentDataChanged += DataBaseSegmentDataChanged;

            //Initialize menu buttons, no matter what the observer will tell us
            menuitemEditSegmentData.Enabled = false;
            // Both database items stay disabled until OnSegmentChanged first runs.
            menuitemSwitchToDatabaseSegment.Enabled = false;
            // Stays disabled until DataObserverUpdate or OnSegmentChanged enables it with the
            // premium flag set.
            menuitemSwitchSegment.Enabled = false;

            // The flag is set only after all hint entries exist. The call that follows then
            // applies the first hint selection.
            initialized = true;
            // Applies the first hint selection with whatever values are already known; null
            // adapter values keep the enable-communication hint hidden.
            UpdateSyncInfo();
        }

        /// <summary>
        /// Releases the component.
        /// The main control already finishes its operation, so calling
        /// methods like Invalidate are not necessarily valid.
        /// </summary>
        protected override void OnRelease() {
            // Clearing the flag first stops UpdateSyncInfo from working on the hints while events
            // are being unsubscribed.
            initialized = false;

            //unsubscribe all events
            hostFormCallbacks.SyncInfo.DownloadRequiredChanged -= SyncInfoDownloadRequiredChanged;
            // Each removal mirrors a subscription in OnInitialize with the same handler.
            hostFormCallbacks.SyncInfo.UploadRequiredChanged -= SyncInfoUploadRequiredChanged;
            hostFormCallbacks.SyncInfo.FirmwareUpdateAvailableChanged -= SyncInfoFirmwareUpdateAvailableChanged;
            // After this, database edits no longer reach DataBaseSegmentDataChanged.
            hostFormCallbacks.Database.SegmentDataChanged -= DataBaseSegmentDataChanged;

            //call base method at the end
            base.OnRelease();
        }

        /// <summary>
        /// Disposing the designer container also disposes commandExecuter and
        /// menustripAllFunctions, since both were created with it.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // The base class disposes the child controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer container; the Components property merges it with the base components.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The device picture, auto-sized to its image.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.AdvancedPictureBox pictureboxDeviceImage;
        /// <summary>
        /// Holds the active-segment and communication-status rows.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionMeasurementInfo;
        private PrireLin.Components.GUI.NativeControls.ShadowPanel shadowMeasurementInfo;
        private PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate templateActiveSegment;
        /// <summary>
        /// Text and tooltip are set in OnSegmentChanged.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.AdvancedLabel labelActiveSegment;
        /// <summary>
        /// Maps the four key objects to command data paths and reports availability changes through
        /// CommandStateChanged.
        /// </summary>
        private PrireLin.Frameworks.GUIBase.StandardControls.Components.CommandExecuter commandExecuter;
        private PrireLin.Components.GUI.NativeControls.ShadowPanel shadowDeviceFunctions;
        /// <summary>
        /// Holds the hint entries, the two shortcut buttons and the dropdown button.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.GroupingSection sectionDeviceFunctions;
        /// <summary>
        /// Dropdown of all functions, opened by buttonShowAllFunctions.
        /// </summary>
        private ContextMenuStrip menustripAllFunctions;
        private ToolStripMenuItem menuitemOpenManagement;
        private ToolStripMenuItem menuitemOpenUpload;
        private ToolStripMenuItem menuitemOpenCommissioningWizard;
        private ToolStripMenuItem menuitemOpenFirmwareUpdate;
        private ToolStripMenuItem menuitemChangeDeviceTag;
        /// <summary>
        /// Opens menustripAllFunctions.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.ImageOfficeXpDropDownButton buttonShowAllFunctions;
        private ToolStripMenuItem menuitemSwitchSegment;
        private ToolStripLabel toollabelSegmentActions;
        private ToolStripLabel toollabelFdh1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel toollabelCommunication;
        /// <summary>
        /// Its check mark mirrors internalMasterEnabledObserver; its enablement follows the command
        /// the next click would send.
        /// </summary>
        private ToolStripMenuItem menuitemFdh1MasterEnabled;
        private PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate templateCommStatus;
        /// <summary>
        /// Second status line, showing the role on FF or PA buses.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.AdvancedLabel labelFdh1CommStatus;
        /// <summary>
        /// First status line, showing the bus type or the no-communication text.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.AdvancedLabel labelGeneralCommStatus;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem menuitemOpenSegmentCheck;
        private ToolStripMenuItem menuitemOpenFailureMarginTest;
        /// <summary>
        /// Its check mark, enablement and visibility follow changeDefaultAddressesObserver and the
        /// matching command.
        /// </summary>
        private ToolStripMenuItem menuitemChangeDefaultAddress;
        private ToolStripMenuItem menuitemCommunicationSettings;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel toollabelDatabase;
        private ToolStripMenuItem menuitemEditSegmentData;
        private ToolStripMenuItem menuitemSwitchToDatabaseSegment;
        /// <summary>
        /// Shown only when a hint slot is left free after every other entry.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.ImageOfficeXpButton buttonOpenSegmentCheck;
        /// <summary>
        /// Shown only with premium, when the download hint is hidden and a slot is free.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.ImageOfficeXpButton buttonOpenManagement;
        private ToolStripMenuItem menuItemLicensing;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IdentificationArea));
            this.pictureboxDeviceImage = new PrireLin.Components.GUI.NativeControls.AdvancedPictureBox();
            this.sectionMeasurementInfo = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.templateCommStatus = new PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate();
            this.labelFdh1CommStatus = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.labelGeneralCommStatus = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.templateActiveSegment = new PrireLin.Frameworks.GUIBase.StandardControls.StandardControlTemplate();
            this.labelActiveSegment = new PrireLin.Components.GUI.NativeControls.AdvancedLabel();
            this.shadowMeasurementInfo = new PrireLin.Components.GUI.NativeControls.ShadowPanel();
            this.commandExecuter = new PrireLin.Frameworks.GUIBase.StandardControls.Components.CommandExecuter(this.components);
            this.shadowDeviceFunctions = new PrireLin.Components.GUI.NativeControls.ShadowPanel();
            this.sectionDeviceFunctions = new PrireLin.Components.GUI.NativeControls.GroupingSection();
            this.buttonShowAllFunctions = new PrireLin.Components.GUI.NativeControls.ImageOfficeXpDropDownButton();
            this.menustripAllFunctions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toollabelSegmentActions = new System.Windows.Forms.ToolStripLabel();
            this.menuitemSwitchSegment = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemOpenCommissioningWizard = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemOpenSegmentCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemOpenFailureMarginTest = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toollabelDatabase = new System.Windows.Forms.ToolStripLabel();
            this.menuitemEditSegmentData = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemSwitchToDatabaseSegment = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toollabelCommunication = new System.Windows.Forms.ToolStripLabel();
            this.menuitemFdh1MasterEnabled = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemChangeDefaultAddress = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemCommunicationSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toollabelFdh1 = new System.Windows.Forms.ToolStripLabel();
            this.menuitemOpenUpload = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemOpenManagement = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemChangeDeviceTag = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemOpenFirmwareUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemLicensing = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonOpenSegmentCheck = new PrireLin.Components.GUI.NativeControls.ImageOfficeXpButton();
            this.buttonOpenManagement = new PrireLin.Components.GUI.NativeControls.ImageOfficeXpButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxDeviceImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionMeasurementInfo)).BeginInit();
            this.sectionMeasurementInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.templateCommStatus)).BeginInit();
            this.templateCommStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.templateActiveSegment)).BeginInit();
            this.templateActiveSegment.SuspendLayout();
            this.shadowMeasurementInfo.SuspendLayout();
            this.shadowDeviceFunctions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sectionDeviceFunctions)).BeginInit();
            this.sectionDeviceFunctions.SuspendLayout();
            this.menustripAllFunctions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureboxDeviceImage
            // 
            this.pictureboxDeviceImage.AccessibleRole = System.Windows.Forms.AccessibleRole.Graphic;
            this.pictureboxDeviceImage.BackColor = System.Drawing.Color.Transparent;
            this.pictureboxDeviceImage.Image = ((System.Drawing.Image)(resources.GetObject("pictureboxDeviceImage.Image")));
            this.pictureboxDeviceImage.Location = new System.Drawing.Point(4, 4);
            this.pictureboxDeviceImage.Name = "pictureboxDeviceImage";
            this.pictureboxDeviceImage.Size = new System.Drawing.Size(198, 80);
            this.pictureboxDeviceImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureboxDeviceImage.TabIndex = 0;
            this.pictureboxDeviceImage.TabStop = false;
            // 
            // sectionMeasurementInfo
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionMeasurementInfo, true);
            this.sectionMeasurementInfo.BackColor = System.Drawing.Color.White;
            this.sectionMeasurementInfo.Controls.Add(this.templateCommStatus);
            this.sectionMeasurementInfo.Controls.Add(this.templateActiveSegment);
            this.sectionMeasurementInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sectionMeasurementInfo.HeaderCaption.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.sectionMeasurementInfo.HeaderType = PrireLin.Components.GUI.NativeControls.GroupingSectionHeaderType.Modern;
            this.sectionMeasurementInfo.Location = new System.Drawing.Point(1, 0);
            this.sectionMeasurementInfo.Name = "sectionMeasurementInfo";
            this.sectionMeasurementInfo.PaddingInner = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.sectionMeasurementInfo.Size = new System.Drawing.Size(298, 47);
            this.sectionMeasurementInfo.TabIndex = 3;
            // 
            // templateCommStatus
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.templateCommStatus, true);
            this.templateCommStatus.AutoSize = true;
            this.templateCommStatus.Controls.Add(this.labelFdh1CommStatus);
            this.templateCommStatus.Controls.Add(this.labelGeneralCommStatus);
            this.templateCommStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.templateCommStatus.LabelSettings.Width = 150;
            this.templateCommStatus.LineAlignment = PrireLin.Components.GUI.NativeControls.VerticalAlignment.Top;
            this.templateCommStatus.Location = new System.Drawing.Point(8, 10);
            this.templateCommStatus.Name = "templateCommStatus";
            this.templateCommStatus.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Visible;
            this.templateCommStatus.Size = new System.Drawing.Size(282, 29);
            this.templateCommStatus.TabIndex = 7;
            // 
            // labelFdh1CommStatus
            // 
            this.tooltipProxy.SetAdvancedTooltipClientDetected(this.labelFdh1CommStatus, true);
            this.labelFdh1CommStatus.AutoSize = true;
            this.labelFdh1CommStatus.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.labelFdh1CommStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFdh1CommStatus.Ellipsis = PrireLin.Components.GUI.NativeControls.AdvancedLabelEllipsis.EndEllipsis;
            this.labelFdh1CommStatus.ForceSingleLine = true;
            this.labelFdh1CommStatus.KeepOneLineOnAutoSize = true;
            this.labelFdh1CommStatus.Location = new System.Drawing.Point(128, 16);
            this.labelFdh1CommStatus.Name = "labelFdh1CommStatus";
            this.labelFdh1CommStatus.Padding = new System.Windows.Forms.Padding(0);
            this.labelFdh1CommStatus.Size = new System.Drawing.Size(154, 13);
            this.labelFdh1CommStatus.TabIndex = 1;
            // 
            // labelGeneralCommStatus
            // 
            this.tooltipProxy.SetAdvancedTooltipClientDetected(this.labelGeneralCommStatus, true);
            this.labelGeneralCommStatus.AutoSize = true;
            this.labelGeneralCommStatus.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.labelGeneralCommStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelGeneralCommStatus.Ellipsis = PrireLin.Components.GUI.NativeControls.AdvancedLabelEllipsis.EndEllipsis;
            this.labelGeneralCommStatus.ForceSingleLine = true;
            this.labelGeneralCommStatus.KeepOneLineOnAutoSize = true;
            this.labelGeneralCommStatus.Location = new System.Drawing.Point(128, 0);
            this.labelGeneralCommStatus.Name = "labelGeneralCommStatus";
            this.labelGeneralCommStatus.Size = new System.Drawing.Size(154, 16);
            this.labelGeneralCommStatus.TabIndex = 0;
            // 
            // templateActiveSegment
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.templateActiveSegment, true);
            this.templateActiveSegment.AutoSize = true;
            this.templateActiveSegment.Controls.Add(this.labelActiveSegment);
            this.templateActiveSegment.Dock = System.Windows.Forms.DockStyle.Top;
            this.templateActiveSegment.LabelSettings.Width = 150;
            this.templateActiveSegment.Location = new System.Drawing.Point(8, 6);
            this.templateActiveSegment.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.templateActiveSegment.Name = "templateActiveSegment";
            this.templateActiveSegment.ParameterStateVisibility = PrireLin.Frameworks.GUIBase.ControlVisibility.Visible;
            this.templateActiveSegment.Size = new System.Drawing.Size(282, 0);
            this.templateActiveSegment.TabIndex = 6;
            // 
            // labelActiveSegment
            // 
            this.tooltipProxy.SetAdvancedTooltipClientDetected(this.labelActiveSegment, true);
            this.labelActiveSegment.AutoSize = true;
            this.labelActiveSegment.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.labelActiveSegment.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelActiveSegment.Location = new System.Drawing.Point(108, 0);
            this.labelActiveSegment.Name = "labelActiveSegment";
            this.labelActiveSegment.Padding = new System.Windows.Forms.Padding(0);
            this.labelActiveSegment.Size = new System.Drawing.Size(174, 0);
            this.labelActiveSegment.TabIndex = 0;
            // 
            // shadowMeasurementInfo
            // 
            this.shadowMeasurementInfo.BackColor = System.Drawing.Color.Transparent;
            this.shadowMeasurementInfo.Controls.Add(this.sectionMeasurementInfo);
            this.shadowMeasurementInfo.Location = new System.Drawing.Point(215, 4);
            this.shadowMeasurementInfo.Name = "shadowMeasurementInfo";
            this.shadowMeasurementInfo.Padding = new System.Windows.Forms.Padding(1, 0, 1, 3);
            this.shadowMeasurementInfo.Size = new System.Drawing.Size(350, 50);
            this.shadowMeasurementInfo.TabIndex = 4;
            // 
            // shadowDeviceFunctions
            // 
            this.shadowDeviceFunctions.Controls.Add(this.sectionDeviceFunctions);
            this.shadowDeviceFunctions.Location = new System.Drawing.Point(577, 4);
            this.shadowDeviceFunctions.Name = "shadowDeviceFunctions";
            this.shadowDeviceFunctions.Padding = new System.Windows.Forms.Padding(1, 0, 1, 3);
            this.shadowDeviceFunctions.Size = new System.Drawing.Size(300, 50);
            this.shadowDeviceFunctions.TabIndex = 5;
            // 
            // sectionDeviceFunctions
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionDeviceFunctions, true);
            this.sectionDeviceFunctions.Controls.Add(this.buttonShowAllFunctions);
            this.sectionDeviceFunctions.Controls.Add(this.buttonOpenSegmentCheck);
            this.sectionDeviceFunctions.Controls.Add(this.buttonOpenManagement);
            this.sectionDeviceFunctions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sectionDeviceFunctions.HeaderCaption.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.sectionDeviceFunctions.HeaderType = PrireLin.Components.GUI.NativeControls.GroupingSectionHeaderType.Modern;
            this.sectionDeviceFunctions.Location = new System.Drawing.Point(1, 0);
            this.sectionDeviceFunctions.Name = "sectionDeviceFunctions";
            this.sectionDeviceFunctions.PaddingInner = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.sectionDeviceFunctions.Size = new System.Drawing.Size(298, 47);
            this.sectionDeviceFunctions.TabIndex = 0;
            // 
            // buttonShowAllFunctions
            // 
            this.buttonShowAllFunctions.AutoSize = true;
            this.buttonShowAllFunctions.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.buttonShowAllFunctions.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonShowAllFunctions.DropDownMenuStrip = this.menustripAllFunctions;
            this.buttonShowAllFunctions.Location = new System.Drawing.Point(8, 14);
            this.buttonShowAllFunctions.Name = "buttonShowAllFunctions";
            this.buttonShowAllFunctions.Size = new System.Drawing.Size(282, 4);
            this.buttonShowAllFunctions.TabIndex = 4;
            this.buttonShowAllFunctions.TabStop = false;
            // 
            // menustripAllFunctions
            // 
            this.menustripAllFunctions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toollabelSegmentActions,
            this.menuitemSwitchSegment,
            this.menuitemOpenCommissioningWizard,
            this.menuitemOpenSegmentCheck,
            this.menuitemOpenFailureMarginTest,
            this.toolStripSeparator1,
            this.toollabelDatabase,
            this.menuitemEditSegmentData,
            this.menuitemSwitchToDatabaseSegment,
            this.toolStripSeparator2,
            this.toollabelCommunication,
            this.menuitemFdh1MasterEnabled,
            this.menuitemChangeDefaultAddress,
            this.menuitemCommunicationSettings,
            this.toolStripSeparator3,
            this.toollabelFdh1,
            this.menuitemOpenUpload,
            this.menuitemOpenManagement,
            this.menuitemChangeDeviceTag,
            this.menuitemOpenFirmwareUpdate,
            this.menuItemLicensing});
            this.menustripAllFunctions.Name = "menustripAllFunctions";
            this.menustripAllFunctions.Size = new System.Drawing.Size(153, 426);
            this.menustripAllFunctions.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.MenustripAllFunctionsItemClicked);
            this.menustripAllFunctions.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.MenustripAllFunctionsClosing);
            // 
            // toollabelSegmentActions
            // 
            this.toollabelSegmentActions.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.toollabelSegmentActions.Margin = new System.Windows.Forms.Padding(0, 1, 0, 10);
            this.toollabelSegmentActions.Name = "toollabelSegmentActions";
            this.toollabelSegmentActions.Size = new System.Drawing.Size(0, 0);
            // 
            // menuitemSwitchSegment
            // 
            this.menuitemSwitchSegment.Name = "menuitemSwitchSegment";
            this.menuitemSwitchSegment.Size = new System.Drawing.Size(152, 22);
            this.menuitemSwitchSegment.Click += new System.EventHandler(this.MenuitemSwitchSegmentClick);
            // 
            // menuitemOpenCommissioningWizard
            // 
            this.menuitemOpenCommissioningWizard.Name = "menuitemOpenCommissioningWizard";
            this.menuitemOpenCommissioningWizard.Size = new System.Drawing.Size(152, 22);
            this.menuitemOpenCommissioningWizard.Click += new System.EventHandler(this.MenuitemOpenCommissioningWizardClick);
            // 
            // menuitemOpenSegmentCheck
            // 
            this.menuitemOpenSegmentCheck.Name = "menuitemOpenSegmentCheck";
            this.menuitemOpenSegmentCheck.Size = new System.Drawing.Size(152, 22);
            this.menuitemOpenSegmentCheck.Click += new System.EventHandler(this.MenuitemOpenSegmentCheckClick);
            // 
            // menuitemOpenFailureMarginTest
            // 
            this.menuitemOpenFailureMarginTest.Name = "menuitemOpenFailureMarginTest";
            this.menuitemOpenFailureMarginTest.Size = new System.Drawing.Size(152, 22);
            this.menuitemOpenFailureMarginTest.Click += new System.EventHandler(this.MenuitemOpenFailureMarginTest);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // toollabelDatabase
            // 
            this.toollabelDatabase.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.toollabelDatabase.Margin = new System.Windows.Forms.Padding(0, 1, 0, 10);
            this.toollabelDatabase.Name = "toollabelDatabase";
            this.toollabelDatabase.Size = new System.Drawing.Size(0, 0);
            // 
            // menuitemEditSegmentData
            // 
            this.menuitemEditSegmentData.Name = "menuitemEditSegmentData";
            this.menuitemEditSegmentData.Size = new System.Drawing.Size(152, 22);
            this.menuitemEditSegmentData.Click += new System.EventHandler(this.MenuitemEditSegmentDataClick);
            // 
            // menuitemSwitchToDatabaseSegment
            // 
            this.menuitemSwitchToDatabaseSegment.Name = "menuitemSwitchToDatabaseSegment";
            this.menuitemSwitchToDatabaseSegment.Size = new System.Drawing.Size(152, 22);
            this.menuitemSwitchToDatabaseSegment.Click += new System.EventHandler(this.MenuitemSwitchToDatabaseSegmentClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
            // 
            // toollabelCommunication
            // 
            this.toollabelCommunication.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.toollabelCommunication.Margin = new System.Windows.Forms.Padding(0, 1, 0, 10);
            this.toollabelCommunication.Name = "toollabelCommunication";
            this.toollabelCommunication.Size = new System.Drawing.Size(0, 0);
            // 
            // menuitemFdh1MasterEnabled
            // 
            this.menuitemFdh1MasterEnabled.Name = "menuitemFdh1MasterEnabled";
            this.menuitemFdh1MasterEnabled.Size = new System.Drawing.Size(152, 22);
            this.menuitemFdh1MasterEnabled.Click += new System.EventHandler(this.MenuitemFdh1MasterEnabledClick);
            // 
            // menuitemChangeDefaultAddress
            // 
            this.menuitemChangeDefaultAddress.Name = "menuitemChangeDefaultAddress";
            this.menuitemChangeDefaultAddress.Size = new System.Drawing.Size(152, 22);
            this.menuitemChangeDefaultAddress.Click += new System.EventHandler(this.MenuitemChangeDefaultAddressClick);
            // 
            // menuitemCommunicationSettings
            // 
            this.menuitemCommunicationSettings.Name = "menuitemCommunicationSettings";
            this.menuitemCommunicationSettings.Size = new System.Drawing.Size(152, 22);
            this.menuitemCommunicationSettings.Click += new System.EventHandler(this.MenuitemCommunicationSettingsClick);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(149, 6);
            // 
            // toollabelFdh1
            // 
            this.toollabelFdh1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.toollabelFdh1.Margin = new System.Windows.Forms.Padding(0, 1, 0, 10);
            this.toollabelFdh1.Name = "toollabelFdh1";
            this.toollabelFdh1.Size = new System.Drawing.Size(0, 0);
            // 
            // menuitemOpenUpload
            // 
            this.menuitemOpenUpload.Name = "menuitemOpenUpload";
            this.menuitemOpenUpload.Size = new System.Drawing.Size(152, 22);
            this.menuitemOpenUpload.Click += new System.EventHandler(this.MenuitemOpenUploadClick);
            // 
            // menuitemOpenManagement
            // 
            this.menuitemOpenManagement.Name = "menuitemOpenManagement";
            this.menuitemOpenManagement.Size = new System.Drawing.Size(152, 22);
            this.menuitemOpenManagement.Click += new System.EventHandler(this.MenuitemOpenManagementClick);
            // 
            // menuitemChangeDeviceTag
            // 
            this.menuitemChangeDeviceTag.Name = "menuitemChangeDeviceTag";
            this.menuitemChangeDeviceTag.Size = new System.Drawing.Size(152, 22);
            this.menuitemChangeDeviceTag.Click += new System.EventHandler(this.MenuitemChangeDeviceTagClick);
            // 
            // menuitemOpenFirmwareUpdate
            // 
            this.menuitemOpenFirmwareUpdate.Name = "menuitemOpenFirmwareUpdate";
            this.menuitemOpenFirmwareUpdate.Size = new System.Drawing.Size(152, 22);
            this.menuitemOpenFirmwareUpdate.Click += new System.EventHandler(this.MenuitemOpenFirmwareUpdateClick);
            // 
            // menuItemLicensing
            // 
            this.menuItemLicensing.Name = "menuItemLicensing";
            this.menuItemLicensing.Size = new System.Drawing.Size(152, 22);
            this.menuItemLicensing.Click += new System.EventHandler(this.MenuItemLicensingClick);
            // 
            // buttonOpenSegmentCheck
            // 
            this.buttonOpenSegmentCheck.AutoSize = true;
            this.buttonOpenSegmentCheck.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.buttonOpenSegmentCheck.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonOpenSegmentCheck.Location = new System.Drawing.Point(8, 10);
            this.buttonOpenSegmentCheck.Name = "buttonOpenSegmentCheck";
            this.buttonOpenSegmentCheck.Size = new System.Drawing.Size(282, 4);
            this.buttonOpenSegmentCheck.TabIndex = 6;
            this.buttonOpenSegmentCheck.TabStop = false;
            this.buttonOpenSegmentCheck.Visible = false;
            this.buttonOpenSegmentCheck.Click += new System.EventHandler(this.MenuitemOpenSegmentCheckClick);
            // 
            // buttonOpenManagement
            // 
            this.buttonOpenManagement.AutoSize = true;
            this.buttonOpenManagement.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
            this.buttonOpenManagement.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonOpenManagement.Location = new System.Drawing.Point(8, 6);
            this.buttonOpenManagement.Name = "buttonOpenManagement";
            this.buttonOpenManagement.Size = new System.Drawing.Size(282, 4);
            this.buttonOpenManagement.TabIndex = 5;
            this.buttonOpenManagement.TabStop = false;
            this.buttonOpenManagement.Visible = false;
            this.buttonOpenManagement.Click += new System.EventHandler(this.MenuitemOpenManagementClick);
            // 
            // IdentificationArea
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pictureboxDeviceImage);
            this.Controls.Add(this.shadowMeasurementInfo);
            this.Controls.Add(this.shadowDeviceFunctions);
            this.Name = "IdentificationArea";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.Size = new System.Drawing.Size(859, 122);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.IdentificationAreaPaint);
            ((System.ComponentModel.ISupportInitialize)(this.pictureboxDeviceImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sectionMeasurementInfo)).EndInit();
            this.sectionMeasurementInfo.ResumeLayout(false);
            this.sectionMeasurementInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.templateCommStatus)).EndInit();
            this.templateCommStatus.ResumeLayout(false);
            this.templateCommStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.templateActiveSegment)).EndInit();
            this.templateActiveSegment.ResumeLayout(false);
            this.templateActiveSegment.PerformLayout();
            this.shadowMeasurementInfo.ResumeLayout(false);
            this.shadowDeviceFunctions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sectionDeviceFunctions)).EndInit();
            this.sectionDeviceFunctions.ResumeLayout(false);
            this.sectionDeviceFunctions.PerformLayout();
            this.menustripAllFunctions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion
    }
}
