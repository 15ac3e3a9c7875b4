/*
 * Builder that copies the embedded ADMBitmap.bmp resource into the output folder. Its Filename is
 * shown in a property grid under Output, with that name as the default.
 */
namespace Briririx.Shared.Gui.ProjectBuilder.Builder.PF
{
	using BrinoLin.Infrastructure.Localization;
	using Briririx.Shared.Gui.ProjectBuilder.Data;
	using System.Drawing.Design;
	using System.ComponentModel;
	using BrinoLin.Infrastructure.DesignByContract;

	public class AdmBitmapBuilder : BuilderBase
	{
		const string ADM_BITMAP_FILENAME = "ADMBitmap.bmp";

		public AdmBitmapBuilder(ALVATEC alvatec, IResourceManager resourceManager):base(alvatec, resourceManager, ADM_BITMAP_FILENAME)
		{
		}

		#region BuilderBase Members

		/// <summary>
		/// Passes the constant resource name to SaveResourceToPath, not the Filename property.
		/// </summary>
		public override void Execute(string outputFolder)
		{
			resourceManager.SaveResourceToPath(outputFolder, "ProjectBuilder.EmbeddedFiles", ADM_BITMAP_FILENAME);
		}
		#endregion

		#region Public Properties
		[DefaultValue(ADM_BITMAP_FILENAME)]
		[Browsable(true)]
		[Description("Filename of the ADM Bitmap")]
		[CategoryAttribute("Output")]
		public override string Filename 
		{
			get {return filename;}
			set {filename = value;}
		}
		#endregion
	}
}
