/*
 * Opens the offline GUI of a newly initialized AlvatecPort DTM and waits, pumping messages, until
 * the GUI's private portType field is no longer empty. It then checks that a new port reports only
 * the bare scheme.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.AlvatecPort
{
    /// <summary>The AlvatecPort DTM (087) opens its offline GUI (090) on the device model's (085) OfflineGui port.</summary>
    public class OfflineGuiTests
    {
        /// <summary>
        /// The test needs no frame callbacks, so the container has no members.
        /// </summary>
        private sealed class Frame : IFdtContainer
        {
        }

        [Fact]
        public void TheFrameOpensTheOfflineGuiAndItReadsThePortAddress()
        {
            global::Briririx.AlvatecPort.Dtm.AlvatecPort dtm = new global::Briririx.AlvatecPort.Dtm.AlvatecPort();
            Assert.True(dtm.Environment("Tests_3", new Frame()));
            Assert.True(dtm.InitNew("ALVATECPortMain.GenericFDTMain"));
            try
            {
                using (global::Briririx.AlvatecPort.Dtm.AlvatecPortGui gui = new global::Briririx.AlvatecPort.Dtm.AlvatecPortGui())
                {
                    Assert.True(gui.Init(dtm, "<FDT><FunctionCall functionId=\"OfflineGui\" /></FDT>"));
                    object offline = gui.Controls.OfType<global::Briririx.AlvatecPort.Gui.Offline.OfflineGui>().Single();
                    // portType is private, so reflection reads it on each poll.
                    FieldInfo portType = offline.GetType().GetField("portType", BindingFlags.NonPublic | BindingFlags.Instance);
                    DateTime end = DateTime.Now.AddSeconds(20);
                    // the observer hands the device model's AddressInformation.ComPort to the GUI
                    while ((string)portType.GetValue(offline) == string.Empty)
                    {
                        // Fails the test after 20 seconds of polling.
                        Assert.True(DateTime.Now < end, "the port address never reaches the offline GUI");
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                    // a new port has no COM port yet: its address is the bare scheme
                    Assert.Equal("fdsh://", portType.GetValue(offline));
                    // The GUI must agree to release before the using block disposes it.
                    Assert.True(gui.PrepareToRelease());
                }
            }
            finally
            {
                Assert.True(dtm.ReleaseDtm());
            }
        }
    }
}
