/*
 * Holds facts about the host machine: whether a firewall is on and lets remote SOAP access
 * through, its host name and its IP addresses. Clone copies the address array into a new one.
 * Equals compares all four fields, the host name through object.Equals and the addresses through
 * ArrayHelper. ToString joins the addresses with commas.
 */
using System;
using BrinoLin.Infrastructure.DesignByContract;

namespace ALVATEC.NorleRix
{
	public class SystemInformation
	{
		public bool FirewallEnabled;
		public bool FirewallAllowsSoapRemoteAccess;
		public string Hostname;
		public string[] IpAddresses;
		
		public SystemInformation()
		{
		}
		
		/// <summary>
		/// IpAddresses must be non-null, or Clone throws. Hostname is copied by reference, which is
		/// fine for a string.
		/// </summary>
		public SystemInformation Clone()
		{
			SystemInformation result = new SystemInformation();
			result.FirewallEnabled = this.FirewallEnabled;
			result.FirewallAllowsSoapRemoteAccess = this.FirewallAllowsSoapRemoteAccess;
			result.Hostname = this.Hostname;
			result.IpAddresses = new string[this.IpAddresses.Length];
			this.IpAddresses.CopyTo(result.IpAddresses, 0);
			return result;
		}
		
		public override bool Equals(object obj)
		{
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}
			SystemInformation other = obj as SystemInformation;
			if (other == null)
			{
				return false;
			}
			// object.Equals returns true when both host names are null and otherwise compares the
			// string contents.
			bool result =
				this.FirewallEnabled == other.FirewallEnabled &&
				this.FirewallAllowsSoapRemoteAccess == other.FirewallAllowsSoapRemoteAccess &&
				object.Equals(this.Hostname, other.Hostname) &&
				ArrayHelper.ArrayEquals(this.IpAddresses, other.IpAddresses);
			
			return result;
		}
		
		public override int GetHashCode()
		{
			// Booleans hash to 1 or 0, so the two firewall flags together give 0 when they are
			// equal and 1 when they differ.
			int hashCode =
				this.FirewallEnabled.GetHashCode() ^
				this.FirewallAllowsSoapRemoteAccess.GetHashCode();
			if (this.Hostname != null)
			{
				hashCode ^= this.Hostname.GetHashCode();
			}
			if (this.IpAddresses != null)
			{
				// Hashes the reference, not the contents, so it can disagree with the
				// content-based Equals.
				hashCode ^= this.IpAddresses.GetHashCode();
			}
			return hashCode;
		}
		
		public override string ToString()
		{
			// Two address entries "a" and "b" appear in the output as "IpAddresses=a,b".
			string result =
				this.GetType().FullName + "(" +
				"FirewallEnabled=" + this.FirewallEnabled +
				", FirewallAllowsSoapRemoteAccess=" + this.FirewallAllowsSoapRemoteAccess +
				", Hostname=" + this.Hostname +
				", IpAddresses=" + string.Join(",", this.IpAddresses) +
				")";
			
			return result;
		}
	}
}
