using System;
using System.Collections.Generic;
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
    /// module it opens gets them as its GuiOpenArgs (the ADM DTM's offline GUI); a GUI function
    /// that GUI invokes with an argument is opened by the frame, which the DTM asks to (IFdtActiveX),
    /// in a window of its own with that argument.
    /// </summary>
    public class FunctionParametersTests
    {
        [Fact]
        public void TheGuiOfAFunctionCalledWithParametersIsOpenedWithThem()
        {
            FdtFrame.Frame frame = new FdtFrame.Frame();
            IDtm dtm = frame.CreateDtm("DMEMain.GenericFDTMain");
            Assert.True(frame.AddNode("FdtFrame_1", dtm, null, "DMEMain.GenericFDTMain"));
            List<string> opened = new List<string>();
            HashSet<Form> seen = new HashSet<Form>();
            DateTime end = DateTime.Now.AddSeconds(120);
            EventHandler close = delegate
            {
                // (a second window that never comes fails the test instead of hanging it)
                if (DateTime.Now > end)
                    foreach (Form shown in Application.OpenForms.OfType<Form>().ToArray())
                        shown.Close();
                foreach (Form window in Application.OpenForms.OfType<Form>().Where(f => f.Visible).ToArray())
                {
                    BaseForm gui = window.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<BaseForm>().FirstOrDefault();
                    if (gui == null || !seen.Add(window))
                        continue;
                    opened.Add(window.Text + " " + string.Join(",", gui.GuiManager.GuiOpenArgs));
                    // the first GUI opens the function again, with another argument
                    if (opened.Count == 1)
                    {
                        gui.GuiManager.InteractionManager.InvokeDtmFunction("OfflineGui", "4");
                        continue;
                    }
                    foreach (Form shown in Application.OpenForms.OfType<Form>().ToArray())
                        shown.Close();
                }
            };
            Timer ticks = new Timer { Interval = 100 };
            ticks.Tick += close;
            ticks.Start();
            try
            {
                Assert.True(frame.OpenFunction(dtm, "OfflineGui=2,7"));
            }
            finally
            {
                ticks.Dispose();
                frame.ReleaseAll();
            }
            Assert.Equal(new[] { "OfflineGui 2,7", "OfflineGui 4" }, opened);
        }
    }
}
