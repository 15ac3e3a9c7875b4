using System.Collections.Generic;
using System.Reflection;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.DataTypes.Reports
{
	/// <summary>
	/// Data source of a report: the report viewer hands it to the report templates it names, together
	/// with the sub reports they include and the assemblies their scripts are compiled against.
	/// </summary>
	public abstract class ReportArgsBase
	{
		/// <summary>
		/// A report template: the name shown to the user and the template file in the reports folder.
		/// </summary>
		public class ReportTemplate
		{
			private readonly string _name;
			private readonly string _fileName;

			public ReportTemplate(string name, string fileName)
			{
				_name = name;
				_fileName = fileName;
			}

			public string Name
			{
				get { return _name; }
			}

			public string FileName
			{
				get { return _fileName; }
			}
		}

		/// <summary>
		/// Used by the report scripts to localize their texts.
		/// </summary>
		public readonly IResourceManager ResourceManager;

		protected ReportArgsBase(IResourceManager resourceManager)
		{
			ResourceManager = resourceManager;
		}

		public abstract IList<ReportTemplate> ReportTemplates { get; }

		/// <summary>
		/// Index into ReportTemplates of the template shown when the user has chosen none.
		/// </summary>
		public virtual int DefaultReportTemplateIndex
		{
			get { return 0; }
		}

		public ReportTemplate DefaultReportTemplate
		{
			get { return ReportTemplates[DefaultReportTemplateIndex]; }
		}

		/// <summary>
		/// Sub reports the templates include; none unless a report says so.
		/// </summary>
		public virtual ReportTemplate[] RequiredSubReports
		{
			get { return new ReportTemplate[0]; }
		}

		public virtual IList<Assembly> ReferencedAssemblies
		{
			get { return StaticReferencedAssemblies; }
		}

		/// <summary>
		/// A new list on every read: the assemblies holding the report data types and the resource
		/// manager that every report script uses.
		/// </summary>
		public static IList<Assembly> StaticReferencedAssemblies
		{
			get
			{
				return new List<Assembly>
				{
					typeof(ReportArgsBase).Assembly,
					typeof(IResourceManager).Assembly
				};
			}
		}
	}
}
