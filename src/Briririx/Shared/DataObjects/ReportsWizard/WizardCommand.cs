/*
 * Command container for the report wizard: adds writable CreateReport and CancelReport commands to
 * the progress and status members it inherits.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using PrireLin.Frameworks.DataObjects.Framework;
using BrinoLin.BasicDataTypes;
using Briririx.DataTypes.Reports;

namespace Briririx.Shared.DataObjects.ReportsWizard
{
    public class WizardCommand : ProgessStatusCommandContainer
    {
        [DAWritable]
        [NoConstraints]
        public CommandDataObject CreateReport;
        
        [DAWritable]
        [NoConstraints]
        public CommandDataObject CancelReport;
    }
}
