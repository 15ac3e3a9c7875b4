/*
 * Groups the response data types that ApplicationLifetimeClient builds from initialization service
 * replies and passes to resumed sequences. Each nested class adds at most one payload field to the
 * request id and result exception kept by ServiceClientBaseData.
 */
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Infrastructure.Base.ApplicationInitializationService;

namespace BrinoLin.Services.Implementation.Clients.Infrastructure.Base
{
  public sealed class ApplicationInitializationClientData
  {
    /// <summary>
    /// The private constructor, together with sealed, keeps the outer type from being instantiated
    /// or derived; it serves only as a container for the nested types.
    /// </summary>
    private ApplicationInitializationClientData()
    {
    }
  
    public class GetControlFactoryResponse : ServiceClientBaseData
    {
      public readonly IControlFactory Factory = null;
    
      public GetControlFactoryResponse(int requestId, CoDIAException result, IControlFactory factory) : base(requestId, result)
      {
        Factory = factory;
      }
    }

    public class InitializeResponse: ServiceClientBaseData
    {
      public InitializeResponse(int requestId, CoDIAException result) : base(requestId, result)
      {  
      }
    }

    public class InitializeApplicationResponse: ServiceClientBaseData
    {
      public InitializeApplicationResponse(int requestId, CoDIAException result) : base(requestId, result)
      {  
      }
    }

    public class ReleaseApplicationResponse : ServiceClientBaseData
    {
      public ReleaseApplicationResponse(int requestId, CoDIAException result) : base(requestId, result)
      {  
      }
    }
  }
}
