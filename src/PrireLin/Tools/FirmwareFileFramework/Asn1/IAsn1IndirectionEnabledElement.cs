namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    /// <summary>
    /// Interface implemented by all Asn1 element types which support indirection
    /// </summary>
    public interface IAsn1IndirectionEnabledElement
    {
        /// <summary>
        /// Gets the indirection id of the element.
        /// </summary>
        string IndirectionId { get; }

        /// <summary>
        /// Gets wether the indirection enabled element also allows indirection from a strings chunk
        /// </summary>
        bool IndirectedStringsAllowed { get; }
    }
}
