using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using PrireLin.Components.GUI.NativeControls;
using PrireLin.DataTypes;
using PrireLin.Frameworks;
using PrireLin.Frameworks.GUIBase;
using PrireLin.Frameworks.GUIBase.AggregationClasses;
using PrireLin.Frameworks.GUIBase.BaseControls;
using PrireLin.Frameworks.GUIBase.StandardControls;
using DT = Briririx.DataTypes;
using BrinoLin.BasicDataTypes;
using System.Windows.Threading;
using BrinoLin.Infrastructure.Localization;
using CodiaDataTypes = BrinoLin.BasicDataTypes;

namespace Briririx.ZenraFen.Controls
{
	[ToolboxBitmap(typeof(GuiManager), "StandardControls.RadioGroup.bmp")]
	[ToolboxItem(true)]
	public class FFTargetModeSelector : EnumRadioGroup
	{
		#region Class attributes ...
		/// <summary>
		/// Observer subscription keys; the int values identify the subscriptions passed to
		/// AddSubscription.
		/// </summary>
		private enum SubscriptionID
		{
			EnumerationList = 1,
		}

		/// <summary>
		/// Enum entries that are not shown as radio items. SetRadioGroupValue adds an entry as a
		/// radio item the first time the value needs it, and then removes it from this list.
		/// </summary>
		private ArrayList invisibleEnumItems;
		/// <summary>
		/// Selection saved when an observer update starts, so it can be restored once the
		/// enumeration list has been rebuilt.
		/// </summary>
		private U32Value cachedEnumValue;

		// Will be set in SetRadioGroupValue(...)
		private U32Value lastSetEnumValue;
		/// <summary>
		/// Reset at the start of each observer update. Restoring the cached selection is skipped
		/// while it is true.
		/// </summary>
		private bool enumValueChanged;

		// This variable is used to store the event argument data for 
		// the radioGroupValue_CheckedChanged event and make the user 
		// changes possible, in case of an modified session.
		private CheckedChangedEventArgs lastChangedEventArgs;
		#endregion

		#region Class methods ...
		public FFTargetModeSelector()
		{
			invisibleEnumItems = new ArrayList();
		}

		/// <summary>
		/// A newly checked item is not passed to the base handler straight away. The session has to
		/// be unmodified first, and the base handler runs later in UnmodifiedSessionCompleted with
		/// the args stored here. Unchecking an item only stores the args.
		/// </summary>
		protected override void OnRadioGroupValue_CheckedChanged(object sender, CheckedChangedEventArgs e)
		{
			lastChangedEventArgs = e;
			if (radioGroupValue.Items[e.ChangedItemIndex].Checked)
			{
                interactionManager.EnsureUnmodifiedSession(new SequenceResultDelegate(UnmodifiedSessionCompleted),
												 new LocalizedString("Briririx.ZenraFen.Controls.Strings", "FFTargetModeSelector.SessionModified.Title", "0c0daf8f-b902-422c-a628-a23352e35369", "Session modified...", "Title for the messagebox that is shown, when the user changes the mode when session is modified"),
												 new LocalizedString("Briririx.ZenraFen.Controls.Strings", "FFTargetModeSelector.SessionModified.ApplyValueQuestion", "cf29ba05-14b6-49ea-ba7d-17241cfbfc98", "The current view contains changed parameters. Do you want to apply the changes?", "Text for the messagebox that is shown, when the user changes the mode when session modified"),
                                                 new LocalizedString("Briririx.ZenraFen.Controls.Strings", "FFTargetModeSelector.SessionModified.SwitchingNotPossibleText", "412ef711-9c10-4b6f-9656-5f7cebe30b6f", "Changing the block mode is currently not possible, because at least one parameter is invalid or insecure!", "Text for the messagebox that is shown, when the user changes the mode when session is invalid"),
                                                 new LocalizedString("Briririx.ZenraFen.Controls.Strings", "FFTargetModeSelector.SessionModified.SwitchingNotPossibleText", "f9befd65-a8b2-4146-b1d0-957b04cfa31f", "Changing the block mode is currently not possible, because at least one parameter is invalid or insecure!", "Text for the messagebox that is shown, when the user changes the mode when the session is insecure"));
			}
		}
		#endregion

		#region instance properties ...
        /// <summary>
        /// The setter updates the selection before it checks whether the control is read-only. A
        /// read-only control therefore shows the new value and still throws.
        /// </summary>
        public override object Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                if (this.parameterState.IsInitialized == true)
                {
                    // Convert.ToUInt32 throws on negative values or values above uint.MaxValue,
                    // and on input that cannot be converted.
                    U32Value valueAsEnumType = new U32Value(Convert.ToUInt32(value));
                    SetRadioGroupValue(valueAsEnumType);
                }

                if (this.parameterState.ParameterControl != ParameterControlType.InputField)
                {
                    throw new InvalidOperationException("Setting a value to a read-only control is not allowed!");
                }

                if (this.parameterState.IsInitialized == true)
                {
                    OnControlLeave(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        #region other protected methods ...
        protected override BrinoLin.BasicDataTypes.CoDIAValue GetCurrentValue()
        {
            // Returns null when nothing is selected. Callers treat null as "no value", and
            // ObserverUpdateFinished then skips the restore.
            if (radioGroupValue.SelectedItems.Count == 0)
            {
                return null;
            }
            else
            {
                return (radioGroupValue.SelectedItems[0].Tag as BitEnumerationListEntry).Value;
            }
        }

		protected override void AddObserver(Observer parameterObserver)
		{
			// Subscribes to the BitEnumerationList below this control's full data path, so that a
			// change of the list reaches the observer update callbacks.
			parameterObserver.AddSubscription((int)SubscriptionID.EnumerationList, FullDataPath.Append(new DataPath("BitEnumerationList")));
			// derived contols can add additional subscriptions
		}

		protected override void ObserverUpdateStarted(int updateEventCount)
		{
			// Since this control is updated event driven, we can not guarantee that our radioGroup selection
			// reflects the control value. When the control gets updated because of the enumList change, the selection gets lost.
			// Normally we have to set the control value after the enumList update to keep the selection.

			this.cachedEnumValue = GetCurrentValue() as U32Value;
			this.enumValueChanged = false;
		}

		protected override void ObserverUpdateFinished()
		{
			if (!this.enumValueChanged && this.cachedEnumValue != null)
			{
				SetRadioGroupValue(this.cachedEnumValue);
			}

			this.cachedEnumValue = null;
		}
		#endregion

		#region private methods ...
		/// <summary>
		/// Selects the radio item for the highest set bit of selectedValue. Example: 0x0C becomes
		/// 0x08, and the first item whose value shares bit 0x08 is checked. The CheckedChanged
		/// handler is detached meanwhile, so a programmatic selection never starts the session
		/// prompt.
		/// </summary>
		private void SetRadioGroupValue(U32Value selectedValue)
		{
			U32Value oldValue = GetCurrentValue() as U32Value;
			bool enableFound = false;
			lastSetEnumValue = selectedValue;

			radioGroupValue.CheckedChanged -= new CheckedChangedEventHandler(OnRadioGroupValue_CheckedChanged);
			uint rawValue = selectedValue.Value;
			// Mask starting at bit 31; the loop below shifts it right to find the highest set bit.
			uint testValue = 0x80000000;

			// A value of 0 selects no item, but it can still raise a value-changed notification
			// below.
			if (rawValue > 0)
			{
				// find greatest bitValue in new enum value inverted
				for (int i = 0; i < 32; i++)
				{
					if ((rawValue & testValue) != 0)
					{
						// reset all higher order bits
						rawValue &= testValue;
						break;
					}

					// next lower test value
					testValue >>= 1;
				}

				// search for enum entry
				for (int i = 0; i < radioGroupValue.Items.Count; i++)
				{
					// Items are tested in list order, and the first item that shares the bit wins.
					if ((rawValue & ((U32Value)((BitEnumerationListEntry)radioGroupValue.Items[i].Tag).Value).Value) != 0)
					{
						// check entry
						enableFound = true;

						radioGroupValue.Items[i].Checked = true;
						break;
					}
				}

				// No visible item matched. The invisible list is searched from its end so that
				// RemoveAt(i) does not shift entries that have not been visited yet.
				if (enableFound == false)
				{
					// find invisible enum string
					for (int i = this.invisibleEnumItems.Count - 1; i >= 0; i--)
					{
						BitEnumerationListEntry invisible = this.invisibleEnumItems[i] as BitEnumerationListEntry;

						if ((rawValue & ((U32Value)invisible.Value).Value) != 0)
						{
							// add found entry
							radioGroupValue.Items.Add(new RadioButtonGroupItem(resourceManager.GetString(invisible.Label.Value), invisible.Selectable, true, invisible, null, false));
							// remove found invisible entry
							invisibleEnumItems.RemoveAt(i);
							break;
						}
					}
				}
			}
			radioGroupValue.CheckedChanged += new CheckedChangedEventHandler(OnRadioGroupValue_CheckedChanged);

			// Raised only when the value really differs, or when nothing was selected before, so
			// repeating the same value stays silent.
			if (oldValue == null || !selectedValue.Value.Equals(oldValue.Value))
			{
				// value changed outside UI
				OnControlValueChanged(radioGroupValue, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Called when a modified session is completed. Modified session is executed only in this
		/// class when the user made a change to the radio group.
		/// </summary>
		/// <param name="canContinue">Indicates whether the user though do the operation, when the session is modified</param>
		private void UnmodifiedSessionCompleted(bool canContinue)
		{
			// The user declined or the session could not be applied. The radio selection is put
			// back to the last value set programmatically.
			if (canContinue == false)
			{
				// reset the shown check state to the last know successful set value for the enumeration
				SetRadioGroupValue(this.lastSetEnumValue);

				return;
			}

			// Execute the check changed with the last event arg
			base.OnRadioGroupValue_CheckedChanged(this, this.lastChangedEventArgs);
		}
		#endregion
	}
}
