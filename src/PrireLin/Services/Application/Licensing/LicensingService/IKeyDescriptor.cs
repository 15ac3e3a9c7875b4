using System;

namespace PrireLin.Services.Application.Licensing.LicensingService
{
    /// <summary>
    /// This interface describes the functionality provided by a IKeyDecriptor.
    /// It provides properties with related information to Device or DTM keys.
    /// IKeyDescriptor also allows navigation to its related ILicenseDescriptor.
    /// </summary>
    /// <remarks>
    /// Service domain: Licensing
    /// </remarks>
    /// <list type="table">
    /// <listheader><term>Attribute name</term> <term>Description</term></listheader>
    /// <item><term>Associated license</term> <term>Information about the license which the key is associated to.</term></item>
    /// <item>
    /// <term>Associated serial number</term>
    /// <term>Can be either a ressource identifier (e.g. device serial number) or an disposable code which can be revealed on use.</term>
    /// </item>
    /// <item><term>Default key</term> <term>Unlimited key which is shipped together with an application.</term></item>
    /// <item>
    /// <term>End Date</term>
    /// <term>
    /// Attempts to read the information will fail if <see cref="IsTimeLimited"/> is <b>false</b> or if
    /// the key is not valid yet.
    /// </term>
    /// </item>
    /// <item>
    /// <term>
    /// Key is limited
    /// </term>
    /// <term>
    /// Keys are either limited (e.g. Device keys may not be limited or time controlled)
    /// or unlimited.<br/>
    /// Attempts to read the information from the missing properties in unlimited objects will fail.
    /// </term>
    /// </item>
    /// <item>
    /// <term>
    /// Key is valid
    /// </term>
    /// <term>
    /// A key may not be valid for various reasons:<br/>
    /// 1. The <see cref="EndDate"> is in the past.</see>
    /// 2. The serial number involved doesn't match the serial number of the object being queried.
    /// </term>
    /// </item>
    /// </list>
    public interface IKeyDescriptor
    {
        /// <summary>
        /// Typed as int rather than as ILicenseDescriptor, so navigating to the license goes
        /// through this value.
        /// </summary>
        int LicenseDescriptor
        {
            get;
        }
        int DTMVersion
        {
            get;
        }
        /// <summary>
        /// Must be checked before reading EndDate, because reading EndDate fails on keys that are
        /// not time limited.
        /// </summary>
        bool IsTimeLimited
        {
            get;
        }
        /// <summary>
        /// Reading this fails when IsTimeLimited is false or when the key is not valid yet.
        /// </summary>
        DateTime EndDate
        {
            get;
        }
        /// <summary>
        /// Guards DeviceSerial; read it only when this is true.
        /// </summary>
        bool IsDeviceSerialAvailable
        {
            get;
        }
        /// <summary>
        /// Either a resource identifier such as a device serial number, or a disposable code that
        /// can be revealed on use.
        /// </summary>
        string DeviceSerial
        {
            get;
        }
        /// <summary>
        /// False when EndDate is in the past or when the serial number does not match the object
        /// being queried.
        /// </summary>
        bool IsValid
        {
            get;
        }
        bool IsActive
        {
            get;
        }
        /// <summary>
        /// The key exactly as it was entered, kept apart from the values parsed out of it.
        /// </summary>
        string RawKey
        {
            get;
        }
        string RawKeyData
        {
            get;
        }
        bool IsDeviceBundled
        {
            get;
        }
    }
}
