/*
 * Holds FF protocol string keys as compile-time constants.
 */
namespace PrireLin.Services.ProtocolSpecific.FF
{
    public class FFConstants
    {
        public const string WritableInBlockModeKey = "WritableInBlockMode";
    }
}
