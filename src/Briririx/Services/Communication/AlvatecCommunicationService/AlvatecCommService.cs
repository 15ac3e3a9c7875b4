using System.Threading;
using BrinoLin.Services.AbstractService;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Infrastructure.Helper;
using System.Xml.Serialization;
using AlleLix;

namespace Briririx.Services.Communication.AlvatecCommunicationService
{
    /// <summary>
    /// Request side of the ALVATEC communication service; each request is answered through
    /// IAlvatecCommClient with the same id.
    /// </summary>
    public interface IAlvatecCommServer : IAbstractServer
    {
		/// <summary>
		/// Checks whether an ALVATEC is reachable at the given host and port, optionally through a
		/// proxy; the outcome is reported as an enumCheckAlvatec value.
		/// </summary>
		void CheckAlvatecRequest(int requestId, StringValue alvatecHostAddress, U16Value tcpPort, StringValue proxyAddress, U16Value proxyPort, enumSoapProxy proxyType);
        void GetAlarmsAndDiagnosisRequest(int requestId);
        void FindNeighboursRequest(int requestId, string[] remoteSubnets);
    }

    /// <summary>
    /// Result of an ALVATEC connection check. Each member's label attribute carries a resource key, a
    /// GUID and default text, so the keys and GUIDs must stay stable when labels are edited.
    /// Unchecked is 0, the default. Only Success means the ALVATEC is usable; the AlvatecReached* values
    /// mean an ALVATEC answered but its protocol version is outside the supported range, and the Proxy*
    /// values separate proxy faults from direct connection faults.
    /// </summary>
    public enum enumCheckAlvatec
    {
        [EnumEntryLabel("Briririx.Services.Strings", "enumCheckAlvatec.ConnectionCheckResultDefault", "2f465a13-12f6-41b8-bdd8-1e4c98fe5873", "ALVATEC not checked yet!", "ALVATEC communication status")]
        Unchecked = 0,
        [EnumEntryLabel("Briririx.Services.Strings", "enumCheckAlvatec.ConnectionCheckChecking", "2d923fad-63e6-486a-8d8e-f20d49912629", "Checking ALVATEC...", "Message Check Alvatec")]
        CheckingInProgress,
        [EnumEntryLabel("Briririx.Services.Strings", "enumCheckAlvatec.Success", "305ca7f1-ad8a-4391-966a-08b856dcdfde", "Connection Ok", "Check Alvatec Connection Ok")]
        Success,
        [EnumEntryLabel("Briririx.Services.Strings", "enumCheckAlvatec.AlvatecReachedButOutdatedVersion", "a26fd2e8-f48b-4676-97c3-c2daaf78d21b", "Error: Outdated ALVATEC found (old version)", "Check Alvatec: ALVATEC found with old version")]
        AlvatecReachedButOutdatedVersion,
        [EnumEntryLabel("Briririx.Services.Strings", "enumCheckAlvatec.AlvatecReachedButInvalidVersion", "db21c286-66cc-4f4e-aa8a-4b33533c513f", "Error: Incompatible ALVATEC found.", "Check Alvatec: ALVATEC found with incompatibe (newer) version")]
        AlvatecReachedButInvalidVersion,
        [EnumEntryLabel("Briririx.Services.Strings", "enumCheckAlvatec.IpUnreachable", "3b41e38b-251b-441b-ad1a-c04cd58af134", "Error: IP unreachable", "Check Alvatec IP unreachable")]
        FailedIpUnreachable,
        [EnumEntryLabel("Briririx.Services.Strings", "enumCheckAlvatec.FailedIpTimeout", "5be54463-32b1-4ea8-bb66-f71b3c9e3ab5", "Error: IP Timeout", "Check Alvatec IP Timeout")]
        FailedIpTimeout,
        [EnumEntryLabel("Briririx.Services.Strings", "enumCheckAlvatec.FailedTimeout", "d7cb2bfb-d796-4c03-bbaa-c78a92bcc114", "Error: Timeout", "Check Alvatec Timeout")]
        FailedTimeout,
        [EnumEntryLabel("Briririx.Services.Strings", "enumCheckAlvatec.FailedConnectionRefused", "ee1117ba-4843-4bc9-9e3e-217d44cf8819", "No ALVATEC found", "Check Alvatec No ALVATEC found")]
        FailedConnectionRefused,
        [EnumEntryLabel("Briririx.Services.Strings", "enumCheckAlvatec.UnknownError", "99c83a47-575e-4951-a5b4-c30cb2a28d43", "Unknown error", "Check Alvatec unknown error")]
        UnknownError,
        [EnumEntryLabel("Briririx.Services.Strings", "enumCheckAlvatec.InvalidAddress", "62b6efae-68ac-450d-a4fb-c940907dfabf", "Error: Invalid address", "Check Alvatec Invalid address")]
        InvalidAddress,
        [EnumEntryLabel("Briririx.Services.Strings", "enumCheckAlvatec.ProxyInvalidAddress", "40adb947-a135-4f85-ada8-0539d01fd73a", "Error: Proxy address in invalid.", "Check Alvatec Proxy address invalid")]
        ProxyInvalidAddress,
        [EnumEntryLabel("Briririx.Services.Strings", "enumCheckAlvatec.ProxyFailedConnectionRefused", "90c39e77-f694-4427-9db5-04720ae1e750", "Error: Proxy connection failed. Connection refused.", "Check Alvatec Proxy connection refused")]
        ProxyFailedConnectionRefused,
        [EnumEntryLabel("Briririx.Services.Strings", "enumCheckAlvatec.ProxyFailedIpTimeout", "7beb7596-d706-4c80-85d6-185223a1ab76", "Error: Proxy connection failed. IP timeout.", "Check Alvatec Proxy ip timeout")]
        ProxyFailedIpTimeout,
        [EnumEntryLabel("Briririx.Services.Strings", "enumCheckAlvatec.ProxyFailedIpUnreachable", "eab328b4-801e-4c82-a1d6-29a2af7be101", "Error: Proxy connection failed. IP unreachable.", "Check Alvatec proxy ip unreachable")]
        ProxyFailedIpUnreachable,
        [EnumEntryLabel("Briririx.Services.Strings", "enumCheckAlvatec.ProxyFailedTimeout", "14b0782d-409d-416e-b80b-640d8052d686", "Error: Proxy connection timeout", "Check Alvatec Proxy timeout")]
        ProxyFailedTimeout,
        [EnumEntryLabel("Briririx.Services.Strings", "enumCheckAlvatec.ProxyUnknownError", "5d5d594b-9797-49ea-b4fe-6920875dd64c", "Error: Unknown proxy connection error", "Check Alvatec unknown proxy")]
        ProxyUnknownError,
        [EnumEntryLabel("Briririx.Services.Strings", "enumCheckAlvatec.CommNotAllowed", "d9886135-242f-406a-b7fa-117a14c9f9e0", "Error: Communicating not allowed", "Check Alvatec communication not allowed")]
        CommNotAllowed,
        [EnumEntryLabel("Briririx.Services.Strings", "enumCheckAlvatec.Invalid", "f5d57ddb-2e02-4cbd-8708-5cc19e7d23a2", "Error: Invalid data used", "Check Alvatec invalid data used")]
        Invalid
    }

    public interface IAlvatecCommClient : IAbstractClient
    {
        /// <summary>
        /// The parameter is named responseId but it echoes the requestId of CheckAlvatecRequest.
        /// </summary>
        void CheckAlvatecResponse(int responseId, CoDIAException result, enumCheckAlvatec checkResult);
        /// <summary>
        /// Returns the ALVATEC configuration together with its current alarms in a single response.
        /// </summary>
        void GetAlarmsAndDiagnosisResponse(int requestId, CoDIAException result, ALVATECConfig config, Alarm[] alarms);
        void FindNeighboursResponse(int requestId, CoDIAException result, FindNeighboursStatus response);
    }
}
