using System;
using System.Collections;

namespace BrinoLin.Services.Application.Communication.CommunicationManagementService
{
  /// <summary>
  /// Response parameters for the open response request.
  /// </summary>
  [Serializable]
  public abstract class OpenResponseParameters : ConnectionParametersBase
  {
    #region Constructor
    /// <summary>
    /// Initializes a new instance of the OpenResponseParameters class.
    /// </summary>
    protected OpenResponseParameters() {}
    #endregion Constructor

    #region Methods (non-public)
    protected override void OnGetHashData(ArrayList customHashFields)
    {
      // Uses the abstract type rather than GetType, so every derived response type hashes alike
      // unless it overrides this.
      customHashFields.Add(typeof(OpenResponseParameters));
    }
    #endregion Methods (non-public)
  }
}
