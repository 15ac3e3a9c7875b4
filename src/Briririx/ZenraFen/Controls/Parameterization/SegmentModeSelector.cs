namespace Briririx.ZenraFen.Controls.Parameterization {
	#region Using Directives
	using System;
	#endregion

	/// <summary>
	/// Selects the values of the dimension FF.SEGMENT_MODE. The enum must be 
	/// defined in the object file. If the segment is not commissioned a warning
	/// is displayed. Sends empty Values if the parameter FF.SEGMENT_MODE is 
	/// not subscribed or present.
	/// </summary>
	public partial class SegmentModeSelector : PrireLin.Frameworks.GUIBase.BaseControls.ManagedControlContainerBase {
		/// <summary>
		/// Occurs when the value of the dimension FF.SEGMENT_MODE is changed.
		/// </summary>
		public event EventHandler SegmentModeValueChanged {
			// Forwards handlers straight to the combobox, so subscribers receive the combobox as
			// sender and are raised together with enumSegmentMode_ValueChanged.
			add {
				enumSegmentMode.ValueChanged += value;
			}
			remove {
				enumSegmentMode.ValueChanged -= value;
			}
		}

		/// <summary>
		/// Gets the value of the dimension FF.SEGMENT_MODE of the segment.
		/// </summary>
		public int SegmentModeValue {
			get {
				// Returns the default int value if the combobox value is not an int, for
				// example while the parameter is not subscribed.
				object value = enumSegmentMode.Value;
				return value is int ? (int)value : default(int);
			}
		}

		/// <summary>
		/// Inits a new instance of the <c>SegmentModeSelector</c> class.
		/// </summary>
		public SegmentModeSelector() {
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Is called, when the devices are initialized.
		/// </summary>
		protected override void OnInitialize() {
			base.OnInitialize();
			// The message is added once here and only shown or hidden later, so it must exist
			// before the first value change toggles the area.
			this.messageArea.Messages.Add(new PrireLin.Components.GUI.NativeControls.MessageArea.MessageTemplate(
				"",
				this.ResourceManager.GetString(
					"Briririx.ZenraFen.Controls.Strings",
					"ADM.Segment.Message.UncommissionedMode",
					"644d0bee-b879-4584-a5a7-950110e8c818",
					"The segment is not commissioned. Some configuration settings are not available in this mode.\r\nPlease execute the commissioning wizard or configure the segment manually if diagnosis is needed.",
					"Info messagetext which is shown when the segment is uncommissioned"),
				this.ResourceManager.GetImage(
					"DataTypes.Namur.Icons",
					"DeviceStatus.UnderTest",
					"bb01c597-6118-418b-b658-a9dc8960a08c")));
		}

		/// <summary>
		/// Shows the warning while the segment is not commissioned.
		/// </summary>
		private void enumSegmentMode_ValueChanged(object sender, EventArgs e) {
			// Mode value 1 is the only one treated as not commissioned; every other value hides
			// the warning.
			this.messageArea.Visible = this.SegmentModeValue == 1;
		}
	}
}
