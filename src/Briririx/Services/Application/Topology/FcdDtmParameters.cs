using System;
using System.Collections;

using BrinoLin.BasicDataTypes;
using System.Collections.Generic;

namespace Briririx.Services.Application.Topology
{
  /// <summary>
  /// Base class for FCD communication parameters.
  /// </summary>
  [Serializable]
  public abstract class FcdDtmParameters : CustomHashDataServiceParameterBase
  {
    /// <summary>
    /// The UUID of the DTM.
    /// </summary>
    public readonly Guid Uuid;

    /// <summary>
    /// The child type of the DTM.
    /// </summary>
    public readonly EnumFcdChildDescription ChildType;

    /// <summary>
    /// The tag of the device to access.
    /// </summary>
    public readonly string Tag;

    /// <summary>
    /// Initializes a new <see cref="FcdDtmParameters"/> instance with the
    /// specified parameters.
    /// </summary>
    /// <param name="uuid">The UUID to search for.</param>
    /// <param name="childType">The child type to search for.</param>
    /// <param name="tag">The tag of the device to access.</param>
    protected FcdDtmParameters(Guid uuid, EnumFcdChildDescription childType, string tag)
    {
      Uuid = uuid;
      ChildType = childType;
      Tag = tag;
    }

    /// <summary>
    /// Gets the hash data.
    /// </summary>
    /// <param name="customHashFields">The list with the custom hash fields to extend.</param>
    protected override void OnGetHashData(ArrayList customHashFields)
    {
      // The order Uuid, ChildType, Tag is the start of the hash list for every subclass.
      customHashFields.Add(Uuid);
      customHashFields.Add(ChildType);
      customHashFields.Add(Tag);
    }

    /// <summary>
    /// Returns a <see cref="System.String"/> that represents this instance.
    /// </summary>
    /// <returns>
    /// A <see cref="System.String"/> that represents this instance.
    /// </returns>
    public override string ToString()
    {
      return base.ToString() + " UUID: " + Uuid + " Child Type: " + ChildType + " Tag: " + Tag;
    }
  }

  /// <summary>
  /// Communication parameters for FCD (ADM) communication.
  /// </summary>
  [Serializable]
  public sealed class FcdPortParameters : FcdDtmParameters
  {
    /// <summary>
    /// The ADM in charge address of the specified device.
    /// </summary>
    public readonly string Address;

    /// <summary>
    /// Initializes a new <see cref="FcdPortParameters"/> instance with the
    /// specified parameters.
    /// </summary>
    /// <param name="uuid">The UUID of the ADM port.</param>
    /// <param name="tag">The tag that identifies the device to connect.</param>
    /// <param name="address">The ADM address.</param>
    public FcdPortParameters(Guid uuid, string tag, string address)
      : base(uuid, EnumFcdChildDescription.Port, tag)
    {
      Address = address;
    }

    /// <summary>
    /// Gets the hash data.
    /// </summary>
    /// <param name="customHashFields">The list with the custom hash fields to extend.</param>
    protected override void OnGetHashData(ArrayList customHashFields)
    {
      base.OnGetHashData(customHashFields);

      // The address is a string here, while the ADM parameters use a byte.
      customHashFields.Add(Address);
    }

    /// <summary>
    /// Returns a <see cref="System.String"/> that represents this instance.
    /// </summary>
    /// <returns>
    /// A <see cref="System.String"/> that represents this instance.
    /// </returns>
    public override string ToString()
    {
      return base.ToString() + " Address: " + Address;
    }
  }

  /// <summary>
  /// Communication parameters for FCD (ADM) communication.
  /// </summary>
  [Serializable]
  public class FcdAdmParameters : FcdDtmParameters
  {
    /// <summary>
    /// The ADM address.
    /// </summary>
    public readonly byte Address;

    /// <summary>
    /// The segment tags.
    /// </summary>
    public readonly string[] SegmentTags;

    /// <summary>
    /// A value indicating whether the address was autodetected.
    /// </summary>
    public readonly bool AddressAutoDetected;

    /// <summary>
    /// Initializes a new <see cref="FcdAdmParameters"/> instance with the
    /// specified parameters.
    /// </summary>
    /// <param name="childType">The child type.</param>
    /// <param name="uuid">The UUID of the FCD DTM.</param>
    /// <param name="tag">The tag if the ADM device.</param>
    /// <param name="address">The ADM address.</param>
    /// <param name="segmentTags">A list with all segment tags.</param>
    public FcdAdmParameters(EnumFcdChildDescription childType, Guid uuid, string tag, byte address, string[] segmentTags)
      : base(uuid, childType, tag)
    {

      Address = address;
      SegmentTags = segmentTags;
    }

    /// <summary>
    /// Initializes a new <see cref="FcdAdmParameters"/> instance with the
    /// specified parameters.
    /// </summary>
    /// <param name="uuid">The UUID of the FCD DTM.</param>
    /// <param name="tag">The tag if the ADM device.</param>
    /// <param name="address">The ADM address.</param>
    /// <param name="segmentTags">A list with all segment tags.</param>
    public FcdAdmParameters(Guid uuid, string tag, byte address, string[] segmentTags)
      : this(EnumFcdChildDescription.Adm, uuid, tag, address, segmentTags)
    {
    }

    /// <summary>
    /// Initializes a new <see cref="FcdAdmParameters"/> instance with the
    /// specified parameters.
    /// </summary>
    /// <param name="uuid">The UUID of the FCD DTM.</param>
    /// <param name="tag">The tag if the ADM device.</param>
    /// <param name="address">The ADM address.</param>
    /// <param name="addressAutodetected">A value indicating whether the address was autodetected.</param>
    /// <param name="segmentTags">A list with all segment tags.</param>
    public FcdAdmParameters(Guid uuid, string tag, byte address, bool addressAutodetected, string[] segmentTags)
      : this(EnumFcdChildDescription.Adm, uuid, tag, address, segmentTags)
    {

      // Assigned after the chained constructor, which leaves this flag false.
      AddressAutoDetected = addressAutodetected;
    }

    /// <summary>
    /// Initializes a new <see cref="FcdAdmParameters"/> instance with the
    /// specified parameters.
    /// </summary>
    /// <param name="uuid">The UUID of the FCD DTM.</param>
    /// <param name="tag">The tag if the ADM device.</param>
    /// <param name="segmentTags">A list with all segment tags.</param>
    public FcdAdmParameters(Guid uuid, string tag, string[] segmentTags)
      : this(EnumFcdChildDescription.Adm, uuid, tag, 0x01, segmentTags)
    {
      // No address given: 0x01 is used and the address is marked as autodetected.
      AddressAutoDetected = true;
    }

    /// <summary>
    /// Gets the hash data.
    /// </summary>
    /// <param name="customHashFields">The list with the custom hash fields to extend.</param>
    protected override void OnGetHashData(ArrayList customHashFields)
    {
      base.OnGetHashData(customHashFields);

      customHashFields.Add(Address);
      customHashFields.Add(AddressAutoDetected);
      // AddRange throws if SegmentTags is null. The number and order of the tags both change the
      // hash.
      customHashFields.AddRange(SegmentTags);
    }

    /// <summary>
    /// Returns a <see cref="System.String"/> that represents this instance.
    /// </summary>
    /// <returns>
    /// A <see cref="System.String"/> that represents this instance.
    /// </returns>
    public override string ToString()
    {
      return base.ToString() + " Address: " + Address + " AddressAutodetect: " + AddressAutoDetected;
    }
  }


  /// <summary>
  /// Communication parameters for FCD (ADM) communication.
  /// </summary>
  [Serializable]
  public sealed class FcdPrmAdmParameters : FcdAdmParameters
  {
    /// <summary>
    /// The PRM Id.
    /// </summary>
    public readonly uint PrmId;

    /// <summary>
    /// Initializes a new <see cref="FcdPrmAdmParameters"/> instance with the
    /// specified parameters.
    /// </summary>
    /// <param name="uuid">The UUID of the FCD DTM.</param>
    /// <param name="tag">The tag if the ADM device.</param>
    /// <param name="address">The ADM address.</param>
    /// <param name="segmentTags">A list with all segment tags.</param>
    /// <param name="prmId">The PRM-Id.</param>
    public FcdPrmAdmParameters(Guid uuid, string tag, byte address, string[] segmentTags, uint prmId)
      : base(uuid, tag, address, segmentTags)
    {

      // This always uses the constructor that leaves AddressAutoDetected false.
      PrmId = prmId;
    }

    /// <summary>
    /// Gets the hash data.
    /// </summary>
    /// <param name="customHashFields">The list with the custom hash fields to extend.</param>
    protected override void OnGetHashData(ArrayList customHashFields)
    {
      base.OnGetHashData(customHashFields);

      customHashFields.Add(PrmId);
    }

    /// <summary>
    /// Returns a <see cref="System.String"/> that represents this instance.
    /// </summary>
    /// <returns>
    /// A <see cref="System.String"/> that represents this instance.
    /// </returns>
    public override string ToString()
    {
      return base.ToString() + " PrmId: " + PrmId;
    }
  }


  /// <summary>
  /// Communication parameters for FCD (ADM) communication.
  /// </summary>
  [Serializable]
  public sealed class FcdDmamParameters : FcdDtmParameters
  {
    /// <summary>
    /// Initializes a new <see cref="FcdDmamParameters"/> instance with the
    /// specified parameters.
    /// </summary>
    /// <param name="uuid">The UUID of the FCD DTM.</param>
    /// <param name="tag">The tag of the DMAM device.</param>
    public FcdDmamParameters(Guid uuid, string tag)
      : base(uuid, EnumFcdChildDescription.DmAm, tag)
    {
    }
  }

  /// <summary>
  /// Represents the device status of a FCD communication.
  /// </summary>
  [Serializable]
  public class FcdDeviceStatus : CustomHashDataServiceParameterBase
  {
    /// <summary>
    /// The overall device status.
    /// </summary>
    public readonly PrireLin.DataTypes.ENamurStatus DeviceStatus;

    /// <summary>
    /// An array with the segment status.
    /// </summary>
    public readonly PrireLin.DataTypes.ENamurStatus[] SegmentStati;

    /// <summary>
    /// Initializes a new <see cref="FcdDeviceStatus"/> instance with the
    /// specified parameters.
    /// </summary>
    /// <param name="deviceStatus">The device status.</param>
    /// <param name="segmentStati">The segment status'.</param>
    public FcdDeviceStatus(PrireLin.DataTypes.ENamurStatus deviceStatus, PrireLin.DataTypes.ENamurStatus[] segmentStati)
    {
      // The segment array is stored by reference, not copied.
      DeviceStatus = deviceStatus;
      SegmentStati = segmentStati;
    }

    /// <summary>
    /// Adds the information to be used to create the custom hash to be
    /// calculated.
    /// </summary>
    /// <param name="customHashFields">The custom hash fields.</param>
    protected override void OnGetHashData(System.Collections.ArrayList customHashFields)
    {
      customHashFields.Add(DeviceStatus);
      // Throws if SegmentStati is null. Each segment status counts toward the hash in array order.
      customHashFields.AddRange(SegmentStati);
    }
  }
}
