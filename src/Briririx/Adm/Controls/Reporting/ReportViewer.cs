using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Briririx.DataTypes.Reports;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Logging;
using Microsoft.CSharp;
using PerpetuumSoft.Framework.Serialization;
using PerpetuumSoft.Reporting;
using PerpetuumSoft.Reporting.Components;
using PerpetuumSoft.Reporting.DOM;
using PerpetuumSoft.Reporting.Export;
using PerpetuumSoft.Reporting.Export.Pdf;
using PerpetuumSoft.Reporting.Export.Rtf;
using PerpetuumSoft.Reporting.Rendering;
using PerpetuumSoft.Reporting.View;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.Components.GUI.NativeControls.Classes;
using PrireLin.Components.GUI.NativeControls.Classes.Extensions;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Infrastructure.Exceptions;
using Directory = System.IO.Directory;
using PaperKind = PerpetuumSoft.Reporting.DOM.PaperKind;

namespace Briririx.Adm.Controls.Reporting
{
	public partial class ReportViewer : UserControl, IManagedComponent, IManageableControl
	{
		/// <summary>
		/// Generates the report script, then compiles it into the static script table that the base
		/// ScriptGenerator keeps, reached by reflection. The compiled result is reused for any
		/// later document with the same identity and content.
		/// </summary>
		private class CompilingScriptGenerator : ScriptGenerator
		{
			public CompilingScriptGenerator(Document doc, CompilerParameters prms, IList<Assembly> references)
				: base(doc)
			{
				DbC.RequireParameterNotNull(this, doc, prms, references);

				// Builds the script DOM that is read back below through the private "scriptDOM"
				// field, so this call must come before the reflection step.
				base.GenerateScript();

				var provider = new CSharpCodeProvider();

				// Compilation stays in memory, so no assembly file is written to disk.
				prms.GenerateInMemory = true;

				// These are the assemblies that report scripts always need. The caller's extra
				// references are added after them.
				prms.ReferencedAssemblies.Add(typeof(int).Assembly.Location);
				prms.ReferencedAssemblies.Add(typeof(System.ComponentModel.Component).Assembly.Location);
				prms.ReferencedAssemblies.Add(typeof(System.Data.DataSet).Assembly.Location);
				prms.ReferencedAssemblies.Add(typeof(PerpetuumSoft.Framework.Atom).Assembly.Location);
				prms.ReferencedAssemblies.Add(typeof(PerpetuumSoft.Reporting.DOM.ReportControl).Assembly.Location);
				prms.ReferencedAssemblies.Add(typeof(System.Drawing.Pen).Assembly.Location);
				prms.ReferencedAssemblies.Add(typeof(System.Windows.Forms.Control).Assembly.Location);
				foreach (Assembly a in references)
				{
					prms.ReferencedAssemblies.Add(a.Location);
				}

				// The field names "scriptDOM" and "scripts" must match the private members of the
				// reporting library. If a member is renamed, GetField returns null and the next
				// line throws.
				Type scriptGeneratorT = typeof(ScriptGenerator);

				var scriptDomField = scriptGeneratorT.GetField("scriptDOM", BindingFlags.NonPublic | BindingFlags.Instance);
				var scriptDom = scriptDomField.GetValue(this);
				var compileUnit = scriptDom as CodeCompileUnit;

				// "scripts" is a static field, so every generator in the process shares one table.
				// Results cached here by a background precompile are visible to later report
				// displays.
				var scriptsField = scriptGeneratorT.GetField("scripts", BindingFlags.NonPublic | BindingFlags.Static);
				var scripts = scriptsField.GetValue(null);
				var results = scripts as Hashtable;

				StringBuilder sb = new StringBuilder();
				string key;

				using (StringWriter sw = new StringWriter(sb))
				{
					XSerializationManager.Write(doc, sw);

					// The key joins the document GUID with the hex hash of the serialized
					// document, for example "<guid>-1f3a9c2". If the template changes, the hash
					// changes and the script is compiled again under a new key.
					key = string.Format("{0}-{1:x}", doc.DocumentGuid, sw.ToString().GetHashCode());
				}

				StringBuilder sbSource = new StringBuilder();

				using (StringWriter sw = new StringWriter(sbSource))
				{
					base.WriteScript(sw);
				}

				CompilerResults cr;
				// The shared table is locked so that the background precompile thread and the UI
				// thread never compile the same key at the same time.
				lock (results)
				{
					// The compile runs only when the key is missing. A result that has errors is
					// stored too, so later calls rethrow the same errors without compiling again.
					if (results[key] == null)
						results[key] = provider.CompileAssemblyFromDom(prms, compileUnit);
					cr = results[key] as CompilerResults;
				}

				// Throwing here makes precompile and display fail in the same way, as a
				// ScriptException carrying the compiler errors.
				if (cr != null && cr.Errors.HasErrors)
					throw new ScriptException(cr);
			}
		}

		/// <summary>
		/// These are the keys for the control's Events list, used by the custom add/remove
		/// accessors.
		/// </summary>
		private static readonly object EventZoomChanged = new object();
		private static readonly object EventPageChanged = new object();

		private static readonly Type _mouseEventHandlerType = typeof(MouseEventHandler);

		/// <summary>
		/// The spinner image is static and shared by every viewer. It is loaded once, by the first
		/// instance that has a resource manager.
		/// </summary>
		private static APNG _progressAnimation;

		/// <summary>
		/// The field getters are static because the wrapped viewer type is the same for every
		/// instance, so reflection runs only once per process.
		/// </summary>
		private static PrireLin.Components.GUI.NativeControls.Classes.DynamicMethodCompiler.GetHandler _perpetuumReportViewerPaintBoxGetter;
		private static PrireLin.Components.GUI.NativeControls.Classes.DynamicMethodCompiler.GetHandler _perpetuumReportViewerSplitContainerGetter;

		private readonly MouseEventHandler perpetuumReportViewerMouseWheelEventHandler;

		private readonly FileReportSlot fileReportSlot;

		private bool displayThemedBorder;
		private double currentZoom;
		private Zoom? cachedZoomSettings;
		private Color reportBackColor = SystemColors.GrayText;
		/// <summary>
		/// Both values start at -1 so that the first invalidation always raises PageChanged, even
		/// for a document with zero pages.
		/// </summary>
		private int currentPage = -1;
		private int currentPageCount = -1;

		private APNGPictureBox pictureBoxProgressAnimation;
		private IResourceManager resourceManager;

		public ReportViewer()
		{
			InitializeComponent();

			//Create a FileReportSlot and add it to the ReportManager.
			fileReportSlot = new FileReportSlot(components);
			// The main slot is always registered first. AddSubreports later casts every entry in
			// Reports to FileReportSlot.
			reportManager.Reports.Add(fileReportSlot);

			perpetuumReportViewer.ShowContent = false;
			// Collapses the library's side panel, which would otherwise leave a thin strip beside
			// the report.
			PerpetuumReportViewerSplitContainer.Panel1Collapsed = true;

#region hook into perpetuum report viewer for zoom, page, and mouse wheel events
			var paintBox = PerpetuumReportViewerPaintBox;
			// The wrapped viewer has no zoom or page events, so changes are detected whenever its
			// paint box is invalidated.
			paintBox.Invalidated += PerpetuumReportViewer_Invalidated;
			paintBox.VisibleChanged += PerpetuumReportViewer_VisibleChanged;

			perpetuumReportViewerMouseWheelEventHandler = GetReflectedPerpetuumReportViewerMouseHandler(perpetuumReportViewer);
			// The library's own wheel handler is detached and then called from
			// PerpetuumReportViewer_MouseWheel. Without the removal, each wheel event would be
			// handled twice.
			perpetuumReportViewer.MouseWheel -= perpetuumReportViewerMouseWheelEventHandler;
			perpetuumReportViewer.MouseWheel += PerpetuumReportViewer_MouseWheel;
#endregion

			// Seeds the "PaperKind" data source. The Paper getter casts it without a null check.
			Paper = PaperKind.Letter;
		}

		/// <summary>
		/// Returns a value indicating whether the viewer has a report loaded.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool ReportActive
		{
			get
			{
				// The "Default" data source is set only by ShowReport and removed by
				// RemoveDisplayedReport, so it shows whether a report is loaded.
				return reportManager.DataSources["Default"] != null;
			}
		}

		/// <summary>
		/// Gets or sets the paper size of the report.
		/// </summary>
		[DefaultValue(PaperKind.Letter)]
		public PaperKind Paper
		{
			get
			{
				return (PaperKind)reportManager.DataSources["PaperKind"];
			}
			set
			{
				reportManager.DataSources["PaperKind"] = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the ReportViewer displays a status bar.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowStatusBar
		{
			get
			{
				return perpetuumReportViewer.ShowStatusBar;
			}
			set
			{
				perpetuumReportViewer.ShowStatusBar = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the ReportViewer's border is themed.
		/// </summary>
		[DefaultValue(false)]
		public bool DisplayThemedBorder
		{
			get
			{
				return displayThemedBorder;
			}
			set
			{
				if (value != displayThemedBorder)
				{
					displayThemedBorder = value;

					if (displayThemedBorder)
					{
						PerpetuumReportViewerReportPanel.BorderStyle = BorderStyle.None;
						panelThemedBorder.BorderStyle = BorderStyle.Fixed3D;
					}
					else
					{
						panelThemedBorder.BorderStyle = BorderStyle.None;
						PerpetuumReportViewerReportPanel.BorderStyle = BorderStyle.Fixed3D;
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the report's background color.
		/// </summary>
		[DefaultValue(typeof(Color), "GrayText")]
		public Color ReportBackColor
		{
			get
			{
				return reportBackColor;
			}
			set
			{
				if (value != reportBackColor)
				{
					var paintBox = PerpetuumReportViewerPaintBox;
					// If the paint box cannot be found, the stored color is left unchanged as
					// well, so the getter never reports a color that was not applied.
					if (paintBox != null)
					{
						reportBackColor = value;
						paintBox.BackColor = reportBackColor;
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the current zoom factor.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double Zoom
		{
			get
			{
				return currentZoom;
			}
			set
			{
				// currentZoom is not updated here. It catches up on the next invalidation, which
				// also raises ZoomChanged.
				if (value != currentZoom)
					perpetuumReportViewer.Zoom = new Zoom(value);
			}
		}

		/// <summary>
		/// Gets or sets the index of the current page.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int PageIndex
		{
			get
			{
				return perpetuumReportViewer.PageIndex;
			}
			set
			{
				perpetuumReportViewer.PageIndex = value;
			}
		}

		/// <summary>
		/// Gets the total count of pages in the displayed report document.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int PageCount
		{
			get
			{
				if (perpetuumReportViewer.Document != null)
					return perpetuumReportViewer.Document.Pages.Count;
				else
					return 0;
			}
		}

		/// <summary>
		/// Occurs when the Zoom property has changed.
		/// </summary>
		public event EventHandler ZoomChanged
		{
			add
			{
				Events.AddHandler(EventZoomChanged, value);
			}
			remove
			{
				Events.RemoveHandler(EventZoomChanged, value);
			}
		}

		/// <summary>
		/// Occurs when the PageIndex property has changed.
		/// </summary>
		public event EventHandler PageChanged
		{
			add
			{
				Events.AddHandler(EventPageChanged, value);
			}
			remove
			{
				Events.RemoveHandler(EventPageChanged, value);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		private bool ProgressAnimationVisible
		{
			get
			{
				// Returns false until the animation has been created, so the getter does not
				// create the picture box just to answer.
				return pictureBoxProgressAnimation != null && pictureBoxProgressAnimation.IsControlVisible();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		private APNGPictureBox ProgressAnimation
		{
			get
			{
				if (pictureBoxProgressAnimation == null)
				{
					#region create Progress Animation

					// Without a resource manager (before Initialize or after Release), the picture
					// box is created with no image.
					if (_progressAnimation == null && resourceManager != null)
					{
						_progressAnimation = new APNG(new MemoryStream((byte[])resourceManager.GetObject("PrireLin.CommonImages", "Progress.SpinnerAnimation.16px")));
					}
					pictureBoxProgressAnimation = new APNGPictureBox();
					pictureBoxProgressAnimation.SizeMode = PictureBoxSizeMode.CenterImage;
					pictureBoxProgressAnimation.Enabled = false;
					pictureBoxProgressAnimation.Visible = false;
					pictureBoxProgressAnimation.Dock = DockStyle.Fill;
					pictureBoxProgressAnimation.Image = _progressAnimation;
					// The picture box fills the report panel and is brought to the front, so it
					// covers the report while visible.
					PerpetuumReportViewerReportPanel.Controls.Add(pictureBoxProgressAnimation);
					pictureBoxProgressAnimation.BringToFront();

					#endregion
				}

				return pictureBoxProgressAnimation;
			}
		}

		/// <summary>
		/// Gets the private paintBox field from perpetuumReportViewer to hook into Invalidated and Paint events.
		/// </summary>
		/// <exception cref="Exception">Thrown if 'paintBox' field cannot be retrieved or dynamic field access handler cannot be created.</exception>
		private Control PerpetuumReportViewerPaintBox
		{
			get
			{
				// Throws rather than returning null, so that an incompatible library version fails
				// when the control is constructed.
				if (_perpetuumReportViewerPaintBoxGetter == null)
				{
					Type type = perpetuumReportViewer.GetType();

					var fieldInfo = type.GetField("paintBox", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.GetField);
					if (fieldInfo == null)
					{
						throw new Exception("Unable to get 'paintBox' field using reflection!");
					}

					_perpetuumReportViewerPaintBoxGetter = DynamicMethodCompiler.CreateGetHandler(type, fieldInfo);
					if (_perpetuumReportViewerPaintBoxGetter == null)
					{
						throw new Exception("Unable to create dynamic field getter delegate for 'paintBox' member of ReportViewer class!");
					}
				}

				return _perpetuumReportViewerPaintBoxGetter(perpetuumReportViewer) as Control;
			}
		}

		/// <summary>
		/// Gets the private splitContainer (initially hidden 4 pixels of SplitContainer.Panel1) from perpetuumReportViewer
		/// to modify its BorderStyle and collapse the now empty SplitContainer.Panel1.
		/// </summary>
		private SplitContainer PerpetuumReportViewerSplitContainer
		{
			get
			{
				if (_perpetuumReportViewerSplitContainerGetter == null)
				{
					Type type = perpetuumReportViewer.GetType();

					var fieldInfo = type.GetField("splitContainer", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.GetField);
					if (fieldInfo == null)
					{
						throw new Exception("Unable to get 'splitContainer' field using reflection!");
					}

					_perpetuumReportViewerSplitContainerGetter = DynamicMethodCompiler.CreateGetHandler(type, fieldInfo);
					if (_perpetuumReportViewerSplitContainerGetter == null)
					{
						throw new Exception("Unable to create dynamic field getter delegate for 'splitContainer' member of ReportViewer class!");
					}
				}

				return _perpetuumReportViewerSplitContainerGetter(perpetuumReportViewer) as SplitContainer;
			}
		}

		/// <summary>
		/// Gets the report panel used to display the report. It is a child of PerpetuumReportViewerSplitContainer.Panel2.
		/// </summary>
		private Panel PerpetuumReportViewerReportPanel
		{
			get
			{
				return PerpetuumReportViewerSplitContainer.Panel2;
			}
		}

		protected override Padding DefaultMargin
		{
			get
			{
				return Padding.Empty;
			}
		}

		private void PerpetuumReportViewer_VisibleChanged(object sender, EventArgs e)
		{
			if (perpetuumReportViewer.Visible)
			{
				// An invalidation is simulated so that zoom and page state are compared again when
				// the viewer becomes visible.
				PerpetuumReportViewer_Invalidated(this, new InvalidateEventArgs(Rectangle.Empty));
			}
		}

		private void PerpetuumReportViewer_Invalidated(object sender, InvalidateEventArgs e)
		{
			var zoom = perpetuumReportViewer.Zoom;
			// An event is raised only when the value differs from the last one seen, because many
			// invalidations do not change zoom or page.
			if (zoom.Scale != currentZoom)
			{
				currentZoom = perpetuumReportViewer.Zoom.Scale;
				var zoomChangedHandler = (EventHandler)Events[EventZoomChanged];
				if (zoomChangedHandler != null)
					zoomChangedHandler(this, EventArgs.Empty);
			}

			if (PageIndex != currentPage || PageCount != currentPageCount)
			{
				currentPageCount = PageCount;
				currentPage = PageIndex;
				var pageChangedHandler = (EventHandler)Events[EventPageChanged];
				if (pageChangedHandler != null)
					pageChangedHandler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Zooms report on control-modified mouse wheel up or down rotation.
		/// </summary>
		private void PerpetuumReportViewer_MouseWheel(object sender, MouseEventArgs e)
		{
			// Only Ctrl alone qualifies, since Ctrl+Shift is not equal to Keys.Control. Inverting
			// the delta reverses the direction the library applies for that wheel turn.
			if (ModifierKeys == Keys.Control)
			{
				e = new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, -e.Delta);
			}

			perpetuumReportViewerMouseWheelEventHandler(sender, e);
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (ActiveControl == perpetuumReportViewer)
			{
				// Lets Tab and Shift+Tab move focus out of the viewer instead of being consumed by
				// it.
				if (keyData == Keys.Tab || keyData == (Keys.Tab | Keys.Shift))
					if (DotNetEnvironment.SelectNextControl(this, ActiveControl, keyData == Keys.Tab))
						return true;
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		private static MouseEventHandler GetReflectedPerpetuumReportViewerMouseHandler(PerpetuumSoft.Reporting.View.ReportViewer reportViewerInstance)
		{
			// The handler is bound by its private method name. The final false argument makes a
			// missing method return null rather than throw.
			var eventHandler = Delegate.CreateDelegate(_mouseEventHandlerType, reportViewerInstance, "paintBox_MouseWheel", false) as MouseEventHandler;
			if (eventHandler == null)
			{
				DbC.Fail(typeof(ReportViewer), "Failed to hook into ReportViewer to get mouse event handler!");
			}

			return eventHandler;
		}

		/// <summary>
		/// Goes to the next page in the report. 
		/// </summary>
		public void NextPage()
		{
			if (perpetuumReportViewer.Document != null && perpetuumReportViewer.PageIndex < perpetuumReportViewer.Document.Pages.Count - 1)
			{
				perpetuumReportViewer.NextPage();
			}
		}
		/// <summary>
		/// Goes to the previous page in the report. 
		/// </summary>
		public void PreviousPage()
		{
			if (perpetuumReportViewer.PageIndex > 0)
			{
				perpetuumReportViewer.PreviousPage();
			}
		}
		/// <summary>
		/// Goes to the first page in the report. 
		/// </summary>
		public void FirstPage()
		{
			if (perpetuumReportViewer.PageIndex > 0)
			{
				perpetuumReportViewer.FirstPage();
			}
		}
		/// <summary>
		/// Goes to the last page in the report. 
		/// </summary>
		public void LastPage()
		{
			if (perpetuumReportViewer.Document != null && perpetuumReportViewer.PageIndex < perpetuumReportViewer.Document.Pages.Count - 1)
			{
				perpetuumReportViewer.LastPage();
			}
		}
		/// <summary>
		/// Zooms the image in steps of ten percent. 
		/// </summary>
		public void ZoomIn()
		{
			// Factors compound and are not symmetric. For example, 1.0 zoomed in gives 1.1, and
			// zoomed out again gives 0.99.
			perpetuumReportViewer.Zoom = new Zoom(perpetuumReportViewer.Zoom.Scale * 1.1);
		}
		/// <summary>
		/// Zooms the image out steps of ten percent. 
		/// </summary>
		public void ZoomOut()
		{
			perpetuumReportViewer.Zoom = new Zoom(perpetuumReportViewer.Zoom.Scale * 0.9);
		}
		/// <summary>
		/// Sets the zoom to one hundred percent. 
		/// </summary>
		public void View100Percent()
		{
			perpetuumReportViewer.Zoom = new Zoom(1.0);
		}
		/// <summary>
		/// Adjusts the view zoom so that the whole page fits on the screen height. 
		/// </summary>
		public void FitPageToScreenHeight()
		{
			perpetuumReportViewer.Zoom = new Zoom(ZoomMode.PageHeight);
		}
		/// <summary>
		/// Adjusts the view zoom so that the whole page fits on the screen width. 
		/// </summary>
		public void FitPageToScreenWidth()
		{
			perpetuumReportViewer.Zoom = new Zoom(ZoomMode.PageWidth);
		}
		/// <summary>
		/// Shows the report with the specified name, opening its report file from the specified path
		/// and using the specified ReportArgsBase object as its data source.
		/// </summary>
		/// <param name="args">
		/// The ReportArgsBase object to use for the report.
		/// </param>
		/// <param name="reportName">
		/// The Name property of the ReportTemplate to display.
		/// </param>
		/// <param name="reportsPath">
		/// The directory containing the report files.
		/// </param>
		public void ShowReport(ReportArgsBase args, string reportName, string reportsPath)
		{
			// The zoom is saved before the report is replaced and restored after rendering, so a
			// new report keeps the user's zoom.
			if (ReportActive)
				cachedZoomSettings = perpetuumReportViewer.Zoom;

			if (args != null)
			{
				ReportArgsBase.ReportTemplate toDisplay = null;
				foreach (var reportTemplate in args.ReportTemplates)
				{
					if (reportTemplate.Name == reportName)
					{
						toDisplay = reportTemplate;
						break;
					}
				}

				// The name must match ReportTemplate.Name exactly, with a case-sensitive
				// comparison.
				DbC.Assert(this, toDisplay != null, "Unable to find report " + reportName + " in " + args);

				//Opens a report and displays.
				try
				{
					// Subreports are registered before the main report renders so that the main
					// report can resolve them.
					AddSubreports(args.RequiredSubReports, args.ReferencedAssemblies, reportsPath);
					if (string.IsNullOrEmpty(reportsPath))
					{
						fileReportSlot.FilePath = toDisplay.FileName;
					}
					else
					{
						fileReportSlot.FilePath = Path.Combine(reportsPath, toDisplay.FileName);
					}
					fileReportSlot.ReportName = toDisplay.Name;

					// Compiles the template, or reuses the cached result, before rendering. This
					// makes script errors surface as ScriptException from this point.
					PrecompileReport(fileReportSlot.FilePath, args.ReferencedAssemblies);

					//Adds data source.
					reportManager.DataSources["Default"] = args;

					//Associates this source with the viewer, and shows the report.
					perpetuumReportViewer.Source = fileReportSlot;
					// The data source and the viewer Source must both be set before rendering.
					fileReportSlot.RenderDocument();

					if (cachedZoomSettings != null)
					{
						perpetuumReportViewer.Zoom = cachedZoomSettings.Value;
						cachedZoomSettings = null;
					}
				}
				catch (ScriptException error)
				{
					StringBuilder sb = new StringBuilder();
					foreach (CompilerError e in error.CompilerResults.Errors)
					{
						sb.Append(e.ToString());
						sb.Append(Environment.NewLine);
					}

					Log.Error(this, "Error compiling report: " + sb, error);

					// The stack trace is preserved so that the bare rethrow keeps the
					// compiler-error origin.
					error.PreserveFullStackTrace();

					throw;
				}
				catch (Exception error)
				{
					Log.Error(this, "Error showing report", error);
					throw new Exception("Error showing report.", error);
				}

				if (ProgressAnimationVisible)
				{
					ProgressAnimation.Visible = false;
					ProgressAnimation.Enabled = false;
				}
			}
			else
			{
				RemoveDisplayedReport();
			}
		}

		private void AddSubreports(IList<ReportArgsBase.ReportTemplate> reports, IList<Assembly> referencedAssemblies, string reportsDir)
		{
			foreach (var subReport in reports)
			{
				var isAdded = false;
				foreach (FileReportSlot report in reportManager.Reports)
				{
					// Only file names are compared, so a subreport with the same file name in
					// another directory counts as already added.
					if (Path.GetFileName(report.FilePath) == subReport.FileName)
					{
						isAdded = true;
						break;
					}
				}
				if (!isAdded)
				{
					var newReportSlot = new FileReportSlot(components);
					if (string.IsNullOrEmpty(reportsDir))
					{
						newReportSlot.FilePath = subReport.FileName;
					}
					else
					{
						newReportSlot.FilePath = Path.Combine(reportsDir, subReport.FileName);	
					}
					// A slot is never removed, so a subreport stays registered for every later
					// report shown by this viewer.
					newReportSlot.ReportName = Path.GetFileNameWithoutExtension(subReport.Name);
					PrecompileReport(newReportSlot.FilePath, referencedAssemblies);
					reportManager.Reports.Add(newReportSlot);
				}
			}
		}

		/// <summary>
		/// Precompiles all reports into the global ScriptGenerator.scripts hashtable in their own low priority thread.
		/// This should be much much quicker if a report is ever needed for display since its assembly has already been cached
		/// and the compiled script is reflectively plucked from global application space.
		/// </summary>
		public static void PrecompileReportsInLowPrioThread(string reportsDir, IList<ReportArgsBase.ReportTemplate> reports, IList<Assembly> referencedAssemblies)
		{
			List<string> precompilePaths = new List<string>();
			foreach (var report in reports)
			{
				precompilePaths.Add(Path.Combine(reportsDir, report.FileName));
			}

			// The thread is started and not awaited. Its results reach viewers only through the
			// shared script table.
			var precompileThread = new Thread(Target) {Priority = ThreadPriority.Lowest, Name = "LowPrioReportsPrecompiler"};
			precompileThread.Start(new object[] { precompilePaths, referencedAssemblies });
		}

		private static void Target(object args)
		{
			var threadArguments = args as object[];
			var paths = threadArguments[0] as IList<string>;
			var references = threadArguments[1] as IList<Assembly>;
			foreach (var path in paths)
			{
				try
				{
					PrecompileReport(path, references);
				}
				catch (ScriptException e)
				{
					// Errors are logged and skipped, so one bad template does not stop
					// the rest from compiling.
					Log.Warn(typeof(ReportViewer), "Unable to compile report " + path, e);
				}
				catch (Exception e)
				{
					Log.Warn(typeof(ReportViewer), "Unable to load report " + path, e);
				}
			}
		}

		/// <summary>
		/// Precompiles the report at the specified path into the global ScriptGenerator.scripts hashtable.
		/// This should be much much quicker if a report is ever needed for display since its assembly has already been cached
		/// and the compiled script is reflectively plucked from global application space.
		/// </summary>
		private static void PrecompileReport(string filepath, IList<Assembly> referencedAssemblies)
		{
			// A throwaway slot is used just to load the document. Only the side effect of filling
			// the shared script cache matters.
			var reportSlot = new FileReportSlot();
			reportSlot.FilePath = filepath;
			reportSlot.ReportName = Path.GetFileNameWithoutExtension(filepath);
			new CompilingScriptGenerator(reportSlot.LoadReport(), new CompilerParameters(), referencedAssemblies);
		} 

		/// <summary>
		/// Removes the currently displayed report (while maintaining zoom settings for the next report to display).
		/// </summary>
		public void RemoveDisplayedReport()
		{
			RemoveDisplayedReport(false);
		}

		/// <summary>
		/// Removes the currently displayed report (while maintaining zoom settings for the next report to display).
		/// </summary>
		/// <param name="showProgressAnimation">
		/// Whether to temporarily show an animation while this control is busy rendering a new report.
		/// </param>
		public void RemoveDisplayedReport(bool showProgressAnimation)
		{
			// The source is detached before the data source is removed, so that ReportActive
			// becomes false.
			perpetuumReportViewer.Source = null;
			reportManager.DataSources.Remove("Default");

			if (showProgressAnimation)
			{
				ProgressAnimation.Enabled = true;
				ProgressAnimation.Visible = true;
			}
			else
			{
				if (ProgressAnimationVisible)
				{
					ProgressAnimation.Visible = false;
					ProgressAnimation.Enabled = false;
				}
			}
		}

		/// <summary>
		/// re-render the currently displayed report
		/// </summary>
		public void RenderReport(string reportName = null)
		{
			// Does nothing unless a report was shown before and is still active.
			if (!string.IsNullOrEmpty(fileReportSlot.FilePath) && reportManager.DataSources["Default"] != null)
			{
				var args = reportManager.DataSources["Default"] as ReportArgsBase;
				var path = Path.GetDirectoryName(fileReportSlot.FilePath);
				if (reportName == null)
				{
					// The default name is the file name without its extension. This works only if
					// the template Name equals that name.
					reportName = Path.GetFileNameWithoutExtension(fileReportSlot.FilePath);
				}
				ShowReport(args, reportName, path);
			}
		}

		/// <summary>
		/// Opens Print Document dialog, previews report and sends result file to printer. 
		/// </summary>
		public void PrintReport()
		{
			try
			{
				perpetuumReportViewer.PrintReport();
			}
			catch (Exception error)
			{
				throw new Exception("Error printing report.", error);
			}
		}

		/// <summary>
		/// Gets System.Drawing.Printing.PrintDocument with report results.
		/// </summary>
		/// <remarks>
		/// To ensure correct disposing of PrintDocument permanently destroy existing document instances 
		/// after the usage: document.Dispose();
		/// </remarks>
		/// <returns>
		/// PrintDocument instance filled with report results.
		/// </returns>
		public PrintDocument GetPrintDocument()
		{
			if (perpetuumReportViewer.Source == null)
				throw PerpetuumSoft.Reporting.ReportingExceptionBuilder.SourceIsNotDefined();
			if (perpetuumReportViewer.Document == null)
				throw PerpetuumSoft.Reporting.ReportingExceptionBuilder.DocumentIsEmpty();

			// A new print document is created over the same slot. The caller owns it and must
			// dispose of it.
			var printDocument = new ReportPrintDocument();
			printDocument.Source = fileReportSlot;
			return printDocument;
		}

		/// <summary>
		/// Sends result file with report to printer. 
		/// </summary>
		public void PrintReportDirect(string printerName)
		{
			var printDocument = new ReportPrintDocument();
			printDocument.Source = fileReportSlot;
			printDocument.PrinterSettings.PrinterName = printerName;
			try
			{
				printDocument.Print();
			}
			catch (Exception error)
			{
				Log.Error(this, "Error printing report", error);
				throw new Exception("Error printing report.", error);
			}
		}

		/// <summary>
		/// Exports report to Adobe Acrobat format (*.pdf file) 
		/// </summary>
		/// <param name="filename">
		/// Pdf file name.
		/// </param>
		public void ExportReportToPdf(string filename)
		{
			try
			{
				pdfExportFilter.Export(perpetuumReportViewer.Document, filename, false);
			}
			catch (Exception error)
			{
				Log.Error(this, "Error exporting report to PDF", error);
				throw new Exception("Error exporting report to PDF.", error);
			}
		}

		/// <summary>
		/// Exports report to RTF format. 
		/// </summary>
		/// <param name="filename">
		/// Rtf file name.
		/// </param>
		public void ExportReportToRtf(string filename)
		{
			try
			{
				rtfExportFilter.Export(perpetuumReportViewer.Document, filename, false);
			}
			catch (Exception error)
			{
				Log.Error(this, "Error exporting report to RTF", error);
				throw new Exception("Error exporting report to RTF.", error);
			}
		}

		/// <summary>
		/// Opens the Report Editor window in debug mode.
		/// </summary>
		public void DebugReportTemplate(object sender, EventArgs e)
		{
			// Exceptions raised in the designer are shown as text instead of being thrown.
			fileReportSlot.ExceptionMode = ExceptionMode.ShowExceptionText;
			fileReportSlot.DesignTemplate();
		}
	}
}
