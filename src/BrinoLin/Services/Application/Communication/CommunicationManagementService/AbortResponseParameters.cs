using System;
using System.Collections;

namespace BrinoLin.Services.Application.Communication.CommunicationManagementService
{
  /// <summary>
  /// Response parameters for the abort respone request.
  /// </summary>
  [Serializable]
  public class AbortResponseParameters : ConnectionParametersBase
  {
    #region Constructor
    /// <summary>
    /// Initializes a new instance of the AbortResponseParameters class.
    /// </summary>
    public AbortResponseParameters() {}
    #endregion Constructor

    #region Methods (non-public)
    protected override void OnGetHashData(ArrayList customHashFields)
    {
      // With no fields, the type alone sets the hash, so all instances of this type hash alike.
      customHashFields.Add(typeof(AbortResponseParameters));
    }
    #endregion Methods (non-public)
  }
}
