/*
 * Hessian value kinds, uint-backed and numbered 0 to 14 without gaps, with Null as 1 rather than
 * 0.
 */
namespace AlleLix
{
    public enum SoapHessianDataType : uint
    {
        Object = 0u,
        Null = 1u,
        Ref = 2u,
        Remote = 3u,
        Long = 4u,
        Int = 5u,
        Bool = 6u,
        Date = 7u,
        Binary = 8u,
        Double = 9u,
        List = 10u,
        String = 11u,
        Map = 12u,
        Xml = 13u,
        Fault = 14u
    }
}
