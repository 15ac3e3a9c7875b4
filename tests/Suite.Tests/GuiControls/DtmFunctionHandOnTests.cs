/*
 * Checks that functions a DTM exposes reach the GUI modules it opens, through
 * DtmFunctionController instances. The first test creates and initializes a real ZenraFenComm DTM
 * with a no-op frame and opens its offline GUI from an FDT function-call document. A controller
 * tied to that GUI's managers runs the toggle-service-mode function, and the test then polls the
 * message loop until the GUI reports service capabilities. The second test builds a GUI module
 * whose controller is marked as managed by the framework, and checks that its button is enabled
 * only after the GUI manager receives a matching DTM function descriptor.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Briririx.ZenraFenComm.Dtm;
using Briririx.ZenraFenComm.Gui.OfflineGui;
using BrinoLin.Infrastructure.Localization;
using Jigfdt.Fdt100;
using PrireLin.DataTypes;
using PrireLin.Frameworks.FunctionManager;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Components;
using Xunit;

namespace Suite.Tests.GuiControls
{
    /// <summary>
    /// The DTM's functions reach the GUI modules the host opens: a function control of the GUI is
    /// enabled while the DTM has its function, and running it goes to the DTM's function manager.
    /// </summary>
    [Collection("PfdcpUdp")]
    public class DtmFunctionHandOnTests
    {
        /// <summary>
        /// A frame whose event callbacks all ignore their arguments, so the DTM can report errors
        /// and finished calls without side effects.
        /// </summary>
        private sealed class Frame : IFdtContainer, IDtmEvents
        {
            public void OnErrorMessage(string systemTag, string errorMessage) { }
            public void OnUploadFinished(string systemTag, string invokeId, bool success) { }
            public void OnDownloadFinished(string systemTag, string invokeId, bool success) { }
            public void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success) { }
        }

        /// <summary>A GUI module whose designer code marks its function controller as managed.</summary>
        private sealed class FunctionGui : BaseForm
        {
            /// <summary>
            /// The controller is created on this container, as designer code would create a
            /// component.
            /// </summary>
            private IContainer components = new Container();
            public readonly Button Button = new Button();

            public FunctionGui()
            {
                DtmFunctionController controller = new DtmFunctionController(components);
                // Marks the controller as managed, so the GUI manager updates its function
                // controls when DTM functions change, without the test calling Initialize on it.
                guiManager.SetManagedByGuiFramework(controller, true);
                controller.AddFunctionControl(Button, "Diagnostics");
            }
        }

        [Fact]
        public void AFunctionControlOfTheOpenedGuiIsEnabledByTheDtmsFunctionAndRunsItThroughTheFunctionManager()
        {
            // The function-call document that asks the DTM GUI to show its offline view.
            const string offlineGui = "<FDT><FunctionCall functionId=\"OfflineGui\" /></FDT>";
            global::Briririx.ZenraFenComm.Dtm.ZenraFenComm dtm = new global::Briririx.ZenraFenComm.Dtm.ZenraFenComm();
            // The DTM needs its environment (system tag and frame) before InitNew.
            Assert.True(dtm.Environment("Tests_1", new Frame()));
            Assert.True(dtm.InitNew("DTM_ZENRAFEN_COMM.DTMMain"));
            // The finally block releases the DTM even when an assertion inside fails.
            try
            {
                using (ZenraFenCommGui gui = new ZenraFenCommGui())
                using (DtmFunctionController controller = new DtmFunctionController())
                using (Button serviceMode = new Button())
                {
                    Assert.True(gui.Init(dtm, offlineGui));
                    // Init must have added exactly one OfflineGui as a child control; Single()
                    // throws otherwise.
                    OfflineGui shown = gui.Controls.OfType<OfflineGui>().Single();
                    controller.Initialize(shown.GuiManager.InteractionManager, shown.GuiManager, shown.GuiManager.ResourceManager);
                    controller.AddFunctionControl(serviceMode, PrireLinFunctionDescriptor.ToggleServiceModeFunctionName);
                    // Enabled at once, because the DTM already offers the service-mode function
                    // when the control is added.
                    Assert.True(serviceMode.Enabled);

                    controller.ExecuteFunction(serviceMode);
                    // The switch to service mode is awaited by polling: the message loop is pumped
                    // every 20 ms, and the test fails if it has not happened within 20 seconds.
                    DateTime end = DateTime.Now.AddSeconds(20);
                    while (shown.GuiManager.UserCapabilities != EUserCapabilities.Service)
                    {
                        Assert.True(DateTime.Now < end, "the service mode is not switched on");
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                    // Called before the using block disposes the GUI.
                    Assert.True(gui.PrepareToRelease());
                }
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }

        [Fact]
        public void AManagedFunctionControllerOfTheGuiFollowsTheDtmFunction()
        {
            using (FunctionGui gui = new FunctionGui())
            {
                // Registering the device type makes a resource manager available for it under the
                // same name and version.
                CodiaResourceManager.RegisterDeviceType("Suite.Tests.GuiControls", "1");
                gui.Initialize(CodiaResourceManager.GetResourceManager("Suite.Tests.GuiControls", "1"), null, null);
                // a function the DTM does not have disables its control
                Assert.False(gui.Button.Enabled);

                // Its name "Diagnostics" equals the name the button was registered with, and that
                // match is what enables the button.
                FunctionDescriptor diagnostics = new FunctionDescriptor("Diagnostics", LocalizedString.Empty, LocalizedString.Empty, 1,
                    FunctionDescriptor.EApplicationId.None, true, false);
                gui.GuiManager.SetDtmFunction(diagnostics);
                Assert.True(gui.Button.Enabled);
            }
        }
    }
}
