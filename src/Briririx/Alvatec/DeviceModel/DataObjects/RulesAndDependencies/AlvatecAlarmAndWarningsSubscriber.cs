/*
 * Rebuilds the session's alarms-and-warnings list whenever a subscribed value changes. Each alarm
 * in the session's ALARMS parameter is matched to a port and module in the device model topology.
 * It is then expanded into as many as four per-segment rows, and a row is kept only when
 * AdmSystemStatusCalculation.GetSystemStatus accepts it under the current alarm filter. The
 * finished array replaces AlarmsAndWarningsList, which is then marked source-synchronized.
 * DiagnosticsSession creates this subscriber and attaches it to ALARMS, the topology and
 * AlarmFilter in Activate.
 */
using System;
using System.Collections;
using System.Globalization;
using Briririx.DataTypes;
using Briririx.DataTypes.ALVATECTopology;
using Briririx.Alvatec.DeviceModel.Structure;
using Briririx.Services.CommonLibrary;
using BrinoLin.Infrastructure.Localization;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using AlleLix;

namespace Briririx.Alvatec.DeviceModel.DataObjects.RulesAndDependencies
{
	public class AlvatecAlarmAndWarningsSubscriber : ISyncSubscriber
	{

		private readonly DiagnosticsSession _session;

        public AlvatecAlarmAndWarningsSubscriber(DiagnosticsSession session)
		{
			_session = session;
		}

	    public void ChangedIndication(object sender, IPublishingReasons reason, object argument)
		{
			// A change that touches neither the value nor the flags leaves the list unchanged.
			if (!(reason.ValueChanged || reason.FlagsChanged))
				return;

			Alarm[] alarms = _session.Parameters.ALARMS.Value;

			TEAlvatec dmAlvatec = _session.DeviceModelTopology.Value;
			ArrayList sList = new ArrayList();

			EAlarmFilter filter = (EAlarmFilter)_session.AlarmFilter.Value;

            foreach (Alarm alarm in alarms)
			{
				TEAdm admFound = null;
				foreach (TEPort port in dmAlvatec.Ports)
				{
                    // Port names are trimmed before comparing. The search stops at the first
                    // matching port even if no module on it matches, and then admFound stays null.
                    if (port.Address.CombinedAddress == alarm.Port.Name.Trim())
					{
						foreach (TEAdm adm in port.ADMs)
						{
							if (adm.Address == alarm.Dma.DmaAddress)
							{
								admFound = adm;
								break;
							}
						}
						break;
					}
				}

				// Segments are numbered 0 to 3, and a segment yields a row only when
				// GetSystemStatus returns true.
				for (int segNr = 0; segNr < 4; segNr++)
				{
					var item = new AlvatecAlarmsAndWarningsItem();

				    LocalizedString statusText;
				    LocalizedImage statusIcon;
				    ENamurStatus systemStatus;
				    ENamurStatus effectiveStatus;

                    DateTime lastAlarmTimeValue = DateTime.MinValue;
				    bool gotLastAlarmTime;
				    bool gotLastAlarmTimeSuccessful;
                    // There are three cases. With no entry for this segment the time is unknown.
                    // The value uint.MaxValue means it was read but there was no alarm. Any other
                    // value is an ADM millisecond time converted to local time.
                    if ((alarm.LastAlarmTimes != null) && (alarm.LastAlarmTimes.Length > segNr))
				    {
				        gotLastAlarmTime = true;
				        uint lastAlarmTime = alarm.LastAlarmTimes[segNr];
                        if (lastAlarmTime != uint.MaxValue)
                        {
                            gotLastAlarmTimeSuccessful = true;
                            lastAlarmTimeValue = CommonFunctions.ConvertAdmTimeToUTCTime(lastAlarmTime, CommonFunctions.EAdmTime.eAdmMs).ToLocalTime();
                        }
                        else
                            gotLastAlarmTimeSuccessful = false;
				    }
				    else
				    {
                        gotLastAlarmTimeSuccessful = false;
                        gotLastAlarmTime = false;
				    }


				    if (AdmSystemStatusCalculation.GetSystemStatus(alarm.Status, segNr, filter, gotLastAlarmTime ? gotLastAlarmTimeSuccessful : false, lastAlarmTimeValue, alarm.ErrorInfo, out statusText, out statusIcon, out systemStatus, out effectiveStatus))
				    {
                        item.AdmAddress = alarm.Dma.DmaAddress;
                        item.AdmTag = alarm.Dma.Tag.Trim();

                        item.PortAddress = alarm.Port.Name;

                        item.PortTag = alarm.Port.Tag.Trim();

                        // Segments is indexed by segNr, so a module that was found needs at least
                        // four segments. Without a matching module the id falls back to
                        // Guid.Empty.
                        if (admFound != null)
                            item.SegmentUuid = admFound.Segments[segNr].Id;
                        else
                            item.SegmentUuid = Guid.Empty;

                        if (segNr == 0)
                            item.SegmentTag = alarm.Dma.TagSeg1.Trim();
                        else if (segNr == 1)
                            item.SegmentTag = alarm.Dma.TagSeg2.Trim();
                        else if (segNr == 2)
                            item.SegmentTag = alarm.Dma.TagSeg3.Trim();
                        else if (segNr == 3)
                            item.SegmentTag = alarm.Dma.TagSeg4.Trim();

                        item.StatusIcon = statusIcon;

                        item.StatusText = statusText;

						if (gotLastAlarmTime)
						{
							if (gotLastAlarmTimeSuccessful)
							{
                                item.LastAlarmTimeValue = lastAlarmTimeValue;
								item.LastAlarmTime = new UnlocalizedString(lastAlarmTimeValue.ToString(CultureInfo.CurrentCulture));
							}
							else
							{
                                // Unknown gets MinValue and no alarm gets MinValue plus one
                                // second. This keeps the two cases distinct, and both are earlier
                                // than any real alarm time.
                                item.LastAlarmTimeValue = DateTime.MinValue + TimeSpan.FromSeconds(1);
								item.LastAlarmTime = new LocalizedString("Alvatec.Strings", "LastAlarmTime.NoAlarm", "f4094c46-8bd9-493a-bc78-bcc8e1e73507", "No Alarm",
									"String shown for last alarm time if there has not been an alarm on this segment after booting");
							}
						}
						else
						{
                            item.LastAlarmTimeValue = DateTime.MinValue;
							item.LastAlarmTime = new LocalizedString("Alvatec.Strings", "LastAlarmTime.Unknown", "5b468f90-4627-4e5d-bf3c-aa0978f28cd2", "Unknown",
								"String shown for last alarm time if it is not known (not yet read, error while reading, etc.)");
						}

						sList.Add(item);
				    }
							
				}
			}

			// The whole list is replaced at once, so rows for alarms that are gone disappear.
			_session.AlarmsAndWarningsList.Value = sList.ToArray(typeof(AlvatecAlarmsAndWarningsItem)) as AlvatecAlarmsAndWarningsItem[];
            _session.AlarmsAndWarningsList.IsSourceSynchronized = true;
		}
	}
}
