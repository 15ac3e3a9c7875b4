/*
 * Sets an alarm-list item's alarm type from an alarm flag and a warning flag, either of which may
 * be null. UpdateAlarmType uses AlarmOrWarningActive as a gate and then picks the type, so the
 * item follows whichever flags are set at the moment of the call.
 */
using Briririx.DataTypes;
using Briririx.Services;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.Adm.DeviceModel.Algorithms.Diagnostics
{
    internal class AlarmListDeviceContainer
    {
        #region Members
        private readonly AlarmListDeviceItem _alarmListItem;
        private readonly BooleanDataObject _refAlarmDataObject;
        private readonly BooleanDataObject _refWarningDataObject;
        #endregion

        #region Constructors
        public AlarmListDeviceContainer(BooleanDataObject refAlarmDataObject,
            BooleanDataObject refWarningDataObject, AlarmListDeviceItem alarmListItem)
        {
            this._refAlarmDataObject = refAlarmDataObject;
            this._refWarningDataObject = refWarningDataObject;
            this._alarmListItem = alarmListItem;
        }
        #endregion

        #region Other Methods

        /// <summary>
        /// Once the gate is open, at least one flag is non-null and true, so one branch always
        /// assigns, and alarm wins over warning. These branches check Value only, so a true but
        /// insecure alarm still beats a secure warning.
        /// </summary>
        public void UpdateAlarmType()
        {
            if (AlarmOrWarningActive())
            {
                if (_refAlarmDataObject!=null && _refAlarmDataObject.Value)
                    _alarmListItem.AlarmType = ExtendedNamurStatus.Alarm;
                else if ((_refWarningDataObject!=null) && _refWarningDataObject.Value)
                    _alarmListItem.AlarmType = ExtendedNamurStatus.Warning;
            }
            else
                _alarmListItem.AlarmType = ExtendedNamurStatus.NoAlarm;
        }

        /// <summary>
        /// A flag counts only when it is non-null, true and not insecure; e.g. an insecure true
        /// alarm with a false warning gives false.
        /// </summary>
        public bool AlarmOrWarningActive()
        {
            if (_refAlarmDataObject!=null && _refAlarmDataObject.Value &&
                !(_refAlarmDataObject).IsInsecure)
                return true;
            if (_refWarningDataObject!=null && _refWarningDataObject.Value &&
                !(_refWarningDataObject).IsInsecure)
                return true;
            return false;
        }
        #endregion

        public AlarmListDeviceItem AlarmListItem
        {
            get { return _alarmListItem; }
        }
    }
}
