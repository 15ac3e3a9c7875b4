// Stand-in for the PerpetuumSoft framework library (PerpetuumSoft.Framework.Atom); callers name it only to
// reference the library's assembly for report scripts.
namespace PerpetuumSoft.Framework
{
    public class Atom
    {
    }
}
