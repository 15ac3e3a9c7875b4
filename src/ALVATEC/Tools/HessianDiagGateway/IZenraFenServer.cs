/*
 * Declares Read and Write calls addressed by index and subIndex, plus an Identify call returning
 * bytes.
 */
using System;

namespace ALVATEC.Tools.HessianDiagGateway
{
    public interface IZenraFenServer
    {
        byte [] Read (UInt32 index, UInt32 subIndex);
        UInt32 Write (UInt32 index, UInt32 subIndex, byte [] data);
        byte [] Identify ();
    } // IZenraFenServer
} // ALVATEC.Tools.HessianDiagGateway
