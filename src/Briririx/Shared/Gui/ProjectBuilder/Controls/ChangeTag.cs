/*
 * A dialog for editing a tag on a tree node, checking the text against a caller-supplied regex
 * after every edit. The constructor stores the regex, the node and the tooltip text, and builds a
 * tooltip anchored to the text box. OnInitialize sets the localized title and runs a first check.
 * ValidateContent is the one check shared by the TextChanged handler, the OK handler and
 * OnInitialize, and it also shows or hides the tooltip. TextBoxText and ReferingNode expose the
 * edited text and the node passed in.
 */
namespace Briririx.Shared.Gui.ProjectBuilder.Controls
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Text.RegularExpressions;
    using PrireLin.Components.GUI.NativeControls;
    using PrireLin.Frameworks.GUIBase.BaseControls;
    using PrireLin.Components.GUI.NativeControls.AdvancedTooltip;
    using BrinoLin.Infrastructure.Localization;

    /// <summary>
    /// Summary description for ChangeTag.
    /// </summary>
    public class ChangeTag : CustomManagedDialogTemplate
    {
        private AdvancedButton btnOK;
        private AdvancedButton btnCancel;
        private System.Windows.Forms.TextBox winTextBox1;
        private AdvancedLabel label1;
        /// <summary>
        /// Must be non-null, because ValidateContent calls Match on it without a check.
        /// </summary>
        private Regex tagsRegex; 
        private string tooltipText;
        /// <summary>
        /// Kept only to be handed back through ReferingNode; the dialog never reads or changes the
        /// node itself.
        /// </summary>
        private TreeNode node;
        /// <summary>
        /// The same instance goes to every ShowTooltip and HideTooltip call, so a hide always
        /// targets the tooltip that was shown.
        /// </summary>
        private readonly TooltipTemplate tooltipTemplate;
        private Seperator seperatorActionArea;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region Constructor

        /// <summary>
        /// The regex must match the entire text. The tooltip text doubles as the error message
        /// shown by OK.
        /// </summary>
        public ChangeTag(Regex tagsRegex, string tooltipText, TreeNode referingNode)
        {
            InitializeComponent();
            this.node = referingNode;
            // Hooked after InitializeComponent so the text box exists. Each edit revalidates and
            // enables or disables OK.
            winTextBox1.TextChanged += new EventHandler(ChangeTag_TextChanged);
            this.tagsRegex = tagsRegex;
            this.tooltipText = tooltipText;
            this.tooltipTemplate = new TooltipTemplate();
            this.tooltipTemplate.Text = tooltipText;
            this.tooltipTemplate.Position = TooltipPosition.TopRight;
            this.tooltipTemplate.PositioningControl = winTextBox1;
        }


        #endregion
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Properties

        /// <summary>
        /// Setting this raises the text box's TextChanged when the value differs, which revalidates
        /// and updates the OK button.
        /// </summary>
        public string TextBoxText
        {
            get { return winTextBox1.Text; }
            set { winTextBox1.Text = value; }
        } 
        #endregion

        #region Private methods

        #region Windows Form Designer generated code

        /// <summary>
        /// The text box MaxLength of 32 limits typing only; text set through TextBoxText is not
        /// cut, so the regex alone decides validity.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new AdvancedButton();
            this.btnCancel = new AdvancedButton();
            this.winTextBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new AdvancedLabel();
            this.seperatorActionArea = new Seperator();
            this.seperatorActionArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnOK.AutoSize = true;
            this.btnOK.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Width;
            this.btnOK.Location = new System.Drawing.Point(123, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnCancel.AutoSize = true;
            this.btnCancel.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Width;
            this.btnCancel.Location = new System.Drawing.Point(206, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // winTextBox1
            // 
            this.winTextBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.winTextBox1.Location = new System.Drawing.Point(8, 29);
            this.winTextBox1.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.winTextBox1.MaxLength = 32;
            this.winTextBox1.Name = "winTextBox1";
            this.winTextBox1.Size = new System.Drawing.Size(273, 20);
            this.winTextBox1.TabIndex = 1;
            // 
            // label1
            // 
            this.tooltipProxy.SetAdvancedTooltipClientDetected(this.label1, true);
            this.label1.AutoSize = true;
            this.label1.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Width;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Margin = new System.Windows.Forms.Padding(8, 8, 8, 8);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.label1.Size = new System.Drawing.Size(273, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Tag:";
            // 
            // seperatorActionArea
            // 
            this.seperatorActionArea.AutoSize = true;
            this.seperatorActionArea.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Width;
            this.seperatorActionArea.Controls.Add(this.btnCancel);
            this.seperatorActionArea.Controls.Add(this.btnOK);
            this.seperatorActionArea.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.seperatorActionArea.Location = new System.Drawing.Point(0, 104);
            this.seperatorActionArea.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.seperatorActionArea.Name = "seperatorActionArea";
            this.seperatorActionArea.Padding = new System.Windows.Forms.Padding(8, 8, 8, 8);
            this.seperatorActionArea.Size = new System.Drawing.Size(289, 39);
            this.seperatorActionArea.TabIndex = 2;
            this.seperatorActionArea.Text = "seperator1";
            // 
            // ChangeTag
            // 
            this.AcceptButton = this.btnOK;
            this.AutoSize = true;
            this.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Width;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.seperatorActionArea);
            this.Controls.Add(this.winTextBox1);
            this.Controls.Add(this.label1);
            this.Name = "ChangeTag";
            this.Size = new System.Drawing.Size(289, 143);
            this.seperatorActionArea.ResumeLayout(false);
            this.seperatorActionArea.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion

        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.Title = base.ResourceManager.GetString(new LocalizedString(
                "ProjectBuilder.Strings",
                "ChangeTagDialog.Title",
                "79167e67-ad05-4819-999f-471fb8fe15e5",
                "Change Tag",
                "Change Tag Dialog Title"));

            // Validates once on open so OK and the tooltip reflect the initial text.
            ValidateContent();
        }

        #region Event Handler

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Checks again on OK, because Enter triggers AcceptButton even when the button state
            // is stale.
            if (!ValidateContent())
            {
                // The message body is the caller's tooltip text, passed unlocalized.
                this.InteractionManager.ShowFdtMessageBox(
                    new LocalizedString(
                    "ProjectBuilder.Strings",
                    "MessageBox.InvalidTagTitle",
                    "6c3b8cab-37f2-4905-9dc4-9f764380a832",
                    "Invalid characters",
                    "Message invalid characters in tag title"),
                    new UnlocalizedString(this.tooltipText),
                    MessageBoxIcon.Error,
                    MessageBoxButtons.OK,
                    MessageBoxDefaultButton.Button1,
                    null);
                // Returning without setting DialogResult leaves the dialog open so the text can be
                // corrected.
                return;
            }
            // Reached only when the regex matches the whole text.
            DialogResult = DialogResult.OK;
        }

        private void ChangeTag_TextChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = ValidateContent();
        }

        protected override void OnClosed(EventArgs e)
        {
            // When no InteractionManager is set, no tooltip call is made and closing goes straight
            // to the base.
            if (this.InteractionManager != null)
            {
                // The tooltip may still be showing after invalid input, so it is hidden on close.
                this.InteractionManager.HideTooltip(this.tooltipTemplate);
            }
            base.OnClosed(e);
        }

        protected bool ValidateContent()
        {
            // Match returns the first match anywhere in the text, not one anchored at index 0.
            // With the pattern [a-z]+ and the text "1ab", the match is "ab" at index 1, so its
            // length of 2 is not 3 and the text is rejected. The text "ab" gives a match of length
            // 2 and passes.
            Match match = tagsRegex.Match(TextBoxText);
            // A partial match is rejected. The match must cover the whole text from its start, so
            // an empty match on empty text passes.
            bool isValid = match.Success && match.Length == TextBoxText.Length;
            // Without an InteractionManager only the result is computed, and the tooltip is left
            // as it is.
            if (this.InteractionManager != null)
            {
                if (!isValid)
                {
                    this.InteractionManager.ShowTooltip(tooltipTemplate);
                }
                else
                {
                    this.InteractionManager.HideTooltip(tooltipTemplate);
                }
            }
            return isValid;
            
        }   
        #endregion

        public TreeNode ReferingNode
        {
            get { return node; }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

    }
}
