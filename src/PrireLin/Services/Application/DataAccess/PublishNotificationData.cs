/*
 * Carries one publish notification: a subscription id together with the SubscriptionData array
 * delivered for it. Its hash data is built from both fields.
 */
namespace PrireLin.Services.Application.DataAccess
{
  using System;
  using System.Collections;
  using BrinoLin.BasicDataTypes;
  using BrinoLin.Services.Application.DataAccess;
  using PrireLin.Infrastructure.Helper;

  [Serializable()]
  public class PublishNotificationData : CustomHashDataServiceParameterBase
  {
    #region Data ...

    public readonly int SubscriptionId;
    public readonly BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.SubscriptionData[] Data;
    #endregion Data ...

    #region Construction ...

    public PublishNotificationData(int subscriptionId, BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.SubscriptionData[] data)
    {
      SubscriptionId = subscriptionId;
      // The array reference is stored as given, so later changes to the caller's array show up
      // here.
      Data = data;
    }
    #endregion Construction ...

    #region Functions ...

    #region Overrides ...
    protected override void OnGetHashData(ArrayList customHashFields)
    {
      customHashFields.Add(SubscriptionId);
      // Each element is added on its own, so element count and order both feed the hash;
      // ArrayList.AddRange throws ArgumentNullException when Data is null.
      customHashFields.AddRange(Data);
    }

    /// <summary>
    /// Returns a string containing the subscription id and the published data.
    /// </summary>
    public override string ToString()
    {
      return base.ToString() + " Id: " + SubscriptionId + " Data: " +
        StringUtils.ArrayToStringBuilder(Data);
    }
    #endregion Overrides ...
    #endregion Functions ...


  }
}
