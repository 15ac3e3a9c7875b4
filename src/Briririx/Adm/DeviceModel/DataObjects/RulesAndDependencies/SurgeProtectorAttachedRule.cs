/*
 * Mirrors one bit, SurgeProtectorAttached, of a bit-enumeration device parameter into a boolean
 * target, and back again. A device-side change reaches the boolean through SetTargets. A session
 * edit of the boolean sets or clears just that bit. The same per-instance recursion flag as in the
 * cable rule makes nested Calculate calls do nothing during an update.
 */
using System;
using Briririx.DataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    public class SurgeProtectorAttachedRule : ExtendedListeningDependencyBase
    {
        /// <summary>
        /// Calculate casts the argument and the target without checking them, so it depends on
        /// these contract checks.
        /// </summary>
        public override void PerformDbCChecks()
        {
            DbC.Require(this, Arguments.Length == 1, "SurgeProtectorAttachedRule requires exactly one argument");
            DbC.Require(this, Arguments[0] is BitEnumerationDataObject, "Argument shall be from type BitEnumerationDataObject");
            DbC.Require(this, Arguments[0].Writable, "Argument[0] must be writable");
            DbC.Require(this, DataObject is BooleanDataObject, "Target shall be from type BooleanDataObject");
            DbC.Require(this, DataObject.Writable, "Destination data object must be writable");
            DbC.Require(this, ((IDataObjectFlagsWritable)DataObject).IsVirtualDeviceParameter, "Destination data object must be VirtualDeviceParameter");
        }

        public override bool Calculatable()
        {
            return true;
        }

        public override void Calculate(Object sender)
        {
            BitEnumerationDataObject deviceParameter = (BitEnumerationDataObject)Arguments[0];
            BooleanDataObject target = (BooleanDataObject)DataObject;

            if (!_preventRecursion)
            {
                _preventRecursion = true;
                if (sender == deviceParameter)
                    SetTargets(deviceParameter, target);
                else if (sender == target)
                {
                    // A session-edited boolean changes only the surge-protector bit, through |= or
                    // &= ~, and all other option bits are kept. A boolean that was not edited is
                    // refreshed from the device instead.
                    if (target.IsSessionModified)
                        if(target.Value) deviceParameter.Value |= Convert.ToUInt32(TopologyOptionsEnum.SurgeProtectorAttached);
                        else deviceParameter.Value &= ~Convert.ToUInt32(TopologyOptionsEnum.SurgeProtectorAttached);
                    else
                        SetTargets(deviceParameter, target);
                }
                _preventRecursion = false;
            }
        }

        #region Private members

        /// <summary>
        /// True only while Calculate is applying an update for this rule instance.
        /// </summary>
        private bool _preventRecursion;

        private void SetTargets(BitEnumerationDataObject topoOptionsDeviceParam, BooleanDataObject surgeProtectorAttached)
        {
            // No recursion shall be possible

            if (topoOptionsDeviceParam.IsSourceSynchronized)
            {
                // isSet is true when the surge-protector bit is set in the device value; other set
                // bits do not affect the result.
                bool isSet = ((topoOptionsDeviceParam.Value & Convert.ToByte(TopologyOptionsEnum.SurgeProtectorAttached)) != 0);
                surgeProtectorAttached.VariantValue = new BrinoLin.BasicDataTypes.BooleanValue(isSet);

                // A value read from the device is not a user edit, so a later Calculate from the
                // boolean will refresh it rather than push it back.
                surgeProtectorAttached.IsSessionModified = false;
                surgeProtectorAttached.IsSourceSynchronized = true;
            }
            else
            {
                surgeProtectorAttached.IsSourceSynchronized = false;
            }
        }

        #endregion
    }
}
