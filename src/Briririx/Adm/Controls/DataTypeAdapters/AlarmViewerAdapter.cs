/*
 * Presents a boolean alarm as a status icon, with a short text for accessibility. Observer updates
 * set whether the alarm is active and, when a config path was given, whether it is enabled. Each
 * update recomputes the icon in UpdateAlarmImage, which raises a value change only when the chosen
 * image differs. The four icons are static and loaded once, by the first instance to initialize,
 * so every instance shares them. Value and ImageValue stay null until the parameter state is
 * initialized and data type compliant.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.DataTypeAdapters;

namespace Briririx.Adm.Controls.DataTypeAdapters
{
	public class AlarmViewerAdapter : DataTypeAdapterBase, IImageAdapter
	{
		/// <summary>
		/// Chains to the provider constructor with null providers, then stores the display options;
		/// configDataPath decides whether an enabled-flag subscription is added.
		/// </summary>
		public AlarmViewerAdapter(
			bool isWarning,
			bool showActiveStateOnly,
			DataPath configDataPath) : this(null, null)
		{
			this.alarmIsWarning = isWarning;
			this.showActiveStateOnly = showActiveStateOnly;
			this.configDataPath = configDataPath;
		}

		public AlarmViewerAdapter(
			IDataPathProvider ownerDataPathProvider,
			IDataStateProvider ownerDataStateProvider)
			: base(ownerDataPathProvider, ownerDataStateProvider)
		{
			ValidationEnabled = false;
		}

		public bool? Value
		{
			get 
			{
				if (!parameterState.IsInitialized
				    || !parameterState.IsDataTypeCompliant)
				{
					return null;
				}

				return alarmActive;
			}
		}

		public HorizontalAlignment DefaultImageAlignment
		{
			get { return HorizontalAlignment.Center; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Image ImageValue
		{
			get 
			{
				if (!parameterState.IsInitialized
				    || !parameterState.IsDataTypeCompliant)
				{
					return null;
				}

				return alarmImage;
			}
		}

		public object ImageAccessibleValue
		{
			get
			{
				return alarmDescription;
			}
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();

			// The check on the first image guards all four, since they are assigned together.
			if (_disabledImage == null)
			{
				// load the images only one time
				// they are shared between all instances of this class
				_disabledImage = resourceManager.GetImage("Namur.Icons", "DeviceStatus.Disabled", "879becb4-b4cb-4612-90da-d3770d824d0e");
				_warningImage = resourceManager.GetImage("Namur.Icons", "DeviceStatus.MaintenanceRequired", "063ef657-8173-445e-92d7-ea7fbde11caf");
				_alarmImage = resourceManager.GetImage("Namur.Icons", "DeviceStatus.OutOfSpecification", "e125fed1-a697-4bac-8188-21e3a3fc0bd5");
				_okImage = resourceManager.GetImage("Namur.Icons", "DeviceStatus.Ok", "bec2a37d-78b8-4225-8e31-d2c843ae33e2");
			}
		}

		protected override CoDIAValue GetCurrentValue()
		{
			return new BooleanValue(alarmActive);
		}

		protected override void AddObserver(Observer parameterObserver)
		{
			// Without a config path no enabled flag ever arrives, so alarmEnabled keeps its
			// default true and the alarm is never shown as disabled.
			if (configDataPath != null && !configDataPath.IsEmpty)
			{
				parameterObserver.AddSubscription(SubscriptionIdAlarmConfig, FullDataPath.Append(configDataPath));
			}
		}

		protected override bool ObserverValueChanged(
			BrinoLin.Services.Application.DataAccess.BaseSubscriptionService.SubscriptionData updateEvent,
			out bool validationParamaterChanged)
		{
			switch (updateEvent.ClientReference)
			{
				// Updates with this reference carry the alarm's active state as a BooleanValue.
				case int.MinValue + 1:
					BooleanValue val = updateEvent.Value as BooleanValue;

					if (val == null)
					{
						DbC.Fail(this, string.Format("Unexpected Datatype received in observer update. Expected '{0}' but got '{1}'", typeof(BooleanValue), updateEvent.Value.GetType()));
					}

					alarmActive = val.Value;
					UpdateAlarmImage();

					break;

				case SubscriptionIdAlarmConfig:
					BooleanValue alarmEnabledValue = updateEvent.Value as BooleanValue;

					if (alarmEnabledValue == null)
					{
						DbC.Fail(this, string.Format("Unexpected Datatype received in observer update. Expected '{0}' but got '{1}'", typeof(BooleanValue), updateEvent.Value.GetType()));
					}

					alarmEnabled = alarmEnabledValue.Value;
					UpdateAlarmImage();

					break;
			}

			// Both outputs are always false; the icon's change notification is raised inside
			// UpdateAlarmImage instead.
			validationParamaterChanged = false;
			return false;
		}

		protected override void ValidateContent(out bool isValid, out bool isDataTypeCompliant)
		{
			isDataTypeCompliant = true;
			isValid = true;
		}

		/// <summary>
		/// Disabled takes priority, then active, then inactive. Example: enabled, active and
		/// warning picks the warning image; with showActiveStateOnly set, the disabled and inactive
		/// states leave the image null, so only active alarms show an icon.
		/// </summary>
		private void UpdateAlarmImage()
		{
			Bitmap image = null;
			if (!alarmEnabled)
			{
				alarmDescription = "Disabled";
				if (!showActiveStateOnly)
				{
					image = _disabledImage;
				}
			}
			else if (alarmActive)
			{
				alarmDescription = "Active";
				if (alarmIsWarning)
				{
					image = _warningImage;
				}
				else
				{
					image = _alarmImage;
				}
			}
			else
			{
				alarmDescription = "Inactive";
				if (!showActiveStateOnly)
				{
					image = _okImage;
				}
			}

			// Images are compared by reference. A description change that keeps the same image,
			// such as Disabled to Inactive when both map to null, raises no notification.
			if (image != alarmImage)
			{
				alarmImage = image;
				OnValueChanged();
			}
		}

		private const int SubscriptionIdAlarmConfig = 1;

		private DataPath configDataPath = DataPath.Empty;
		private Bitmap alarmImage = null;
		private string alarmDescription = null;
		private bool alarmActive = false;
		/// <summary>
		/// Starts true, so the alarm counts as enabled until a config update says otherwise.
		/// </summary>
		private bool alarmEnabled = true;
		private bool showActiveStateOnly = false;
		private bool alarmIsWarning = false;

		/// <summary>
		/// Static, shared by every instance, and filled in OnInitialize.
		/// </summary>
		private static Bitmap _disabledImage = null;
		private static Bitmap _warningImage = null;
		private static Bitmap _alarmImage = null;
		private static Bitmap _okImage = null;
	}
}
