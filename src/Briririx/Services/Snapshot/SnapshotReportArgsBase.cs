/*
 * Base class for snapshot report arguments. It gives every subclass a resource reader created with
 * medium image size, and adds the assembly that contains ROReportArgs to the referenced
 * assemblies.
 */
using System.Collections.Generic;
using System.Reflection;
using BrinoLin.Infrastructure.Localization;
using Briririx.DataTypes.Reports;
using Briririx.DataTypes.Snapshot;

namespace Briririx.Services.Snapshot
{
    public abstract class SnapshotReportArgsBase : ReportArgsBase
    {
        public readonly SnapshotResourceReader SnapshotResourceReader;

        protected SnapshotReportArgsBase(IResourceManager resourceManager)
            : base(resourceManager)
        {
            SnapshotResourceReader = new SnapshotResourceReader(resourceManager, SnapshotResourceReader.ImageSize.Medium, true);    // medium size enough for reports ...
        }
 
        public override IList<Assembly> ReferencedAssemblies
        {
            get { return StaticReferencedAssemblies; }
        }

        public static IList<Assembly> StaticReferencedAssemblies
        {
            get
            {
                // Copies the base list into a new list on each read, so the Add below does not
                // change the collection returned by the base class.
                List<Assembly> referencedAssemblies = new List<Assembly>(ReportArgsBase.StaticReferencedAssemblies);

                referencedAssemblies.Add(typeof(ROReportArgs).Assembly);

                return referencedAssemblies;
            }
        }
    }
}
