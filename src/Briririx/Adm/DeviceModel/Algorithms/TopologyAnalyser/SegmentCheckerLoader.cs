/*
 * Reads a project XML through a ProjectLoader built on the shared factory's plan loader and copies
 * what it finds into the segment topology's parameters. These are the fieldbus barrier type and
 * count, power supply, surge protector, trunk length, cable, resistance and expected field device
 * count. Numeric values are clamped into each parameter's Min..Max range before being stored. It
 * returns false only when the ProjectLoader constructor throws, and in that case no topology
 * parameter has been changed yet.
 */
using System;
using PrireLin.Frameworks.BaseModules;
using BrinoLin.Infrastructure;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using Briririx.Services.CommonLibrary.SegmentChecker;
using BrinoLin.Infrastructure.Logging;
using Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser;
using Briririx.DataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using System.Xml;

namespace Briririx.Adm.DeviceModel.Algorithms.TopologyAnalyser
{
    public class SegmentCheckerLoader
    {
        public static bool LoadProject(XmlDocument projectFilename, Components.DeviceModel.Algorithms.TopologyAnalyser.ISegmentTopology segmentTopology)
        {
		    DbC.RequireParameterNotNull(typeof(SegmentCheckerLoader), projectFilename, segmentTopology);
		
		    ProjectLoader projectLoader;
            // A project that cannot be parsed is logged at Info level and reported as false
            // instead of passing the exception to the caller.
            try
            {
                projectLoader = new ProjectLoader(CQuadripoleFactory.Instance().PFSegPlanLoader, projectFilename);
            }
            catch (Exception e)
            {
                Log.Info(typeof(SegmentCheckerLoader), "Failed to load project file", e);
                return false;
            }

            // set ignore settings to false, if a project is being loaded
            segmentTopology.IgnoreTopologySettings.Value = false;

            // FIBA
            int cntFibaMod = 0;
            int cntLbf = 0;
            int cntFiberOptic = 0;
            
            // Matching is a substring search on the upper-cased coupler name, and the three tests
            // are independent, so each coupler can raise any of the counters it contains.
            foreach (string coupler in projectLoader.Couplers)
            {
                if (coupler.ToUpper().IndexOf("D0-FB-EX4", StringComparison.Ordinal) >= 0)
                    cntFibaMod++;
                if (coupler.ToUpper().IndexOf("R2-SP-IC", StringComparison.Ordinal) >= 0)
                    cntFiberOptic++;
                if (coupler.ToUpper().IndexOf("R4D0-FB-IA", StringComparison.Ordinal) >= 0)
                    cntLbf++;
            }

            // Priority is module, then LBF, then fiber optic; the first count reaching
            // FiBaCount.Min wins. The module count also includes the LBF couplers: with Min 1, 2
            // module couplers and 3 LBF couplers give type FiBaModule and count Math.Min(Max, 5).
            if (cntFibaMod >= segmentTopology.FiBaCount.Min)
            {
                segmentTopology.FiBaType.Value = (int)FiBaTypeEnumList.FiBaModule;
                // Math.Min caps the count at Max before the cast to ushort.
                segmentTopology.FiBaCount.Value = (ushort)Math.Min(segmentTopology.FiBaCount.Max, cntFibaMod + cntLbf);
            }
            else if (cntLbf >= segmentTopology.FiBaCount.Min)
            {
                segmentTopology.FiBaType.Value = (int)FiBaTypeEnumList.TransparentLBF;
                segmentTopology.FiBaCount.Value = (ushort)Math.Min(segmentTopology.FiBaCount.Max, cntLbf);
            }
            else if (cntFiberOptic >= segmentTopology.FiBaCount.Min)
            {
                segmentTopology.FiBaType.Value = (int)FiBaTypeEnumList.FiberOptic;
                segmentTopology.FiBaCount.Value = (ushort)Math.Min(segmentTopology.FiBaCount.Max, cntFiberOptic);
            }
            else
            {
                // With no kind reaching Min, the count is set to Min rather than to a measured
                // value.
                segmentTopology.FiBaType.Value = (int)FiBaTypeEnumList.NoFiba;
                segmentTopology.FiBaCount.Value = segmentTopology.FiBaCount.Min;
            }

            // PowerSupply
            segmentTopology.PowerSupply.Value = (int)PowerSupplyTypeEnumList.GetEnum(projectLoader.PowerSupply, false);

            // SurgeProtectorAttached
            if (projectLoader.DiagnosisSurgeProtectors.Length > 0)
            {
                var containsCalculated = false;
                foreach (var myDiagSurgeProtector in projectLoader.DiagnosisSurgeProtectors)
                {
                    // Only these two prefixes count, and StartsWith is case-sensitive here. Any
                    // other surge protector name leaves the flag false.
                    if (myDiagSurgeProtector.StartsWith("TPH-LBF-") || myDiagSurgeProtector.StartsWith("TCP-LBF"))
                    {
                        containsCalculated = true;
                        break;
                    }
                }
                segmentTopology.SurgeProtectorAttached.Value = containsCalculated;
            }
            else
                segmentTopology.SurgeProtectorAttached.Value = false;
            
            // Trunk Length
            segmentTopology.TrunkLength.Value = Math.Max(segmentTopology.TrunkLength.Min,
                Math.Min(segmentTopology.TrunkLength.Max, projectLoader.TrunkLength));

            // Cable
            if (projectLoader.TrunkCables.Length == 1)
                segmentTopology.TrunkCable.Value = (int)CableTypeEnumList.GetEnum(projectLoader.TrunkCables[0], false);
            else
                segmentTopology.TrunkCable.Value = (int)CableTypeEnumList.User;

            // Resistance
            if (segmentTopology.TrunkCable.Value == (int)CableTypeEnumList.User)
                segmentTopology.TrunkResistance.Value = Math.Max(segmentTopology.TrunkResistance.Min,
                    Math.Min(segmentTopology.TrunkResistance.Max, projectLoader.TrunkResistance));

            // ExpectedFieldDeviceCount
            segmentTopology.ExpectedFieldDeviceCount.Value = Math.Max(segmentTopology.ExpectedFieldDeviceCount.Min,
                Math.Min(segmentTopology.ExpectedFieldDeviceCount.Max, projectLoader.EndDevices));
            
            // True means the project was read and all topology parameters above were written.
            return true;
        }
	}
}
