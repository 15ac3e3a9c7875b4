namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    /// <summary>
    /// What the online segment containers (TBAdmSegmentOnlineContainer of the device model and
    /// TBAdmSegmentOnlineSessionContainer of the sessions) share: the segment's constants and topology
    /// of the offline base (tag, mode, power supply supervision, trunk alarm); each adds its own
    /// measurement containers, as TBAdmSystemOnlineContainerBase does for the system.
    /// </summary>
    public abstract class TBAdmSegmentOnlineContainerBase : TBAdmSegmentOfflineContainerBase
    {
    }
}
