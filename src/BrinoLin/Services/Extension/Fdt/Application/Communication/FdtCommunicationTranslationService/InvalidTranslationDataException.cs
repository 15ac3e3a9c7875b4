using System;
using BrinoLin.Infrastructure.Exceptions;

namespace BrinoLin.Services.Extension.Fdt.Application.Communication.FdtCommunicationTranslationService
{
    /// <summary>
    /// A communication document of the FDT frame that cannot be translated into the protocol's
    /// objects (or back).
    /// </summary>
    public class InvalidTranslationDataException : CoDIAException
    {
        public InvalidTranslationDataException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
