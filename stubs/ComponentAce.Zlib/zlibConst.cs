// Stand-in for the ComponentAce zlib library (ComponentAce.Compression.Libs.zlib), which no registry
// serves: the constants the host persistency uses.
namespace ComponentAce.Compression.Libs.zlib
{
    public sealed class zlibConst
    {
        public const int Z_NO_COMPRESSION = 0;
        public const int Z_BEST_SPEED = 1;
        public const int Z_BEST_COMPRESSION = 9;
        public const int Z_DEFAULT_COMPRESSION = -1;
    }
}
