/*
 * Base for builders that each write one output file into a target folder. A builder keeps the
 * ALVATEC model and a resource manager given at construction. Subclasses supply Execute, which
 * writes the file, and the Filename property, which CheckFileExists uses.
 */
namespace Briririx.Shared.Gui.ProjectBuilder.Builder
{
	using System.ComponentModel;
	using System.IO;
	using BrinoLin.Infrastructure.DesignByContract;
	using BrinoLin.Infrastructure.Localization;
	using Briririx.Shared.Gui.ProjectBuilder.Data;

	public abstract class BuilderBase
	{
		private ALVATEC alvatec = null;
		protected string filename;
		protected IResourceManager resourceManager;
		
		#region Abstract Members

		public abstract string Filename{get;set;}
		public abstract void Execute(string outputFolder);
		#endregion

		#region Public Members
		public BuilderBase(ALVATEC alvatec, IResourceManager resourceManager)
		{
			this.alvatec = alvatec;
			this.resourceManager = resourceManager;
		}

		public BuilderBase(ALVATEC alvatec, IResourceManager resourceManager, string filename):this(alvatec, resourceManager)
		{
			this.filename = filename;
		}

		#endregion

		#region Public Properties
		[Browsable(false)]
		public ALVATEC ALVATEC{get{return alvatec;}}
		#endregion

		#region Protected Members
		/// <summary>
		/// Requires the filename field to be non-empty, but builds the path from the subclass's
		/// Filename property, so the two should agree.
		/// </summary>
		public virtual bool CheckFileExists(string outputFolder)
		{
			DbC.Require(this, this.filename.Length > 0, "No Filename set!");
			return File.Exists(Path.Combine(outputFolder,this.Filename));
		}
		#endregion
	}
}
