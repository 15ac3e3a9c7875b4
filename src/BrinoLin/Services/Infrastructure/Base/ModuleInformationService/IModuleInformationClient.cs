/*
 * Answers to an attribute lookup, given as a plain string by one overload and as a
 * LocalizedStringValue by the other.
 */
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.AbstractService;

namespace BrinoLin.Services.Infrastructure.Base.ModuleInformationService
{
    public interface IModuleInformationClient : IAbstractClient
    {
        void LookupAttributeResponse(int requestId, CoDIAException result, string attributeValue);
        void LookupAttributeResponse(int requestId, CoDIAException result, LocalizedStringValue attributeValue);
    }
}
