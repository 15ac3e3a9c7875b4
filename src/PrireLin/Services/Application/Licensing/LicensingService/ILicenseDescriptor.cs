using System;

namespace PrireLin.Services.Application.Licensing.LicensingService
{
    /// <summary>
    /// This interface describes the functionality provided by an ILicenseDescriptor.
    /// ILicenseDescriptor provides properties with information regarding the license.
    /// In addition a ILicenseDescriptor allows navigation to all related IKeyDescriptors.
    /// </summary>
    /// <remarks>
    /// Service domain: Licensing
    /// </remarks>
    /// <list type="table">
    /// <listheader><term>Attribute name</term> <term>Description</term></listheader>
    /// <item><term>Name</term> <term>Name of License</term></item>
    /// <item><term>Properties Dictionary</term> <term>Dictionary of additional property information which can be placed on a license.</term></item>
    /// <item><term>Identifier</term> <term>A unique identifier assigned to a license.</term></item>
    /// <item><term>Is active</term> <term>Flag which signals if the current license is active.</term></item>
    /// <item>
    /// <term>
    /// Is Bundled
    /// </term>
    /// <term>
    /// Flag indicating that a license is bundled with a device.<br/>
    /// Only valid if the license is bound to a device by a serial number.
    /// </term>
    /// </item>
    /// <item>
    /// <term>License priority</term> <term>Indicates the priority of a license. This information is used when determining the current license.</term>
    /// </item>
    /// <item>
    /// <term>
    /// End Date
    /// </term>
    /// <term>
    /// Attempts to read the information will fail if <see cref="IsTimeLimited"/> is <b>false</b>.
    /// </term>
    /// </item>
    /// <item>
    /// <term>
    /// License is limited
    /// </term>
    /// <term>
    /// Licenses are either limited (e.g. Device licenses may not be limited or time controlled)
    /// or unlimited.<br/>
    /// Attempts to read the limited information from an unlimited license will fail.
    /// </term>
    /// </item>
    /// </list>
    public interface ILicenseDescriptor
    {
        /// <summary>
        /// The unique identifier assigned to this license.
        /// </summary>
        string Identifier
        {
            get;
        }
        string Name
        {
            get;
        }
        /// <summary>
        /// Used to choose among several licenses when the current license is determined.
        /// </summary>
        int Priority
        {
            get;
        }
        /// <summary>
        /// Reading this fails when IsTimeLimited is false, so check that flag first.
        /// </summary>
        DateTime EndDate
        {
            get;
        }
        bool IsTimeLimited
        {
            get;
        }
        bool IsEnabled
        {
            get;
        }
        bool IsActive
        {
            get;
        }
        /// <summary>
        /// Meaningful only when the license is bound to a device by a serial number.
        /// </summary>
        bool IsDeviceBundled
        {
            get;
        }
        /// <summary>
        /// The keys that activate this license; each can lead back to it through
        /// IKeyDescriptor.LicenseDescriptor.
        /// </summary>
        IKeyDescriptor[] AssociatedKeys
        {
            get;
        }
        /// <summary>
        /// Takes the same operation name that is passed to GetOperationLicenseRequest.
        /// </summary>
        bool IsOperationSupported(string operation);

        /// <summary>
        /// The keys that belong to previous versions, kept separately from AssociatedKeys.
        /// </summary>
        IKeyDescriptor[] AssociatedPrevVersionKeys
        {
            get;
        }
    }
}
