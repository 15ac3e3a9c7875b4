/*
 * Builds a multi-line summary of the selected oscilloscope trigger events as one composite format
 * string plus an argument list, wrapped into a localized value. Calculate walks three argument
 * ranges: fifteen address-related booleans followed by the address caption at index 15, one
 * input-level boolean at 16 followed by the level at 17, and two uncaptioned booleans at 18 and
 * 19. Each selected line points at its own label and, in the first two ranges, at its range's
 * caption. State flags of the applicable trigger booleans are merged and set on the destination
 * together with the text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    /// <summary>
    /// Creates overview about selected single trigger events which are linked to a certain
    /// address or aninput level. Number of trigger events and addresses is kept open to
    /// easily add/remove items.
    /// <para>
    /// First argument depends to first data object in this rule implementation
    /// (trigger event 0 aka continuous selected). Order has to follow the specified one -
    /// see dataobject container 'OsciTriggerCondition'. By definition the first data object
    /// has to be the address data object.
    /// </para>
    /// </summary>
    public class OsciTriggerEventSummaryRule : ArgumentListeningDependencyBase
    {
        private const int AddressRelatedTriggerOffset = 0;
        /// <summary>
        /// Index of the address caption argument; it also ends the address-related trigger range 0
        /// to 14.
        /// </summary>
        private const int AddressDataObjectOffset = 15;

        /// <summary>
        /// Only index 16 lies in the input-level trigger range, because the loop stops before index
        /// 17.
        /// </summary>
        private const int InputLevelRelatedTriggerOffset = 16;
        private const int InputLevelDataObject = 17;

        /// <summary>
        /// Total argument count; indices 18 and 19, after the input level, are triggers with no
        /// caption.
        /// </summary>
        private const int NumOfDataObjects = 20;

         public override void PerformDbCChecks()
        {
            DbC.Require(this, Arguments.Length == NumOfDataObjects, "Invalid number of arguments");

            for (int index = 0; index < AddressDataObjectOffset; ++index)
            {
                DbC.Require(this, Arguments[index] is BooleanDataObject, "Invalid argument type");
            }
            DbC.Require(this, Arguments[AddressDataObjectOffset] is LocalizedStringDataObject, "Invalid argument type");
            for (int index = InputLevelRelatedTriggerOffset; index < InputLevelDataObject; ++index)
            {
                DbC.Require(this, Arguments[index] is BooleanDataObject, "Invalid argument type");
            }
            DbC.Require(this, Arguments[InputLevelDataObject] is DoubleDataObject, "Invalid argument type");
            for (int index = 18; index < NumOfDataObjects; ++index)
            {
                DbC.Require(this, Arguments[index] is BooleanDataObject, "Invalid argument type");
            }
            
            DbC.Require(this, DataObject is LocalizedStringDataObject, "Destination data object has to be a LocalizedStringDataObject");
        }

        public override bool Calculatable()
        {
            return true;
        }

        public override void Calculate(object sender)
        {
            // Collects IsModified, ConstraintsNotCalculatable and DependenciesNotCalculatable from
            // applicable trigger arguments only; the caption and level arguments never add to it.
            EDataObjectFlags sumDataObjectFlags = 0;
            StringBuilder stringBuilder = new StringBuilder();
            // Format arguments for the composite text; each placeholder written into the builder
            // is an index into this list, so the index is taken from Count before the matching
            // Add.
            List<object> elements = new List<object>();
            
            int indexOfAddressCaptionDataObject = elements.Count;
            // Element 0 is the address caption, with its value wrapped in parentheses.
            elements.Add(new UnlocalizedString("({0})", Arguments[AddressDataObjectOffset].VariantValue.BoxedValue));
            for (int index = 0; index < AddressDataObjectOffset; ++index)
            {
                // A trigger that is not applicable is skipped entirely: it adds no flags and no
                // line, even when true.
                if (((IDataObjectStateWritable) Arguments[index]).IsApplicable)
                {
                    if (!((IDataObjectStateWritable)Arguments[index]).IsSourceSynchronized)
                    {
                        sumDataObjectFlags |= EDataObjectFlags.IsModified;
                    }
                    if (((IDataObjectStateWritable) Arguments[index]).ConstraintsNotCalculatable)
                    {
                        sumDataObjectFlags |= EDataObjectFlags.ConstraintsNotCalculatable;
                    }
                    if (((IDataObjectStateWritable) Arguments[index]).DependenciesNotCalculatable)
                    {
                        sumDataObjectFlags |= EDataObjectFlags.DependenciesNotCalculatable;
                    }
                    if ((Arguments[index] as BooleanDataObject).Value)
                    {
                        // The tripled braces write literal placeholders; e.g. with triggers 2 and
                        // 5 set, the list becomes caption, label 2, label 5, and the text holds "·
                        // {1} {0}" and then "· {2} {0}", each on its own line.
                        stringBuilder.AppendFormat("· {{{0}}} {{{1}}}",
                                                   elements.Count, indexOfAddressCaptionDataObject);
                        stringBuilder.Append(Environment.NewLine);
                        elements.Add((Arguments[index] as BooleanDataObject).Label.Value);
                    }
                }
            }

            // The input-level caption is added whether or not any address trigger was set, so its
            // index shifts with the number of address labels; in the example above it is 3.
            int indexOfInputLevelCaptionDataObject = elements.Count;
            elements.Add(new UnlocalizedString("({0})", Arguments[InputLevelDataObject].VariantValue.BoxedValue));
            for (int index = InputLevelRelatedTriggerOffset; index < InputLevelDataObject; ++index)
            {
                if (((IDataObjectStateWritable) Arguments[index]).IsApplicable)
                {
                    if (!((IDataObjectStateWritable)Arguments[index]).IsSourceSynchronized)
                    {
                        sumDataObjectFlags |= EDataObjectFlags.IsModified;
                    }
                    if (((IDataObjectStateWritable) Arguments[index]).ConstraintsNotCalculatable)
                    {
                        sumDataObjectFlags |= EDataObjectFlags.ConstraintsNotCalculatable;
                    }
                    if (((IDataObjectStateWritable) Arguments[index]).DependenciesNotCalculatable)
                    {
                        sumDataObjectFlags |= EDataObjectFlags.DependenciesNotCalculatable;
                    }
                    if ((Arguments[index] as BooleanDataObject).Value)
                    {
                        stringBuilder.AppendFormat("· {{{0}}} {{{1}}}",
                                                   elements.Count, indexOfInputLevelCaptionDataObject);
                        stringBuilder.Append(Environment.NewLine);
                        elements.Add((Arguments[index] as BooleanDataObject).Label.Value);

                    }
                }
            }
            // 18 is the index just past the input level; these triggers print only their own
            // label.
            for (int index = 18; index < NumOfDataObjects; ++index)
            {
                if (((IDataObjectStateWritable) Arguments[index]).IsApplicable)
                {
                    if (!((IDataObjectStateWritable)Arguments[index]).IsSourceSynchronized)
                    {
                        sumDataObjectFlags |= EDataObjectFlags.IsModified;
                    }
                    if (((IDataObjectStateWritable) Arguments[index]).ConstraintsNotCalculatable)
                    {
                        sumDataObjectFlags |= EDataObjectFlags.ConstraintsNotCalculatable;
                    }
                    if (((IDataObjectStateWritable) Arguments[index]).DependenciesNotCalculatable)
                    {
                        sumDataObjectFlags |= EDataObjectFlags.DependenciesNotCalculatable;
                    }
                    if ((Arguments[index] as BooleanDataObject).Value)
                    {
                        stringBuilder.AppendFormat("· {{{0}}}",
                                                   elements.Count);
                        stringBuilder.Append(Environment.NewLine);
                        elements.Add((Arguments[index] as BooleanDataObject).Label.Value);
                    }
                }
            }
            
            // Both captions are always added, so two elements mean no trigger was selected; the
            // text is then the single placeholder {2}, filled by the no-event message.
            if (elements.Count <= 2)
            {
                stringBuilder.AppendFormat("{{{0}}}", elements.Count);
                elements.Add(new LocalizedString("Briririx.Adm.DeviceModel", "Oscilloscope.TriggerEventSummary.NoTriggerEventActive.Text", "04b25089-cd19-454f-b5f5-759b2cd8ba38", "No dedicated trigger event selected.", "."));
            }

            // Every result carries IsLocalyUnsynchronized plus each collected flag, and the third
            // argument holds those of the three collected flags that were not raised. E.g. one
            // unsynchronized applicable trigger gives IsLocalyUnsynchronized with IsModified, and
            // the third argument then holds ConstraintsNotCalculatable with
            // DependenciesNotCalculatable.
            EDataObjectFlags sumDataObjectAttributes = EDataObjectFlags.IsLocalyUnsynchronized;
            if ((sumDataObjectFlags & EDataObjectFlags.IsModified) != 0)
            {
                sumDataObjectAttributes |= EDataObjectFlags.IsModified;
            }
            if ((sumDataObjectFlags & EDataObjectFlags.ConstraintsNotCalculatable) != 0)
            {
                sumDataObjectAttributes |= EDataObjectFlags.ConstraintsNotCalculatable;
            }
            if ((sumDataObjectFlags & EDataObjectFlags.DependenciesNotCalculatable) != 0)
            {
                sumDataObjectAttributes |= EDataObjectFlags.DependenciesNotCalculatable;
            }

            (DataObject as LocalizedStringDataObject).SetVariantValueAndFlags(new BrinoLin.BasicDataTypes.LocalizedStringValue(new UnlocalizedString(stringBuilder.ToString(), elements.ToArray())),
                sumDataObjectAttributes,
                (EDataObjectFlags.IsModified | EDataObjectFlags.ConstraintsNotCalculatable | EDataObjectFlags.DependenciesNotCalculatable) & ~sumDataObjectAttributes);
        }



    }
}
