/*
 * Exposes an element's indirection id and whether it allows indirected strings.
 */
namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
    public interface IAsn1IndirectionEnabledElement
    {
        string IndirectionId { get; }

        bool IndirectedStringsAllowed { get; }
    }
}
