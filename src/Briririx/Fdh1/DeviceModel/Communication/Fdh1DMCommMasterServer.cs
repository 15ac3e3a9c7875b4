using Briririx.Adm.DeviceModelCommunication;
using PrireLin.Services.Implementation.Application.Communication.TransactionManagementService;

namespace Briririx.Fdh1.DeviceModel.Communication
{
    /// <summary>
    /// The ADM's MODBUS master server with the FDH-1's transactions (DeviceCommunicationFdh1.xml
    /// beside this class) besides the ADM's: the FDH-1 identifies itself as the ADM does (its device
    /// model holds the ADM's device identification), its own parameters travel in its encapsulated
    /// interface transport types (AlleLix.ModbusMeiType Fdh*); its transactions go before the ADM's
    /// of the same parameter (C_RESET_CMD).
    /// </summary>
    public class Fdh1DMCommMasterServer : AdmDMCommMasterServer
    {
        public Fdh1DMCommMasterServer(string sequenceDomain, ITransactionErrorUserInteraction transactionErrorUI)
            : base(sequenceDomain, transactionErrorUI, typeof(Fdh1DMCommMasterServer).Assembly.GetManifestResourceStream(typeof(Fdh1DMCommMasterServer).Namespace + ".DeviceCommunicationFdh1.xml"))
        {
        }
    }
}
