namespace Briririx.Shared.FdtTopologyAdapter
{
    using System;
    using BrinoLin.BasicDataTypes;
    using BrinoLin.Frameworks.BasicDataObjects.Framework;
    using BrinoLin.Infrastructure.Exceptions;
    using BrinoLin.Infrastructure.DesignByContract;
    using BrinoLin.Services.Extension.Fdt.Topology;


    /// <summary>
    /// Associates UUIDs with <see cref="DtmReference" />s. 
    /// The changeable member of this class is <see cref="Value" />.
    /// </summary>
    public class Uuid2DtmReferenceDataObject : SimpleBasicDataObjectBase, IUuid2DtmReferenceTable
    {
        /// <summary>
        /// Constructs a new <see cref="Uuid2DtmReferenceDataObject" /> with empty
        /// <see cref="Default" /> and empty <see cref="Value" />.
        /// </summary>
        /// <post>this.Value.Count == 0 and
        /// this.Default.Count == 0</post>
        public Uuid2DtmReferenceDataObject()
        {
            // Value and Default start as separate empty instances, so changing one never affects
            // the other.
            _value = new Uuid2DtmReferenceValue();
            DefaultValue = new Uuid2DtmReferenceValue();
        }


        /// <summary>
        /// Constructs a new <see cref="Uuid2DtmReferenceDataObject" /> with the given table 
        /// as <see cref="Value" /> and an empty
        /// <see cref="Default" />.
        /// </summary>
        /// <param name="value">The <see cref="Uuid2DtmReferenceTable" /> to be written to
        /// the data object <see cref="Value" />.</param>
        /// <pre>value != null</pre>
        /// <post>this.Value.Count == value.Count and
        /// this.Default.Count == 0</post>
        public Uuid2DtmReferenceDataObject(Uuid2DtmReferenceTable value)
        {
            // The given table is wrapped into a new value; whether it is copied depends on the
            // Uuid2DtmReferenceValue constructor.
            _value = new Uuid2DtmReferenceValue(value);
            DefaultValue = new Uuid2DtmReferenceValue();
        }


        /// <summary>
        /// Sets a new <see cref="Uuid2DtmReferenceTable" /> as the
        /// data object <see cref="CoDIA.Frameworks.BasicDataObjects.Framework.DataObjectBase.Value" /> or
        /// returns a deep-copy clone of the current value of the data object.
        /// </summary>
        /// <value>The data object's <see cref="Uuid2DtmReferenceTable" />
        /// value used for reading / writing.</value>
        /// <pre>value == null or value is <c>Uuid2DtmReferenceTable</c></pre>
        /// <post>result.Count == this.UnclonedValue.Count</post>
        public Uuid2DtmReferenceTable Value
        {
            // The getter goes through the overridden VariantValue, so each read returns a deep
            // clone of the stored value.
            get { return (VariantValue as Uuid2DtmReferenceValue).Value; }
            // Writes go through the base setter, which holds the value the framework persists and
            // tracks.
            set { VariantValue = new Uuid2DtmReferenceValue(value); }
        }


        /// <summary>
        /// Sets a new <see cref="Uuid2DtmReferenceTable" /> as the
        /// <see cref="CoDIA.Frameworks.BasicDataObjects.Framework.IBasicDataObject.DefaultValue" />
        /// or returns the current default value of
        /// the data object.
        /// </summary>
        /// <value>The <see cref="CoDIA.Frameworks.BasicDataObjects.Framework.IBasicDataObject" />'s <see cref="Uuid2DtmReferenceTable" />
        /// default value.</value>
        /// <pre>value == null or value is <c>Uuid2DtmReferenceTable</c></pre>
        public Uuid2DtmReferenceTable Default
        {
            get { return (DefaultValue as Uuid2DtmReferenceValue).Value; }
            set { DefaultValue = new Uuid2DtmReferenceValue(value); }
        }


        /// <summary>
        /// Returns the value as a deep-copy clone.
        /// </summary>
        /// <value>The dynamic type information of this value.</value>
        /// <post>result.Clone.EqualsValue (this.UnclonedVariantValue)</post>
        public override CoDIAValue VariantValue
        {
            // This hands out a clone so that callers cannot change the stored table without going
            // through the setter.
            get { return _value.Clone() as CoDIAValue; }
            set { base.VariantValue = value; }
        }


        /// <summary>
        /// Returns the value by means of reference - so
        /// changes must be handled with great care or they could remain
        /// unrecognized.
        /// </summary>
        /// <value>The dynamic type information of this value.</value>
        /// <post>result.IsComplete == this.IsComplete</post>
        public CoDIAValue UnclonedVariantValue
        {
            // No clone is made here, so a change through this reference bypasses the setter and
            // may go unrecognized.
            get { return base.VariantValue; }
        }


        /// <summary>
        /// Returns the value by means of reference without deep-copying.
        /// </summary>
        /// <value>The <see cref="Uuid2DtmReferenceTable" />
        /// value.</value>
        public Uuid2DtmReferenceTable UnclonedValue
        {
            get { return (UnclonedVariantValue as Uuid2DtmReferenceValue).Value; }
        }


        /// <summary>
        /// Returns the <see cref="DtmReference" /> on record at the given index.
        /// </summary>
        /// <param name="index">The index to look up.</param>
        /// <value>The accessed <see cref="DtmReference" />.</value>
        public DtmReference this[Guid index]
        {
            get { return UnclonedValue[index]; }
            set
            {
                // Read-clone, modify, write back: editing UnclonedValue in place would skip the
                // base setter and the change could go unrecognized.
                Uuid2DtmReferenceTable tableCopy = Value;
                tableCopy[index] = value;
                Value = tableCopy;
            }
        }


        /// <summary>
        /// Returns the number of Uuids which have DtmReferences.
        /// </summary>
        /// <value>The number of elements in the table.</value>
        /// <post>this.Count == this.Table.Count</post>
        public int Count
        {
            // The count is read without cloning, unlike the cache's Count, which reads Value.
            get { return UnclonedValue.Value.Count; }
        }


        /// <summary>
        /// Returns the <see cref="DtmReference" /> to the given Uuid.
        /// </summary>
        /// <param name="uuid">The UUID to search the <see cref="DtmReference" /> for.</param>
        /// <returns>The found <see cref="DtmReference" />.</returns>
        public DtmReference GetDtmReference(System.Guid uuid)
        {
            return UnclonedValue.GetDtmReference(uuid);
        }


        /// <summary>
        /// Returns the UUID to the given DtmReference.
        /// </summary>
        /// <param name="dtmReference">The index to search the Uuid for.</param>
        public System.Guid GetUuid(DtmReference dtmReference)
        {
            return UnclonedValue.GetUuid(dtmReference);
        }


        /// <summary>
        /// Removes the <see cref="DtmReference" /> at the given index. If the <see cref="Uuid2DtmReferenceDataObject" />
        /// does not contain any element with that index, it is unchanged.
        /// </summary>
        /// <param name="uuid">The index to remove.</param>
        public void Remove(System.Guid uuid)
        {
            // Same copy-modify-assign pattern as the indexer, so the removal goes through the
            // setter.
            Uuid2DtmReferenceTable tableCopy = Value;
            tableCopy.Remove(uuid);
            Value = tableCopy;
        }
        
        /// <summary>
        /// Checks for the existence of the given index within the <see cref="Uuid2DtmReferenceDataObject" />.
        /// </summary>
        /// <param name="uuid">The index to check for. May not be System.Guid.Empty.</param>
        /// <returns>Result.</returns>
        public bool Contains(System.Guid uuid)
        {
            return UnclonedValue.Contains(uuid);
        }
        
    }
}
