[assembly: BrinoLin.Infrastructure.Localization.EmbeddedResX("Briririx.Fdh1.Shared.Strings.resources")]

namespace Briririx.Fdh1.Shared.Documents
{
    /// <summary>
    /// The resource namespaces of the FDH-1 shared texts and images, as the document manager looks
    /// them up.
    /// </summary>
    internal static class Strings
    {
        public const string STRINGS = "Briririx.Fdh1.Shared.Strings";

        public const string IMAGES = "Briririx.Fdh1.Shared.Images";
    }
}
