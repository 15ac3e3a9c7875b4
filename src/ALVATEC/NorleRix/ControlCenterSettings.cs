/*
 * Holds two control-center start options as public fields. It provides a field-by-field copy,
 * value equality and a hash built from the same two fields.
 */
using BrinoLin.Infrastructure.DesignByContract;

namespace ALVATEC.NorleRix
{
	public class ControlCenterSettings
	{
		public bool StartWithWindows;
		public bool StartMinimized;
		
		public ControlCenterSettings()
		{
		}
		
		/// <summary>
		/// A field copy is a full copy here, because both fields are bools.
		/// </summary>
		public ControlCenterSettings Clone()
		{
			ControlCenterSettings result = new ControlCenterSettings();
			result.StartWithWindows = this.StartWithWindows;
			result.StartMinimized = this.StartMinimized;
			return result;
		}
		
		/// <summary>
		/// Returns false on a null argument before GetType is called on obj.
		/// </summary>
		public override bool Equals(object obj)
		{
			// An exact type match is required, so an instance of a derived type never equals a
			// base instance.
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}
			ControlCenterSettings other = obj as ControlCenterSettings;
			if (other == null)
			{
				return false;
			}
			bool result =
				this.StartWithWindows == other.StartWithWindows &&
				this.StartMinimized == other.StartMinimized;
			
			return result;
		}
		
		public override int GetHashCode()
		{
			// A bool hashes to 1 when true and 0 when false. So (true, false) and (false, true)
			// both give 1 ^ 0 = 1, while equal objects still share a hash.
			int hashCode =
				this.StartWithWindows.GetHashCode() ^
				this.StartMinimized.GetHashCode();
			
			return hashCode;
		}

		public override string ToString()
		{
			string result =
				GetType().FullName + "(" +
				"StartWithWindows=" + this.StartWithWindows +
				", StartMinimized=" + this.StartMinimized +
				")";
			
			return result;
		}
	}
}
