/*
 * A modal dialog that shows a database tree and lets the user pick one item as a target. The
 * caller configures the tree through SetDatabaseRoot and the visibility properties, may set
 * AdviceText and ValidateSelection, calls Initialize to localize texts and initialize the tree,
 * and after OK reads SelectedItem. Each tree selection and each assignment of ValidateSelection
 * reruns ValidateOk, which enables OK from the delegate or, without one, from whether a node is
 * selected. Release is passed on to the tree.
 */
using System;
using System.Windows.Forms;
using Briririx.Fdh1.Shared.Database;
using Briririx.Fdh1.Shared.Interfaces;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Components.GUI.ShellControls.ModalDialogFramework;
using PrireLin.Frameworks.GUIBase;

namespace Briririx.Fdh1.Shared.Controls
{
    public partial class SelectTargetDialog : CustomDialogTemplate, IManagedComponent, IManageableControl
    {
        #region Types

        /// <summary>
        /// Receives the selected item, or null when no node is selected; returning false disables
        /// OK.
        /// </summary>
        public delegate bool ValidateDelegate(Fdh1DataBaseItem selectedItem);

        #endregion


        #region Instance fields

        /// <summary>
        /// Empty until Initialize loads the localized default advice text.
        /// </summary>
        private string _defaultUserAdviceText = string.Empty;
        private ValidateDelegate _validateSelection;
        /// <summary>
        /// True once the caller has set a non-empty AdviceText, so Initialize does not overwrite
        /// it; this lets AdviceText be set before or after Initialize.
        /// </summary>
        private bool _useUserAdviceText;

        #endregion


        #region Construction

        public SelectTargetDialog()
        {
            InitializeComponent();
        }

        #endregion


        #region Overrides

        protected override bool IsSizeable => true;

        #endregion


        #region Properties

        public Fdh1DataBaseItem SelectedItem
        {
            get
            {
                // Assumes every node's Tag holds a Fdh1DataBaseItem or null, since the cast would
                // fail for any other type.
                return segmentSelectionTree.SelectedNode == null ? null : (Fdh1DataBaseItem)segmentSelectionTree.SelectedNode.Tag;
            }
        }

        public ValidateDelegate ValidateSelection
        {
            get => _validateSelection;
            set
            {
                _validateSelection = value;
                // Reevaluated at once so OK reflects the new rule for the current selection;
                // assigning null restores the default rule.
                ValidateOk();
            }
        }

        public Fdh1Treeview.TreeElements VisibleTreeElements
        {
            get => segmentSelectionTree.VisibleTreeElements;
            set => segmentSelectionTree.VisibleTreeElements = value;
        }

        public bool ShowUnspecificSegment
        {
            get => segmentSelectionTree.ShowUnspecificSegment;
            set => segmentSelectionTree.ShowUnspecificSegment = value;
        }

        public bool ShowCustomizedSegment
        {
            get => segmentSelectionTree.ShowCustomizedSegment;
            set => segmentSelectionTree.ShowCustomizedSegment = value;
        }

        #endregion

        #region Interface implementations

        public void SetDatabaseRoot(Fdh1Root databaseRoot, IDocumentManager documentManager) => segmentSelectionTree.SetDatabaseRoot(databaseRoot, documentManager);

        /// <summary>
        /// Example: setting "Pick a folder" shows it and survives a later Initialize, while setting
        /// null or an empty string afterwards shows the default text again.
        /// </summary>
        public string AdviceText
        {
            get => labelAdvice.Text;
            set
            {
                _useUserAdviceText = !string.IsNullOrEmpty(value);
                labelAdvice.Text = (_useUserAdviceText ? value : _defaultUserAdviceText);
            }
        }

        #endregion

        #region Private routines

        private void BtnOkClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void SegmentSelectionTreeNodeAfterSelect(object sender, TreeViewEventArgs e)
        {
            ValidateOk();
        }

        /// <summary>
        /// The delegate is also called with a null SelectedItem, so it must handle null.
        /// </summary>
        private void ValidateOk()
        {
            if (_validateSelection != null)
            {
                btnOk.Enabled = _validateSelection(SelectedItem);
            }
            else
            {
                btnOk.Enabled = (SelectedItem != null);
            }
        }
        #endregion

        #region Implementation of IManagedComponent

        public void Initialize(IInteractionManager interactionManager, IInformationManager informationManager, IResourceManager resourceManager)
        {
            // The tree is initialized first so it gets the same managers as the dialog.
            segmentSelectionTree.Initialize(interactionManager, informationManager, resourceManager);

            Title = resourceManager.GetString(
                "Briririx.Fdh1.Shared.Strings",
                "SelectTargetDialog.Title",
                "fcbd79ba-1c84-494a-bf4b-64626b3be250",
                "Select target item",
                "Title of the SelectTargetDialog"
            );

            _defaultUserAdviceText = resourceManager.GetString(
                "Briririx.Fdh1.Shared.Strings",
                "SelectTargetDialog.SelectTarget",
                "885d6d35-d11a-4d99-bee4-bebb6c1ea419",
                "Select target item:",
                "Default text of the label in the SelectTargetDialog which advice the user what to do. may be overridden by a more detailed text.");

            // Keeps a non-empty advice text that the caller set before Initialize.
            if (!_useUserAdviceText)
            {
                labelAdvice.Text = _defaultUserAdviceText;
            }
            btnOk.Text = resourceManager.GetString("Resources.PrireLin.CommonStrings", "MessageboxButton.Ok", "f7720105-7808-4ceb-80c4-47fa1c2fe5cf", "OK", ".");
            btnCancel.Text = resourceManager.GetString("Resources.PrireLin.CommonStrings", "SessionAction.Cancel", "f581933d-c639-4562-a387-21661ca864d7", "Cancel", ".");
        }

        /// <summary>
        /// Lets the tree give back whatever its own Initialize took.
        /// </summary>
        public void Release(ReleaseReason reason) => segmentSelectionTree.Release(reason);

        #endregion
    }
}
