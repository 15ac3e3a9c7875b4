/*
 * Keeps a device's 32-bit cable parameter (first argument) in step with two user-facing values: a
 * cable-type enumeration (the target) and a resistance that only matters for the Generic cable
 * type. When the device parameter changes, SetTargets decodes it through
 * SegmentTopologySettingsConverter. When the enumeration or the resistance has been edited in the
 * session, Calculate encodes them back into the device parameter. A per-instance flag turns any
 * nested Calculate call during an update into a no-op, so one update runs in only one direction.
 */
using System;
using Briririx.DataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    public class CableConvertionRule : ExtendedListeningDependencyBase
    {
        /// <summary>
        /// Calculate casts the arguments and the target without checking them, so it depends on
        /// these contract checks holding.
        /// </summary>
        public override void PerformDbCChecks()
        {
            DbC.Require(this, Arguments.Length == 2, "CableConvertionRule requires exactly two arguments");
            DbC.Require(this, Arguments[0] is U32DataObject, "Argument shall be from type U32DataObject");
            DbC.Require(this, Arguments[1] is DoubleDataObject, "Argument shall be from type DoubleDataObject");
            foreach (IAttribute arg in Arguments) DbC.Require(this, arg.Writable, "All arguments must be writable");
            DbC.Require(this, DataObject is EnumerationDataObject, "Target shall be from type EnumerationDataObject");
            DbC.Require(this, DataObject.Writable, "Destination data object must be writable");
            DbC.Require(this, ((IDataObjectFlagsWritable)DataObject).IsVirtualDeviceParameter, "Destination data object must be VirtualDeviceParameter");
        }

        public override bool Calculatable()
        {
            return true;
        }

        public override void Calculate(Object sender)
        {
            U32DataObject deviceParameter = (U32DataObject)Arguments[0];
            DoubleDataObject deviceParameter2 = (DoubleDataObject)Arguments[1];
            EnumerationDataObject target = (EnumerationDataObject)DataObject;

            // If a write below leads back into Calculate, the set flag makes that nested call do
            // nothing.
            if (!_preventRecursion)
            {
                _preventRecursion = true;
                if (sender == deviceParameter)
                    SetTargets(deviceParameter, deviceParameter2, target);
                else if (sender == target || sender == deviceParameter2)
                {
                    // Only a session edit is pushed to the device. A named cable type maps to its
                    // table value, while Generic encodes the resistance into a new device value.
                    // If neither value was edited, the call is handled like a device-side change
                    // and the targets are refreshed from the device value.
                    if (target.IsSessionModified || deviceParameter2.IsSessionModified)
                        if (target.Value != (int)CableTypeEnumList.CableTypeEnum.Generic)
                            deviceParameter.Value = SegmentTopologySettingsConverter.Instance().GetCableDeviceValue(target.Value);
                        else
                            deviceParameter.Value = SegmentTopologySettingsConverter.Instance().GetGenericCableDeviceValue(deviceParameter2.Value);
                    else
                        SetTargets(deviceParameter, deviceParameter2, target);
                }
                _preventRecursion = false;
            }
        }

        #region Private members

        /// <summary>
        /// True only while Calculate is applying an update for this rule instance.
        /// </summary>
        private bool _preventRecursion;

        /// <summary>
        /// Decodes the device value only while it is source-synchronized. Otherwise both targets
        /// are only marked as unsynchronized, and their values stay as they are. A device value
        /// with no matching table entry decodes to Generic, so the resistance is then read from its
        /// low byte.
        /// </summary>
        private void SetTargets(U32DataObject cableTypeDeviceParam, DoubleDataObject resistance, EnumerationDataObject cableType)
        {
            // No recursion shall be possible

            if (cableTypeDeviceParam.IsSourceSynchronized)
            {
                int etype = SegmentTopologySettingsConverter.Instance().GetCableEnumValue(cableTypeDeviceParam.Value);
                if (etype != (int) CableTypeEnumList.CableTypeEnum.Generic)
                {
                    cableType.VariantValue = new BrinoLin.BasicDataTypes.I32Value(etype);
                    // A named cable type carries its own resistance, so the resistance is set back
                    // to its default.
                    resistance.VariantValue = new BrinoLin.BasicDataTypes.DoubleValue(resistance.Default);
                }
                else
                {
                    cableType.VariantValue = new BrinoLin.BasicDataTypes.I32Value((int)CableTypeEnumList.CableTypeEnum.Generic);
                    double cableResistance = SegmentTopologySettingsConverter.Instance().GetGenericCableResistanceFromDeviceValue(cableTypeDeviceParam.Value);
                    // The decoded resistance is clamped into the target's range. For example, a
                    // low byte of 0xFF gives 255, and if resistance.Max is smaller, Max is stored
                    // instead.
                    if(cableResistance < resistance.Min)
                        resistance.VariantValue = new BrinoLin.BasicDataTypes.DoubleValue(resistance.Min);
                    else if(cableResistance > resistance.Max)
                        resistance.VariantValue = new BrinoLin.BasicDataTypes.DoubleValue(resistance.Max);
                    else
                        resistance.VariantValue = new BrinoLin.BasicDataTypes.DoubleValue(cableResistance);
                }

                // Values taken from the device are not user edits. Clearing the flags makes a
                // later Calculate triggered by these objects refresh them instead of writing them
                // back to the device.
                cableType.IsSessionModified = false;
                resistance.IsSessionModified = false;

                cableType.IsSourceSynchronized = true;
                resistance.IsSourceSynchronized = true;
            }
            else
            {
                cableType.IsSourceSynchronized = false;
                resistance.IsSourceSynchronized = false;
            }
        }

        #endregion
    }
}
