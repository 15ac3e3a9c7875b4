/*
 * Shows one fixed, localized message (a title, a text and an icon) in a message area docked at the
 * top of a read-only parameter control, with its caption label hidden. The constructor only builds
 * the empty message area through InitializeComponent. The message itself is added when the
 * framework calls OnInitialize. GetEditControl hands the message area to the base class as its
 * edit control. Because nothing can be edited, ValidateContent always reports the content as
 * valid.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.ZenraFen.Controls
{
    /// <summary>
    /// Control for normal not actual status.
    /// </summary>
    public class NormalNotActualControl : ParameterControlBase
    {
        #region Private Fields
        /// <summary>
        /// Holds the single message. It is created in InitializeComponent, filled in OnInitialize
        /// and returned by GetEditControl.
        /// </summary>
        private PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea messageArea;
        
        // Required designer variable.
        private System.ComponentModel.Container components = null;
        #endregion

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        public NormalNotActualControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposable.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Components are disposed only on an explicit Dispose, not when the finalizer calls
            // this with false.
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.messageArea = new PrireLin.Components.GUI.NativeControls.MessageArea.MessageArea();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tooltipProxy
            // 
            this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.messageArea, true);
            // 
            // messageArea
            // 
            this.messageArea.AutoSize = true;
            this.messageArea.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.VerticalAutoSize;
            this.messageArea.Dock = System.Windows.Forms.DockStyle.Top;
            this.messageArea.Location = new System.Drawing.Point(182, 0);
            this.messageArea.Name = "messageArea";
            this.messageArea.Size = new System.Drawing.Size(506, 0);
            this.messageArea.TabIndex = 0;
            // 
            // NormalNotActualControl
            // 
            this.Controls.Add(this.messageArea);
            this.Name = "NormalNotActualControl";
            this.Size = new System.Drawing.Size(688, 112);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Overrides
        /// <summary>
        /// OnInitialize
        /// </summary>
        protected override void OnInitialize()
        {
            // Base initialization runs before the message is built from the resource manager.
            base.OnInitialize();

            // messages
            IResourceManager resources = this.resourceManager;
            // The title and text come from the same string table under separate keys, while the
            // icon is taken from a different resource set.
            String titel = resources.GetString("Briririx.ZenraFen.Controls.Strings", "Message.NormalNotActualMode.Label", "35329c9a-3daa-44ad-b41b-730082f30778", "Check Block mode:", "Message label which is shown when Normal Not Actual mode");
            String text = resources.GetString("Briririx.ZenraFen.Controls.Strings", "Message.NormalNotActualMode.Text", "4d2f356a-2595-45b8-b906-7af65e282e4f", "The Normal Block mode is different to Actual Block mode.", "Message text which is shown when Normal Not Actual mode");
            Image icon = resources.GetImage("DataTypes.Namur.Icons", "DeviceStatus.UnderTest", "cbbe09b0-51bd-4008-b564-6894b5f6820a");

            // add message
            this.messageArea.Messages.Add(new PrireLin.Components.GUI.NativeControls.MessageArea.MessageTemplate(titel, text, icon));
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// This controls should never show captions.
        /// </summary>
        protected override CaptionLabelOptions DefaultLabelSettings
        {
            get
            {                
                // Starts from the base options and changes only Visible, so every other caption
                // setting is kept from the base class.
                CaptionLabelOptions options = base.DefaultLabelSettings;
                options.Visible = false;
                return options;
            }
        }

        /// <summary>
        /// Not used, because we use no adapter.
        /// </summary>
        protected override ControlVisibility DefaultParameterStateVisibility
        {
            get
            {
                // This is a fixed read-only state, because no adapter supplies a parameter state
                // to derive it from.
                return ControlVisibility.EnabledReadOnly;
            }
        }

        /// <summary>
        /// Gets the control type
        /// </summary>
        /// <returns>ParameterControlType.Standard</returns>
        protected override ParameterControlType GetEditControlType()
        {
            return ParameterControlType.Standard;
        }

        /// <summary>
        /// Override edit control type
        /// </summary>
        /// <returns>the message area</returns>
        protected override Control GetEditControl()
        {
            // Hands the message area to the base class as the control it treats as the editor, in
            // place of an input field.
            return this.messageArea;
        }

        /// <summary>
        /// ValidateContent. Is not used.
        /// </summary>
        /// <param name="isValid"></param>
        /// <param name="isDataTypeCompliant"></param>
        protected override void ValidateContent(out bool isValid , out bool isDataTypeCompliant )
        {
            // Both flags are always true, since the control holds no user input that could fail
            // validation.
            isValid = true;
            isDataTypeCompliant = true;
        }
        #endregion
    }
}
