using BrinoLin.Services.Implementation.Clients;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Infrastructure.Helper;

namespace PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService
{
  /// <summary>
  /// This class collects all result types of functions for all PrireLin functions
  /// It is <em>not</em> a structure of PrireLin exchange data because service requests
  /// never occur over network.
  /// </summary>
  public sealed class FunctionExecutionResultData : ServiceClientBaseData
  {
    /// <summary>
    /// Both fields are set once in the constructor and exposed read-only, so a result cannot change
    /// after it has been handed to the sequence.
    /// </summary>
    private readonly FunctionInstanceHandle _functionHandle;
    private readonly FunctionResult _functionResult;

    public FunctionInstanceHandle FunctionHandle
    {
      get { return _functionHandle; }
    }

    public FunctionResult FunctionResult
    {
      get { return _functionResult; }
    }

    /// <summary>
    /// The request id ties this result to the sequence that started the function; the handle
    /// identifies which function instance produced it.
    /// </summary>
    public FunctionExecutionResultData(int requestId, CoDIAException result, FunctionInstanceHandle functionHandle, 
                                       FunctionResult functionResult) : base(requestId, result)
    {
      _functionHandle = functionHandle;
      _functionResult = functionResult;
    }
  }
}
