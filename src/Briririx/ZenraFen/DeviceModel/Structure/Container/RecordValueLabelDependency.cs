/*
 * Sets the Label of a record's Value child from a string data object. When that string is empty or
 * not synchronized, a cached localized default is used instead. The default is built on the first
 * Calculate from the additional parameters. CalculateWhenDataObjectFires returns true only until
 * the first Calculate completes.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    using BrinoLin.Infrastructure.Localization;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

    public class RecordValueLabelDependency : ParameterDependencyBase
    {
        #region Variables
        /// <summary>
        /// True until Calculate has run to the end once; CalculateWhenDataObjectFires returns it.
        /// </summary>
        private bool _initial = true;
        /// <summary>
        /// Holds the cached fallback label; null means it is not built yet, so the additional
        /// parameters are read only once.
        /// </summary>
        private LocalizedString defaultString = null;
        #endregion Variables


        #region ParameterDependencyBase

        public override void PerformDbCChecks()
        {
            // Requires exactly one StringDataObject source and a record destination that contains
            // a child named Value.
            DataObject.Require(this, this.Arguments.Length == 1, "One dataobject is required to calculate Label");
            DataObject.Require(this, this.Arguments[0] is StringDataObject, "Source Dataobject must be from type StringDataObject");
            DataObject.Require(this, this.DataObject is PrireLin.Frameworks.DataObjects.Framework.SimpleRecordDataObjectBase, "Destination Dataobject must be from type SimpleRecordDataObjectBase");

        }

        protected override bool CalculateWhenDataObjectFires
        {
            get { return _initial; }
        }


        public override void Calculate(object sender)
        {
            var destination = this.DataObject as PrireLin.Frameworks.DataObjects.Framework.SimpleRecordDataObjectBase;
            // The label is set on the Value child found by name, not on the record itself.
            var target = ((destination.Treenode as PrireLin.Frameworks.DataObjects.Framework.IDataObjectNavigation).FindDataObject(@"Value") as PrireLin.Frameworks.DataObjects.Framework.DataObjectBase);

            // AdditionalParameters must hold five strings followed by an object[]. A shorter array
            // throws IndexOutOfRangeException, and wrong types throw InvalidCastException, on the
            // first calculation.
            if (defaultString == null)
            {
                // the namespace of the string bundle file
                string nameSpace = (string)(((object[])this.AdditionalParameters)[0]);

                string culture = (string)(((object[])this.AdditionalParameters)[1]);

                string id = (string)(((object[])this.AdditionalParameters)[2]);

                string file = (string)(((object[])this.AdditionalParameters)[3]);

                string seed = (string)(((object[])this.AdditionalParameters)[4]);

                object[] args = (object[])(((object[])this.AdditionalParameters)[5]);

                defaultString = new LocalizedString(nameSpace, culture, id, file, seed, args);
            }

            string dynamicLabel = string.Empty;
            // An unsynchronized source is treated like an empty one, so the default label is shown
            // until the source synchronizes.
            if (((this.Arguments[0] as PrireLin.Frameworks.DataObjects.Framework.IDataObjectStateWritable).IsSourceSynchronized))
                dynamicLabel = ((this.Arguments[0] as PrireLin.Frameworks.DataObjects.StringDataObject).Value).Trim();

            LocalizedString valueLabel;

            // Whitespace-only text trims to empty and selects the default. Example: "  Pump 1 "
            // becomes the unlocalized label "Pump 1".
            if (dynamicLabel.Length == 0)
                valueLabel = defaultString;
            else
                valueLabel = new UnlocalizedString(dynamicLabel);

            target.Label = new BrinoLin.BasicDataTypes.LocalizedStringValue(valueLabel);

            // Cleared only after the label is set, so a first run that throws leaves the flag
            // true.
            _initial = false;
        }

        #endregion ParameterDependencyBase
    }
}
