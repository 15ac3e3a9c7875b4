/*
 * Session-only variant of the online noise-level container, with no members of its own.
 */
using PrireLin.Frameworks.DataObjects;

namespace Briririx.ZenraFen.DeviceModel.Structure.Container.AdmSegment
{
    [SessionOnlyContainer()]
    public class H1_NOISE_LEVEL_OnlineSessionContainer : H1_NOISE_LEVEL_OnlineContainer
    {}
}
