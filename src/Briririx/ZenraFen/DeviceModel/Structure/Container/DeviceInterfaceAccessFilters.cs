/*
 * Two device access filters that use the "FDConfigured" number from the context. The static filter
 * splits it by 3: the quotient is added to "FFBlockIndexOffset" and the remainder fills the
 * parameter name's placeholder. The dynamic filter puts the whole number into the name. Both
 * remove "FDConfigured" from the context.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
  using System.Collections;
  using PrireLin.Frameworks.DataObjects.Framework;
  using BrinoLin.BasicDataTypes;

  public class FDStaticDeviceAccessFilter: IDeviceAccessFilter 
  {
    /// <summary>
    /// Example: with FDConfigured 7 and offset 100, the offset becomes 100 + 7/3 = 102.
    /// </summary>
    public IDictionary FilterContext(IDataObjectBase dataObject, IDictionary context)
    {
      if (context.Contains("FFBlockIndexOffset"))
      {
        U32Value v = (U32Value) context["FDConfigured"];
        ulong o = (v.Value)/3;
        v = (U32Value) context["FFBlockIndexOffset"];
        o = o + v.Value;
        context["FFBlockIndexOffset"] = new U32Value((uint)o);
      }
      // Removed even when no offset is present; the dictionary passed in is changed in place and
      // returned.
      context.Remove("FDConfigured");
      return context;
    }

    public string FilterDeviceParameterName(IDataObjectBase dataObject, string deviceParameterName, IDictionary context)
    {
      // Needs "FDConfigured" still in the context, which FilterContext removes from the dictionary
      // it is given; with 7 and the name "P{0}", the result is "P1".
      U32Value fdConfigured = (U32Value) context["FDConfigured"];
      ulong fdIndex = (fdConfigured.Value) % 3;
      
      return string.Format(deviceParameterName, fdIndex);
    }
  }

  /// <summary>
  /// Device Access Filter implementation for dynamic Field Devices.
  /// Simply forwards the Field Device number
  /// </summary>
  public class FDDynamicDeviceAccessFilter: IDeviceAccessFilter
  {
    public IDictionary FilterContext(IDataObjectBase dataObject, IDictionary context)
    {
      context.Remove("FDConfigured");
      return context;
    }

    public string FilterDeviceParameterName(IDataObjectBase dataObject, string deviceParameterName, IDictionary context)
    {
      U32Value fdConfigured = (U32Value)context["FDConfigured"];
      // The whole number fills the placeholder; for example, 7 and "P{0}" give "P7".
      return string.Format(deviceParameterName, fdConfigured.Value);
    }
  }
 }
