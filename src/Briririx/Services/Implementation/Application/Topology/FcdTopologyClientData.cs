/*
 * Groups the response data types for topology client calls, and the outer class serves only as a
 * container. Each nested type passes a request ID and a CoDIAException result to
 * ServiceClientBaseData and adds at most one payload field: an error message, new parameters or a
 * device status.
 */
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Services.Implementation.Clients;

namespace Briririx.Services.Implementation.Application.Topology {
  public abstract class FcdTopologyClientData
  {
    /// <summary>
    /// Together with abstract, the private constructor means no code outside this class can create
    /// the outer class or derive from it.
    /// </summary>
    private FcdTopologyClientData() { }

    public class CanAddChildResponse : ServiceClientBaseData
    {
      public readonly LocalizedString ErrorMessage;

      public CanAddChildResponse(int requestId, CoDIAException result, LocalizedString errorMessage)
        : base(requestId, result)
      {
        ErrorMessage = errorMessage;
      }
    }

    public class ChildAddedResponse : ServiceClientBaseData
    {
      public readonly Briririx.Services.Application.Topology.FcdDtmParameters NewParameters;

      public ChildAddedResponse(int requestId, CoDIAException result, Briririx.Services.Application.Topology.FcdDtmParameters newParameters)
        : base(requestId, result)
      {
        NewParameters = newParameters;
      }
    }

    /// <summary>
    /// Child removal, private parameter changes and clear topology loading carry nothing beyond the
    /// request ID and result.
    /// </summary>
    public class ChildRemovedResponse : ServiceClientBaseData
    {
      public ChildRemovedResponse(int requestId, CoDIAException result)
        : base(requestId, result)
      {
      }
    }

    public class PrivateParametersChangedResponse : ServiceClientBaseData
    {
      public PrivateParametersChangedResponse(int requestId, CoDIAException result)
        : base(requestId, result) { }
    }

    public class GetDeviceStatusResponse : ServiceClientBaseData
    {
      public readonly Briririx.Services.Application.Topology.FcdDeviceStatus Status;

      public GetDeviceStatusResponse(int requestId, CoDIAException result, Briririx.Services.Application.Topology.FcdDeviceStatus status)
        : base(requestId, result)
      {
        Status = status;
      }
    }

    public class LoadedClearTopologyResponse : ServiceClientBaseData
    {
      public LoadedClearTopologyResponse(int requestId, CoDIAException result)
        : base(requestId, result) {
      }
    }
  }
}
