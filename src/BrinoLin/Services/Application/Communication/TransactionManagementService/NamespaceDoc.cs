using System;
using System.Reflection;
using BrinoLin.Infrastructure.Logging;

namespace BrinoLin.Services.Application.Communication.TransactionManagementService
{
    /// <summary>
    /// Class giving Infos about this Assembly. This class is used to load the assembly from a file using reflection (MetadataLoader).
    /// It must exist at least one fully qualified Type in an assemble.
    /// </summary>
    public class NamespaceDoc
    {
    }
}
