/*
 * Checks that the OEM function's GUI is withheld from the frame's plain user and opens once
 * service mode is toggled on. The frame records error messages and the invoke ids of finished
 * functions. The first Init is expected to fail with a rights message. ToggleServiceMode is then
 * invoked and awaited by its id before a second Init is expected to succeed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.AdmGui
{
    /// <summary>
    /// The ADM's OEM access (024) shows only to the application developer (its FDT root menu entry):
    /// the frame's plain user is refused, the service mode's user gets the GUI on the device
    /// model's OEM port.
    /// </summary>
    public class OemGuiTests
    {
        /// <summary>
        /// Errors collects every message from OnErrorMessage, and Finished collects the invoke id
        /// of each completed function.
        /// </summary>
        private sealed class Frame : IFdtContainer, IDtmEvents
        {
            public readonly List<string> Errors = new List<string>();
            public readonly List<string> Finished = new List<string>();
            public void OnErrorMessage(string systemTag, string errorMessage) { Errors.Add(errorMessage); }
            public void OnUploadFinished(string systemTag, string invokeId, bool success) { }
            public void OnDownloadFinished(string systemTag, string invokeId, bool success) { }
            public void OnInvokedFunctionFinished(string systemTag, string invokeId, bool success) { Finished.Add(invokeId); }
        }

        private const string Oem = "<FDT><FunctionCall functionId=\"OEM\" /></FDT>";

        [Fact]
        public void OemAccessOpensForTheApplicationDeveloperOnly()
        {
            Frame frame = new Frame();
            global::Briririx.Adm.Dtm.Adm dtm = new global::Briririx.Adm.Dtm.Adm();
            Assert.True(dtm.Environment("Tests_OEM", frame));
            Assert.True(dtm.InitNew("DMEMain.GenericFDTMain"));
            try
            {
                // This GUI is disposed right after the refused Init, and the second Init below
                // uses a fresh instance.
                using (global::Briririx.Adm.Dtm.AdmGui gui = new global::Briririx.Adm.Dtm.AdmGui())
                    Assert.False(gui.Init(dtm, Oem));
                // The refusal is reported through the frame's OnErrorMessage and not only through
                // Init's return value.
                Assert.Contains("Function can not be started because of insufficient user rights.", frame.Errors);

                // Invoke id "1" is the id that the loop below waits for in Finished.
                Assert.True(dtm.InvokeFunctionRequest("1", "<FDT><FunctionCall functionId=\"ToggleServiceMode\" /></FDT>"));
                DateTime end = DateTime.Now.AddSeconds(10);
                // Pumps messages for up to 10 s without sleeping. On a timeout it falls through
                // without failing, and the Init below then shows whether service mode took effect.
                while (!frame.Finished.Contains("1") && DateTime.Now < end)
                    Application.DoEvents();
                using (global::Briririx.Adm.Dtm.AdmGui gui = new global::Briririx.Adm.Dtm.AdmGui())
                {
                    Assert.True(gui.Init(dtm, Oem));
                    Assert.Single(gui.Controls.OfType<global::Briririx.Adm.Gui.Oem.OemGui>());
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
