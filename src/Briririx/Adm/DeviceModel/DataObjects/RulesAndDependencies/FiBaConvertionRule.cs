/*
 * Keeps a coupler type enumeration and a coupler count in step with two raw device parameters, a
 * U32 type code and a U8 count, in both directions. A change on the device-parameter side copies
 * the raw values into the enum and count through SetTargets. A user change on the enum or count
 * side writes back through SegmentTopologySettingsConverter. A flag stops the writes made here
 * from re-entering the rule.
 */
using System;
using Briririx.Components.DeviceModel.Algorithms.TopologyAnalyser;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    public class FiBaConvertionRule : ExtendedListeningDependencyBase
    {
        #region Fields

        /// <summary>
        /// Set for the duration of Calculate. Any change notification raised by the writes inside
        /// it is then ignored.
        /// </summary>
        private bool _preventRecursion = false;

        #endregion
        #region DbC checks

        public override void PerformDbCChecks()
        {
            // Argument order matters: 0 is the device type code, 1 the device count, 2 the coupler
            // count. The target is the type enumeration.
            DbC.Require(this, Arguments.Length == 3, "FiBaConvertionRule requires exactly three arguments");

            DbC.Require(this, Arguments[0] is U32DataObject, "Argument shall be from type U32DataObject");
            DbC.Require(this, Arguments[1] is U8DataObject, "Argument shall be from type U8DataObject");
            DbC.Require(this, Arguments[2] is U16DataObject, "Argument shall be from type U16DataObject");

            foreach (IAttribute argument in Arguments)
            {
                DbC.Require(this, argument.Writable, "All arguments must be writable");
            }

            DbC.Require(this, DataObject is EnumerationDataObject, "Target shall be from type EnumerationDataObject");
            DbC.Require(this, DataObject.Writable, "Destination data object must be writable");
            DbC.Require(this, ((IDataObjectFlagsWritable)DataObject).IsVirtualDeviceParameter, "Destination data object must be VirtualDeviceParameter");
        }
        #endregion

        #region Implementations

        /// <summary>
        /// Always calculable; SetTargets itself checks whether the device parameters are
        /// source-synchronized.
        /// </summary>
        public override bool Calculatable()
        {
            return true;
        }
        public override void Calculate(object sender)
        {
            U32DataObject fiaBaDeviceParameterType = (U32DataObject)this.Arguments[0];
            U8DataObject fiaBaDeviceParameterCount = (U8DataObject)this.Arguments[1];
            U16DataObject fiaBaCount = (U16DataObject)this.Arguments[2];
            EnumerationDataObject fiaBaType = ((EnumerationDataObject)this.DataObject);

            if (_preventRecursion == false)
            {
                _preventRecursion = true;

                // Changes coming from the device side always overwrite the enum and count.
                if (sender == fiaBaDeviceParameterType || sender == fiaBaDeviceParameterCount)
                {
                    this.SetTargets(fiaBaDeviceParameterType, fiaBaDeviceParameterCount, fiaBaCount, fiaBaType);
                }
                else if (sender == fiaBaType || sender == fiaBaCount)
                {
                    // A session-modified enum or count means a user edit, so it is pushed to the
                    // device parameters. Otherwise the device values win.
                    if (fiaBaType.IsSessionModified || fiaBaCount.IsSessionModified)
                    {
                        // Enum or Count?
                        if (fiaBaType.Value != 0)
                        {
                            // A nonzero enum maps to its device code. Convert.ToByte throws an
                            // OverflowException for counts above 255.
                            fiaBaDeviceParameterType.Value = SegmentTopologySettingsConverter.Instance().GetFiBaDeviceValue(fiaBaType.Value);
                            fiaBaDeviceParameterCount.Value = Convert.ToByte(fiaBaCount.Value);
                        }
                        else
                        {
                            // Type 0 writes the converter's code for 0 and a count of 0 to the
                            // device.
                            fiaBaDeviceParameterType.Value = SegmentTopologySettingsConverter.Instance().GetFiBaDeviceValue(0);
                            fiaBaDeviceParameterCount.Value = 0;
                        }
                    }
                    else
                    {
                        this.SetTargets(fiaBaDeviceParameterType, fiaBaDeviceParameterCount, fiaBaCount, fiaBaType);
                    }
                }


                _preventRecursion = false;
            }
        }

        private void SetTargets(U32DataObject couplerTypeDeviceParam, U8DataObject couplerCountDeviceParam, U16DataObject couplerCount, EnumerationDataObject couplerType)
        {
            // Only synchronized device values are copied. Otherwise the enum and count are marked
            // unsynchronized and left unchanged.
            if (couplerTypeDeviceParam.IsSourceSynchronized && couplerCountDeviceParam.IsSourceSynchronized)
            {
                // Reset to default if to small
                if (couplerCountDeviceParam.Value < couplerCount.Min)
                {
                    // A device count below the count's Min resets both the type and the count to
                    // their defaults.
                    couplerType.VariantValue = new I32Value(couplerType.Default);
                    couplerCount.VariantValue = new U16Value(couplerCount.Default);
                }
                else if (couplerCountDeviceParam.Value > couplerCount.Max)
                {
                    // A count above Max is clamped. For example, with Max 4 a device count of 6
                    // gives a count of 4, keeps the mapped type and logs the raw value.
                    couplerType.VariantValue = new I32Value(SegmentTopologySettingsConverter.Instance().GetFiBaEnumValue(couplerTypeDeviceParam.Value));
                    couplerCount.VariantValue = new U16Value(couplerCount.Max);
                    Log.Debug(this, "FiBa count is too big: " + couplerCountDeviceParam.Value);
                }
                else
                {
                    // A count within range is copied as is, with the type mapped from the device
                    // code.
                    couplerType.VariantValue = new I32Value(SegmentTopologySettingsConverter.Instance().GetFiBaEnumValue(couplerTypeDeviceParam.Value));
                    couplerCount.VariantValue = new U16Value((ushort)couplerCountDeviceParam.Value);
                }
                // Reset modification flags
                couplerType.IsSessionModified = false;
                // Clearing the flags marks the values as device-derived, so a later change on this
                // side is not taken as a user edit.
                couplerCount.IsSessionModified = false;

                couplerType.IsSourceSynchronized = true;
                couplerCount.IsSourceSynchronized = true;
            }
            else
            {
                couplerType.IsSourceSynchronized = false;
                couplerCount.IsSourceSynchronized = false;
            }

        }
        #endregion
    }
}
