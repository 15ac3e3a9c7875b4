using System;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Infrastructure.Helper;
using Briririx.DataTypes;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    /// <summary>
    /// Implements a rule that calculates the visibility of an enum entries of a 
    /// <see cref="GenericNonExtendableEnumerationDataObject{Type}"/>.
    /// </summary>
    public class PowerSupplyTypeEnumVisibilityRule : PowerSupplyTypeEnumVisibilityRuleBase
    {
        /// <summary>
        /// On error throws a <see cref="CoDIAException"/>
        /// </summary>
        public override void PerformDbCChecks()
        {
            // The argument order is fixed: a Boolean, the fieldbus type enumeration, and an
            // optional board combined type object that may be null.
            DbC.Require(this, Arguments.Length == 3, "PowerSupplyTypeEnumVisibilityRule requires three arguments");

            DbC.Require(this, Arguments[0] is BooleanDataObject, "Source data objects shall be of type BooleanDataObject");
            DbC.Require(this, Arguments[1] is GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum>, "Source data objects shall be of type FieldbusTypeDataObject");
            if (Arguments[2] != null)
                DbC.Require(this, Arguments[2] is BoardCombinedTypeDataObject, "Source data objects shall be of type BoardCombinedTypeDataObject");
            // The destination is only checked as an EnumerationDataObject; Calculate casts it
            // without another check.
            DbC.Require(this, DataObject is EnumerationDataObject, "Destination data object shall be of type EnumerationDataObject");
        }

        /// <summary>
        /// Calculates the visibility of the enum entries depending on the arguments.
        /// </summary>
        public override void Calculate(object sender)
        {
            // A false first argument takes the path that needs the board type, so the assertion
            // below fails if the third argument is null.
            bool Adm = (Arguments[0] as BooleanDataObject).Value;
            if (!Adm) DbC.Assert(this, Arguments[2] != null, "BoardCombinedTypeDataObject is needed for ADM!");
            FieldbusTypeEnum FieldbusType = (Arguments[1] as GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum>).Value;
            // 0xFF is the board type used whenever no board combined type object supplies one.
            BoardTypeEnumList.BoardTypeEnum BoardTypeCombined = (BoardTypeEnumList.BoardTypeEnum)0xFF;
            // The board type is only read when the first argument is false; with a true value,
            // 0xFF is passed even if a third argument is present.
            if (!Adm && Arguments[2] != null) BoardTypeCombined = (Arguments[2] as BoardCombinedTypeDataObject).BoardType;
            EnumerationDataObject EnumDO = DataObject as EnumerationDataObject;

            SetEnumEntries(EnumDO, Adm, FieldbusType, BoardTypeCombined);

        }
    }

    /// <summary>
    /// Implements a rule that calculates the visibility of an enum entries of a 
    /// <see cref="GenericNonExtendableEnumerationDataObject{Type}"/>.
    /// </summary>
    public class ZenraFenPowerSupplyTypeEnumVisibilityRule : PowerSupplyTypeEnumVisibilityRuleBase
    {
        /// <summary>
        /// On error throws a <see cref="CoDIAException"/>
        /// </summary>
        public override void PerformDbCChecks()
        {
            DbC.Require(this, Arguments.Length == 1, "ZenraFenPowerSupplyTypeEnumVisibilityRule requires one argument");

            if (Arguments[0] != null)
                DbC.Require(this, Arguments[0] is BoardCombinedTypeDataObject, "Source data objects shall be of type BoardCombinedTypeDataObject");
            DbC.Require(this, DataObject is EnumerationDataObject, "Destination data object shall be of type EnumerationDataObject");
        }

        /// <summary>
        /// Calculates the visibility of the enum entries depending on the arguments.
        /// </summary>
        public override void Calculate(object sender)
        {
            // A null argument is allowed by the checks and leaves the board type at 0xFF.
            BoardTypeEnumList.BoardTypeEnum BoardTypeCombined = (BoardTypeEnumList.BoardTypeEnum)0xFF;
            if (Arguments[0] != null) BoardTypeCombined = (Arguments[0] as BoardCombinedTypeDataObject).BoardType;
            EnumerationDataObject EnumDO = DataObject as EnumerationDataObject;

            // The fieldbus type is fixed to Foundation Fieldbus and the Boolean is false, so only
            // the board type changes the result.
            SetEnumEntries(EnumDO, false, FieldbusTypeEnum.FF, BoardTypeCombined);
        }
    }

    /// <summary>
    /// Implements a rule that calculates the visibility of an enum entries of a 
    /// <see cref="GenericNonExtendableEnumerationDataObject{Type}"/>.
    /// </summary>
    public class Fdh1PowerSupplyTypeEnumVisibilityRule : PowerSupplyTypeEnumVisibilityRuleBase
    {
        /// <summary>
        /// On error throws a <see cref="CoDIAException"/>
        /// </summary>
        public override void PerformDbCChecks()
        {
            DbC.Require(this, Arguments.Length == 1, "Fdh1PowerSupplyTypeEnumVisibilityRule requires one argument");

            DbC.Require(this, Arguments[0] is GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum>, "Source data objects shall be of type GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum>");
            DbC.Require(this, DataObject is EnumerationDataObject, "Destination data object shall be of type EnumerationDataObject");
        }

        /// <summary>
        /// Calculates the visibility of the enum entries depending on the arguments.
        /// </summary>
        public override void Calculate(object sender)
        {
            FieldbusTypeEnum FieldbusType = (Arguments[0] as GenericNonExtendableEnumerationDataObject<FieldbusTypeEnum>).Value;
            EnumerationDataObject EnumDO = DataObject as EnumerationDataObject;

            // The Boolean is always true and the board type always 0xFF here, so only the fieldbus
            // type changes the result.
            SetEnumEntries(EnumDO, true, FieldbusType, (BoardTypeEnumList.BoardTypeEnum)0xFF);
        }
    }

    /// <summary>
    /// Implements a rule that calculates the VariantValue of a 
    /// <see cref="LocalizedStringDataObject"/> and the visibility flag of a
    /// <see cref="BooleanDataObject"/> depending on selected checkbox OSC_RECORD_TRIGGERED and 
    /// value of OSC_RECORD_COUNT.
    /// </summary>
    public class OsciRecordCountStatusRule : ArgumentListeningDependencyBase
    {
        /// <summary>
        /// On error throws a <see cref="CoDIAException"/>
        /// </summary>
        public override void PerformDbCChecks()
        {
            // The message says one argument, but three are required: the record count, a Boolean
            // whose label may be added to the text, and the triggered checkbox.
            DbC.Require(this, Arguments.Length == 3, "Exactly one argument expected!");
            DbC.Require(this, Arguments[0] is U32DataObject, "Argument has to be a U32DataObject");
            DbC.Require(this, Arguments[1] is BooleanDataObject, "Argument has to be a BooleanDataObject");
            DbC.Require(this, Arguments[2] is BooleanDataObject, "Argument has to be a BooleanDataObject");
            DbC.Require(this, DataObject is LocalizedStringDataObject, "Destination data object has to be a LocalizedStringDataObject");
        }
        /// <summary>
        /// Will always return true, since no special preconditions have to be checked before
        /// calculating the DataObjects.
        /// </summary>
        public override bool Calculatable()
        {
            // Calculate reads the state of the arguments each time, so no precondition blocks it.
            return true;
        }

        /// <summary>
        /// Calculate visibility and value of OSC_RECORD_COUNT
        /// </summary>
        /// <param name="sender"></param>
        public override void Calculate(object sender)
        {
            BooleanDataObject OSC_RECORD_TRIGGERED = Arguments[2] as BooleanDataObject;

            LocalizedStringValue newValue;
            if ((Arguments[1] as BooleanDataObject).Value)
            {
                // With the second argument true, the text is the count followed by that argument's
                // label in brackets, for example "12 (label)". The cast of the label to
                // GenericValueBase<LocalizedString> has to hold.
                newValue = new LocalizedStringValue(new UnlocalizedString("{0} ({1})", Arguments[0].VariantValue.BoxedValue, 
                    ((Arguments[1] as DataObjectBase).Label as GenericValueBase<LocalizedString>).Value));
            }
            else
            {
                newValue = new LocalizedStringValue(new UnlocalizedString("{0}", Arguments[0].VariantValue.BoxedValue)); 
            }

            // Flags in newFlagState are set and flags in resetFlagState are cleared in one call.
            // SourceSynchronized is always in the clear set.
            EDataObjectFlags newFlagState  = 0;
            EDataObjectFlags resetFlagState = EDataObjectFlags.SourceSynchronized;

            // Only the count and the second argument are checked here; the triggered checkbox does
            // not change the synchronization flags.
            if ((this.Arguments[0] as IDataObjectStateWritable).IsSourceSynchronized &&
                (this.Arguments[1] as IDataObjectStateWritable).IsSourceSynchronized)            // Clear Source Not Synchronized flag if both data objects are Synchronized
            {
                resetFlagState |= EDataObjectFlags.SourceNotSynchronized;
            }
            else
            {
                newFlagState |= EDataObjectFlags.SourceNotSynchronized;
            }

            if ((this.Arguments[0] as IDataObjectStateWritable).ConstraintsNotCalculatable || (this.Arguments[1] as IDataObjectStateWritable).ConstraintsNotCalculatable) // Clear 'Constraints not calculatble' flag if bozth data objects are somehow Calculatable  
            {
                newFlagState |= EDataObjectFlags.ConstraintsNotCalculatable;
            }
            else
            {
                resetFlagState |= EDataObjectFlags.ConstraintsNotCalculatable;
            }

            if ((this.Arguments[0] as IDataObjectStateWritable).DependenciesNotCalculatable || (this.Arguments[1] as IDataObjectStateWritable).DependenciesNotCalculatable) // Clear 'Dependencies not calculatble' flag if bozth data objects are somehow Calculatable
            {
                newFlagState |= EDataObjectFlags.DependenciesNotCalculatable;
            }
            else
            {
                resetFlagState |= EDataObjectFlags.DependenciesNotCalculatable;
            }

            // The status is marked not applicable when either input is not applicable, or when the
            // triggered checkbox is applicable and checked.
            if ( ((this.Arguments[0] as IDataObjectStateWritable).IsNotApplicable || (this.Arguments[1] as IDataObjectStateWritable).IsNotApplicable) || 
                       (OSC_RECORD_TRIGGERED.IsApplicable && OSC_RECORD_TRIGGERED.Value) )     // Clear 'NotApplicable' flag if both data objects are applicable or OSC_RECORD_TRIGGERED is checked
            {
                newFlagState |= EDataObjectFlags.Unapplicable;
            }
            else
            {
                resetFlagState |= EDataObjectFlags.Unapplicable;
            }

            (DataObject as LocalizedStringDataObject).SetVariantValueAndFlags(newValue, newFlagState, resetFlagState);
        }
    }
}
