using System;
using System.Runtime.InteropServices;

namespace ALVATEC.NorleRix
{
	/// <summary>
	/// Structure used by the get_token_elevation call to return elevated status
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct TOKEN_ELEVATION
	{
    /// <summary>
    /// Gets a value indicating whether the process is elevated. This bit is nonzero if the process
    /// is elevated.
    /// </summary>
		public uint TokenIsElevated;
	}

	/// <summary>
	/// Enumeration that lists the possible types of elevations based on the access token
	/// </summary>
	public enum TOKEN_ELEVATION_TYPE
	{
    /// <summary>
    /// Either the process is not running with elevated privileges or UAS is off.
    /// </summary>
		TokenElevationTypeDefault = 1,

    /// <summary>
    /// The process is the full administrator.
    /// </summary>
		TokenElevationTypeFull,

    /// <summary>
    /// The process is restricted by UAC.
    /// </summary>
		TokenElevationTypeLimited
	}

	/// <summary>
	/// Enumeration that lists the possible access types for a given token
	/// </summary>
	public enum TOKEN_INFORMATION_CLASS
	{
    /// <summary>
    /// User
    /// </summary>
		TokenUser = 1,

    /// <summary>
    /// Groups
    /// </summary>
		TokenGroups,

    /// <summary>
    /// Privileges
    /// </summary>
		TokenPrivileges,

    /// <summary>
    /// Owner
    /// </summary>
		TokenOwner,

    /// <summary>
    /// PrimaryGroup
    /// </summary>
		TokenPrimaryGroup,

    /// <summary>
    /// DefaultDacl
    /// </summary>
		TokenDefaultDacl,

    /// <summary>
    /// Source
    /// </summary>
		TokenSource,

    /// <summary>
    /// Type
    /// </summary>
		TokenType,

    /// <summary>
    /// ImpersonationLevel
    /// </summary>
		TokenImpersonationLevel,

    /// <summary>
    /// Statistics
    /// </summary>
		TokenStatistics,

    /// <summary>
    /// RestrictedSids
    /// </summary>
		TokenRestrictedSids,

    /// <summary>
    /// SessionId
    /// </summary>
		TokenSessionId,

    /// <summary>
    /// GroupsAndPrivileges
    /// </summary>
		TokenGroupsAndPrivileges,

    /// <summary>
    /// SessionReference
    /// </summary>
		TokenSessionReference,

    /// <summary>
    /// SandBoxInert
    /// </summary>
		TokenSandBoxInert,

    /// <summary>
    /// AuditPolicy
    /// </summary>
		TokenAuditPolicy,

    /// <summary>
    /// Origin
    /// </summary>
		TokenOrigin,

    /// <summary>
    /// ElevationType
    /// </summary>
		TokenElevationType,

    /// <summary>
    /// LinkedToken
    /// </summary>
		TokenLinkedToken,

    /// <summary>
    /// Elevation
    /// </summary>
		TokenElevation,
		
    /// <summary>
    /// Constant value: TokenHasRestrictions
    /// </summary>
    TokenHasRestrictions,         

    /// <summary>
    /// Constant value: TokenAccessInformation
    /// </summary>
    TokenAccessInformation,       
  
    /// <summary>
    /// Constant value: TokenVirtualizationAllowed
    /// </summary>
    TokenVirtualizationAllowed,   
  
    /// <summary>
    /// Constant value: TokenVirtualizationEnabled
    /// </summary>
    TokenVirtualizationEnabled,   
  
    /// <summary>
    /// Constant value: TokenIntegrityLevel
    /// </summary>
    TokenIntegrityLevel,          
  
    /// <summary>
    /// Constant value: TokenUIAccess
    /// </summary>
    TokenUIAccess,                
  
    /// <summary>
    /// Constant value: TokenMandatoryPolicy
    /// </summary>
    TokenMandatoryPolicy,         
  
    /// <summary>
    /// Constant value: TokenLogonSid
    /// </summary>
    TokenLogonSid,                

    /// <summary>
    /// Constant value: MaxTokenInfoClass
    /// </summary>
		MaxTokenInfoClass
	}
}
