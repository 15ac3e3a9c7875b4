using System;
using BrinoLin.Infrastructure.DesignByContract;

namespace ALVATEC.NorleRix
{
	public class Settings
	{
		public AlvatecSettings Alvatec = new AlvatecSettings();
		public ControlCenterSettings ControlCenter = new ControlCenterSettings();
		
		public Settings()
		{
		}

		/// <summary>
		/// Deep copy through each part's Clone. Alvatec and ControlCenter must be non-null.
		/// </summary>
		public Settings Clone()
		{
			Settings result = new Settings();
			result.Alvatec = this.Alvatec.Clone();
			result.ControlCenter = this.ControlCenter.Clone();
			return result;
		}
		
		public override bool Equals(object obj)
		{
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}
			Settings other = obj as Settings;
			if (other == null)
			{
				return false;
			}
			bool result =
				this.Alvatec.Equals(other.Alvatec) &&
				this.ControlCenter.Equals(other.ControlCenter);
			
			return result;
		}
		
		/// <summary>
		/// Alvatec and ControlCenter must be non-null here, although ToString allows for null.
		/// </summary>
		public override int GetHashCode()
		{
			int hashCode =
				this.Alvatec.GetHashCode() ^
				this.ControlCenter.GetHashCode();
			
			return hashCode;
		}
		
		public override string ToString()
		{
			return GetType().FullName + "(" + (this.Alvatec != null ? this.Alvatec.ToString() : "null") + ", " + (this.ControlCenter != null ? this.ControlCenter.ToString() : "null") + ")";
		}
	}
}
