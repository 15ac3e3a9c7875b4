/*
 * Ushort address kinds: EMPTY is 0, then runs 1 to 5 and 128 to 131.
 */
namespace AlleLix
{
    public enum PFDCPAddressType : ushort
    {
        EMPTY = 0,
        MAC = 1,
        SERIAL = 2,
        IPADDR = 3,
        UUID = 4,
        PRODUCT_GROUP = 5,
        TAG = 128,
        NETMASK = 129,
        GATEWAY = 130,
        LOCKEDBY = 131
    }
}
