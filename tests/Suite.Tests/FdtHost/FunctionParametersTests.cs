using System;
using System.Linq;
using System.Windows.Forms;
using Jigfdt.Fdt100;
using PrireLin.Frameworks.GUIBase.BaseControls;
using Xunit;

namespace Suite.Tests.FdtHost
{
    /// <summary>
    /// A function the frame stand-in calls with parameters ("OfflineGui=2,7": FunctionParameter
    /// elements of the FDT function call) reaches the function manager with them, and the GUI
    /// module it opens gets them as its GuiOpenArgs (the ADM DTM's offline GUI).
    /// </summary>
    public class FunctionParametersTests
    {
        [Fact]
        public void TheGuiOfAFunctionCalledWithParametersIsOpenedWithThem()
        {
            FdtFrame.Frame frame = new FdtFrame.Frame();
            IDtm dtm = frame.CreateDtm("DMEMain.GenericFDTMain");
            Assert.True(frame.AddNode("FdtFrame_1", dtm, null, "DMEMain.GenericFDTMain"));
            string[] openArgs = null;
            EventHandler close = delegate
            {
                foreach (Form window in Application.OpenForms.OfType<Form>().Where(f => f.Visible).ToArray())
                {
                    BaseForm gui = window.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<BaseForm>().FirstOrDefault();
                    if (gui != null)
                        openArgs = gui.GuiManager.GuiOpenArgs;
                    window.Close();
                }
            };
            Application.Idle += close;
            try
            {
                Assert.True(frame.OpenFunction(dtm, "OfflineGui=2,7"));
            }
            finally
            {
                Application.Idle -= close;
                frame.ReleaseAll();
            }
            Assert.Equal(new[] { "2", "7" }, openArgs);
        }
    }
}
