namespace Briririx.DataTypes
{
    /// <summary>
    /// The extended NAMUR status of a device or segment. Written for the FDT topology adapter (093),
    /// which names only the type (to register its assembly for direct execution); the members come
    /// with the parts that use them.
    /// </summary>
    public enum ExtendedNamurStatus
    {
    }
}
