/*
 * Holds a status snapshot (status, SOAP port, startup type, read timeout and two string lists) and
 * gives it value semantics. Clone copies both arrays into new ones, so changing an element of the
 * copy leaves the source unchanged. Equals compares every field. GetHashCode combines the scalar
 * hashes by XOR with an element-based hash of each non-null array, so instances that compare equal
 * get equal hashes.
 */
using System;
using BrinoLin.Infrastructure.DesignByContract;
using ALVATEC;

namespace ALVATEC.NorleRix
{
	public class AlvatecInformation
	{
		public EnumAlvatecStatus Status;
		public ushort SoapPort;
		public EnumAlvatecStartupType StartupType;
		public int ReadTimeout;
		public string[] SoapClients;
		public string[] UsedComPorts;
		
		public AlvatecInformation()
		{
		}
		
		/// <summary>
		/// SoapClients and UsedComPorts must be non-null, or Clone throws.
		/// </summary>
		public AlvatecInformation Clone()
		{
			AlvatecInformation result = new AlvatecInformation();
			result.Status = this.Status;
			result.SoapPort = this.SoapPort;
			result.StartupType = this.StartupType;
			result.ReadTimeout = this.ReadTimeout;
			// A new array of the same length receives the elements, so the clone and this object
			// never share array storage.
			result.SoapClients = new string[this.SoapClients.Length];
			this.SoapClients.CopyTo(result.SoapClients, 0);
			result.UsedComPorts = new string[this.UsedComPorts.Length];
			this.UsedComPorts.CopyTo(result.UsedComPorts, 0);
			return result;
		}
		
		public override bool Equals(object obj)
		{
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}
			AlvatecInformation other = obj as AlvatecInformation;
			if (other == null)
			{
				return false;
			}
			// The arrays are compared element by element, and GetHashCode hashes their elements.
			bool result =
				this.Status == other.Status &&
				this.SoapPort == other.SoapPort &&
				this.StartupType == other.StartupType &&
				this.ReadTimeout == other.ReadTimeout &&
				ArrayHelper.ArrayEquals(this.SoapClients, other.SoapClients) &&
				ArrayHelper.ArrayEquals(this.UsedComPorts, other.UsedComPorts);
			
			return result;
		}
		
		public override int GetHashCode()
		{
			int hashCode =
				this.Status.GetHashCode() ^
				this.SoapPort.GetHashCode() ^
				this.StartupType.GetHashCode() ^
				this.ReadTimeout.GetHashCode();
			// A null array is skipped, which hashes the same as an empty one, since ArrayHash
			// returns 0 for an empty array.
			if (this.SoapClients != null)
			{
				// Hashes the array elements, so equal but separate arrays give the same hash code.
				hashCode ^= ArrayHash(this.SoapClients);
			}
			if (this.UsedComPorts != null)
			{
				hashCode ^= ArrayHash(this.UsedComPorts);
			}
			return hashCode;
		}
		
		private static int ArrayHash(string[] array)
		{
			int hash = 0;
			foreach (string item in array)
			{
				// Order matters: items hashing to a and b give (0*31+a)*31+b = 31a+b. unchecked
				// lets overflow wrap instead of throwing in a checked build, and a null item
				// counts as 0.
				hash = unchecked(hash * 31 + (item == null ? 0 : item.GetHashCode()));
			}
			return hash;
		}
		
		/// <summary>
		/// Join gives "" for an empty array.
		/// </summary>
		public override string ToString()
		{
			string result =
				this.GetType().FullName + "(" +
				"Status=" + this.Status +
				", SoapPort=" + this.SoapPort +
				", StartupType=" + this.StartupType +
				", ReadTimeout=" + this.ReadTimeout +
				", SoapClients=" + string.Join(",", this.SoapClients) +
				", UsedComPorts=" + string.Join(",", this.UsedComPorts) +
				")";
			
			return result;
		}
	}
}
