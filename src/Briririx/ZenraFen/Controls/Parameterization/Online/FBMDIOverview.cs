/*
 * Builds an overview view made of a process-parameters section with eight OUT_D labels and an
 * information section holding a flags-based error description. The constructor sets the flags
 * display to put each reported bit on its own line. OnInitialize later fills the section captions
 * and parameter labels from the shared strings resource. Disposal releases the designer components
 * container before passing control to the base class.
 */
using System;
using System.Text;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Components.GUI.NativeControls;

namespace Briririx.ZenraFen.Controls.Parameterization.Online
{
    /// <summary>
    /// FBMDI Control
    /// </summary>
    public partial class FBMDIOverview : ManagedControlContainerBase
    {
        /// <summary>
        /// Constructor. InitializeComponent method is called and the bit enumeration separator is set here.
        /// </summary>
        public FBMDIOverview()
        {
            InitializeComponent();
            // Runs after InitializeComponent so it acts on the control set up there; a newline
            // separator puts each enumerated bit on its own line instead of one continuous string.
            flagsBlockErrDesc1.BitEnumerationSeparator = Environment.NewLine;
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Determines whether to release managed and/or unmanaged resources.</param>
        protected override void Dispose(Boolean disposing)
        {
            // The components container is released only when disposing is true, while the base
            // class is disposed in either case.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Assign localized strings to the controls in this view.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The resource manager is read once and reused for every lookup below.
            var rm = ResourceManager;

            // sections:
            this.sectionParameters.HeaderCaption.Text = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Section.ProcessParameters", "e1354867-27ad-4ec8-8225-ad30c7dbc6bc", "Process Parameters", "Label FBMDI Section Process Parameters");
            // Every lookup passes a resource name, a key, a GUID-style id, an English text and a
            // description label.
            this.sectionInfo.HeaderCaption.Text = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Section.Information", "eb670833-ab4b-4bf1-b55a-ff39d72ae449", "Information", "Label FBMDI Section Information");

            // parameters:
            this.parameterOutD1.LabelSettings.FixedText = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Parameters.OUT_Dx", "d41f5c66-b3c0-492d-be67-e85b9ad555c5", "OUT_D{0}", "Label FBMDI Parameter OUT_D1", 1);
            // All eight OUT_D labels share the key Parameters.OUT_Dx and the text OUT_D{0}; only
            // the id and the trailing number, running 1 to 8, change from one line to the next.
            this.parameterOutD2.LabelSettings.FixedText = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Parameters.OUT_Dx", "92cfaf64-46c9-49ab-a8f6-3fd31aea6d86", "OUT_D{0}", "Label FBMDI Parameter OUT_D2", 2);
            this.parameterOutD3.LabelSettings.FixedText = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Parameters.OUT_Dx", "ec522b22-ccd3-4323-864c-a6fa5df5072a", "OUT_D{0}", "Label FBMDI Parameter OUT_D3", 3);
            this.parameterOutD4.LabelSettings.FixedText = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Parameters.OUT_Dx", "de1d9f0a-9172-493f-ac8f-81c4d10a82cc", "OUT_D{0}", "Label FBMDI Parameter OUT_D4", 4);
            this.parameterOutD5.LabelSettings.FixedText = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Parameters.OUT_Dx", "fc4d9b55-e9a9-443d-b660-b0bef5eecc07", "OUT_D{0}", "Label FBMDI Parameter OUT_D5", 5);
            this.parameterOutD6.LabelSettings.FixedText = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Parameters.OUT_Dx", "2dbe5765-27dd-49ed-a9bd-85e637d1bf7b", "OUT_D{0}", "Label FBMDI Parameter OUT_D6", 6);
            this.parameterOutD7.LabelSettings.FixedText = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Parameters.OUT_Dx", "ae2892bd-27e8-47ae-b51f-44336f9ae88f", "OUT_D{0}", "Label FBMDI Parameter OUT_D7", 7);
            this.parameterOutD8.LabelSettings.FixedText = rm.GetString("Briririx.ZenraFen.Controls.Strings", "Parameters.OUT_Dx", "baf7b406-89db-4459-b6bd-4910d9ff627a", "OUT_D{0}", "Label FBMDI Parameter OUT_D8", 8);
        }
    }
}
