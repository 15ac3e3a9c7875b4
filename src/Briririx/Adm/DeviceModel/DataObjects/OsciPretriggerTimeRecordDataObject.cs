using BrinoLin.BasicDataTypes;

using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects
{
    /// <summary>
    /// Represents a record of the parameters to configure the pretrigger timeout of the oscilloscope
    /// </summary>
    /// <remarks>The only device value (main component) are the parameters of this class.</remarks>
    public class OsciPretriggerTimeRecordDataObject : PrireLin.Frameworks.DataObjects.Framework.SimpleRecordDataObjectBase
    {

        #region Constants

        /// <summary>
        /// Represents the value that signalizes that automatic pretrigger times are used.
        /// </summary>
        protected const ushort AUTOMATIC_VALUE = 0xFFFF;

        #endregion Constants


        #region DataObjects declarations

        /// <summary>
        /// This checkbox is encoded on the device as the reserved value 0xFFFF and is locked while
        /// external recording is on.
        /// </summary>
        [NoConstraints]

        [ConstantLabel(
            Resources.ModelResourcesNamespace,
            Resources.OsciPretriggerAutomaticLabel_ResName,
            Resources.OsciPretriggerAutomaticLabel_ResID,
            Resources.OsciPretriggerAutomaticLabel_Caption)]

        [DAWritableIfArgumentsAndParametersEqual(
            "^.C_OSZI_MEASUREMENT.ExternalRecording",
            false,
            IgnoreNotApplicableParameters = true)]

        [ConstantHelp(
            Resources.ModelResourcesNamespace,
            Resources.OsciPretriggerAutomaticHelp_ResName,
            Resources.OsciPretriggerAutomaticHelp_ResID,
            Resources.OsciPretriggerAutomaticHelp_Caption)]
        [ConstantBooleanDefault(true)]
        [DAWritable(Initial = false)]
        public BooleanDataObject Automatic;




        /// <summary>
        /// The maximum of 65534 keeps 0xFFFF free for "automatic". 0 is a valid pretrigger time
        /// here, unlike the timeout record.
        /// </summary>
        [ConstantLabel(
            Resources.ModelResourcesNamespace,
            Resources.OsciPretriggerTimeLabel_ResName,
            Resources.OsciPretriggerTimeLabel_ResID,
            Resources.OsciPretriggerTimeLabel_Caption)]
        [ConstantU16Max(65534)]
        [ConstantU16Min(0)]

        [DAWritable(Initial = false)] 

        [ConstantHelp(
            Resources.ModelResourcesNamespace,
            Resources.OsciPretriggerTimeHelp_ResName,
            Resources.OsciPretriggerTimeHelp_ResID,
            Resources.OsciPretriggerTimeHelp_Caption)]
        [Constraint(
            typeof(MinMaxConstraint),
            Usage = EConstraintDependencyUsage.TargetValueOnly)]
        [DAWritableIfArgumentsAndParametersEqual(
            "Automatic",
            "^.C_OSZI_MEASUREMENT.ExternalRecording",
            false,
            false,
            IgnoreNotApplicableParameters = true)]
        [ConstantUnit(PrireLin.Services.Units.UnitEnum.Cycles)]
        [ConstantU16Default(5)]
        public U16DataObject PretriggerTime;


        #endregion DataObjects declarations



        /// <summary>
        /// Gets or sets the device value of this complex DataObject.
        /// </summary>
        /// <remarks>
        /// Our own DA mechanism will be used.
        /// The getter and setter are overriden to simulate a device
        /// value of a CoDIA complex type (Select or Record) with our simplified record.
        /// </remarks>
        public override BrinoLin.BasicDataTypes.CoDIAValue RecordDeviceValue
        {
            // Automatic takes priority over PretriggerTime. Example: Automatic true with
            // PretriggerTime 5 reads back as 0xFFFF.
            get
            {
                if (this.Automatic.Value)
                {
                    return new U16Value(AUTOMATIC_VALUE);
                }

                return new U16Value(this.PretriggerTime.Value);
            }

            set
            {
                // The cast throws InvalidCastException for any value type other than U16Value.
                ushort newValue = ((U16Value)value).Value;

                if (newValue == AUTOMATIC_VALUE)
                {
                    // PretriggerTime is not changed, so it keeps its last manual value.
                    this.Automatic.DeviceValue = new BooleanValue(true);
                }
                else
                {
                    // The time is set before Automatic is cleared, matching the order used in the
                    // other two records.
                    this.PretriggerTime.DeviceValue = new U16Value(newValue);
                    this.Automatic.DeviceValue = new BooleanValue(false);
                }
            }
        }


    }
}
