/*
 * A container lays out a segment diagnosis section, system measurements and segment measurements,
 * and binds them to data paths rooted at itself. Most of its public members pass straight through
 * to the embedded segment measurements or to the diagnosis grid. Each ValueChanged of the
 * diagnosis grid decides whether both measurement controls are shown and reports that choice
 * through the Visibility event. The section caption is filled from resources during OnInitialize.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Xceed.Grid;

using Briririx.Adm.Controls.Monitoring;
using Briririx.DataTypes.ZenraFen;
using CoDIA;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;
using PrireLin;
using PrireLin.Components.GUI.NativeControls.MessageArea;
using PrireLin.DataTypes;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.Design;
using PrireLin.Frameworks.GUIBase.StandardControls;
using PrireLin.Infrastructure.Helper;




namespace Briririx.ZenraFen.Controls.Measurement
{
   /// <summary>
   /// Stacks segment quality, system measurements and segment measurements top to bottom and ties
   /// the visibility of the last two to the diagnosis result.
   /// </summary>
   [Designer(typeof(ScrollableControlDataPathProviderDesigner))]
   public class SystemSegmentMeasurements
      : ManagedControlContainerBase
   {
      /// <summary>
      /// Several public members delegate to this control, so the constructor must run
      /// InitializeComponent before any of them is used.
      /// </summary>
      private Briririx.Adm.Controls.Monitoring.SegmentMeasurements segmentMeasurements;
      private PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection sectionSegmentDiagnosis;
      /// <summary>
      /// Its OverallStatus drives the visibility rule, and its "EXPERT_SYSTEM" path resolves
      /// against the enclosing section rather than against this container.
      /// </summary>
      private DgwSegmentDiagnosisArea dgwSegmentDiagnosis;
      private Briririx.Adm.Controls.Monitoring.SystemMeasurements systemMeasurements;
      private System.ComponentModel.Container components = null;

      #region Events

		/// <summary>
		/// Forwards subscriptions to the embedded segment measurements, so the handler is attached
		/// to that control, not to this container.
		/// </summary>
		public event System.EventHandler DetailViewDataPathChanged
		{
			add { this.segmentMeasurements.DetailViewDataPathChanged += value; }
			remove { this.segmentMeasurements.DetailViewDataPathChanged -= value; }
		}

		/// <summary>
		/// Raised when the segment measurements control moves, which is when GridTopOffset changes.
		/// </summary>
		public event System.EventHandler GridTopOffsetChanged
		{
			add { this.segmentMeasurements.LocationChanged += value; }
			remove { this.segmentMeasurements.LocationChanged -= value; }
		}

      #endregion
      #region Properties
      /// <summary>
      /// Offset of the segment grid measured from this container's top, e.g. control at Top 263
      /// with an inner offset of 20 gives 283.
      /// </summary>
      public int GridTopOffset
      {
         get
         {
            return this.segmentMeasurements.Top + this.segmentMeasurements.GridTopOffset;
         }
      }


	   public DataPath DetailViewDataPath
	   {
		   get
		   {
			   return this.segmentMeasurements.DetailViewDataPath;;
		   }
	   }

      #endregion
      #region Methods

	   public void CloseDetailView()
	   {
		   this.segmentMeasurements.CloseDetailView();
      }
      #endregion

      public SystemSegmentMeasurements()
      {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();
      }

      protected override void Dispose(bool disposing)
      {
         // The components field is only disposed when it was actually assigned.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code
      /// <summary>
      /// All three children dock to the top, and the last one added ends up topmost, which gives
      /// the order section, system measurements, segment measurements at Top 0, 34 and 263.
      /// Swapping the Controls.Add calls would reorder the stack. BeginInit/EndInit and
      /// SuspendLayout/ResumeLayout hold back layout until every property is set.
      /// </summary>
      private void InitializeComponent()
      {
         this.segmentMeasurements = new Briririx.Adm.Controls.Monitoring.SegmentMeasurements();
         this.systemMeasurements = new Briririx.Adm.Controls.Monitoring.SystemMeasurements();
         this.sectionSegmentDiagnosis = new PrireLin.Frameworks.GUIBase.StandardControls.ParameterSection();
         this.dgwSegmentDiagnosis = new DgwSegmentDiagnosisArea();
         ((System.ComponentModel.ISupportInitialize)(this.segmentMeasurements)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.systemMeasurements)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.sectionSegmentDiagnosis)).BeginInit();
         this.sectionSegmentDiagnosis.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
         this.SuspendLayout();
         // 
         // segmentMeasurements
         // 
         this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.segmentMeasurements, true);
         this.segmentMeasurements.AutoSize = true;
         this.segmentMeasurements.DataPath = new DataPath("$");
         this.segmentMeasurements.DataPathValid = true;
         this.segmentMeasurements.DisplayMode = Briririx.Adm.Controls.Monitoring.SegmentMeasurements.Mode.Embedded;
         this.segmentMeasurements.Dock = System.Windows.Forms.DockStyle.Top;
         this.segmentMeasurements.Location = new System.Drawing.Point(0, 263);
         this.segmentMeasurements.Name = "segmentMeasurements";
         this.segmentMeasurements.RootPathProvider = this;
         this.segmentMeasurements.Size = new System.Drawing.Size(600, 70);
         this.segmentMeasurements.TabIndex = 2;
         // 
         // systemMeasurements
         // 
         this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.systemMeasurements, true);
         this.systemMeasurements.AutoSize = true;
         this.systemMeasurements.DataPath = new DataPath("$");
         this.systemMeasurements.DataPathValid = true;
         this.systemMeasurements.Dock = System.Windows.Forms.DockStyle.Top;
         this.systemMeasurements.Location = new System.Drawing.Point(0, 34);
         this.systemMeasurements.Name = "systemMeasurements";
         this.systemMeasurements.RootPathProvider = this;
         this.systemMeasurements.Size = new System.Drawing.Size(600, 229);
         this.systemMeasurements.TabIndex = 1;
         // 
         // sectionSegmentDiagnosis
         // 
         this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.sectionSegmentDiagnosis, true);
         this.sectionSegmentDiagnosis.AutoSize = true;
         this.sectionSegmentDiagnosis.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
         this.sectionSegmentDiagnosis.Controls.Add(this.dgwSegmentDiagnosis);
         this.sectionSegmentDiagnosis.DataPathValid = true;
         this.sectionSegmentDiagnosis.Dock = System.Windows.Forms.DockStyle.Top;
         this.sectionSegmentDiagnosis.HeaderCaption.FontStyle = System.Drawing.FontStyle.Bold;
         this.sectionSegmentDiagnosis.Location = new System.Drawing.Point(0, 0);
         this.sectionSegmentDiagnosis.Name = "sectionSegmentDiagnosis";
         this.sectionSegmentDiagnosis.PaddingInner = new System.Windows.Forms.Padding(24, 8, 16, 16);
         this.sectionSegmentDiagnosis.RootPathProvider = this;
         this.sectionSegmentDiagnosis.Size = new System.Drawing.Size(600, 34);
         this.sectionSegmentDiagnosis.TabIndex = 0;
         // 
         // dgwSegmentDiagnosis
         // 
         this.tooltipProxy.SetAdvancedTooltipProxyDetected(this.dgwSegmentDiagnosis, true);
         this.dgwSegmentDiagnosis.AutoSize = true;
         this.dgwSegmentDiagnosis.AutoSizeDirection = PrireLin.Components.GUI.NativeControls.AutoSizeDirection.Vertical;
         this.dgwSegmentDiagnosis.DataPath = new DataPath("EXPERT_SYSTEM");
         this.dgwSegmentDiagnosis.DataPathValid = true;
         this.dgwSegmentDiagnosis.Dock = System.Windows.Forms.DockStyle.Top;
         this.dgwSegmentDiagnosis.Location = new System.Drawing.Point(24, 10);
         this.dgwSegmentDiagnosis.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
         this.dgwSegmentDiagnosis.Name = "dgwSegmentDiagnosis";
         this.dgwSegmentDiagnosis.RootPathProvider = this.sectionSegmentDiagnosis;
         this.dgwSegmentDiagnosis.ShowBaseLineActive = false;
         this.dgwSegmentDiagnosis.Size = new System.Drawing.Size(560, 0);
         this.dgwSegmentDiagnosis.TabIndex = 0;
         this.dgwSegmentDiagnosis.ValueChanged += new System.EventHandler(this.DgwSegmentDiagnosis_ValueChanged);
         // 
         // SystemSegmentMeasurements
         // 
         this.Controls.Add(this.segmentMeasurements);
         this.Controls.Add(this.systemMeasurements);
         this.Controls.Add(this.sectionSegmentDiagnosis);
         this.Name = "SystemSegmentMeasurements";
         this.Size = new System.Drawing.Size(600, 374);
         ((System.ComponentModel.ISupportInitialize)(this.segmentMeasurements)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.systemMeasurements)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.sectionSegmentDiagnosis)).EndInit();
         this.sectionSegmentDiagnosis.ResumeLayout(false);
         this.sectionSegmentDiagnosis.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();
      }
      #endregion

      #region Direct GUI Interactions
      protected override void OnInitialize()
      {
         base.OnInitialize();

         // The caption is set here rather than in designer code so that it comes from the resource
         // manager at run time.
         this.sectionSegmentDiagnosis.HeaderCaption.Text = ResourceManager.GetString("Briririx.ZenraFen.Controls.Strings", "SystemMeasurements.SegmentDiagnosis.Label", "94695e4a-9167-424e-b3d5-d0a5e3a92277", "Segment Quality", "Segment Quality");
      }

		private void DgwSegmentDiagnosis_ValueChanged(object sender, System.EventArgs e)
      {
         // The system and segment measurements are only shown when the segment diagnosis has a
         // real result; NOT_MEASURED and SUPPRESSED both hide them.
         bool visible = this.dgwSegmentDiagnosis.OverallStatus != Segment_Diagnosis_Status_Values.NOT_MEASURED
            && this.dgwSegmentDiagnosis.OverallStatus != Segment_Diagnosis_Status_Values.SUPPRESSED;

         // Both measurement controls always receive the same flag, so they appear and disappear
         // together.
         this.systemMeasurements.Visible = visible;
         this.segmentMeasurements.Visible = visible;

         // Subscribers learn the same visibility so a surrounding layout can follow; with no
         // subscriber only the two child controls change.
         if (this.Visibility != null)
         {
            this.Visibility(this, new VisibilityEventArgs(visible));
         }
      }


		#endregion
		/// <summary>
		/// The attribute only guides designer serialization; the value itself is read from and
		/// written to the diagnosis grid.
		/// </summary>
		[DefaultValue(false)]
		[Category("Codia Settings")]
		public bool ShowBaseLineActive
		{
			get
			{
				return this.dgwSegmentDiagnosis.ShowBaseLineActive;
			}
			set
			{
				this.dgwSegmentDiagnosis.ShowBaseLineActive = value;
			}
		}

		/// <summary>
		/// Same pass-through as ShowBaseLineActive, with the designer default true.
		/// </summary>
		[DefaultValue(true)]
		[Category("Codia Settings")]
		public bool ShowBaseLineInactive
		{
			get
			{
				return this.dgwSegmentDiagnosis.ShowBaseLineInactive;
			}
			set
			{
				this.dgwSegmentDiagnosis.ShowBaseLineInactive = value;
			}
		}



		#region Visibility events

		/// <summary>
		/// Carries whether the measurement sections are shown after a diagnosis value change.
		/// </summary>
		public class VisibilityEventArgs : System.EventArgs
		{
			/// <summary>
			/// Set once in the constructor, so a handler cannot change what other subscribers see.
			/// </summary>
			public readonly bool Visible;

			public VisibilityEventArgs(bool visible)
			{
				this.Visible = visible;
			}
		}
		public delegate void VisibilityEventHandler (object sender, VisibilityEventArgs e);

		/// <summary>
		/// Raised only from the diagnosis value-change handler, with the flag just applied to the
		/// measurement controls.
		/// </summary>
		[Category("Layout")]
		public event VisibilityEventHandler Visibility;

		#endregion Visibility events
	}
}
