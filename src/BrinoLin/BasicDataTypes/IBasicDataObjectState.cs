namespace BrinoLin.BasicDataTypes
{
    /// <summary>
    /// Interface used to handle basic type values and reference values in the same way
    /// </summary>
    public interface IBasicDataObjectFlagsValue : IBasicDataObjectState
    {
        /// <summary>
        /// Tests flags of this value against another flags value.
        /// </summary>
        bool TestBinaryAnd(IBasicDataObjectFlagsValue other);
        IBasicDataObjectFlagsValue Clone();
    }

    /// <summary>
    /// Applicability state of a data object value. IsApplicable and IsNotApplicable are separate
    /// members, so implementations must keep them consistent.
    /// </summary>
    public interface IBasicDataObjectState
    {
        bool IsDAWritable { get; }
        bool IsNotApplicable { get; }
        bool IsApplicable { get; }
    }
}
