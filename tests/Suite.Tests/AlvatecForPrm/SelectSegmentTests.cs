/*
 * Drives the Select Segment dialog without a user. Three device lines become a project tree, and
 * only the first segment is made active. The DTM is initialised so its resources are registered
 * under the tag the dialog's resource manager is fetched by. An Application.Idle handler runs once
 * the dialog is visible: it counts the checked leaf nodes, unchecks the first segment, checks the
 * third and clicks OK through the private btnOk button. The test then checks which segments are
 * active and how they are tagged.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrinoLin.Infrastructure.Localization;
using Briririx.AlvatecForPrm.ProjectBuilder.Data;
using Briririx.AlvatecForPrm.ProjectBuilder.Devices;
using Briririx.AlvatecForPrm.ProjectBuilder.Parser;
using Briririx.Shared.Gui.ProjectBuilder.Data;
using Briririx.Shared.Gui.ProjectBuilder.Devices;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Frameworks.GUIBase.BaseControls;
using Jigfdt.Fdt100;
using Xunit;

namespace Suite.Tests.AlvatecForPrm
{
    using ALVATEC = global::Briririx.Shared.Gui.ProjectBuilder.Data.ALVATEC;

    /// <summary>
    /// Select FF-H1 segments: the dialog shows the project's segments by their control system
    /// devices, checked as they are used; OK makes the checked ones active (named by their device
    /// path) and the others unused.
    /// </summary>
    public class SelectSegmentTests
    {
        private sealed class Frame : IFdtContainer
        {
        }

        [Fact]
        public void TheSegmentsCheckedInTheDialogAreUsedAndTheOthersNot()
        {
            string file = Path.GetTempFileName();
            // The three lines share one station; the first two sit on one ADM and the third on
            // another.
            File.WriteAllText(file, "FCS,PRJ1,0102,10234,1,IOM=ALF111\nFCS,PRJ1,0102,10234,2,IOM=ALF111\nFCS,PRJ1,0102,10631,3,IOM=ALF111\n");
            bool unsupported, multipleProjects;
            DevicePathParser parser = new DevicePathParser(file);
            parser.ReadDevicePathFromFile(out unsupported, out multipleProjects);
            File.Delete(file);
            ALVATEC alvatec = new AlvatecPrm("ALV1", (data, segment) => Device.GetWelbetorDevice(data) as IDevice);
            foreach (Device device in parser.GetDevices())
                device.AddToALVATECSystem(ref alvatec);
            // These are the three segments holding devices, in line order.
            Segment[] segments = alvatec.GetSegments(false).Where(s => s.Device != null).ToArray();
            // One segment is active before the dialog opens, so exactly one leaf should start out
            // checked.
            segments[0].Active = true;

            // the resources as the DTM registers them (its device tree icons)
            global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm dtm = new global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm();
            Assert.True(dtm.Environment("SelectSegmentTests_1", new Frame()));
            // Environment and InitNew register the DTM's resources under SelectSegmentTests_1, the
            // same tag used to fetch the resource manager below.
            Assert.True(dtm.InitNew("ZalraTix.AlvatecForPrm"));
            using (Form form = new Form())
            {
                form.Show();
                InteractionManager interaction = new InteractionManager(form);
                // The GuiManager becomes the interaction's control manager, and the dialog shown
                // through it takes its resources from here.
                interaction.ControlManager = new GuiManager(form, interaction) { ResourceManager = CodiaResourceManager.GetResourceManager(typeof(global::Briririx.AlvatecForPrm.Dtm.AlvatecForPrm).FullName, "SelectSegmentTests_1") };
                SelectSegment dialog = new SelectSegment(alvatec);
                // Stays at -1 if the Idle handler never runs, which fails the check for 1.
                int checkedOnOpen = -1;
                EventHandler choose = null;
                // Idle also fires before the dialog is visible, so the handler returns until it
                // is; then it unsubscribes so it acts only once.
                choose = delegate
                {
                    if (!dialog.Visible)
                        return;
                    Application.Idle -= choose;
                    TreeNode[] devices = Leaves(dialog.TreeView.Nodes).ToArray();
                    checkedOnOpen = devices.Count(n => n.Checked);
                    // the user takes the first segment out and the third in
                    devices.Single(n => n.Tag == segments[0]).Checked = false;
                    devices.Single(n => n.Tag == segments[2]).Checked = true;
                    ((AdvancedButton)typeof(SelectSegment).GetField("btnOk", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
                };
                // Subscribed before showing, since ShowCustomDialog returns only once the dialog
                // closes.
                Application.Idle += choose;
                try
                {
                    interaction.ShowCustomDialog(dialog, null);
                }
                finally
                {
                    // Unsubscribes again in case the handler never ran, so no later Idle event
                    // reaches this dialog.
                    Application.Idle -= choose;
                }

                Assert.Equal(1, checkedOnOpen);
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                // OK applied the check states: the first segment becomes inactive and takes an
                // Unused_ tag, and the third is active under its device path tag.
                Assert.Equal(new[] { false, false, true }, segments.Select(s => s.Active));
                Assert.Equal("Z_0102-10631-3", segments[2].TagName);
                Assert.StartsWith("Unused_", segments[0].TagName);
            }
            Assert.True(dtm.ReleaseDtm());
        }

        /// <summary>
        /// Depth-first walk of the tree that yields only nodes without children; a parent node is
        /// never yielded itself, only the leaves below it, in tree order.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<TreeNode> Leaves(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Nodes.Count == 0)
                    yield return node;
                foreach (TreeNode leaf in Leaves(node.Nodes))
                    yield return leaf;
            }
        }
    }
}
