using System.IO;
using Briririx.Adm.DeviceModelCommunication;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Services.Implementation.Application.Communication.TransactionManagementService;

namespace Briririx.Fdh1.DeviceModel.Communication
{
    /// <summary>
    /// The ADM's MODBUS master server with the FDH-1's transactions (DeviceCommunicationFdh1.xml
    /// beside this class) besides the ADM's: the FDH-1 identifies itself as the ADM does (its device
    /// model holds the ADM's device identification), its own parameters travel in its encapsulated
    /// interface transport types (AlleLix.ModbusMeiType Fdh*).
    /// </summary>
    public class Fdh1DMCommMasterServer : AdmDMCommMasterServer
    {
        public Fdh1DMCommMasterServer(string sequenceDomain, ITransactionErrorUserInteraction transactionErrorUI)
            : base(sequenceDomain, transactionErrorUI)
        {
            string resourceName = typeof(Fdh1DMCommMasterServer).Namespace + ".DeviceCommunicationFdh1.xml";
            using (Stream stream = typeof(Fdh1DMCommMasterServer).Assembly.GetManifestResourceStream(resourceName))
            {
                DbC.Assert(this, stream != null, "Failed to load resource \"" + resourceName + "\"");
                Initialize(LoadDeviceCommunicationCfg(stream));
            }
        }
    }
}
