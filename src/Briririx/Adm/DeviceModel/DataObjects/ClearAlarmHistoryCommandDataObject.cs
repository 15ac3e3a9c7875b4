/*
 * Encodes a clear-alarm-history command into one U8 device value and uses the value read back to
 * finish the command. The getter sets bit 0 while executing and bit 1 when a segment is chosen. It
 * sets bit 2 for a negative segment and puts the segment index 0..3 in bits 3 and 4. The setter
 * treats a cleared bit 0 as the end of execution.
 */
using CoDIA;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Briririx.Adm.DeviceModel.DataObjects
{
    public class ClearAlarmHistoryCommandDataObject : CommandDataObject
    {
        private const byte COMMAND_ACTIVE            = 0x01;
        private const byte CLEAR_SPECIFIC_SEGMENT    = 0x02;
        private const byte KEEP_SYSTEM_ALARMS        = 0x04;
        /// <summary>
        /// The segment index is shifted past the three flag bits.
        /// </summary>
        private const byte SPECIFIC_SEGMENT_SHIFT    = 3; // nr of bits to shift

        public ClearAlarmHistoryCommandDataObject()
        {
            ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(ClearAlarmHistoryCommandDataObject_ExecuteCommandEvent);
        }

        public ClearAlarmHistoryCommandDataObject(Command value)
            : base(value)
        {
            ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(ClearAlarmHistoryCommandDataObject_ExecuteCommandEvent);
        }

        protected override Type DeviceValueType
        { 
            get { return typeof(U8Value); }
        }

        public override CoDIAValue DeviceValue
        {
            get
            {
                byte dataByte = 0;
                if (State == ECommandState.Executing)
                    dataByte |= COMMAND_ACTIVE;

                if (!string.IsNullOrEmpty(Argument))
                {
                    double parsedArgument;
                    // NumberStyles.Integer accepts a leading sign, so "-3" parses but "1.5" fails
                    // the assertion.
                    DbC.Assert(this, double.TryParse(Argument, System.Globalization.NumberStyles.Integer, null, out parsedArgument), "Invalid argument for ClearAlarmHistoryCommand. Only Integers are valid!");
                    int segment = Convert.ToInt32(parsedArgument);
                    DbC.Assert(this, segment >= -4 && segment <= 4, "Invalid argument for ClearAlarmHistoryCommand. Only values between -4 and 4 are allowed!");
                    // An argument of 0, like an empty one, adds no segment bits, so only bit 0 can
                    // be set.
                    if (segment != 0)
                    {
                        dataByte |= CLEAR_SPECIFIC_SEGMENT;
                        if (segment < 0)
                        {
                            dataByte |= KEEP_SYSTEM_ALARMS;
                            segment = Math.Abs(segment);
                        }
                        // Example: Argument "-3" while executing gives 0x01 | 0x02 | 0x04, then
                        // segment 3 becomes 2 and 2 << 3 = 0x10, so the byte is 0x17.
                        segment--; // convert 1..4 to 0..3
                        dataByte |= Convert.ToByte(segment << SPECIFIC_SEGMENT_SHIFT);
                    }
                }
                // The byte passes through DeviceFilter.Reverse, and the setter undoes this with
                // DeviceFilter.Forward.
                return DeviceFilter.Reverse(new U8Value(dataByte));
            }
            set // override in subclasses to take command-execution-results into account!
            {
                // The value counts as synchronized on every write, whether or not it ends the
                // command.
                IsSourceSynchronized = true;
                var u8Value = DeviceFilter.Forward(value) as U8Value;
                byte dataByte = u8Value.Value;

                // Watch out for "end of execution" of the clear alarm history command, which is indicated by a "cleared" COMMAND_ACTIVE bit
                if ((dataByte & COMMAND_ACTIVE) == 0)
                {
                    // The Executing check stops repeated reads of a cleared bit from finishing the
                    // command more than once.
                    if (State == ECommandState.Executing)
                        ExecutionFinishedWithSuccess(); // we take the presence of this command in the application as device-feedback       
                }
            }
        }

        void ClearAlarmHistoryCommandDataObject_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
        {
        }
    }
}
