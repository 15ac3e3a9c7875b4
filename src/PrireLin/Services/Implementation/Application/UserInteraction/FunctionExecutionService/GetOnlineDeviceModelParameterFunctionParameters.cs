/*
 * Function parameters for reading online device model parameters; they carry the data references
 * to read and add them to the hash data, so parameter sets with different references hash
 * differently.
 */
using System;
using System.Collections;
using BrinoLin.Services.Application.DataAccess;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;

namespace PrireLin.Services.Implementation.Application.UserInteraction.FunctionExecutionService
{
  /// <summary>
  /// This class inherits from function parameters and additionally contains
  /// further function-specific data members
  /// </summary>
  [Serializable]
  public class GetOnlineDeviceModelParameterFunctionParameters : FunctionParameters
  {
    public readonly DataReference[] DataObjects = null;

    public GetOnlineDeviceModelParameterFunctionParameters(DataReference[] dataObjects)
    {
      this.DataObjects = dataObjects;
    }

    #region Implementation of ICalculateHash<ArrayList>

    /// <summary>
    /// Each reference becomes its own hash field; a null DataObjects array makes ArrayList.AddRange
    /// throw ArgumentNullException.
    /// </summary>
    protected override void OnGetHashData(ArrayList customHashFields)
    {
      customHashFields.AddRange(DataObjects);
    }

    #endregion
  }
}
