using System;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.BasicDataTypes;

namespace Briririx.Services.Application.Topology
{
    /// <summary>
    /// Serializable because values of this type are persisted or passed across boundaries;
    /// renumbering the members would change stored values.
    /// </summary>
    [Serializable]
    public enum EnumFcdChildDescription
    {
        /// <summary>
        /// Invalid comes first, so it is the default (0) value.
        /// </summary>
        Invalid,
        Alvatec,
        Port,
        Adm,
        /// <summary>
        /// The DM-AM DTM (a single child of the ALVATEC DTM).
        /// </summary>
        DmAm,
        /// <summary>
        /// The diagnostic server's DTM ("QuameRen Diagnostic Server" in its parameter document).
        /// </summary>
        FcdDiagServerDescr,
        /// <summary>
        /// The children the AlvatecPort DTM's topology servers name: its one kind of child, the
        /// ADM on its port (its fieldbus DTM, addressed on the port itself).
        /// </summary>
        Field = Adm,
        AddressLocal = Adm,
        /// <summary>
        /// The names the FDT topology adapter (093) gives the children by their DTMs' names.
        /// </summary>
        Unknown = Invalid,
        AlvatecPort = Port,
        Hd2DmA = Adm,
        /// <summary>
        /// The ALVATEC device model's (071) name of a port (the DMA master: ADM was DMA).
        /// </summary>
        Dmam = Port,
        /// <summary>
        /// The names the ALVATEC FDT adapter (075) gives its children: its channels (the ports) and
        /// the DM-AM.
        /// </summary>
        EnumDtmChildChannel = Port,
        EnumDtmChildDmam = DmAm,
        /// <summary>
        /// The name the AlvatecForPrm FDT adapter (082) gives its one child, the ADM.
        /// </summary>
        FieldbusDtm = Adm
    };


    /// <summary>
    /// Operations on child DTMs, identified by a parentUuid/childUuid pair; results arrive through
    /// IFcdParentClient.
    /// </summary>
    public interface IFcdParentServer : IAbstractServer
    {
        void GetChildrenRequest(int requestId);
        void GetChildPrivateParametersRequest(int requestId);
        void SetChildPrivateParametersRequest(int requestId, FcdDtmParameters[] childParameters);
        void AddChildRequest(int requestId, System.Guid parentUuid, EnumFcdChildDescription childType, FcdDtmParameters parameters);
        void RemoveChildRequest(int requestId, System.Guid parentUuid, System.Guid childUuid);
        void ChangeParametersRequest(int requestId, System.Guid parentUuid, System.Guid childUuid, FcdDtmParameters newParameters);
        /// <summary>
        /// functionName would usually be one of the DmaConst.FunctionIdentifiers strings.
        /// </summary>
        void ExecuteFunctionRequest(int requestId, System.Guid parentUuid, System.Guid childUuid, string functionName, FunctionParameters parameters);
    }

    public interface IFcdParentClient : IAbstractClient
    {
        /// <summary>
        /// The children are returned as type descriptions only; their parameters are fetched with
        /// GetChildPrivateParametersRequest.
        /// </summary>
        void GetChildrenResponse(int requestId, CoDIAException result, EnumFcdChildDescription[] children);
        void GetChildPrivateParametersResponse(int requestId, CoDIAException result, FcdDtmParameters[] childParameters);
        void SetChildPrivateParametersResponse(int requestId, CoDIAException result);
        void AddChildResponse(int requestId, CoDIAException result);
        void RemoveChildResponse(int requestId, CoDIAException result);
        void ChangeParametersResponse(int requestId, CoDIAException result);
        void ExecuteFunctionResponse(int requestId, CoDIAException result);
    }
}
