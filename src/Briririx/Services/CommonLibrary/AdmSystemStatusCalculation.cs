/*
 * Turns a 32-bit ADM state word and a segment index into a status text, icon, segment status and
 * system status for the alarm and warning list, and decides whether the entry is listed. The
 * public method walks a fixed priority chain of state bits, and the first match wins; the short
 * overload forwards with no error info. Only the disabled and no-error outcomes consult
 * ShowGoodItem and the alarm filter, while every failure, alarm and warning returns true. The
 * private segment helpers test per-segment bits shifted by segmentId, and AlarmFilter2TimeSpan
 * supplies the window for the time filters.
 */
using System;
using BrinoLin.Infrastructure.Localization;
using PrireLin.DataTypes;
using Briririx.DataTypes;

namespace Briririx.Services.CommonLibrary
{
    public class AdmSystemStatusCalculation
    {
        #region Public Methods

        /// <summary>
        /// This function decides which error string and status has to be written according to the error code and the passed flags. 
        /// </summary>
        /// <returns>true = Alarm, false = don't add alarm to list</returns>
        public static bool GetSystemStatus(
			uint state,
			int segmentId,
			EAlarmFilter alarmFilter,
			bool hasAlarmTime,
			DateTime lastAlarmTime,
			out LocalizedString result,
			out LocalizedImage icon,
			out ENamurStatus segmentStatus,
			out ENamurStatus systemStatus)
		{
			// Same as the overload below with no error info, so a port-open failure is always
			// reported as "ALVATEC Port not available".
			return GetSystemStatus(state, segmentId, alarmFilter, hasAlarmTime, lastAlarmTime, null, out result, out icon, out segmentStatus, out systemStatus);
		}
		
		/// <summary>
        /// This function decides which error string and status has to be written according to the error code and the passed flags. 
        /// </summary>
        /// <returns>true = Alarm, false = don't add alarm to list</returns>
        public static bool GetSystemStatus(
            uint state,
            int segmentId, 
            EAlarmFilter alarmFilter,
            bool hasAlarmTime,
            DateTime lastAlarmTime,
            byte[] errorInfo,
            out LocalizedString result, 
            out LocalizedImage icon, 
            out ENamurStatus segmentStatus, 
            out ENamurStatus systemStatus)
        {
            // Bits 0 and 1 are read up front because they do two jobs: they pick the alarm or
            // warning branch, and they also raise systemStatus. A segment's own alarm or warning
            // bit only raises segmentStatus and leaves systemStatus at Ok.
            bool hasAlarm = (state & 0x01) != 0;
            bool hasWarning = (state & 0x02) != 0;

            // These defaults serve the failure branches, which replace only result and
            // systemStatus, so those branches keep this Failure icon and Failure segment status.
            // systemStatus starts at Ok and stays there unless a branch sets it.
            icon  = new LocalizedImage("Namur.Icons", "DeviceStatus.Failure", "47a264f9-c96e-431e-908c-f660946c3049");
            segmentStatus = ENamurStatus.Failure;
            systemStatus = ENamurStatus.Ok;

            // The checks form a priority chain in which the first set condition wins. For example,
            // state 0x80000001 reports the invalid-status text even though alarm bit 0 is also
            // set.
            if ((state & 0x80000000) != 0)
            {
                result = new LocalizedString("Briririx.Services.Strings", "AlarmAndWarnings.NoValidStatus", "4e2e9b9f-176b-4105-8089-d7f39c9f841d", "No valid status information available", "Descriptions for the Alarm and warnings list");
                systemStatus = ENamurStatus.Failure;
            }
            else if ((state & 0x40000000) != 0)
            {
                result = new LocalizedString("Briririx.Services.Strings", "AlarmAndWarnings.AlvatecNotReachable", "99f08666-1e69-402a-93a6-453311b515d6", "ALVATEC server not reachable", "Descriptions for the Alarm and warnings list");
                systemStatus = ENamurStatus.Failure;
            }
            else if ((state & 0x20000) != 0)
            {
				// isErrorInfoValid becomes true only for code 0x20000401, which is the only code
				// whose message can name a locking address.
				bool isErrorInfoValid = false;
				UInt32 ipAdress = 0;
				UInt32 alvatecError = 0;
				if (errorInfo != null && errorInfo.Length > 0 && errorInfo.Length >= 4)
				{
					// The first four bytes are read as one 32-bit word and compared with the codes
					// below. Any other word, or an array shorter than four bytes, ends in the
					// generic port-not-available text.
					alvatecError = PrireLin.Infrastructure.Helper.BitShifter.DWordFromBEArray(errorInfo, 0);
					if (alvatecError == 0x20000401)
					{
						isErrorInfoValid = true;
						// Bytes 4 to 7 are optional. With fewer than eight bytes, ipAdress stays 0
						// and the message names no address.
						if (errorInfo.Length >= 8)
						{
							ipAdress = PrireLin.Infrastructure.Helper.BitShifter.DWordFromBEArray(errorInfo, 4);
						}
					}
				}

				if (isErrorInfoValid)
				{
					// A zero word, whether it is missing or sent as four zero bytes, gives the
					// locked-by-another text instead of an address.
					if (ipAdress != 0)
					{
						// The same four bytes are used in array order, so errorInfo[4] becomes the
						// first dotted part of the address string that fills {0}.
						var ip = new System.Net.IPAddress(new byte[] { errorInfo[4], errorInfo[5], errorInfo[6], errorInfo[7] });
						result = new LocalizedString("Briririx.Services.Strings", "AlarmAndWarnings.DiagGwLockedBy",
							"d726ff53-edfb-4a47-ad04-fd3741fd551f", 
							"Opening ALVATEC Port failed (locked by {0})", 
							"Descriptions for the Alarm and warnings list", 
							ip.ToString());
					}
					else
					{
						result = new LocalizedString("Briririx.Services.Strings", "AlarmAndWarnings.DiagGwLocked",
							"0ae79713-f9c9-488a-81c3-753019768d2b", 
							"Opening ALVATEC Port failed (locked by another ALVATEC)", 
							"Descriptions for the Alarm and warnings list");
					}
				}
				else if (alvatecError == 0x20000402)
				{
					result = new LocalizedString("Briririx.Services.Strings", "AlarmAndWarnings.DiagGwInvalidDevice", 
						"ebbd0ed4-a3c3-44c7-96e8-88a83e6e4e5d",
						"Opening ALVATEC Port failed (invalid device)", 
						"Descriptions for the Alarm and warnings list");
				}
				else if (alvatecError == 0x20000403)
				{
					result = new LocalizedString("Briririx.Services.Strings", "AlarmAndWarnings.DiagGwInvalidProtocolRevision", 
						"e3a53294-9e5f-4180-b4c2-bf45ad9e14dc",
						"Opening ALVATEC Port failed (invalid protocol revision)", 
						"Descriptions for the Alarm and warnings list");
				}
				else if (alvatecError == 0x2000000B)
				{
					result = new LocalizedString("Briririx.Services.Strings", "AlarmAndWarnings.PortDoesNorExist", 
						"8bde11e3-6480-4d12-8fd8-368cd3d8f044",
						"Opening ALVATEC Port failed (port does not exist)",
						"Descriptions for the Alarm and warnings list");
				}
				else
				{
					result = new LocalizedString("Briririx.Services.Strings", "AlarmAndWarnings.PortNotAvailable", 
						"74037e90-11e8-41bf-a4d3-566cb65378a9",
						"ALVATEC Port not available", 
						"Descriptions for the Alarm and warnings list");
				}

                // Every port-open variant above, including the generic one, counts as a system
                // failure.
                systemStatus = ENamurStatus.Failure;
            }
            else if ((state & 0x00010000) != 0)
            {
                result = new LocalizedString("Briririx.Services.Strings", "AlarmAndWarnings.AdmNotAvailable", "623b522a-fe49-4b04-8f40-48dbf7f971df", "ADM not available", "Descriptions for the Alarm and warnings list");
                systemStatus = ENamurStatus.Failure;
            }
            else if ((state & 0x00040000) != 0)
            {
                result = new LocalizedString("Briririx.Services.Strings", "AlarmAndWarnings.AdmRebooted", "7b063adb-33ee-40d2-91ca-56ab9addabd7", "ADM has rebootet", "Descriptions for the Alarm and warnings list");
                systemStatus = ENamurStatus.Failure;
            }
            else if (segmentDisabled(state, segmentId)) //Must be checked before other segment states!
            {
                // A segment counts as disabled when its bit 20+segmentId is clear, so this check
                // wins over hardware failure, alarm and warning. For example, segmentId 1 tests
                // 1<<21; state 0x00000101 lacks that bit and shows Disabled, not Alarm.
                result = new LocalizedString("Briririx.Services.Strings", "AlarmAndWarnings.Disabled", "6fe746ce-f5f6-4f7e-bf54-201aca8e67fc", "Segment Disabled", "Descriptions for the Alarm and warnings list");
                icon  = new LocalizedImage("Namur.Icons", "DeviceStatus.Disabled", "59455f19-f01e-44db-97fa-554be0248ec6");
                segmentStatus = ENamurStatus.Disabled;
                // Disabled entries keep systemStatus at Ok and, like the no-error case, are listed
                // only as the alarm filter allows.
                return ShowGoodItem(alarmFilter, hasAlarmTime, lastAlarmTime);
            }
            else if (((state & 0x80) != 0))
            {
                result = new LocalizedString("Briririx.Services.Strings", "AlarmAndWarnings.HardwareFailure", "c3061327-816b-4424-b6de-73ee8f8e0167", "Hardware failure", "Descriptions for the Alarm and warnings list");
                systemStatus = ENamurStatus.Failure;
            }
            else if (hasAlarm || segmentAlarm(state, segmentId))
            {
                // This branch is reached through bit 0 or through the segment's alarm bit
                // 8+segmentId, which is 1<<10 (0x400) for segmentId 2. Only bit 0 also raises
                // systemStatus.
                result = new LocalizedString("Briririx.Services.Strings", "AlarmAndWarnings.Alarm", "ee5bdbe0-eda9-4174-8052-34cc4c0db065", "Alarm", "Descriptions for the Alarm and warnings list");
                icon  = new LocalizedImage("Namur.Icons", "DeviceStatus.OutOfSpecification", "d4049f12-cce5-4b3e-9439-58743852f61f");
                segmentStatus = ENamurStatus.OutOfSpecification;
                if (hasAlarm)
                {
                    systemStatus = ENamurStatus.OutOfSpecification;
                }
            }
            else if (hasWarning || segmentWarning(state, segmentId))
            {
                // Warnings follow the alarm pattern, using bit 1 and the segment bit 12+segmentId,
                // for example 0x2000 for segmentId 1.
                result = new LocalizedString("Briririx.Services.Strings", "AlarmAndWarnings.Warning", "1e09e923-6248-468f-b997-62f3ca0a997e", "Warning", "Descriptions for the Alarm and warnings list");
                icon  = new LocalizedImage("Namur.Icons", "DeviceStatus.MaintenanceRequired", "e4d3624c-635f-4b3d-9988-519347f8967b");
                segmentStatus = ENamurStatus.MaintenanceRequired;
                if (hasWarning)
                {
                    systemStatus = ENamurStatus.MaintenanceRequired;
                }
            }
            else
            {
                result = new LocalizedString("Briririx.Services.Strings", "AlarmAndWarnings.NoError", "9e66538c-c83e-4f83-9eeb-6c94cb7c2642", "No Error", "Descriptions for the Alarm and warnings list");
                icon  = new LocalizedImage("Namur.Icons", "DeviceStatus.Ok", "ff876f4b-39e3-4a6b-bc8f-0493b87b2abd");
                segmentStatus = ENamurStatus.Ok;
                return ShowGoodItem(alarmFilter, hasAlarmTime, lastAlarmTime);
            }
            return true;
        }

        /// <summary>
        /// Decides whether an entry with no problem is listed. NoFilter lists it and
        /// OnlyCurrentAlarms hides it. Any other filter lists it only when a last alarm time exists
        /// and falls inside the window counted back from now.
        /// </summary>
        private static bool ShowGoodItem(EAlarmFilter alarmFilter, bool hasAlarmTime, DateTime lastAlarmTime)
        {
            if (alarmFilter == EAlarmFilter.NoFilter)
                return true;
            if (alarmFilter == EAlarmFilter.OnlyCurrentAlarms)
                return false;

            //All time range filters need a valid lastAlarmTime
            if (!hasAlarmTime)
                return false;

            TimeSpan timespan = AlarmFilter2TimeSpan(alarmFilter);
            // Example: with LastDay, a lastAlarmTime 23 hours old passes the >= test and one 25
            // hours old does not. The comparison ignores DateTime.Kind, so lastAlarmTime has to be
            // local time like DateTime.Now.
            DateTime startTime = DateTime.Now - timespan;
            if (lastAlarmTime >= startTime)
            {
                return true;
            }
            return false;
        }

        private static bool segmentDisabled(uint state, int segmentId)
        {
            // The int mask is 1 shifted left by 20+segmentId, so segmentId 3 gives 0x00800000.
            return (state & (1<<20<<segmentId)) == 0;
        }
        
        private static bool segmentAlarm(uint state, int segmentId)
        {
            return (state & (1<<8<<segmentId)) != 0;
        }

        private static bool segmentWarning(uint state, int segmentId)
        {
            return (state & (1<<12<<segmentId)) != 0;
        }

        /// <summary>
        /// Maps each time-range filter to its look-back span, counting a month as 31 days and a
        /// year as 365 days. Any other value falls to TimeSpan.MaxValue.
        /// </summary>
        private static TimeSpan AlarmFilter2TimeSpan(EAlarmFilter alarmFilter)
        {
            switch(alarmFilter)
            {
                case EAlarmFilter.LastHour: 
                    return TimeSpan.FromHours(1);
                case EAlarmFilter.Last6Hours:
                    return TimeSpan.FromHours(6);
                case EAlarmFilter.LastDay:
                    return TimeSpan.FromDays(1);
                case EAlarmFilter.LastWeek:
                    return TimeSpan.FromDays(7);
                case EAlarmFilter.LastMonth:
                    return TimeSpan.FromDays(31);
                case EAlarmFilter.LastYear:
                    return TimeSpan.FromDays(365);
                default:
                    return TimeSpan.MaxValue;
            }
        }
        #endregion
    }
}
