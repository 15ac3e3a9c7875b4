using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects
{
    /// <summary>
    /// Represents a record of the parameters to configure the trigger timeout of the oscilloscope.
    /// </summary>
    /// <remarks>The only device value (main component) are the parameters of this class.</remarks>
    public class OsciTriggerTimeoutRecordDataObject : PrireLin.Frameworks.DataObjects.Framework.SimpleRecordDataObjectBase
    {
        #region Constants

        /// <summary>
        /// Represents the value that signalizes that there is no timeout (trigger indefinitely).
        /// </summary>
        protected const ushort INFINITE_VALUE = 0x0000;

        #endregion Constants


        #region Parameter declarations

        /// <summary>
        /// The checkbox can only be written while external recording is off.
        /// </summary>
        [DAWritableIfArgumentsAndParametersEqual(
            "^.C_OSZI_MEASUREMENT.ExternalRecording",
            false,
            IgnoreNotApplicableParameters = true)]


        [DAWritable(Initial = false)]

        [ConstantBooleanDefault(
            true)]

        [ConstantLabel(
            Resources.ModelResourcesNamespace,
            Resources.OsciTriggerTimeoutInfiniteLabel_ResName,
            Resources.OsciTriggerTimeoutInfiniteLabel_ResID,
            Resources.OsciTriggerTimeoutInfiniteLabel_Caption)]

        [ConstantHelp(
            Resources.ModelResourcesNamespace,
            Resources.OsciTriggerTimeoutInfiniteHelp_ResName,
            Resources.OsciTriggerTimeoutInfiniteHelp_ResID,
            Resources.OsciTriggerTimeoutInfiniteHelp_Caption)]

        [NoConstraints]

        public BooleanDataObject Infinite;



        /// <summary>
        /// Editable only when both Infinite and ExternalRecording are false. The range 1..360 s
        /// keeps 0 free, because 0 is the reserved "infinite" value on the device.
        /// </summary>
        [DAWritableIfArgumentsAndParametersEqual(
            "Infinite",
            "^.C_OSZI_MEASUREMENT.ExternalRecording",
            false,
            false,
            IgnoreNotApplicableParameters = true)]        
        
        [DAWritable(Initial = false)]

        [ConstantU16Default((ushort)240)]
        [ConstantU16Min(1)]
        [ConstantU16Max(360)]
        [Constraint(typeof(MinMaxConstraint),
            Usage = EConstraintDependencyUsage.TargetValueOnly)]

        [ConstantLabel(
            Resources.ModelResourcesNamespace,
            Resources.OsciTriggerTimeoutLabel_ResName,
            Resources.OsciTriggerTimeoutLabel_ResID,
            Resources.OsciTriggerTimeoutLabel_Caption)]

        [ConstantHelp(
            Resources.ModelResourcesNamespace,
            Resources.OsciTriggerTimeoutHelp_ResName,
            Resources.OsciTriggerTimeoutHelp_ResID,
            Resources.OsciTriggerTimeoutHelp_Caption)]

        [ConstantUnit(PrireLin.Services.Units.UnitEnum.Seconds)]

        public U16DataObject Timeout;


        #endregion Parameter declarations


        #region Record device value

        /// <summary>
        /// Gets or sets the device value of this complex DataObject.
        /// </summary>
        /// <remarks>
        /// The DA mechanism will not be used since we implement our own mechanism!
        /// The getter and setter are overriden to simulate a device
        /// value of CoDIA complex type (Select or Record) with our simplified record.
        /// </remarks>
        public override BrinoLin.BasicDataTypes.CoDIAValue RecordDeviceValue
        {
            // An infinite timeout is sent as 0, whatever Timeout currently holds.
            get
            {
                if (this.Infinite.Value)
                {
                    return new U16Value(INFINITE_VALUE);
                }

                // Timeout is at least 1, so a finite timeout never reads back as infinite.
                // Example: Timeout 240 is sent as 240.
                return new U16Value(this.Timeout.Value);
            }

            set
            {
                // The cast throws InvalidCastException when given anything but a U16Value.
                ushort newValue = ((U16Value)value).Value;

                if (newValue == INFINITE_VALUE)
                {
                    // A device value of 0 leaves Timeout untouched, so the last finite timeout is
                    // kept for the user.
                    this.Infinite.DeviceValue = new BooleanValue(true);
                }
                else
                {
                    // Any non-zero value from the device is taken as given, even if it lies
                    // outside 1..360.
                    this.Timeout.DeviceValue = new U16Value(newValue);
                    this.Infinite.DeviceValue = new BooleanValue(false);
                }
            }
        }

        #endregion Record device value

    }
}
