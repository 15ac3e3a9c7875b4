/*
 * Binds an online device view to the GUI framework and keeps its captions localized. The
 * constructor wires framework lifecycle events and maps each Related Tasks link to a named DTM
 * function that is run on click. When the framework finishes initializing, an observer subscribes
 * to the tags of four segments (Segment[0] to Segment[3]). Resource-manager initialization
 * localizes all fixed captions and then builds the four segment headers from segmentTag, so those
 * headers depend on both the resource manager and the cached tags.
 */
using System.Diagnostics.CodeAnalysis;

using Briririx.Adm.Controls;

using BrinoLin.Infrastructure.Localization;

using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls.Components;

using System;

using AdvancedTooltip = PrireLin.Components.GUI.NativeControls.AdvancedTooltip;
using AdvancedTabControl = PrireLin.Components.GUI.NativeControls.AdvancedTabControl;
using XPExplorerBar = PrireLin.Components.GUI.NativeControls.XPExplorerBar;
using MessageArea = PrireLin.Components.GUI.NativeControls.MessageArea;

namespace Briririx.Adm.Gui.SlimOnline
{
    /// <summary>
    /// Online view with system and segment diagnostics and device settings
    /// </summary>
	public partial class SlimOnlineGui : BaseForm
	{
        #region Private Fields

        /// <summary>
        /// Fixed segment index; a negative value means none is fixed, and with the initial -1 the
        /// tag observer is enabled in GuiManager_Initialized.
        /// </summary>
        private sbyte fixedSegmentNumber = -1;
        /// <summary>
        /// Cached segment tags indexed 0 to 3, matching the observer subscription ids and the
        /// Segment[n] paths; the entries start null until filled.
        /// </summary>
        private string[] segmentTag = new string[4];

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Constructor of Class SlimOnlineGui
        /// </summary>
        public SlimOnlineGui()
        {
            // The designer-created controls, including guiManager and dtmFunctionController, must
            // exist before the calls below use them.
            InitializeComponent();
            // Registers the General.FixedSegment path with the framework under attribute id 8194.
            guiManager.AddObservedAttribute(8194, new DataPath("General.FixedSegment"));
            guiManager.Initializing += GuiManager_Initializing;
            guiManager.Initialized += GuiManager_Initialized;
            guiManager.Release += GuiManager_Release;
            // Each task item is registered under a function name so that taskitem_Click can run
            // the function from the clicked control alone; a task item added without a
            // registration here has no function to run.
            dtmFunctionController.AddFunctionControl(taskitemDiagnosis, "Diagnostics");
            dtmFunctionController.AddFunctionControl(taskitemMonitoring, "Monitoring");
            dtmFunctionController.AddFunctionControl(taskitemOscilloscope, "Oscilloscope");
            dtmFunctionController.AddFunctionControl(taskitemHistoryExport, "HistoryExport");
            dtmFunctionController.AddFunctionControl(taskitemSnapshotExplorer, "SnapshotExplorerGui");
            dtmFunctionController.AddFunctionControl(taskitemStartCommissioning, "CommissioningGui");
            dtmFunctionController.AddFunctionControl(taskitemAdvancedParameterization, "OnlineGui");
        }

        #endregion Public Constructors

        #region Private Methods

        /// <summary>
        /// Runs after framework initialization, when the data access manager is available to accept
        /// the observer.
        /// </summary>
        private void GuiManager_Initialized(object sender, EventArgs e)
        {
            tagObserver = new Observer();
            tagObserver.Update += TagObserver_Update;
            // The subscription ids 0 to 3 match both the Segment[n] index and the slot in
            // segmentTag.
            tagObserver.AddSubscription(0, new DataPath("Segment[0].General.Tag"));
            tagObserver.AddSubscription(1, new DataPath("Segment[1].General.Tag"));
            tagObserver.AddSubscription(2, new DataPath("Segment[2].General.Tag"));
            tagObserver.AddSubscription(3, new DataPath("Segment[3].General.Tag"));
            // The observer is active only when no segment is fixed, as with the default -1; a
            // value of 0 or more disables it.
            tagObserver.Enabled = fixedSegmentNumber < 0;
            ((IDataManager)guiManager.DataAccessManager).AddObserver(tagObserver);
        }

        private void GuiManager_Release(object sender, EventArgs e)
        {
            // Clears the subscriptions before releasing the observer, reversing the setup done in
            // GuiManager_Initialized.
            tagObserver.Clear();
            tagObserver.Release();
        }

        protected override void OnResourceManagerProviderInitialization(object sender, EventArgs e)
        {
            // The base handler runs first, so resourceManagerProvider.ResourceManager is read only
            // after the base class has prepared the provider.
            base.OnResourceManagerProviderInitialization(sender, e);

            IResourceManager rm = resourceManagerProvider.ResourceManager;

            // Each lookup passes a resource set, a key, an id, the English fallback text and a
            // translator note; the designer text stays in place only until this call replaces it.
            expandoRelatedTasks.Text = rm.GetString("Adm2Controls.Strings", "RelatedTasksExpando.Caption",
                "fcd804bb-20bc-496e-aeda-6cfe56eb1116", "Related Tasks", "Caption of Related Tasks Expando");
            taskitemDiagnosis.Text = rm.GetString("Adm2Controls.Strings", "TaskItemDiagnosis.Text",
                "edbe0708-1d39-4288-942b-c53d55bf7a57", "Diagnostics...",
                "Text used for the direct link in Related Tasks of Online Param");
            taskitemMonitoring.Text = rm.GetString("Adm2Controls.Strings", "TaskItemSegmentMonitoring.Text",
                "53f03b68-509e-4754-9c4f-09d436bde743", "Segment Monitoring...",
                "Text used for the direct link in Related Tasks of Online Param");
            taskitemOscilloscope.Text = rm.GetString("Adm2Controls.Strings", "TaskItemOscilloscope.Text",
                "ab4c8b67-a45c-4650-b1f8-b4afebf1ac12", "Fieldbus Oscilloscope...",
                "Text used for the direct link in Related Tasks of Online Param");
            taskitemHistoryExport.Text = rm.GetString("Adm2Controls.Strings", "TaskItemHistoryExport.Text",
                "003b0d3f-2264-468f-8e83-618cbcc2d2ae", "History Data Export...",
                "Text used for the direct link in Related Tasks of Online Param");
            taskitemSnapshotExplorer.Text = rm.GetString("Adm2Controls.Strings", "TaskItemSnapshotExplorer.Text",
                "7d679a61-d112-4c02-a8a3-536ddf9f54c9", "Snapshot Explorer...",
                "Text used for the direct link in Related Tasks of Online Param");
            taskitemStartCommissioning.Text = rm.GetString("Adm2Controls.Strings", "TaskItemCommissioningWizard.Text",
                "9ed6258b-649b-451b-aa49-236b23bc7286", "Commissioning...",
                "Text used for the direct link in Related Tasks of Online Param");
            taskitemAdvancedParameterization.Text = rm.GetString("Adm2Controls.Strings",
                "TaskItemAdvancedParameterization.Text", "d3588682-1e01-4d6f-97a4-5cfd591f846e",
                "Advanced Parameterization...",
                "Text used for the direct link in Related Tasks of Online Param");

            // One icon is loaded once and the same image is shared by all seven task items below.
            taskitemDiagnosis.Image =
                rm.GetImage("Adm2Controls.Images", "RelatedTasks.Icon", "f7aac454-962a-4261-9e39-a1ec07cd6c74");
            taskitemMonitoring.Image = taskitemDiagnosis.Image;
            taskitemOscilloscope.Image = taskitemDiagnosis.Image;
            taskitemHistoryExport.Image = taskitemDiagnosis.Image;
            taskitemSnapshotExplorer.Image = taskitemDiagnosis.Image;
            taskitemStartCommissioning.Image = taskitemDiagnosis.Image;
            taskitemAdvancedParameterization.Image = taskitemDiagnosis.Image;

            tabpageOverview.Text = rm.GetString("SlimOnlineGui.Strings", "TabpageOverview.Caption",
                "12ee0480-dff5-4119-9564-9d2bb7d1fab4", "Overview",
                "Caption that is shown on Tabcard with diagnostic information");
            tabpageDevice.Text = rm.GetString("SlimOnlineGui.Strings", "TabpageDevice.Caption",
                "e3e6ada4-0046-45ec-93c3-2ada9e89ffb5", "Device",
                "Caption that is shown on Tabcard with device information and settings");
            sectionSystemOverviewSystemDiag.HeaderCaption.Text = rm.GetString("SlimOnlineGui.Strings",
                "SectionOverviewSystemDiag.Caption", "c7654948-ab3c-4085-8911-fd5f9c50319c", "System Diagnostics",
                "Caption used for System Diagnostics section on Overview Tab");
            sectionDeviceOverview.HeaderCaption.Text = rm.GetString("SlimOnlineGui.Strings", "SectionDeviceOverview.Caption", "9e3be5e2-1405-4aa1-bc30-553f81321ad7", "Device Overview", "Caption used for Device Overview section on Device Tab");
            sectionDeviceSettings.HeaderCaption.Text = rm.GetString("SlimOnlineGui.Strings", "SectionDeviceSettings.Caption", "718df82c-436b-4569-8c6a-7843ae98d3ac", "Device Settings", "Caption used for Device Settings section on Device Tab");
            sectionDeviceIdentification.HeaderCaption.Text = rm.GetString("SlimOnlineGui.Strings", "SectionDeviceIdentification.Caption", "8251f662-0755-4f42-bdcb-58838132e640", "Device Identification", "Caption used for Device Identification section on Device Tab");
            // Segment headers are set last because they combine a localized pattern with the
            // cached segment tags.
            UpdateSegmentTags();
        }

        /// <summary>
        /// Handles Click for all seven task items and passes the clicked control so the controller
        /// can find the function registered for it.
        /// </summary>
        private void taskitem_Click(object sender, EventArgs e)
        {
            dtmFunctionController.ExecuteFunction(sender as System.Windows.Forms.Control);
        }

        /// <summary>
        /// Rebuilds the four segment header captions from the localized pattern and the current
        /// segmentTag values, so it can be run again whenever the tags change.
        /// </summary>
        private void UpdateSegmentTags()
        {
            // The guard lets this method be called before the resource manager exists; in that
            // case the headers keep their current text.
            if(resourceManagerProvider != null && resourceManagerProvider.ResourceManager != null)
            {
                IResourceManager rm = resourceManagerProvider.ResourceManager;
                // Captions are numbered from 1 while the tag index is 0-based: the second section
                // receives 2 and segmentTag[1], and with tag "B" the pattern "{1} (Segment {0})
                // Diagnostics" yields "B (Segment 2) Diagnostics". The designer binds this same
                // section to Segment[1].
                sectionSystemOverviewSegment1Diag.HeaderCaption.Text = rm.GetString("SlimOnlineGui.Strings",
                "SectionOverviewSegmentDiag.Caption", "f2ba7b14-4aa6-49b6-8033-53ce429b01a5", "{1} (Segment {0}) Diagnostics",
                "Caption used for Segment 1 Diagnostics section on Overview Tab", 1, segmentTag[0]);
                sectionSystemOverviewSegment2Diag.HeaderCaption.Text = rm.GetString("SlimOnlineGui.Strings",
                "SectionOverviewSegmentDiag.Caption", "d20732f7-74e4-4762-8f21-7a112debb0e5", "{1} (Segment {0}) Diagnostics",
                "Caption used for Segment 2 Diagnostics section on Overview Tab", 2, segmentTag[1]);
                sectionSystemOverviewSegment3Diag.HeaderCaption.Text = rm.GetString("SlimOnlineGui.Strings",
                "SectionOverviewSegmentDiag.Caption", "861e0e38-5387-4d66-877a-759ac31abbae", "{1} (Segment {0}) Diagnostics",
                "Caption used for Segment 3 Diagnostics section on Overview Tab", 3, segmentTag[2]);
                sectionSystemOverviewSegment4Diag.HeaderCaption.Text = rm.GetString("SlimOnlineGui.Strings",
                "SectionOverviewSegmentDiag.Caption", "df846137-4fa9-4641-b827-09e55e91e1e1", "{1} (Segment {0}) Diagnostics",
                "Caption used for Segment 4 Diagnostics section on Overview Tab", 4, segmentTag[3]);
            }
        }
        #endregion Private Methods
    }
}
