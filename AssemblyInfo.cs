// Build wiring: the tests reach the internal classes of the parts (e.g. 104's PFDCP device and
// device manager, which the protocol object only creates after a broadcast scan).
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Suite.Tests")]
