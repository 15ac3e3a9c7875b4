/*
 * Declares one void method that receives ADM status data as raw bytes.
 */
namespace ALVATEC.Tools.HessianDiagGateway
{
    public interface IDgwStatus
    {
        void AdmStatusChanged (byte [] admStatusData);
    } // IDgwStatus
} // ALVATEC.Tools.HessianDiagGateway
