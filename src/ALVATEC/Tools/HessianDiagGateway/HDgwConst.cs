/*
 * Groups two UInt16 port numbers that differ by one; the private constructor below stops outside
 * code creating an instance.
 */
using System;

namespace ALVATEC.Tools.HessianDiagGateway
{
    public class HDgwConst
    {
        public const UInt16 HessianPort = 25063;
        public const UInt16 HessianPortLowPrio = 25064;

        private HDgwConst ()
            /* hide ctor */
        {
        }
    } // HDgwConst
} // ALVATEC.Tools.HessianDiagGateway
