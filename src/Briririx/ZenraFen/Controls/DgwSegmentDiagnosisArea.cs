/*
 * Extends the segment diagnosis area with a diagnosis message and a commissioning message, both
 * kept in Messages. AddSubscriptions registers the value and enumeration paths with
 * diagnosisObserver under the SUB_ID keys. At device level it also registers the H1_MODE path.
 * UpdateMessages rebuilds the diagnosis entry from overallStatus, then swaps in a commissioning
 * entry chosen by segmentMode, and then raises ValueChanged. When a DTM function changes, message
 * commands whose Tag equals that function's name take its enabled state.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using PrireLin;
using PrireLin.Components.GUI.NativeControls.MessageArea;
using PrireLin.Frameworks.GUIBase;

#pragma warning disable 1591

namespace Briririx.ZenraFen.Controls
{
	[System.ComponentModel.Designer(typeof(PrireLin.Frameworks.GUIBase.Design.ScrollableControlDataPathProviderDesigner))]
	public class DgwSegmentDiagnosisArea : Adm.Controls.SegmentDiagnosisArea
	{
	    
	    #region consts
		private const int SUB_ID_DIAGNOSIS_VALUE = 0;
		private const int SUB_ID_DIAGNOSIS_ENUMERATION = 1;
		private const int SUB_ID_COMMISSIONED_CHECK_ENABLED = 2;
        #endregion

        #region event
        public event EventHandler ValueChanged;
        #endregion

        #region private fields
        /// <summary>
        /// Keyed by overall status. Hashtable returns null for a missing key, so an unmapped status
        /// leaves the message with null text or image.
        /// </summary>
        private readonly Hashtable diagnosisImages = new Hashtable();

		private readonly Hashtable diagnosisMessages = new Hashtable();

		/// <summary>
		/// Found in Messages by reference, so this one instance stays the diagnosis entry across
		/// updates.
		/// </summary>
		private readonly MessageTemplate diagnosisMessageTemplate = new MessageTemplate(string.Empty, string.Empty);

		/// <summary>
		/// Holds the commissioning entry currently in Messages, so the next update can remove it by
		/// reference.
		/// </summary>
		private MessageTemplate commissioningMessageTemplate;

		/// <summary>
		/// Built lazily on first use, then reused on later updates.
		/// </summary>
		private MessageTemplate baselineCommissionedMessage;

		private MessageTemplate baselineNonCommissonedMessage;

		private MessageCommand diagnosisCmd;

		private int overallStatus;

		private int segmentMode;

		/// <summary>
		/// Both flags start true, and IsInsecure is true only while both stay true.
		/// </summary>
		private bool overallStatusInsecure = true;

        private bool segmentModeInsecure = true;
        #endregion
        
        #region public fields and properties
        public int OverallStatus {
			get { return overallStatus; }
		}

		public int SegmentMode {
			get { return segmentMode; }
		}

		/// <summary>
		/// An AND, not an OR: if the status is known but the segment mode is still insecure, this
		/// is false and the messages are enabled.
		/// </summary>
		public bool IsInsecure {
			get { return overallStatusInsecure && segmentModeInsecure; }
		}
        #endregion

        #region override
        /// <summary>
        /// A segment subscribes to dataPath itself. Other levels append OVERALL_STATUS. Device
        /// level always subscribes H1_MODE, even when ShowDiagnosis is false.
        /// </summary>
        protected override void AddSubscriptions(object sender, DataPath dataPath)
		{
			if (DeviceLevel == DevicePart.Segment)
			{
				//segment-sepcific diagnosis
				if (ShowDiagnosis)
				{
					diagnosisObserver.AddSubscription(SUB_ID_DIAGNOSIS_VALUE, dataPath);
					diagnosisObserver.AddSubscription(SUB_ID_DIAGNOSIS_ENUMERATION,
						dataPath.Append(new DataPath("EnumerationList")));
				}
			}
			else
			{
				//device-sepcific diagnosis
				if (ShowDiagnosis)
				{
					diagnosisObserver.AddSubscription(SUB_ID_DIAGNOSIS_VALUE,
						dataPath.Append(new DataPath("OVERALL_STATUS")));
					diagnosisObserver.AddSubscription(SUB_ID_DIAGNOSIS_ENUMERATION,
						dataPath.Append(new DataPath("OVERALL_STATUS.EnumerationList")));
				}
				diagnosisObserver.AddSubscription(SUB_ID_COMMISSIONED_CHECK_ENABLED, dataPath.Append(new DataPath("^.H1_MODE")));
			}
		}
        #endregion

        #region InformationManager event
        protected override void InformationManagerDtmFunctionChanged(object sender, DtmFunctionChangedEventArgs e)
		{
			switch (e.Function.InternalName)
			{
				case "CommissioningWizard":
				case "Diagnosis":
					// The break only leaves the inner loop, so each template updates at most its
					// first command with a matching Tag.
					foreach (MessageTemplate messageTemplate in Messages)
					{
						foreach (MessageCommand command in messageTemplate.Commands)
						{
							if (command.Tag != null && command.Tag.Equals(e.Function.InternalName))
							{
								command.Enabled = e.Function.Enabled;
								break;
							}
						}
					}
					break;
			}
		}
        #endregion

        #region private methods
        private void UpdateMessages()
        {
            // The diagnosis entry is placed at index 0 first, so the commissioning entry's
            // remembered index is applied to a list that already has it.
            UpdateDiagnosisMessages();
            UpdateCommissioningMessage();

            if (ValueChanged != null)
                ValueChanged(this, EventArgs.Empty);
        }

        private void UpdateDiagnosisMessages()
		{
			// If the template was removed, it goes back in at the top.
			int index = Messages.IndexOf(diagnosisMessageTemplate);
			if (index < 0)
			{
				Messages.Insert(0, diagnosisMessageTemplate);
				index = 0;
			}

			var newMessage = (string)diagnosisMessages[overallStatus];
			var newImage = (Bitmap)diagnosisImages[overallStatus];

			if (diagnosisMessageTemplate.Text != newMessage)
				Messages[index].Text = newMessage;

			if (diagnosisMessageTemplate.Image != newImage)
				Messages[index].Image = newImage;

			// The diagnosis entry never carries commands; any that were added are cleared on every
			// update.
			Messages[index].Commands.Clear();
			diagnosisMessageTemplate.Enabled = !IsInsecure;
		}

        /// <summary>
        /// Replaces the commissioning message according to the overall status and the segment mode.
        /// </summary>
        private void UpdateCommissioningMessage()
        {
            //Commissioning message
            var commissioningTemplateIndex = Messages.IndexOf(commissioningMessageTemplate);
            // The old index is kept so the replacement goes back into the same slot; if there was
            // none, the replacement is appended.
            if (commissioningTemplateIndex >= 0)
            {
                Messages.Remove(commissioningMessageTemplate);
            }

            // 2 + 32 = 34. Only an overall status of exactly 34 suppresses the commissioning
            // message; 2 or 32 alone still shows one.
            const int commissionedMask = 2 + 32;
            if (overallStatus != commissionedMask)
            {
                commissioningMessageTemplate = CreateCommissioningMessage();
                if (commissioningMessageTemplate != null)
                {
                    commissioningMessageTemplate.Enabled = !IsInsecure;
                    if (commissioningTemplateIndex >= 0)
                        Messages.Insert(commissioningTemplateIndex, commissioningMessageTemplate);
                    else
                        Messages.Add(commissioningMessageTemplate);
                }
            }
        }

		/// <summary>
		/// A segmentMode of 1 with ShowBaseLineInactive gives the not-commissioned message with a
		/// wizard command. A segmentMode of 2 with ShowBaseLineActive gives the commissioned
		/// message. Anything else gives null, and no entry is added.
		/// </summary>
		private MessageTemplate CreateCommissioningMessage()
		{
			if (ShowBaseLineInactive && segmentMode == 1)
			{
				var commandText = resourceManager.GetString(
					"DataTypes.Strings",
					"DiagnosticMessages.Commands.Segment.StartCommissioning.Text",
					"a2791d0a-a7e7-404b-a619-52f78acac6da",
					"Open Commissioning Wizard...",
					"Caption used for the shortcut to start commissioning from within diagnostic message areas when baselinemode is not active.");

				if (baselineNonCommissonedMessage == null)
				{
					string messageText = resourceManager.GetString(
						"DataTypes.Strings",
						"DiagnosticMessages.Segment.BaselineModeInactive.Text",
						"dbc1b5ef-2868-4319-9cf1-be2b480bbaef",
						"Commissioning Wizard was not executed for this segment. For best diagnostic results execute the Commissioning Wizard.",
						"Text shown as message inside diagnostic message areas when baselinemode is not active. Used in several GUIs.");

					baselineNonCommissonedMessage = new MessageTemplate(
						"",
						messageText,
						MessageLayout.ImageAndText,
						resourceManager.GetImage(
							"DataTypes.Namur.Icons",
							"DeviceStatus.UnderTest",
							"3e96a793-1eb5-4971-9e3c-e7f1eebf7e44")
						)
					{
						CommandStyle = FontStyle.Regular
					};
					baselineNonCommissonedMessage.Commands.Add(new MessageCommand(commandText, false, CommandOpenCommissioningWizardExecute,
						"CommissioningWizard"));
				}
				// The command is found by its caption and re-enabled on every call, even when the
				// template is cached. It is enabled only if the wizard function exists and is
				// enabled.
				baselineNonCommissonedMessage.Commands[commandText].Enabled = informationManager.GetDtmFunction("CommissioningWizard") != null && informationManager.GetDtmFunction("CommissioningWizard").Enabled;
				return baselineNonCommissonedMessage;
			}

			if (ShowBaseLineActive && segmentMode == 2)
			{

				if (baselineCommissionedMessage == null)
				{
					baselineCommissionedMessage = new MessageTemplate(
						"",
						resourceManager.GetString(
							"DataTypes.Strings",
							"DiagnosticMessages.Segment.BaselineModeActive.NoDateAvailable.Text",
							"25766180-0c5d-4a04-b376-b15c80990462",
							"Commissioning Wizard was executed for this segment.",
							"Text shown as message inside diagnostic message areas when baselinemode is active. Used in several GUIs"),
						MessageLayout.ImageAndText,
						resourceManager.GetImage(
							"PrireLin.CommonImages",
							"IconStyle.Information",
							"badd9fe5-e92a-4f30-8d1c-9ff396033f7b")
						);
				}
				return baselineCommissionedMessage;
			}
			return null;
		}

		private void CommandOpenDiagnosisExecute(object sender, EventArgs e)
		{
			interactionManager.InvokeDtmFunction("Diagnosis");
		}

		private void CommandOpenCommissioningWizardExecute(object sender, EventArgs e)
		{
			string resource = null;
			string segment = null;

			// If several elements match, the last one wins; if none match, null is passed on.
			for (var i = 0; i < FullDataPath.Length; i++)
			{
				string pathElement = FullDataPath[i];
				if (pathElement.StartsWith("TransducerBlockAdm["))
				{
					var tfoffset = "TransducerBlockAdm".Length + 1;
					var indexString = pathElement.Substring(tfoffset, pathElement.Length - tfoffset - 1);
					// The transducer index is shifted by one. For example, "TransducerBlockAdm[0]"
					// gives "0", which is parsed and passed as resource "1". A non-numeric index
					// makes int.Parse throw.
					int index = int.Parse(indexString) + 1;
					resource = index.ToString(CultureInfo.InvariantCulture);
				}
				else if (pathElement.StartsWith("Segment["))
				{
					var index = "Segment".Length + 1;
					// The segment text is passed unchanged: "Segment[3]" gives "3".
					segment = pathElement.Substring(index, pathElement.Length - index - 1);
				}
			}
			interactionManager.InvokeDtmFunction("CommissioningWizard", resource, segment);
		}


        /// <summary>
        /// DiagnosisValue, DiagnosisEnumeration and CommissionedCheckEnabled are 0, 1 and 2, the
        /// same values and order as the SUB_ID constants.
        /// </summary>
        private enum SubscriptionID
        {
            DiagnosisValue,
            DiagnosisEnumeration,
            CommissionedCheckEnabled
        }
        #endregion
	}
}
