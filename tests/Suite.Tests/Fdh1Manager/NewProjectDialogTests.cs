/*
 * Opens the fieldbus type dialog modally over a host form that supplies a resource manager, and
 * picks FOUNDATION fieldbus in it as a user would. The pick is a click on the dialog's private
 * button, made from an Application.Idle handler once the dialog is visible, because
 * ShowCustomDialog does not return until the dialog closes. After it returns, the test checks
 * three things: the dialog took the host's resource manager, it closed with OK, and it reports FF.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using Briririx.Adm.Controls;
using Briririx.DataTypes;
using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;
using Xunit;

namespace Suite.Tests.Fdh1Manager
{
    public class NewProjectDialogTests
    {
        /// <summary>The host form as the FDH-1 Manager's is to its dialogs: the owner that provides the resource manager.</summary>
        private sealed class HostForm : Form, IResourceManagerProvider
        {
            public HostForm(IResourceManager resourceManager)
            {
                ResourceManager = resourceManager;
            }

            public IResourceManager ResourceManager { get; }

            /// <summary>
            /// Always reports itself initialized, and the Initialize event keeps no handlers, so
            /// subscribing to it has no effect.
            /// </summary>
            public bool Initialized => true;

            public event EventHandler Initialize { add { } remove { } }
        }

        [Fact]
        public void TheFieldbusTypeOfANewProjectIsChosenInTheDialogShownOverTheHostForm()
        {
            // The device type is registered before the lookup on the next line, which uses the
            // same name and version.
            CodiaResourceManager.RegisterDeviceType("Suite.Tests.Fdh1", "1");
            IResourceManager resources = CodiaResourceManager.GetResourceManager("Suite.Tests.Fdh1", "1");
            using (HostForm form = new HostForm(resources))
            {
                form.Show();
                // as the host form asks for it when a new project has no fieldbus type yet
                FieldbusTypeDialog dialog = new FieldbusTypeDialog();
                // The delegate is declared null first so that its own body can refer to it and
                // unsubscribe itself.
                EventHandler choose = null;
                choose = delegate
                {
                    // Idle also fires before the dialog has appeared, so the handler waits until
                    // the dialog is visible, then unsubscribes so that it clicks only once.
                    if (dialog.Visible)
                    {
                        Application.Idle -= choose;
                        ((Button)typeof(FieldbusTypeDialog).GetField("buttonFoundationFieldbus", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
                    }
                };
                Application.Idle += choose;
                try
                {
                    // Blocks in the dialog's modal message loop; that loop raises
                    // Application.Idle, which is what runs the click.
                    new ModalDialogManager(form, true).ShowCustomDialog(dialog);
                }
                finally
                {
                    // Removes the handler even if the dialog never became visible or showing it
                    // threw, so it does not stay attached to the application-wide Idle event.
                    Application.Idle -= choose;
                }

                Assert.Same(resources, dialog.ResourceManager);
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(FieldbusTypeEnum.FF, dialog.SelectedFieldbusType);
            }
        }
    }
}
