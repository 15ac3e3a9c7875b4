using System;
using System.DotNetClassExtensions;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.GUIBase;

namespace Briririx.Adm.Gui.HistoryExport
{
	/// <summary>
	/// The Initialized handler that the constructor attaches (not in the first commit's file).
	/// </summary>
	public partial class HistoryExportGui
	{
		/// <summary>
		/// Called when the GUI framework has connected the GUI: shows the FDH-1 message for a
		/// mobile device (fixed data General.IsMobile, 8193) and starts observing the four segment
		/// tags (client references 0 to 3, the slots of segmentTag); each page's title is the
		/// localized template with its step number and the number of steps.
		/// </summary>
		private void GuiManager_Initialized(object sender, EventArgs e) {
			foreach (PrireLin.Frameworks.GUIBase.StandardControls.Wizard.WizardPage page in exportWizard.Pages) {
				page.StepTitle = String.Format(wizardPagesTitleTemplate, page.Index + 1, exportWizard.Pages.Count);
			}
			BooleanValue isMobile = guiManager.ObservedAttributes.GetValueOrDefault(8193, null) as BooleanValue;
			messageareaHistoryExportOnFdh1.Visible = isMobile != null && isMobile.Value;

			tagObserver = new Observer();
			tagObserver.Update += new ObserverUpdateEventHandler(TagObserver_Update);
			for (int segment = 0; segment < segmentTag.Length; segment++) {
				tagObserver.AddSubscription(segment, new DataPath("Segment[" + segment + "].General.Tag"));
			}
			guiManager.DataAccessManager.AddObserver(tagObserver);
		}
	}
}
