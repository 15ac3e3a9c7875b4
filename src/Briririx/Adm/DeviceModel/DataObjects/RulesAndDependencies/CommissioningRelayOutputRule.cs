using System;

using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
	/// <summary>
    /// This dependency decides whether a commissioning command may be executed.
    /// The rule considers the session only timestamp argument `SESSION_MODIFIED` and, for each enabled
    /// relay channel, the timestamp its diagnostic session started. The command is allowed only if at least
    /// one channel is enabled and every enabled channel started after the session was modified.
    /// Is used for DA_WRITABLE to determine and apply whether the command is allowed to execute.
    /// Does not apply any other action. (Valid for XMLs version 3+)
	/// </summary>
	public class CommissioningRelayOutputRule :	ArgumentListeningDependencyBase
	{
        #region functions

        public override void PerformDbCChecks()
        {
            // Check parameters
			DbC.Require(this, ((Arguments.Length > 2)), "CommissioningRelayOutputRule requires at least three arguments");
            // An odd count means argument 0 plus pairs (enabled flag, start time); for example 5
            // arguments give two channels.
            DbC.Require(this, Arguments.Length%2 == 1, "CommissioningRelayOutputRule requires an odd count of arguments");
            DbC.Require(this, Arguments[0] is DateTimeDataObject, "Argument 0 shall be of type DateTimeDataObject");
            for (int i = 1; i < Arguments.Length;  i+=2)
            {
                // A null slot is allowed and that channel is skipped in Calculate.
                if (Arguments[i] != null)
                    DbC.Require(this, Arguments[i] is BooleanDataObject, "Argument shall be from type BooleanDataObject");
                if (Arguments[i+1] != null)
                    DbC.Require(this, Arguments[i+1] is DateTimeDataObject, "Argument shall be of type DateTimeDataObject");
            }
            DbC.Require(this, ((DataObjectBase) DataObject).Writable, "Destination data object must be writeable");
            DbC.Require(this, ((DataObjectBase)DataObject) is CommandDataObject, "Destination data object shall be of type CommandDataObject");
        }

		public override bool Calculatable()
		{	
			return true;
		}

        /// <summary>
        /// Determines whether the command is DA writable
        /// </summary>
        public override void Calculate(object sender)
		{
            bool result = true;
            bool throwflowenabled = false;

            CommandDataObject writableCmdDO = DataObject as CommandDataObject;
           
            DateTime sessionModifiedDateTime = ((DateTimeDataObject)Arguments[0]).Value;
            
            for (int i = 1; i < Arguments.Length;  i+=2)
            {
               if(Arguments[i] != null && Arguments[i + 1] != null)
                    if ( ((BooleanDataObject)Arguments[i]).Value == true)
                    {
                        throwflowenabled = true;
                        // Both the enabled flag and the start time are checked for null, so a
                        // channel with either slot null is skipped.
                        DateTime startDateTime = ((DateTimeDataObject)Arguments[i + 1]).Value;
                        // Strictly later is required; a start time equal to the session
                        // modification time forbids the command.
                        result &= startDateTime.CompareTo(sessionModifiedDateTime) > 0;
                    }
            }

            // With no enabled channel the command is never allowed.
            if(!throwflowenabled)
                result = false;


            writableCmdDO.IsDAWritable = result;
		}	            
		#endregion functions
	}
}
