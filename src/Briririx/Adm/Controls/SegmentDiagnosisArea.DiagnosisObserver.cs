/*
 * Turns batches of observer updates into the area's diagnosis, firmware-update and commissioning
 * messages. Each update is first stored in a field shared with the rest of the class, and the
 * group it belongs to is flagged. After the batch, each flagged message is rebuilt once. Replace
 * swaps the rebuilt message into Messages at the same position.
 */
namespace Briririx.Adm.Controls
{
	using System.Drawing;
	using BrinoLin.BasicDataTypes;
	using BrinoLin.Services.Application.DataAccess.BaseSubscriptionService;
	using PrireLin.Components.GUI.NativeControls.MessageArea;
	using PrireLin.DataTypes;
	using PrireLin.Frameworks.GUIBase;

	/// <summary>
	/// The diagnosis observer's updates: the diagnostic state (and the images of its enumeration
	/// entries) gives the diagnosis message, the firmware update values the firmware hint, the
	/// commissioning values the commissioning message.
	/// </summary>
	public partial class SegmentDiagnosisArea
	{
		/// <summary>
		/// Stays false until an update arrives; while false, the firmware hint is removed rather
		/// than shown.
		/// </summary>
		private bool firmwareUpdateAvailable = false;

		private void DiagnosisObserverUpdate( object sender, ObserverUpdateEventArgs e )
		{
			bool diagnosisChanged = false;
			bool firmwareChanged = false;
			bool commissioningChanged = false;
			foreach( SubscriptionData data in e.Updates )
			{
				switch( (SubscriptionID) data.ClientReference )
				{
					// A new diagnosis value flags both the diagnosis and the commissioning message
					// for rebuilding.
					case SubscriptionID.DiagnosisValue:
						diagnosisValue = IntegerOf( data.Value );
						diagnosisChanged = true;
						commissioningChanged = true;
						break;
					case SubscriptionID.DiagnosisEnumeration:
						EnumerationListValue entries = data.Value as EnumerationListValue;
						// Other value types, or a missing resource manager, leave the current
						// images unchanged.
						if( entries != null && resourceManager != null )
						{
							// The images are rebuilt from scratch, keyed by entry value. Entries
							// without an image are skipped, and a repeated value keeps the last
							// image.
							diagnosisImages.Clear();
							foreach( EnumerationListEntry entry in entries.Value )
							{
								if( entry != null && entry.Image != null )
								{
									diagnosisImages[entry.Value.Value] = resourceManager.GetImage( entry.Image.Value );
								}
							}
							diagnosisChanged = true;
						}
						break;
					case SubscriptionID.FirmwareUpdateAvailable:
						firmwareUpdateAvailable = BooleanOf( data.Value );
						firmwareChanged = true;
						break;
					case SubscriptionID.FirmwareUpdateMessage:
						updateMessage = TextOf( data.Value );
						firmwareChanged = true;
						break;
					case SubscriptionID.CommissioningInfo:
						commissioningInfo = TextOf( data.Value );
						commissioningChanged = true;
						break;
					case SubscriptionID.IsCommissioned:
						isCommissioned = BooleanOf( data.Value );
						commissioningChanged = true;
						break;
					case SubscriptionID.CommissionedCheckEnabled:
						commissionedCheckEnabled = BooleanOf( data.Value );
						commissioningChanged = true;
						break;
					case SubscriptionID.IgnoreTopologySettings:
						ignoreTopologySettings = BooleanOf( data.Value );
						commissioningChanged = true;
						break;
					case SubscriptionID.IsDmam:
						isMobile = BooleanOf( data.Value );
						commissioningChanged = true;
						break;
				}
			}
			// Values are stored even without a resource manager, but no message is rebuilt. A
			// later update flags its groups again once the resource manager is set.
			if( resourceManager == null )
			{
				return;
			}
			if( diagnosisChanged )
			{
				diagnosisMessage = Replace( diagnosisMessage, CreateDiagnosisMessage() );
			}
			if( firmwareChanged )
			{
				// Passing null removes the old hint, and the field becomes null.
				firmwareUpdateMessage = Replace( firmwareUpdateMessage,
					firmwareUpdateAvailable ? CreateFirmwareUpdateMessage( updateMessage ) : null );
			}
			if( commissioningChanged )
			{
				UpdateCommissioningMessage();
			}
		}

		/// <summary>Puts the new message (none if null) where the old one stood, else at the end.</summary>
		private MessageTemplate Replace( MessageTemplate old, MessageTemplate message )
		{
			// For example, an old message at index 2 is removed and the new one is inserted at 2.
			// An old message that is null or not found means the new one is appended. A null new
			// message only removes the old one.
			int index = old == null ? -1 : Messages.IndexOf( old );
			if( index >= 0 )
			{
				Messages.RemoveAt( index );
			}
			if( message != null )
			{
				if( index >= 0 )
				{
					Messages.Insert( index, message );
				}
				else
				{
					Messages.Add( message );
				}
			}
			return message;
		}

		/// <summary>
		/// Unsigned values are cast to int; any other type gives 0.
		/// </summary>
		private static int IntegerOf( CoDIAValue value )
		{
			if( value is I32Value )
			{
				return ( (I32Value) value ).Value;
			}
			if( value is U32Value )
			{
				return (int) ( (U32Value) value ).Value;
			}
			return 0;
		}

		private static bool BooleanOf( CoDIAValue value )
		{
			// A non-boolean value counts as false.
			return value is BooleanValue && ( (BooleanValue) value ).Value;
		}

		private string TextOf( CoDIAValue value )
		{
			LocalizedStringValue localized = value as LocalizedStringValue;
			if( localized != null )
			{
				// Localized strings are translated when a resource manager exists. Plain strings
				// are returned as they are, and any other type gives null.
				return resourceManager != null ? resourceManager.GetString( localized.Value ) : localized.Value.ToString();
			}
			StringValue text = value as StringValue;
			return text != null ? text.Value : null;
		}
	}
}
