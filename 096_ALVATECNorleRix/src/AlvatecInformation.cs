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
			result.SoapClients = new string[this.SoapClients.Length];
			this.SoapClients.CopyTo(result.SoapClients, 0);
			result.UsedComPorts = new string[this.UsedComPorts.Length];
			this.UsedComPorts.CopyTo(result.UsedComPorts, 0);
			return result;
		}
		
		public override bool Equals(object obj)
		{
			if (this.GetType() != obj.GetType())
			{
				return false;
			}
			AlvatecInformation other = obj as AlvatecInformation;
			if (other == null)
			{
				return false;
			}
			// The arrays are compared element by element, while GetHashCode uses the array
			// references.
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
			if (this.SoapClients != null)
			{
				// Hashes the array reference, so equal but separate arrays can give different hash
				// codes.
				hashCode ^= this.SoapClients.GetHashCode();
			}
			if (this.UsedComPorts != null)
			{
				hashCode ^= this.UsedComPorts.GetHashCode();
			}
			return hashCode;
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
