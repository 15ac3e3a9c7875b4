/*
 * Small containers declare data objects whose attributes carry constraints, dependencies, device
 * filters, arrays and a record, and each test decorates one so the framework wires those
 * attributes up. The tests then set values through the data objects and assert on constraint
 * results, forwarded values, writability, converted device values, path lookup and visiting order.
 * Decorated() builds the shared Model with a final argument of true, while Limits and Coupler are
 * decorated on their own with false. None of these classes gives its fields an initializer, so
 * every test decorates its container before it touches a field.
 */
using System.Collections.Generic;
using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Filters;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Xunit;

namespace Suite.Tests.DataObjects
{
    /// <summary>
    /// The rules, filters and tree of the data object framework as a device model declares them on its
    /// containers: constraints refusing values, dependencies following their sources, device filters
    /// converting, paths into arrays.
    /// </summary>
    public class DataObjectRuleTests
    {
        /// <summary>
        /// Never decorated by a test: Model.Tag takes its default and its validation rule from here
        /// through the Like attribute.
        /// </summary>
        private class Template : DataObjectContainerBase
        {
            /// <summary>
            /// The rule allows 1 to 8 uppercase letters, so a lowercase value fails, a ten-letter
            /// value fails on length, and "DGW" passes.
            /// </summary>
            [ConstantStringDefault("ALVATEC")]
            [ConstantStringValidationRegex("[A-Z]+", 1, 8)]
            public StringDataObject Tag;
        }

        private class Segment : DataObjectContainerBase
        {
            /// <summary>
            /// The range is 1 to 32, judged by a constraint that acts only once the value is
            /// modified: 0 and 33 fail, and 32 passes.
            /// </summary>
            [ConstantU8Min(1), ConstantU8Max(32), Constraint(typeof(MinMaxConstraintIfModified))]
            public U8DataObject Address;

            /// <summary>
            /// "$." starts the path at the root container, so every Segments element follows
            /// Model.Source rather than a sibling of its own.
            /// </summary>
            [Dependency(typeof(VariantValueForwarder), "$.Source")]
            public U8DataObject Mirror;
        }

        /// <summary>
        /// A record whose members resolve rules against their siblings, and against the record's
        /// container through "^.".
        /// </summary>
        private class Limit : SimpleRecordDataObjectBase
        {
            public BooleanDataObject Enabled;

            /// <summary>
            /// Value starts out not writable, and it becomes writable once its sibling Enabled
            /// holds true.
            /// </summary>
            [DAWritable(Initial = false), Dependency(typeof(DAWritableIfTrueRule), "Enabled")]
            public DoubleDataObject Value;

            /// <summary>
            /// "^." steps up to the container that holds the record, so Copy follows Model.Source
            /// (15 in gives 15 here).
            /// </summary>
            [Dependency(typeof(VariantValueForwarder), "^.Source")]
            public U8DataObject Copy;

            /// <summary>
            /// The record's device value is Value's variant value in both directions, so writing
            /// the record's device value sets Value.
            /// </summary>
            public override CoDIAValue RecordDeviceValue
            {
                get { return Value.VariantValue; }
                set { Value.VariantValue = value; }
            }
        }

        private class Model : DataObjectContainerBase
        {
            /// <summary>
            /// Holds the sender of each Refresh call in call order, so a test can find the data
            /// object that triggered the last one.
            /// </summary>
            public readonly List<object> Calls = new List<object>();

            /// <summary>
            /// The minimum is 10, so 9 fails the constraint and 10 passes; the Mirror forwarders
            /// also skip a value that fails here.
            /// </summary>
            [ConstantU8Min(10), Constraint(typeof(MinMaxConstraint))]
            public U8DataObject Source;

            [Like(typeof(Template), "Tag"), Constraint(typeof(StringRegexValidationMatchWhenSessionModifiedConstraint))]
            public StringDataObject Tag;

            [DAWritable]
            public BooleanDataObject Enabled;

            /// <summary>
            /// Options is writable only while Enabled is true and Enabled is itself writable. The
            /// device filter reverses the 16 bits: 0x4000 (bit 14) reads as 0x0002 (bit 1), and
            /// 0x8001 maps onto itself.
            /// </summary>
            [Dependency(typeof(DAWritableIfTrueAndDAWritableRule), "Enabled")]
            [ConstantDeviceFilter(typeof(U16BitReverse))]
            public U16DataObject Options;

            /// <summary>
            /// The named container method is called when Enabled changes, with Enabled passed as
            /// the sender.
            /// </summary>
            [CallContainerFunction("Refresh", "Enabled")]
            public BooleanDataObject Command;

            /// <summary>
            /// The array has two elements, so a path that uses index 2 finds nothing.
            /// </summary>
            [DataObjectContainerArray(2)]
            public Segment[] Segments;

            public Limit Limit;

            /// <summary>
            /// The test reads the sender argument to check which data object triggered the call.
            /// </summary>
            public void Refresh(object sender)
            {
                Calls.Add(sender);
            }
        }

        private class Limits : DataObjectContainerBase
        {
            public DoubleDataObject Low;

            [ConstantDoubleAbsMin(-5), ConstantDoubleAbsMax(50), Constraint(typeof(MinMaxConstraint))]
            [AttributeDependency("Min", typeof(MaxCalcDependency), "Low", "High.AbsMin")]
            public DoubleDataObject High;

            /// <summary>
            /// Writes pad the string on the right to width 4, and reads turn device bytes into
            /// text. The bytes {65, 66, 0, 0} read as "AB" and go back to the device as "AB"
            /// followed by two spaces.
            /// </summary>
            [ConstantDeviceFilter(DeviceDataFilterEvent.Set, typeof(StringPadAndTrimRight), 4)]
            [ConstantDeviceFilter(DeviceDataFilterEvent.Get, typeof(ByteArrayToASCIIString))]
            public StringDataObject Tag;
        }

        [Fact]
        public void AttributeDependenciesSetTheLimitsConstraintsCheck()
        {
            Limits limits = new Limits();
            limits.Decorate(string.Empty, false, null, false);

            limits.Low.Value = 10;
            Assert.Equal(10, limits.High.Min);
            // 5 is below the Min of 10 derived from Low, so the constraint fails. After Low drops
            // to -10, Min becomes -5 and the same 5 passes.
            limits.High.Value = 5;
            Assert.False(limits.High.AreConstraintsSatisfied);
            limits.Low.Value = -10;
            Assert.Equal(-5, limits.High.Min);
            Assert.True(limits.High.AreConstraintsSatisfied);
        }

        private static Model Decorated()
        {
            Model model = new Model();
            model.Decorate(string.Empty, false, null, true);
            return model;
        }

        [Fact]
        public void ConstraintsRefuseValuesOutsideTheirRules()
        {
            Model model = Decorated();

            model.Source.Value = 9;
            Assert.False(model.Source.AreConstraintsSatisfied);
            model.Source.Value = 10;
            Assert.True(model.Source.AreConstraintsSatisfied);

            // The template gives the default and the validation rule; only a value the user set is judged.
            Assert.Equal("ALVATEC", model.Tag.Value);
            model.Tag.Value = "alvatec";
            Assert.False(model.Tag.AreConstraintsSatisfied);
            model.Tag.Value = "TOOLONGTAG";
            Assert.False(model.Tag.AreConstraintsSatisfied);
            model.Tag.Value = "DGW";
            Assert.True(model.Tag.AreConstraintsSatisfied);

            // A device value out of range stands until the user changes it.
            U8DataObject address = model.Segments[1].Address;
            address.DeviceValue = new U8Value(40);
            Assert.True(address.AreConstraintsSatisfied);
            address.Value = 0;
            Assert.False(address.AreConstraintsSatisfied);
            address.Value = 33;
            Assert.False(address.AreConstraintsSatisfied);
            address.Value = 32;
            Assert.True(address.AreConstraintsSatisfied);
        }

        [Fact]
        public void DependenciesFollowTheirArguments()
        {
            Model model = Decorated();

            // Each array element forwards the root's source while that holds a valid value.
            model.Source.Value = 12;
            Assert.Equal(12, model.Segments[0].Mirror.Value);
            Assert.Equal(12, model.Segments[1].Mirror.Value);
            // 3 fails Source's minimum of 10, so it is not forwarded and the mirrors keep 12.
            model.Source.Value = 3;
            Assert.Equal(12, model.Segments[0].Mirror.Value);

            Assert.False(model.Options.IsDAWritable);
            // Taking the count first means the later assertion counts only calls caused by the
            // Enabled changes below.
            int calls = model.Calls.Count;
            model.Enabled.Value = true;
            Assert.True(model.Options.IsDAWritable);
            // Enabled stays true, but losing its own writability is enough to make Options not
            // writable.
            model.Enabled.IsDAWritable = false;
            Assert.False(model.Options.IsDAWritable);

            // The container's function hears the argument's changes.
            Assert.True(model.Calls.Count > calls);
            Assert.Same(model.Enabled, model.Calls[model.Calls.Count - 1]);
        }

        [Fact]
        public void RulesOfRecordMembersFindSiblingsAndTheRecordsContainer()
        {
            Model model = Decorated();

            Assert.False(model.Limit.Value.IsDAWritable);
            model.Limit.Enabled.Value = true;
            Assert.True(model.Limit.Value.IsDAWritable);

            model.Source.Value = 15;
            Assert.Equal(15, model.Limit.Copy.Value);
            // The record's tree node resolves a bare name against the record's own members.
            Assert.Same(model.Limit.Value, model.Limit.Treenode.FindDataObject("Value"));
            Assert.Equal("Copy", ((IDataObjectName)model.Limit.Copy).Name);
        }

        [Fact]
        public void RulesAreHeldWhileTheTreeLoadsAndCalculatedAfter()
        {
            Model model = Decorated();

            // While Decorating is set, dependencies are not evaluated, so the mirror keeps 0.
            // Clearing the flag calculates them with the current Source of 20.
            model.Treenode.Decorating = true;
            model.Source.Value = 20;
            Assert.Equal(0, model.Segments[0].Mirror.Value);
            model.Treenode.Decorating = false;
            Assert.Equal(20, model.Segments[0].Mirror.Value);
        }

        [Fact]
        public void DeviceFiltersConvertBothWays()
        {
            Model model = Decorated();

            // The device numbers the bits of a bit string from the most significant one.
            model.Options.DeviceValue = new U16Value(0x8001);
            Assert.Equal(0x8001, model.Options.Value);
            model.Options.DeviceValue = new U16Value(0x4000);
            Assert.Equal(0x0002, model.Options.Value);
            Assert.Equal(new U16Value(0x4000), model.Options.DeviceValue);

            // A nonzero byte (7) converts forward to true and false converts back to 0. In the
            // reverse direction, 256 does not fit in a byte and throws OverflowException.
            Assert.Equal(new BooleanValue(true), new U8ToBoolean().Forward(new U8Value(7)));
            Assert.Equal(new U8Value(0), new U8ToBoolean().Reverse(new BooleanValue(false)));
            Assert.Throws<System.OverflowException>(() => new U8ToI32().Reverse(new I32Value(256)));

            // One-way filters: read as bytes, written as a padded string.
            Limits limits = new Limits();
            limits.Decorate(string.Empty, false, null, false);
            limits.Tag.DeviceValue = new ByteArrayValue(new byte[] { 65, 66, 0, 0 }, false);
            Assert.Equal("AB", limits.Tag.Value);
            Assert.Equal(new StringValue("AB  "), limits.Tag.DeviceValue);
        }

        [Fact]
        public void PathsFindDataObjectsInArraysAndTheVisitorSeesThemAll()
        {
            Model model = Decorated();

            Assert.Same(model.Segments[1].Address, model.FindDataObject("Segments[1].Address"));
            Assert.Same(model.Source, model.Segments[0].Treenode.FindDataObject("$.Source"));
            // An index past the array's end gives null rather than an exception.
            Assert.Null(model.FindDataObject("Segments[2].Address"));
            Assert.Same(model.Segments[0], model.Segments[0].Address.Parent);

            Visitor visitor = new Visitor();
            model.Treenode.VisitHierarchy(visitor);
            // Names come in declaration order, with each array element's members listed under
            // indexed names. Limit appears only by its own name, and two descents are counted.
            Assert.Equal(new[] { "Source", "Tag", "Enabled", "Options", "Command", "Segments[0].Address", "Segments[0].Mirror", "Segments[1].Address", "Segments[1].Mirror", "Limit" }, visitor.Names);
            Assert.Equal(2, visitor.Descents);
        }

        private class Visitor : IDataObjectVisitor
        {
            public readonly List<string> Names = new List<string>();
            public int Descents;

            public void VisitDataObject(IDataObjectBase dataObject)
            {
                // The asserted names carry the array index and member, so Name holds that dotted
                // form for array members.
                Names.Add(((DataObjectBase)dataObject).Name);
            }

            public void DescendHierarchy(IDataObjectTreeNode descendingTo)
            {
                Descents++;
            }

            /// <summary>
            /// Ascents are ignored and only descents are counted.
            /// </summary>
            public void AscendHierarchy(IDataObjectTreeNode ascendingFrom)
            {
            }
        }

        private class Coupler : DataObjectContainerBase
        {
            [ConstantU8Min(10), Constraint(typeof(MinMaxConstraint))]
            public U8DataObject Error;

            /// <summary>
            /// Status takes its applicability from Error in both directions, as the next assertions
            /// show.
            /// </summary>
            [ApplicableForwarder(new[] { "Error" })]
            public U8DataObject Status;
        }

        /// <summary>
        /// 014's coupler status takes its error's applicability (ApplicableForwarder); 010's
        /// oscilloscope follows its node's state (NodeStateDataObject): its constraints hold while
        /// those of every data object below the node do, and it tells when that changes.
        /// </summary>
        [Fact]
        public void ApplicabilityIsForwardedAndTheNodeStateFollowsItsDataObjectsConstraints()
        {
            Coupler coupler = new Coupler();
            coupler.Decorate(string.Empty, false, null, false);
            coupler.Error.IsApplicable = false;
            Assert.False(coupler.Status.IsApplicable);
            coupler.Error.IsApplicable = true;
            Assert.True(coupler.Status.IsApplicable);

            coupler.Error.Value = 20;
            // The node state's constraints hold only while those of the data objects below the
            // node hold, and with Error at 20 they do.
            DataObjectBase state = coupler.Treenode.NodeStateDataObject;
            Assert.True(state.AreConstraintsSatisfied);
            List<object> told = new List<object>();
            // The subscriber is added after Error is set to 20, so only the later changes are
            // counted: 5 breaks the constraint for one notice, and 15 restores it for the second.
            state.AddListeningSubscriber(new Subscriber(told));
            coupler.Error.Value = 5;
            Assert.False(state.AreConstraintsSatisfied);
            Assert.Single(told);
            coupler.Error.Value = 15;
            Assert.True(state.AreConstraintsSatisfied);
            Assert.Equal(2, told.Count);
        }

        private sealed class Subscriber : ISyncSubscriber
        {
            private readonly List<object> _told;
            public Subscriber(List<object> told) { _told = told; }
            /// <summary>
            /// Only the sender is recorded; the reason and argument are ignored.
            /// </summary>
            public void ChangedIndication(object sender, IPublishingReasons reason, object argument) { _told.Add(sender); }
        }
    }
}
