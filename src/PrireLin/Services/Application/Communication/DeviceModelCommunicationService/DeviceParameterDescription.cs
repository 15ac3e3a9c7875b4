using System;
using System.Collections;
using System.Collections.Generic;
using BrinoLin.BasicDataTypes;
using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;


namespace PrireLin.Services.Application.Communication.DeviceModelCommunicationService
{
  /// <summary>
  /// Descripiton of the device parameter.
  /// </summary>
  [Serializable]
  public class DeviceParameterDescription :
    CustomHashDataServiceParameterBase,
    ICloneable
  {
    /// <summary>
    /// Name of the device parameter.
    /// </summary>
    public readonly string DeviceParameterName;

    /// <summary>
    /// Context information for the device parameter (like modifier, array indexes, etc.).
    /// </summary>
    public readonly IDictionary Context;

    /// <summary>
    /// Client identifier.
    /// </summary>
    public readonly int ClientId;

    /// <summary>
    /// Leaves Context null, and the comparer indexes Context directly, so such an instance cannot
    /// be sorted with DeviceParameterComparer.
    /// </summary>
    public DeviceParameterDescription() : this(string.Empty, null, 0) {}

    /// <summary>
    /// Initializes a new instance of the DeviceParameterDescription class.
    /// </summary>
    /// <param name="deviceParameterName">Name of the device parameter.</param>
    /// <param name="context">Context information for the device parameter (like modifier, array indexes, etc.).</param>
    /// <param name="clientId">Client identifier.</param>
    public DeviceParameterDescription(string deviceParameterName, IDictionary context, int clientId)
    {
      DeviceParameterName = deviceParameterName;
      Context = context;
      ClientId = clientId;
    }

    /// <summary>
    /// Returns a String that represents the current Object.
    /// </summary>
    /// <returns>A String that represents the current Object.</returns>
    public override string ToString()
    {
      return DeviceParameterName + " [" + Context + "] " + "(" + ClientId + ")";
    }

    #region ICloneable Members
    object ICloneable.Clone()
    {
      // Shallow copy: the clone shares the same Context dictionary.
      return MemberwiseClone();
    }

    /// <summary>
    /// Creates creates a new DeviceParameterDescription based on this instance.
    /// </summary>
    /// <returns>A clone of this DeviceParameterDescription.</returns>
    public DeviceParameterDescription Clone()
    {
      return (DeviceParameterDescription) MemberwiseClone();
    }
    #endregion

    #region Methods (non-public)
    protected override void OnGetHashData(ArrayList customHashFields)
    {
      customHashFields.Add(DeviceParameterName);
      // Context enters the hash as a reference, so two equal-content dictionaries do not
      // necessarily hash alike.
      customHashFields.Add(Context);
      customHashFields.Add(ClientId);
    }
    #endregion Methods (non-public)


    /// <summary>
    ///   Comparer class to be used agains an internal/implementation defined
    ///   priority concept. The usage of this comparere allows to compare
    ///   instances of <see cref="DeviceParameterDescription"/> without
    ///   knowing the significance of a context property.
    /// </summary>
    public class DeviceParameterComparer : IComparer<DeviceParameterDescription>
    {
      /// <summary>
      /// Order: one-shot refresh comes first, then ordinal Area, then ordinal parameter name. A
      /// one-shot entry compares greater, so it sorts after the others in ascending order.
      /// </summary>
      public int Compare(DeviceParameterDescription x, DeviceParameterDescription y)
      {
        // oneshots are always with higher priority
        bool xIsOneShot = false;
        bool yIsOneShot = false;

        object refreshTypeObj = x.Context["RefreshType"];
        // The unboxing cast throws if RefreshType holds a value of another type.
        if (refreshTypeObj != null && (CommunicationContext.RefreshType) refreshTypeObj == CommunicationContext.RefreshType.Oneshot)
        {
  	      xIsOneShot = true;
        }
        refreshTypeObj = y.Context["RefreshType"];
        if (refreshTypeObj != null && (CommunicationContext.RefreshType) refreshTypeObj == CommunicationContext.RefreshType.Oneshot)
        {
  	      yIsOneShot = true;
        }

        if (xIsOneShot != yIsOneShot)
        {
          if (xIsOneShot)
          {
            return 1;
          }
          return -1;
        }
        
        // priority by device component affiliation starts here
        string xDevComp = x.Context["Area"] as string;
        string yDevComp = y.Context["Area"] as string;
        // A missing or non-string Area is null, and CompareOrdinal places null before any string.
        int componentsCompare = String.CompareOrdinal(xDevComp, yDevComp);
        if (componentsCompare != 0)
        {
          return componentsCompare;
        }

        // at this point, we do not know how to determine a priority,
        // we therefore use string comparison of data point names.
        int dpNameCompare = String.CompareOrdinal(x.DeviceParameterName, y.DeviceParameterName);
        if (dpNameCompare != 0)
        {
          return dpNameCompare;
        }
        return 0;
      }
    }
  }
}
