/*
 * Holds configuration values for the service: SOAP port, startup type, read timeout, a
 * firewall-adjustment flag and a host name. It provides copying and value equality. Equals and
 * GetHashCode use the same five fields, so two instances that compare equal also hash equal and
 * can serve as dictionary keys. ToString lists the same fields for display.
 */
using System;
using BrinoLin.Infrastructure.DesignByContract;

namespace ALVATEC.NorleRix
{
    public class AlvatecSettings
    {
        public ushort SoapPort;
        public EnumAlvatecStartupType StartupType;
        public int ReadTimeout;
        public bool AdjustFirewallForAlvatec;
        public string AlvatecHostName;

        public AlvatecSettings()
        {
        }

        /// <summary>
        /// All fields are values or strings, so this copy shares nothing that can change.
        /// </summary>
        public AlvatecSettings Clone()
        {
            AlvatecSettings result = new AlvatecSettings();
            result.SoapPort = this.SoapPort;
            result.StartupType = this.StartupType;
            result.ReadTimeout = this.ReadTimeout;
            result.AdjustFirewallForAlvatec = this.AdjustFirewallForAlvatec;
            result.AlvatecHostName = this.AlvatecHostName;
            return result;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            AlvatecSettings other = obj as AlvatecSettings;
            if (other == null)
            {
                return false;
            }
            // string.Equals on two strings compares their contents, treats two null host names as
            // equal, and treats null and an empty string as different.
            bool result =
                this.SoapPort == other.SoapPort &&
                this.StartupType == other.StartupType &&
                this.ReadTimeout == other.ReadTimeout &&
                this.AdjustFirewallForAlvatec == other.AdjustFirewallForAlvatec &&
                string.Equals(this.AlvatecHostName, other.AlvatecHostName);

            return result;
        }

        public override int GetHashCode()
        {
            // The numeric fields hash to their own values, so SoapPort 8080 with ReadTimeout 5000
            // gives 8080 ^ 5000 before the enum and bool hashes are mixed in.
            int hashCode =
                this.SoapPort.GetHashCode() ^
                this.StartupType.GetHashCode() ^
                this.ReadTimeout.GetHashCode() ^
                this.AdjustFirewallForAlvatec.GetHashCode();
            // A null hostname adds nothing to the hash, unlike an empty one.
            if (this.AlvatecHostName != null)
            {
                hashCode ^= this.AlvatecHostName.GetHashCode();
            }
            return hashCode;
        }

        public override string ToString()
        {
            // A null host name is concatenated as an empty string, so the output shows
            // "AlvatecHostName=" with nothing after it.
            string result =
                GetType().FullName + "(" +
                "SoapPort=" + this.SoapPort +
                ", StartupType=" + this.StartupType +
                ", ReadTimeout=" + this.ReadTimeout +
                ", AdjustFirewallForAlvatec=" + this.AdjustFirewallForAlvatec +
                ", AlvatecHostName=" + this.AlvatecHostName +
                ")";

            return result;
        }
    }

}
