using System;
using NetFwTypeLib;

namespace ALVATEC
{
	/// <summary>
	/// Reads and changes the Windows firewall exception that lets remote clients reach the ALVATEC
	/// executable. The firewall is reached through its COM manager ("HNetCfg.FwMgr"), current
	/// profile. Where no Windows firewall exists (any system other than Windows NT), the firewall
	/// counts as disabled, no exception is enabled and nothing is changed.
	/// </summary>
	public static class AlvatecFirewallHelper
	{
		private const string FIREWALL_MANAGER_PROGID = "HNetCfg.FwMgr";
		private const string FIREWALL_AUTHORIZED_APPLICATION_PROGID = "HNetCfg.FwAuthorizedApplication";

		/// <summary>
		/// True if the firewall of the current profile is on.
		/// </summary>
		public static bool IsFirewallEnabled
		{
			get
			{
				dynamic profile = GetCurrentProfile();
				return profile != null && (bool)profile.FirewallEnabled;
			}
		}

		/// <summary>
		/// True if the current profile holds an enabled exception for the executable at exePath.
		/// An empty path (ALVATEC not installed) gives false.
		/// </summary>
		/// <param name="exePath">Complete path of the ALVATEC executable</param>
		/// <param name="exeName">File name of the ALVATEC executable</param>
		public static bool IsAlvatecFirewallExceptionEnabled(string exePath, string exeName)
		{
			dynamic profile = GetCurrentProfile();
			if (profile == null || string.IsNullOrEmpty(exePath))
			{
				return false;
			}
			foreach (dynamic application in profile.AuthorizedApplications)
			{
				if (string.Equals((string)application.ProcessImageFileName, exePath, StringComparison.OrdinalIgnoreCase))
				{
					return (bool)application.Enabled;
				}
			}
			return false;
		}

		/// <summary>
		/// Adds (allow) or removes (not allow) the exception for the executable at exePath, named
		/// exeName and open to all addresses. An empty path changes nothing.
		/// </summary>
		/// <param name="exePath">Complete path of the ALVATEC executable</param>
		/// <param name="exeName">File name of the ALVATEC executable</param>
		/// <param name="allow">True to let remote clients reach the executable</param>
		public static void SetAlvatecFirewallSettings(string exePath, string exeName, bool allow)
		{
			dynamic profile = GetCurrentProfile();
			if (profile == null || string.IsNullOrEmpty(exePath))
			{
				return;
			}
			if (allow)
			{
				dynamic application = Activator.CreateInstance(Type.GetTypeFromProgID(FIREWALL_AUTHORIZED_APPLICATION_PROGID, true));
				application.ProcessImageFileName = exePath;
				application.Name = exeName;
				application.Scope = NET_FW_SCOPE_.NET_FW_SCOPE_ALL;
				application.IpVersion = NET_FW_IP_VERSION_.NET_FW_IP_VERSION_ANY;
				application.Enabled = true;
				profile.AuthorizedApplications.Add(application);
			}
			else if (IsListed(profile, exePath))
			{
				profile.AuthorizedApplications.Remove(exePath);
			}
		}

		private static bool IsListed(dynamic profile, string exePath)
		{
			foreach (dynamic application in profile.AuthorizedApplications)
			{
				if (string.Equals((string)application.ProcessImageFileName, exePath, StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The current firewall profile, or null where there is no Windows firewall.
		/// </summary>
		private static object GetCurrentProfile()
		{
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
			{
				return null;
			}
			dynamic manager = Activator.CreateInstance(Type.GetTypeFromProgID(FIREWALL_MANAGER_PROGID, true));
			return manager.LocalPolicy.CurrentProfile;
		}
	}
}
