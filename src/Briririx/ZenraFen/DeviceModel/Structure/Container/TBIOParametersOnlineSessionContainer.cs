namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
	#region ContainerHeader
	using System;
	using System.Xml.Schema;
	using PrireLin.Frameworks.DataObjects;
	using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
	using Briririx.DataTypes.ZenraFen;
	using BrinoLin.Infrastructure.DesignByContract;
	using Briririx.ZenraFen.DeviceModel.Structure.DataObjects;
	using PrireLin.DataTypes;
	#endregion
	#region ContainerClass
    /// <summary>
    /// This SessionOnlyContainer is used to expand the set of measurement data for TBIO devices
    /// It contains all parameters which are connected with binary inputs, temperature inputs, frequency inputs
    /// or on/off controller
    /// </summary>
	[SessionOnlyContainer]
	public class TBIOParametersOnlineSessionContainer: TBIOParametersOnlineContainer
	{
		#region Attributes
		#region RecordType AttributesAttribute

		/// <summary>
		/// This informaion record has all informations about the connection of the temperature input 1
		/// Is stored within this container to ensure enumerability and to provide a unified access to all
		/// information for the ConfigureBlock command and to let us sequencially write this parameters 
		/// within a method.
		/// 
		/// E.g.: TEMP_INPUT_1_SETTINGS_DM.ResetData()
		/// </summary>
		public TempInput1SettingsRecordDM TEMP_INPUT_1_SETTINGS_DM;
		

		/// <summary>
		/// This informaion record has all informations about the connection of the temperature input 2
		/// is bounded to the online container to ensure enumerability and to provide a unified access to all
		/// information for the ConfigureBlock command and to let us sequencially write this parameters 
		/// within a method.
		/// 
		/// E.g.: TEMP_INPUT_2_SETTINGS_DM.ResetData()
		/// </summary>
		public TempInput2SettingsRecordDM TEMP_INPUT_2_SETTINGS_DM;

		
        /// <summary>
        /// This informaion record has all informations about the connection of the temperature input INT
        /// is bounded to the online container to ensure enumerability and to provide a unified access to all
        /// information for the ConfigureBlock command and to let us sequencially write this parameters 
        /// within a method.
        /// 
        /// E.g.: TEMP_INPUT_INT_SETTINGS_DM.ResetData()
        /// </summary>
		public TempInputIntSettingsRecordDM TEMP_INPUT_INT_SETTINGS_DM;
		
		/// <summary>
		/// This informaion record has all informations about the connection of the binary inputs 1
		/// is bounded to the online container to ensure enumerability and to provide a unified access to all
		/// information for the ConfigureBlock command and to let us sequencially write this parameters 
		/// within a method.
		/// 
		/// E.g.: BINARY_INPUT_1_SETTINGS_DM.ResetData()
		/// </summary>
		public BinaryInput1SettingsRecordDM BINARY_INPUT_1_SETTINGS_DM;
		

		/// <summary>
		/// This informaion record has all informations about the connection of the binary inputs 2
		/// is bounded to the online container to ensure enumerability and to provide a unified access to all
		/// information for the ConfigureBlock command and to let us sequencially write this parameters 
		/// within a method.
		/// 
		/// E.g.: BINARY_INPUT_2_SETTINGS_DM.ResetData()
		/// </summary>
		public BinaryInput2SettingsRecordDM BINARY_INPUT_2_SETTINGS_DM;


		#endregion
		#region DAWritableAttribute
		#region DependencyAttribute
		#region NonExtendableEnumerationAttribute
		/// <summary>
		/// Calculated value for the overall status of binary input 1.
		/// This is a helper DataObject to implement a ConfigElement which gives an overview over
		/// all channels used by binary input 1
		/// 
		/// E.g.: BinaryInput1OverallStatusImage.Value = ENamurStatus.Ok
		/// </summary>
		[DependencyAttribute(typeof(CalculateOverallStatusImageRule),
			 "BINARY_INPUT_1.LBActive", "BINARY_INPUT_1.SCActive",
			 "BINARY_INPUT_1.OOSActive", "BINARY_INPUT_1.MRActive")]
		[NoConstraints]
		public GenericNonExtendableEnumerationDataObject<ENamurStatus> BinaryInput1OverallStatusImage;
		#endregion
		#endregion
		#endregion
		#region DAWritableAttribute
		#region DependencyAttribute
		#region NonExtendableEnumerationAttribute
		/// <summary>
		/// Calculated value for the overall status of binary input 2.
		/// This is a helper DataObject to implement a ConfigElement which gives an overview over
		/// all channels used by binary input 2
		/// 
		/// E.g.: BinaryInput2OverallStatusImage.Value = ENamurStatus.Ok
		/// </summary>
		[DependencyAttribute(typeof(CalculateOverallStatusImageRule),
			 "BINARY_INPUT_2.LBActive", "BINARY_INPUT_2.SCActive",
			 "BINARY_INPUT_2.OOSActive", "BINARY_INPUT_2.MRActive")]
		[NoConstraints]
		public GenericNonExtendableEnumerationDataObject<ENamurStatus> BinaryInput2OverallStatusImage;
		#endregion
		#endregion
		#endregion
		#region DAWritableAttribute
		#region DependencyAttribute
		#region NonExtendableEnumerationAttribute
		/// <summary>
		/// Calculated value for the overall status of binary input 3.
		/// This is a helper DataObject to implement a ConfigElement which gives an overview over
		/// all channels used by binary input 3
		/// 
		/// E.g.: BinaryInput3OverallStatusImage.Value = ENamurStatus.Ok
		/// </summary>
		[DependencyAttribute(typeof(CalculateOverallStatusImageRule),
			 "BINARY_INPUT_3.LBActive", "BINARY_INPUT_3.SCActive",
			 "BINARY_INPUT_3.OOSActive", "BINARY_INPUT_3.MRActive")]
		[NoConstraints]
		public GenericNonExtendableEnumerationDataObject<ENamurStatus> BinaryInput3OverallStatusImage;
		#endregion
		#endregion
		#endregion
		#region DAWritableAttribute
		#region DependencyAttribute
		#region NonExtendableEnumerationAttribute
		/// <summary>
		/// Calculated value for the overall status of binary input 4.
		/// This is a helper DataObject to implement a ConfigElement which gives an overview over
		/// all channels used by binary input 4
		/// 
		/// E.g.: BinaryInput4OverallStatusImage.Value = ENamurStatus.Ok
		/// </summary>
		[DependencyAttribute(typeof(CalculateOverallStatusImageRule),
			 "BINARY_INPUT_4.LBActive", "BINARY_INPUT_4.SCActive",
			 "BINARY_INPUT_4.OOSActive", "BINARY_INPUT_4.MRActive")]
		[NoConstraints]
		public GenericNonExtendableEnumerationDataObject<ENamurStatus> BinaryInput4OverallStatusImage;
		#endregion
		#endregion
		#endregion
		#region DAWritableAttribute
		#region DependencyAttribute
		#region NonExtendableEnumerationAttribute
		/// <summary>
		/// Calculated value for the overall status of binary input 5.
		/// This is a helper DataObject to implement a ConfigElement which gives an overview over
		/// all channels used by binary input 5
		/// 
		/// E.g.: BinaryInput5OverallStatusImage.Value = ENamurStatus.Ok
		/// </summary>
		[DependencyAttribute(typeof(CalculateOverallStatusImageRule),
			 "BINARY_INPUT_5.LBActive", "BINARY_INPUT_5.SCActive",
			 "BINARY_INPUT_5.OOSActive", "BINARY_INPUT_5.MRActive")]
		[NoConstraints]
		public GenericNonExtendableEnumerationDataObject<ENamurStatus> BinaryInput5OverallStatusImage;
		#endregion
		#endregion
		#endregion
		#region DAWritableAttribute
		#region DependencyAttribute
		#region NonExtendableEnumerationAttribute
		/// <summary>
		/// Calculated value for the overall status of binary input 6.
		/// This is a helper DataObject to implement a ConfigElement which gives an overview over
		/// all channels used by binary input 6
		/// 
		/// E.g.: BinaryInput6OverallStatusImage.Value = ENamurStatus.Ok
		/// </summary>
		[DependencyAttribute(typeof(CalculateOverallStatusImageRule),
			 "BINARY_INPUT_6.LBActive", "BINARY_INPUT_6.SCActive",
			 "BINARY_INPUT_6.OOSActive", "BINARY_INPUT_6.MRActive")]
		[NoConstraints]
		public GenericNonExtendableEnumerationDataObject<ENamurStatus> BinaryInput6OverallStatusImage;
		#endregion
		#endregion
		#endregion
		#region DAWritableAttribute
		#region DependencyAttribute
		#region NonExtendableEnumerationAttribute
		/// <summary>
		/// Calculated value for the overall status of binary input 7.
		/// This is a helper DataObject to implement a ConfigElement which gives an overview over
		/// all channels used by binary input 7
		/// 
		/// E.g.: BinaryInput7OverallStatusImage.Value = ENamurStatus.Ok
		/// </summary>
		[DependencyAttribute(typeof(CalculateOverallStatusImageRule),
			 "BINARY_INPUT_7.LBActive", "BINARY_INPUT_7.SCActive",
			 "BINARY_INPUT_7.OOSActive", "BINARY_INPUT_7.MRActive")]
		[NoConstraints]
		public GenericNonExtendableEnumerationDataObject<ENamurStatus> BinaryInput7OverallStatusImage;
		#endregion
		#endregion
		#endregion
		#region DAWritableAttribute
		#region DependencyAttribute
		#region NonExtendableEnumerationAttribute
		/// <summary>
		/// Calculated value for the overall status of binary input 8.
		/// This is a helper DataObject to implement a ConfigElement which gives an overview over
		/// all channels used by binary input 8
		/// 
		/// E.g.: BinaryInput8OverallStatusImage.Value = ENamurStatus.Ok
		/// </summary>
		[DependencyAttribute(typeof(CalculateOverallStatusImageRule),
			 "BINARY_INPUT_8.LBActive", "BINARY_INPUT_8.SCActive",
			 "BINARY_INPUT_8.OOSActive", "BINARY_INPUT_8.MRActive")]
		[NoConstraints]
		public GenericNonExtendableEnumerationDataObject<ENamurStatus> BinaryInput8OverallStatusImage;
		#endregion
		#endregion
		#endregion
		#region DAWritableAttribute
		#region DependencyAttribute
		#region NonExtendableEnumerationAttribute
		/// <summary>
		/// Calculated value for the overall status of temperature input 1.
		/// This is a helper DataObject to implement a ConfigElement which gives an overview over
		/// all channels used by temperature input TEMP1.E
		/// 
		/// E.g.: TempInput1OverallStatusImage.Value = ENamurStatus.Ok
		/// </summary>
		[DependencyAttribute(typeof(CalculateOverallStatusImageRule), 
			 "TEMP_INPUT_1.ConnectionError","TEMP_INPUT_1.OOSActive",
			 "TEMP_INPUT_1.MRActive")]
		[NoConstraints]
		public GenericNonExtendableEnumerationDataObject<ENamurStatus> TempInput1OverallStatusImage; 
		#endregion
		#endregion
		#endregion
		#region DAWritableAttribute
		#region DependencyAttribute
		#region NonExtendableEnumerationAttribute
		/// <summary>
		/// Calculated value for the overall status of temperature input 2.
		/// This is a helper DataObject to implement a ConfigElement which gives an overview over
		/// all channels used by temperature input TEMP2.E
		/// 
		/// E.g.: TempInput2OverallStatusImage.Value = ENamurStatus.Ok
		/// </summary>
		[DependencyAttribute(typeof(CalculateOverallStatusImageRule), 
			 "TEMP_INPUT_2.ConnectionError","TEMP_INPUT_2.OOSActive",
			 "TEMP_INPUT_2.MRActive")]
		[NoConstraints]
		public GenericNonExtendableEnumerationDataObject<ENamurStatus> TempInput2OverallStatusImage; 
		#endregion
		#endregion
		#endregion
		#region DAWritableAttribute
		#region DependencyAttribute
		#region NonExtendableEnumerationAttribute
		/// <summary>
		/// Calculated value for the overall status of frequency input 1.
		/// This is a helper DataObject to implement a ConfigElement which gives an overview over
		/// all channels used by frequency input FREQ1.E
		/// 
		/// E.g.: FreqInput1OverallStatusImage.Value = ENamurStatus.Ok
		/// </summary>
		[DependencyAttribute(typeof(CalculateOverallStatusImageRule), 
			 "FREQ_INPUT_1.ConnectionError","FREQ_INPUT_1.OOSActive",
			 "FREQ_INPUT_1.MRActive")]
		[NoConstraints]
		public GenericNonExtendableEnumerationDataObject<ENamurStatus> FreqInput1OverallStatusImage; 
		#endregion
		#endregion
		#endregion
		#region DAWritableAttribute
		#region DependencyAttribute
		#region NonExtendableEnumerationAttribute
		/// <summary>
		/// Calculated value for the overall status of frequency input 2.
		/// This is a helper DataObject to implement a ConfigElement which gives an overview over
		/// all channels used by frequency input FREQ2.E
		/// 
		/// E.g.: FreqInput2OverallStatusImage.Value = ENamurStatus.Ok
		/// </summary>
		[DependencyAttribute(typeof(CalculateOverallStatusImageRule), 
			 "FREQ_INPUT_2.ConnectionError","FREQ_INPUT_2.OOSActive",
			 "FREQ_INPUT_2.MRActive")]
		[NoConstraints]
		public GenericNonExtendableEnumerationDataObject<ENamurStatus> FreqInput2OverallStatusImage; 
		#endregion
		#endregion
		#endregion
		#region DAWritableAttribute
		#region DependencyAttribute
		#region NonExtendableEnumerationAttribute
		/// <summary>
		/// Calculated value for the overall status of internal temperature input.
		/// This is a helper DataObject to implement a ConfigElement which gives an overview over
		/// all channels used by the internal temperature input TEMP_INT.E
		/// 
		/// E.g.: TempInputIntOverallStatusImage.Value = ENamurStatus.Ok
		/// </summary>
		[DependencyAttribute(typeof(CalculateOverallStatusImageRule), 
			 "TEMP_INPUT_INT.ConnectionError","TEMP_INPUT_INT.OOSActive",
			 "TEMP_INPUT_INT.MRActive")]
		[NoConstraints]
		public GenericNonExtendableEnumerationDataObject<ENamurStatus> TempInputIntOverallStatusImage; 
		#endregion
		#endregion
		#endregion
		#region DAWritableAttribute
		#region DependencyAttribute
		#region NonExtendableEnumerationAttribute
		/// <summary>
		/// Calculated value for the overall status of internal humidity input.
		/// This is a helper DataObject to implement a ConfigElement which gives an overview over
		/// all channels used by the internal humidity input HUMID_INT.E
		/// 
		/// E.g.: HumidityInputIntOverallStatusImage.Value = ENamurStatus.Ok
		/// </summary>
		[DependencyAttribute(typeof(CalculateOverallStatusImageRule), 
			 "HUMIDITY_INPUT_INT.ConnectionError","HUMIDITY_INPUT_INT.OOSActive",
			 "HUMIDITY_INPUT_INT.MRActive")]
		[NoConstraints]
		public GenericNonExtendableEnumerationDataObject<ENamurStatus> HumidityInputIntOverallStatusImage; 
		#endregion
		#endregion
		#endregion
		#endregion
		#region ImplicitFieldVariableStatement
		#region Commands
		/// <summary>
		/// This command will be used to get dynamic branching of TBIO block models. After a cabinet block model was selected the gateway 
		/// will parse the selected model file and extract all information about it. This information will be stored within the OOS of this
		/// session container, which should be bound to the Commoand.ExecuteCommandEvent of this CommandDataObject
		/// </summary>
		[DAWritable(FreezeSessionBeforeWrite=false)]
		[NoConstraints]
		public CommandDataObject ConfigureBlocksCommand; 
		#endregion
		#endregion
		#region OperationDeclaration
		#region MethodDeclaration
		/// <remarks>
		/// This Method overrides the default Decorate() method of the BaseContainer class to enable to bind the commands from TBIOParametersSessionContainer to
		/// the corresponding event handler.
		/// </remarks>
		public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
		{
			// The base decoration must run first so that ConfigureBlocksCommand exists before the
			// handler is attached.
			base.Decorate (name, forceInternal, initializationFinished, isSession);
			// Subscribed once per Decorate call; decorating the same instance again would attach a
			// second handler and run every configuration twice.
			ConfigureBlocksCommand.ExecuteCommandEvent += new EventHandler<CommandExecutionEventArgs>(ConfigureBlocks_ExecuteCommandEvent);
		}

		/// <remarks>
		/// This method implements the behaviour of the command DataObject. It will be executed if somebody executes the command via external or internal
		/// communication. It will call other methods to parse the XML block model file and set the corresponding raw values and also according functional
		/// DataObjects within the contained OOS.
		/// </remarks>
		private void ConfigureBlocks_ExecuteCommandEvent(object sender, CommandExecutionEventArgs e)
		{
				// An empty argument skips all parsing and still reports success. The parameters
				// are not reset here; they keep their current values.
				if (e.Argument.Length > 0) // No value means no structure exists and all settings become default values
				{
					CabinetBlocksManager manager = new CabinetBlocksManager(e.Argument);
				
					// Blocks are applied in the order the manager lists them. When two blocks
					// share an input, relay or controller, the later block overwrites the earlier
					// one's settings.
					foreach (CabinetBlock block in manager.InstantiatedBlocks)
					{
						switch (block.Block.Class)
						{
							// The two temperature-to-on/off classes differ only in the invert
							// flag: the RH close output inverts the controller and the IH open
							// output does not. The relay output is then driven by the controller
							// chosen by the block's resource id.
							case CabinetBlocksDescription.ELogicBlockClass.TemperaureToOnOffRHCloseOutput:
							{
								ConfigureTemperatureInput(block.Input);
								ConfigureOnOffController(block, true);
								ConfigureRelayOutput(block.Output, GetOnOffControllerOutputSource(block.Resource.Id));
								break;						
							}		
							case CabinetBlocksDescription.ELogicBlockClass.TemperaureToOnOffIHOpenOutpu:
							{
								ConfigureTemperatureInput(block.Input);
								ConfigureOnOffController(block, false);
								ConfigureRelayOutput(block.Output, GetOnOffControllerOutputSource(block.Resource.Id));
								break;						
							}		
							case CabinetBlocksDescription.ELogicBlockClass.BinaryInputToBlinkingOutput:
							case CabinetBlocksDescription.ELogicBlockClass.BinaryInputToPulsingOutput:
							{
								ConfigureBinaryInput(block);
								break;						
							}		
							case CabinetBlocksDescription.ELogicBlockClass.DynamicFlasherOutput:
							case CabinetBlocksDescription.ELogicBlockClass.HornOutput:
							case CabinetBlocksDescription.ELogicBlockClass.FlasherMorseOutput:
							case CabinetBlocksDescription.ELogicBlockClass.FlasherOutput:
							{
								ConfigureOuputSource(block);
								break;						
							}		
							// A binary-to-binary block configures the input first and then routes
							// the relay or alarm output to that input.
							case CabinetBlocksDescription.ELogicBlockClass.BinaryInputToBinaryOutputHigh:
							case CabinetBlocksDescription.ELogicBlockClass.BinaryInputToBinaryOutputLow:
							{
								ConfigureBinaryInput(block);
								ConfigureOuputSource(block);
								break;						
							}		
							case CabinetBlocksDescription.ELogicBlockClass.FrequencyToAlarm:
							{
								ConfigureFrequencyInputDiag(block.Input);
								break;						
							}		
							case CabinetBlocksDescription.ELogicBlockClass.TemperatureToAlarm:
							{
								ConfigureTemperatureInputDiag(block.Input);
								break;						
							}		
							// Humidity alarms only reset the internal humidity hysteresis, so the
							// block's input is not read.
							case CabinetBlocksDescription.ELogicBlockClass.HumidityToAlarm:
							{
								ConfigureHumidityInputDiag();
								break;						
							}	
						}
					}
				}
				// Success is reported after every block has been processed, and also for an empty
				// argument. Exceptions from parsing or from the configure methods propagate and
				// skip this call.
				ConfigureBlocksCommand.ExecutionFinishedWithSuccess(new string[0]);
		}

		/// <summary>
		/// This method takes a logic block and sets the output source parameter accordingly
		/// </summary>
		private void ConfigureOuputSource(CabinetBlock block)
		{
			// Stays null when the output class is unknown. If DbC.Fail does not throw, the casts
			// below then fail with a null reference.
			EnumerationDataObjectBase outputSource = null;
			switch (block.Output.Class)
			{
				case CabinetBlocksDescription.EOutputClass.BuzzerOutput:
					outputSource = OUTPUT_SOURCE.BUZZER_OUTPUT;
					break;
				case CabinetBlocksDescription.EOutputClass.CommonAlarmOutput:
					outputSource = OUTPUT_SOURCE.COMMON_ALARM_OUTPUT;
					break;
				case CabinetBlocksDescription.EOutputClass.RelayOutput:
					// Any relay id other than 1 is treated as relay output 2, with no contract
					// failure.
					if (block.Output.Id == 1)
						outputSource = OUTPUT_SOURCE.RELAY_OUTPUT_1;
					else
						outputSource = OUTPUT_SOURCE.RELAY_OUTPUT_2;
					break;
				default:
					DbC.Fail(this, "Unknown output class: " + block.Output.Class);
					break;
			}

			// The source codes are fixed per block class: flasher 32, Morse flasher 34, horn 36
			// and dynamic flasher 38. Block classes not listed here leave the output source
			// untouched.
			switch (block.Block.Class)
			{
				case CabinetBlocksDescription.ELogicBlockClass.DynamicFlasherOutput:
					((I32DataObject)outputSource).Value = 38;
					break;
				case CabinetBlocksDescription.ELogicBlockClass.HornOutput:
					((I32DataObject)outputSource).Value = 36;
					break;
				case CabinetBlocksDescription.ELogicBlockClass.FlasherMorseOutput:
					((I32DataObject)outputSource).Value = 34;
					break;
				case CabinetBlocksDescription.ELogicBlockClass.FlasherOutput:
					((I32DataObject)outputSource).Value = 32;
					break;
				case CabinetBlocksDescription.ELogicBlockClass.BinaryInputToBinaryOutputHigh:
				case CabinetBlocksDescription.ELogicBlockClass.BinaryInputToBinaryOutputLow:
					DbC.Assert(this, block.Input.Class == CabinetBlocksDescription.EInputClass.Binary, 
						"BinaryInputToBinaryOutput needs binary inputs as input");
					// The output source value is the binary input id plus one, so input 1 gives 2
					// and input 8 gives 9. Ids outside 1 to 8 fail the contract and leave the
					// output source unchanged.
					switch(block.Input.Id)
					{
						case 1:
							((I32DataObject)outputSource).Value = 2;
							break;
						case 2:
							((I32DataObject)outputSource).Value = 3;
							break;
						case 3:
							((I32DataObject)outputSource).Value = 4;
							break;
						case 4:
							((I32DataObject)outputSource).Value = 5;
							break;
						case 5:
							((I32DataObject)outputSource).Value = 6;
							break;
						case 6:
							((I32DataObject)outputSource).Value = 7;
							break;
						case 7:
							((I32DataObject)outputSource).Value = 8;
							break;
						case 8:
							((I32DataObject)outputSource).Value = 9;
							break;
						default:
							DbC.Fail(this, "Unknown binary input id: " + block.Input.Id);
							break;
					}
					break;
			}
		}

		/// <summary>
		/// This method takes a logic block and sets the input parameter circuit parameter accordingly
		/// </summary>
		private void ConfigureBinaryInput(CabinetBlock block)
		{
			// Every binary input driven by a block uses the fault state and maps it to the value.
			// Only BinaryInputToBinaryOutputHigh adds Invert; the Low variant leaves the input
			// non-inverted.
			BinaryInputSettingsBinaryEnum bit = BinaryInputSettingsBinaryEnum.UseFaultState
				| BinaryInputSettingsBinaryEnum.FaultStateToValue;
			
			if (block.Block.Class == CabinetBlocksDescription.ELogicBlockClass.BinaryInputToBinaryOutputHigh)
				bit |= BinaryInputSettingsBinaryEnum.Invert;


			// Ids run from 1 to 8 and index a zero-based bitfield, so id 1 maps to bit 0. Any id
			// outside 1 to 8 throws an index exception here, before the switch below is reached.
			FD_BINARY_MR_MAP.BitfieldBits[block.Input.Id-1].Value = 
				block.Block.Class == CabinetBlocksDescription.ELogicBlockClass.BinaryInputToBlinkingOutput;

			// Blinking blocks set the MR bit and pulsing blocks set the OOS bit. For every other
			// block class both bits are written false, so running this method always overwrites
			// whatever bits an earlier block left for that input.
			FD_BINARY_OOS_MAP.BitfieldBits[block.Input.Id-1].Value =
				block.Block.Class == CabinetBlocksDescription.ELogicBlockClass.BinaryInputToPulsingOutput;


			// Binary inputs 1 and 2 also clear PORT_USAGE so the port runs as a binary input
			// rather than a frequency input; inputs 3 to 6 have no port usage setting here, so
			// only their options are written.
			switch (block.Input.Id)
			{
				case 1:
					BINARY_INPUT_1_SETTINGS.PORT_USAGE.Value = false;
					BINARY_INPUT_1_SETTINGS.OPTIONS.Value = (BinaryInputSettingsEnum)0;
					BINARY_INPUT_1_SETTINGS.BINARYOPTIONS.Value = bit;
					break;
				case 2:
					BINARY_INPUT_2_SETTINGS.PORT_USAGE.Value = false;
					BINARY_INPUT_2_SETTINGS.OPTIONS.Value = (BinaryInputSettingsEnum)0;
					BINARY_INPUT_2_SETTINGS.BINARYOPTIONS.Value = bit;
					break;
				case 3:
					BINARY_INPUT_3_SETTINGS.OPTIONS.Value = (BinaryInputSettingsEnum)0;
					BINARY_INPUT_3_SETTINGS.BINARYOPTIONS.Value = bit;
					break;
				case 4:
					BINARY_INPUT_4_SETTINGS.OPTIONS.Value = (BinaryInputSettingsEnum)0;
					BINARY_INPUT_4_SETTINGS.BINARYOPTIONS.Value = bit;
					break;
				case 5:
					BINARY_INPUT_5_SETTINGS.OPTIONS.Value = (BinaryInputSettingsEnum)0;
					BINARY_INPUT_5_SETTINGS.BINARYOPTIONS.Value = bit;
					break;
				case 6:
					BINARY_INPUT_6_SETTINGS.OPTIONS.Value = (BinaryInputSettingsEnum)0;
					BINARY_INPUT_6_SETTINGS.BINARYOPTIONS.Value = bit;
					break;
				// Binary inputs 7 and 8 are carried by the temperature input records: id 7 maps to
				// TEMP_INPUT_1_SETTINGS and id 8 to TEMP_INPUT_2_SETTINGS, with PORT_USAGE set to
				// true to switch the port to binary use. The binary bitfield is cast straight to
				// the temperature enum, so both enums must keep the same bit layout.
				case 7:
					TEMP_INPUT_1_SETTINGS.PORT_USAGE.Value = true;
					TEMP_INPUT_1_SETTINGS.BINARYOPTIONS.Value = (TemperatureInputSettingsBinaryEnum)bit;
					break;
				case 8:
					TEMP_INPUT_2_SETTINGS.PORT_USAGE.Value = true;
					TEMP_INPUT_2_SETTINGS.BINARYOPTIONS.Value = (TemperatureInputSettingsBinaryEnum)bit;
					break;
			}
		}

		/// <summary>
		/// This method takes a logic block and sets the output circuit parameters accordingly
		/// </summary>
		private void ConfigureRelayOutput(CabinetBlocksDescription.Output output, OutputSourceSettingsEnum outputSource)
		{			
			// Both locals stay null for an unknown relay id, so the writes below fail with a null
			// reference if DbC.Fail returns.
			RelayOutputSettingsRecord rosr = null;
			EnumerationDataObjectBase osdo = null;
			switch(output.Id)
			{
				case 1:
					rosr = RELAY_OUTPUT_1_SETTINGS;
					osdo = OUTPUT_SOURCE.RELAY_OUTPUT_1;
					break;
				case 2:
					rosr = RELAY_OUTPUT_2_SETTINGS;
					osdo = OUTPUT_SOURCE.RELAY_OUTPUT_2;
					break;
				default:
					DbC.Fail(this, "Unknown id for relay output: " + output.Id);
					break;
			}
			// Relay options are cleared to zero, so any option flags set before are dropped
			// whenever a controller takes over the relay.
			rosr.OPTIONS.Value = (RelayOutputSettingsEnum)0;
			((I32DataObject)osdo).Value = (int)outputSource;
		}

		/// <summary>
		/// Maps a controller resource id from 1 to 4 to its output source. Any other id fails the
		/// contract and yields NotConnected.
		/// </summary>
		private OutputSourceSettingsEnum GetOnOffControllerOutputSource(int id)
		{
			switch (id)
			{
				case 1:
					return OutputSourceSettingsEnum.ON_OFF_CONT_1;
				case 2:
					return OutputSourceSettingsEnum.ON_OFF_CONT_2;
				case 3:
					return OutputSourceSettingsEnum.ON_OFF_CONT_3;
				case 4:
					return OutputSourceSettingsEnum.ON_OFF_CONT_4;
				default:
					// The message says relay output, but the id is the on/off controller resource
					// id.
					DbC.Fail(this, "Unknown id for relay output: " + id);
					return OutputSourceSettingsEnum.NotConnected;
			}
		}

		/// <summary>
		/// This method takes a logic block and sets the circuit parameters of the input that is supposed to measure
		/// its temperature properly
		/// </summary>
		private void ConfigureTemperatureInput(CabinetBlocksDescription.Input input)
		{
			// Id -1 is the internal sensor, -2 the difference of inputs 1 and 2, and 0 means no
			// measured input. Ids 1 and 2 are the external ports. Any other id is silently
			// ignored.
			switch (input.Id)
			{
				case -1:
					TEMP_INPUT_INT_SETTINGS.HYSTERESIS.Value = TEMP_INPUT_INT_SETTINGS.HYSTERESIS.Default;
					return;
				// The difference input needs both external ports in temperature mode, so both have
				// PORT_USAGE cleared.
				case -2:
					TEMP_INPUT_1_SETTINGS.PORT_USAGE.Value = false;
					TEMP_INPUT_2_SETTINGS.PORT_USAGE.Value = false;
					return;
				case 0:
					return;
				case 1:
				case 2:
				{
					TempInputSettingsRecord tisr;
					if (input.Id == 1)
						tisr = TEMP_INPUT_1_SETTINGS;
					else
						tisr = TEMP_INPUT_2_SETTINGS;

					tisr.PORT_USAGE.Value = false;
					return;
				}
			}
		}

		/// <summary>
		/// This method takes a logic block and sets the circuit parameters of the input that is supposed to diagnose
		/// its temperature properly
		/// </summary>
		private void ConfigureTemperatureInputDiag(CabinetBlocksDescription.Input input)
		{
			// Id -1 is handled as internal, -2 as the difference of inputs 1 and 2, and 0 as no
			// measured input. Every other id, including invalid ones, falls through to temperature
			// input 2.
			if (input.Id == -1)
			{
				TEMP_INPUT_INT_SETTINGS.HYSTERESIS.Value = TEMP_INPUT_INT_SETTINGS.HYSTERESIS.Default;
				return;					
			}
			if (input.Id == -2)
			{
				TEMP_INPUT_1_SETTINGS.PORT_USAGE.Value = false;
				TEMP_INPUT_1_SETTINGS.HYSTERESIS.Value = TEMP_INPUT_1_SETTINGS.HYSTERESIS.Default;
				TEMP_INPUT_2_SETTINGS.PORT_USAGE.Value = false;
				TEMP_INPUT_2_SETTINGS.HYSTERESIS.Value = TEMP_INPUT_2_SETTINGS.HYSTERESIS.Default;
				return;
			}
			if (input.Id == 0)
				return;
			
			TempInputSettingsRecord tisr;
			if (input.Id == 1)
				tisr = TEMP_INPUT_1_SETTINGS;
			else
				tisr = TEMP_INPUT_2_SETTINGS;

			tisr.PORT_USAGE.Value = false;
			tisr.HYSTERESIS.Value = tisr.HYSTERESIS.Default;
		}


		/// <summary>
		/// This method takes a logic block and sets the circuit parameters of the input that is supposed to diagnose
		/// its frequency properly
		/// </summary>
		private void ConfigureFrequencyInputDiag(CabinetBlocksDescription.Input input)
		{
			// Only binary inputs 1 and 2 can act as frequency inputs. PORT_USAGE true selects
			// frequency mode, the opposite of what ConfigureBinaryInput writes for the same ports.
			BinaryInput1SettingsRecord bisr = null;
			switch (input.Id)
			{
				case 1:
					bisr = BINARY_INPUT_1_SETTINGS;
					break;
				case 2:
					bisr = BINARY_INPUT_2_SETTINGS;
					break;
				default:
					DbC.Fail(this, "Unknown frequency input id: " + input.Id);
					break;
			}
			
			// Throws a null reference for an id other than 1 or 2 if DbC.Fail returns.
			bisr.PORT_USAGE.Value = true;
			bisr.OPTIONS.Value = bisr.OPTIONS.Default;
		}

		/// <summary>
		/// This method takes a logic block and sets the circuit parameters of the input that is supposed to diagnose
		/// its humidity properly
		/// </summary>
		private void ConfigureHumidityInputDiag()
		{
			HUMIDITY_INPUT_INT_SETTINGS.HYSTERESIS.Value = HUMIDITY_INPUT_INT_SETTINGS.HYSTERESIS.Default;			
		}

		/// <summary>
		/// This method takes a logic block and sets the on/off controller parameters accordingly
		/// </summary>
		private void ConfigureOnOffController(CabinetBlock block, bool invert)
		{
			// The record stays null for a resource id outside 1 to 4, and the option write below
			// then fails.
			ON_OFF_SETTINGS_Record record = null;
			switch (block.Resource.Id)
			{
				case 1:
					record = ON_OFF_SETTINGS_1;
					break;
				case 2:
					record = ON_OFF_SETTINGS_2;
					break;
				case 3:
					record = ON_OFF_SETTINGS_3;
					break;
				case 4:
					record = ON_OFF_SETTINGS_4;
					break;
				default:
					DbC.Fail(this, "Unknown id for on/off controller: " + block.Resource.Id);
					break;
			}

			// The options are assigned, not combined, so any other option bits on the controller
			// are cleared.
			if (invert)
				record.OPTIONS.Value = OnOffSettingsOptionsBitEnum.Invert;
			else
				record.OPTIONS.Value = (OnOffSettingsOptionsBitEnum)0;

			// Each input class accepts only its own id set. Frequency uses 1 and 2. Temperature
			// uses -1 for internal, -2 for the difference and 1 or 2 for the ports. Humidity uses
			// only -1. Anything else fails the contract and leaves INPUT unchanged.
			switch (block.Input.Class)
			{
				case CabinetBlocksDescription.EInputClass.FrequencyToSpeedTBIO:
				case CabinetBlocksDescription.EInputClass.FrequencyToFrequency:
					switch (block.Input.Id)
					{
						case 1:
							record.INPUT.Value = OnOffSettingsInputEnum.FREQ_INPUT_1;
							break;
						case 2:
							record.INPUT.Value = OnOffSettingsInputEnum.FREQ_INPUT_2;
							break;
						default:
							DbC.Fail(this, "Unhandled frequency input id for on/off controller: " 
								+ block.Input.Id);
							break;
					}
					break;
				case CabinetBlocksDescription.EInputClass.ActualTemperatureToActualTemperature:
				case CabinetBlocksDescription.EInputClass.ActualTemperatureToportTemperature:
					switch (block.Input.Id)
					{
						case -1:
							record.INPUT.Value = OnOffSettingsInputEnum.TEMP_INPUT_INT;
							break;
						case -2:
							record.INPUT.Value = OnOffSettingsInputEnum.TEMP_INPUT_DIFF;
							break;
						case 1:
							record.INPUT.Value = OnOffSettingsInputEnum.TEMP_INPUT_1;
							break;
						case 2:
							record.INPUT.Value = OnOffSettingsInputEnum.TEMP_INPUT_2;
							break;
						default:
							DbC.Fail(this, "Unhandled temperature input id for on/off controller: " 
								+ block.Input.Id);
							break;
					}
					break;
				case CabinetBlocksDescription.EInputClass.ActualHumidityToActualHumidity:
					switch (block.Input.Id)
					{
						case -1:
							record.INPUT.Value = OnOffSettingsInputEnum.HUMIDITY_INPUT;
							break;
						default:
							DbC.Fail(this, "Unhandled humidity input id for on/off controller: " 
								+ block.Input.Id);
							break;
					}
					break;
				default:
					DbC.Fail(this, "Unhandled input class for on/off controller: " + block.Input.Class);
					break;
			}
		}
		#endregion
		#region DefaultConstructor
		public TBIOParametersOnlineSessionContainer()
		{		  
		}
		#endregion
		#endregion
	}
	#region InnerClasses

    /// <summary>
    /// This class extens the TempInputSettingsRecord and defines a local representation of the OVPI parameters
    /// which shall be mapped to the EFI TEMP_INPUT_1_SETTINGS 
    /// </summary>
	[ProcessClassAttributes]
	[ApplyTo("UNIT", typeof(SessionManagementBaseTargetAttribute), "^.TEMP_INPUT_1_SETTINGS.UNIT")]
	[ApplyTo("TAG", typeof(SessionManagementBaseTargetAttribute), "^.TEMP_INPUT_1_SETTINGS.TAG")]
	[ApplyTo("PORT_USAGE", typeof(SessionManagementBaseTargetAttribute), "^.TEMP_INPUT_1_SETTINGS.PORT_USAGE")]
	public class TempInput1SettingsRecordDM : TempInputSettingsRecord
	{
        /// <summary>
        /// The default constructor automatically will be called in sequence in the units init method
        /// </summary>
        public TempInput1SettingsRecordDM(){}
	}

    /// <summary>
    /// This class extens the TempInputSettingsRecord and defines a local representation of the OVPI parameters
    /// which shall be mapped to the EFI TEMP_INPUT_2_SETTINGS 
    /// </summary>
	[ProcessClassAttributes]
	[ApplyTo("UNIT", typeof(SessionManagementBaseTargetAttribute), "^.TEMP_INPUT_2_SETTINGS.UNIT")]
	[ApplyTo("TAG", typeof(SessionManagementBaseTargetAttribute), "^.TEMP_INPUT_2_SETTINGS.TAG")]
	[ApplyTo("PORT_USAGE", typeof(SessionManagementBaseTargetAttribute), "^.TEMP_INPUT_2_SETTINGS.PORT_USAGE")]
	public class TempInput2SettingsRecordDM : TempInputSettingsRecord
	{
        /// <summary>
        /// The default constructor automatically will be called in sequence in the units init method
        /// </summary>
        public TempInput2SettingsRecordDM(){}
	}
	#endregion
	#endregion
	#region ContainerFooter
}
	#endregion
