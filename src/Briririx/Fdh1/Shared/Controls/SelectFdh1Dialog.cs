/*
 * A dialog that lists the devices of a device list, each by its name with its state, and fills the
 * list again whenever the device list raises DeviceListChanged, on the UI thread. A refill keeps
 * the device selected before, or, if none was, selects the list's current device. OK raises
 * ValidateFdh1 with the chosen device and sets the result to OK only if Cancel is not set
 * afterwards. Release detaches from the device list; Initialize sets the texts.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;
using PrireLin.Frameworks.GUIBase;

namespace Briririx.Fdh1.Shared.Controls
{
    /// <summary>
    /// Lets the user choose one of the connected FDH-1 devices (the list follows the device list
    /// while the dialog is open). OK first asks ValidateFdh1; a handler that cancels keeps the
    /// dialog open.
    /// </summary>
    public class SelectFdh1Dialog : CustomDialogTemplate, IManagedComponent
    {
        /// <summary>An entry of the list: a device, shown by its name and state.</summary>
        public class Fdh1Item
        {
            /// <summary>
            /// Fixed when the entry is made, so the state shown is the one at the last FillList.
            /// </summary>
            private readonly string text;

            internal Fdh1Item(Fdh1DeviceList.Device device, string text)
            {
                this.Device = device;
                this.text = text;
            }

            public Fdh1DeviceList.Device Device { get; private set; }

            /// <summary>
            /// The list box shows entries by this text.
            /// </summary>
            public override string ToString()
            {
                return this.text;
            }
        }

        /// <summary>The device chosen; Cancel keeps the dialog open.</summary>
        public class ValidateFdh1EventArgs : CancelEventArgs
        {
            internal ValidateFdh1EventArgs(Fdh1DeviceList.Device device)
            {
                this.Device = device;
            }

            public Fdh1DeviceList.Device Device { get; private set; }
        }

        private readonly AdvancedListBox listboxDevices;
        private readonly AdvancedButton buttonOk;
        private readonly AdvancedButton buttonCancel;
        /// <summary>
        /// While set, this dialog is subscribed to its DeviceListChanged.
        /// </summary>
        private Fdh1DeviceList fdh1DeviceList;

        public SelectFdh1Dialog()
        {
            this.listboxDevices = new AdvancedListBox();
            this.buttonOk = new AdvancedButton();
            this.buttonCancel = new AdvancedButton();
            var seperatorActionArea = new Seperator();

            this.listboxDevices.Dock = DockStyle.Fill;
            this.listboxDevices.IntegralHeight = false;
            this.listboxDevices.PerformDefaultActionOnDoubleClick = true;
            this.listboxDevices.TabIndex = 0;
            this.listboxDevices.SelectedIndexChanged += (sender, e) => this.buttonOk.Enabled = this.listboxDevices.SelectedIndex >= 0;

            this.buttonOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonOk.Location = new System.Drawing.Point(154, 8);
            this.buttonOk.Size = new System.Drawing.Size(100, 23);
            // Off until there is a selection; a selection made by FillList turns it on through the
            // handler subscribed above.
            this.buttonOk.Enabled = false;
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Click += this.ButtonOkClick;

            this.buttonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonCancel.Location = new System.Drawing.Point(263, 8);
            this.buttonCancel.Size = new System.Drawing.Size(100, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Click += this.ButtonCancelClick;

            seperatorActionArea.Dock = DockStyle.Bottom;
            seperatorActionArea.Size = new System.Drawing.Size(372, 39);
            seperatorActionArea.Controls.Add(this.buttonOk);
            seperatorActionArea.Controls.Add(this.buttonCancel);

            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.listboxDevices);
            this.Controls.Add(seperatorActionArea);
            this.Size = new System.Drawing.Size(372, 200);
        }

        public event EventHandler<ValidateFdh1EventArgs> ValidateFdh1;

        /// <summary>
        /// Unlike the measure position dialog, this one can be resized by the user; the list fills
        /// and the buttons stay right.
        /// </summary>
        protected override bool IsSizeable => true;

        /// <summary>The devices to choose from; the list follows its changes.</summary>
        public Fdh1DeviceList Fdh1DeviceList
        {
            get { return this.fdh1DeviceList; }
            set
            {
                // Unsubscribes from the old list first, so a replaced list no longer refills the
                // dialog; assigning the same list again ends with a single subscription.
                if (this.fdh1DeviceList != null)
                {
                    this.fdh1DeviceList.DeviceListChanged -= this.DeviceListChanged;
                }
                this.fdh1DeviceList = value;
                if (value != null)
                {
                    value.DeviceListChanged += this.DeviceListChanged;
                }
                // Refills at once; null leaves the list empty.
                this.FillList();
            }
        }

        /// <summary>The entry chosen, or null.</summary>
        public Fdh1Item SelectedFdh1
        {
            get { return this.listboxDevices.SelectedItem as Fdh1Item; }
        }

        public void Initialize(IInteractionManager interactionManager, IInformationManager informationManager, IResourceManager resourceManager)
        {
            this.Title = resourceManager.GetString("Briririx.Fdh1.Shared.Strings", "SelectFdh1Dialog.Title", "2acf0e99-89e9-4048-a329-a9bf889183c6", "Select FDH-1", "Title of the dialog in which the user selects one of the connected FDH-1 devices");
            this.buttonOk.Text = resourceManager.GetString(
                "PrireLin.CommonStrings",
                "MessageboxButton.Ok",
                "57b8f028-f68d-4fb8-ab3c-9a7672be8efc",
                "OK",
                "Button text used for MessageBox replacement when modal windows messagebox must not/shall not be shown");
            this.buttonCancel.Text = resourceManager.GetString(
                "PrireLin.CommonStrings",
                "MessageboxButton.Cancel",
                "9abb9f3d-2fec-45f7-ab1a-e8fa0c10a7d0",
                "Cancel",
                "Button text used for MessageBox replacement when modal windows messagebox must not/shall not be shown");
        }

        public void Release(ReleaseReason reason)
        {
            // Unsubscribes from the device list, so its event no longer refers to this dialog.
            this.Fdh1DeviceList = null;
        }

        private void DeviceListChanged(object sender, EventArgs e)
        {
            // The event may arrive on another thread; BeginInvoke queues the refill on the
            // control's thread without waiting for it.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(this.FillList));
            }
            else
            {
                this.FillList();
            }
        }

        private void FillList()
        {
            // Taken before Clear, which drops the selection.
            Fdh1DeviceList.Device selected = this.SelectedFdh1 == null ? null : this.SelectedFdh1.Device;
            this.listboxDevices.Items.Clear();
            if (this.fdh1DeviceList == null)
            {
                return;
            }
            foreach (Fdh1DeviceList.Device device in this.fdh1DeviceList.Devices)
            {
                int index = this.listboxDevices.Items.Add(new Fdh1Item(device, this.fdh1DeviceList.GetDeviceNameWithDeviceState(device)));
                // The earlier choice wins over CurrentDevice. Example: the user picked B and the
                // list changes; if B is still there it stays selected, and if B is gone nothing is
                // selected and OK goes off.
                if (device.Equals(selected ?? this.fdh1DeviceList.CurrentDevice))
                {
                    this.listboxDevices.SelectedIndex = index;
                }
            }
        }

        private void ButtonOkClick(object sender, EventArgs e)
        {
            // Nothing happens without a selection.
            if (this.SelectedFdh1 == null)
            {
                return;
            }
            var args = new ValidateFdh1EventArgs(this.SelectedFdh1.Device);
            // The handler is copied before the null check, so it can't become null between the
            // check and the call.
            EventHandler<ValidateFdh1EventArgs> handler = this.ValidateFdh1;
            if (handler != null)
            {
                handler(this, args);
            }
            // The Cancel value left by the handlers decides; without handlers the dialog always
            // accepts.
            if (!args.Cancel)
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void ButtonCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
