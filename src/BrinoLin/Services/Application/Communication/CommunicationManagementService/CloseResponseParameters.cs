using System;
using System.Collections;

namespace BrinoLin.Services.Application.Communication.CommunicationManagementService
{
  /// <summary>
  /// Response parameters for the close response request.
  /// </summary>
  [Serializable]
  public class CloseResponseParameters : ConnectionParametersBase
  {
    #region Constructor
    /// <summary>
    /// Initializes a new instance of the CloseResponseParameters class.
    /// </summary>
    public CloseResponseParameters() {}
    #endregion Constructor

    #region Methods (non-public)
    protected override void OnGetHashData(ArrayList customHashFields)
    {
      // With no fields, the type alone sets the hash, so all instances of this type hash alike.
      customHashFields.Add(typeof(CloseResponseParameters));
    }
    #endregion Methods (non-public)
  }
}
