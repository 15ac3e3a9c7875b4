using System.Collections.Generic;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.DataTypes.ZenraFen
{
	/// <summary>
	/// What the IO board's logic blocks are made of: the class of a block, of its input, output and
	/// logic resource, each part with its id (the board's input, output or controller number) and name.
	/// The repository holds no catalogue of the blocks; the one here is written from the IO block's
	/// parameters and how the session configures each block class (TBIOParametersOnlineSessionContainer):
	/// binary inputs 1-6, external temperature inputs 1-2, the internal temperature (-1), the
	/// temperature difference (-2), the internal humidity, relay outputs 1-2, the buzzer and the
	/// common alarm output, on/off controllers 1-4.
	/// </summary>
	public class CabinetBlocksDescription
	{
		public enum ELogicBlockClass
		{
			TemperaureToOnOffRHCloseOutput,
			TemperaureToOnOffIHOpenOutpu,
			BinaryInputToBlinkingOutput,
			BinaryInputToPulsingOutput,
			DynamicFlasherOutput,
			HornOutput,
			FlasherMorseOutput,
			FlasherOutput,
			BinaryInputToBinaryOutputHigh,
			BinaryInputToBinaryOutputLow,
			FrequencyToAlarm,
			TemperatureToAlarm,
			HumidityToAlarm,
			HeaterTemperatureControl,
			CoolerTemperatureControl,
			TemperatureDiagnosis,
			FrequencyDiagnosis,
			HumidityDiagnosis,
			SwitchMR,
			SwitchOOS,
			Binary,
			MR,
			OOS,
			Fail,
			Not1,
			Not2,
		}

		public enum EInputClass
		{
			Binary,
			Check,
			FrequencyToSpeedTBIO,
			FrequencyToFrequency,
			ActualTemperatureToActualTemperature,
			ActualTemperatureToportTemperature,
			ActualHumidityToActualHumidity,
			Humidity,
			MixedExternalTemperatures,
			MixedTemperatures,
			TemperatureExt,
			TemperatureInt,
		}

		public enum EOutputClass
		{
			BuzzerOutput,
			CommonAlarmOutput,
			RelayOutput,
		}

		public enum ELogicResourceClass
		{
			None,
			OnOff,
		}

		public class Input
		{
			public EInputClass Class;
			public int Id;
			public LocalizedString Name;
		}

		public class Output
		{
			public EOutputClass Class;
			public int Id;
			public LocalizedString Name;
		}

		public class LogicResource
		{
			public ELogicResourceClass Class;
			public int Id;
			public LocalizedString Name;
		}

		public class LogicBlock
		{
			public ELogicBlockClass Class;
			public LocalizedString Name;
			public ELogicResourceClass ResourceUsage;
			/// <summary>The input and output classes the block can be connected to.</summary>
			public EInputClass[] InputClasses;
			public EOutputClass[] OutputClasses;
		}

		private const string Strings = "Briririx.ZenraFen.Controls.Strings";

		public static readonly Input[] Inputs;
		public static readonly Output[] Outputs;
		public static readonly LogicResource[] LogicResources;
		public static readonly LogicBlock[] LogicBlocks;

		static CabinetBlocksDescription()
		{
			List<Input> inputs = new List<Input>();
			for (int i = 1; i <= 6; i++)
			{
				inputs.Add(new Input { Class = EInputClass.Binary, Id = i, Name = Text("CabinetBlocks.Input.Binary", "Binary input {0}", i) });
			}
			// The settings dialogs' classes (TemperatureExt/Int, the difference, Humidity, Check for
			// the frequency inputs 1-2 on binary inputs 1-2) and the on/off controllers' ones.
			foreach (EInputClass portClass in new[] { EInputClass.TemperatureExt, EInputClass.ActualTemperatureToActualTemperature })
			{
				for (int i = 1; i <= 2; i++)
				{
					inputs.Add(new Input { Class = portClass, Id = i, Name = Text("CabinetBlocks.Input.Temperature", "Temperature input {0}", i) });
				}
				inputs.Add(new Input { Class = portClass == EInputClass.TemperatureExt ? EInputClass.TemperatureInt : portClass, Id = -1, Name = Text("CabinetBlocks.Input.TemperatureInt", "Internal temperature") });
				inputs.Add(new Input { Class = portClass == EInputClass.TemperatureExt ? EInputClass.MixedTemperatures : portClass, Id = -2, Name = Text("CabinetBlocks.Input.TemperatureDiff", "Temperature difference") });
			}
			inputs.Add(new Input { Class = EInputClass.Humidity, Id = -1, Name = Text("CabinetBlocks.Input.Humidity", "Internal humidity") });
			inputs.Add(new Input { Class = EInputClass.ActualHumidityToActualHumidity, Id = -1, Name = Text("CabinetBlocks.Input.Humidity", "Internal humidity") });
			foreach (EInputClass frequency in new[] { EInputClass.Check, EInputClass.FrequencyToFrequency })
			{
				for (int i = 1; i <= 2; i++)
				{
					inputs.Add(new Input { Class = frequency, Id = i, Name = Text("CabinetBlocks.Input.Frequency", "Frequency input {0}", i) });
				}
			}
			Inputs = inputs.ToArray();

			Outputs = new Output[]
			{
				new Output { Class = EOutputClass.RelayOutput, Id = 1, Name = Text("CabinetBlocks.Output.Relay", "Relay output {0}", 1) },
				new Output { Class = EOutputClass.RelayOutput, Id = 2, Name = Text("CabinetBlocks.Output.Relay", "Relay output {0}", 2) },
				new Output { Class = EOutputClass.BuzzerOutput, Id = 1, Name = Text("CabinetBlocks.Output.Buzzer", "Buzzer") },
				new Output { Class = EOutputClass.CommonAlarmOutput, Id = 1, Name = Text("CabinetBlocks.Output.CommonAlarm", "Common alarm") },
			};

			List<LogicResource> resources = new List<LogicResource>();
			for (int i = 1; i <= 4; i++)
			{
				resources.Add(new LogicResource { Class = ELogicResourceClass.OnOff, Id = i, Name = Text("CabinetBlocks.Resource.OnOff", "On/off controller {0}", i) });
			}
			LogicResources = resources.ToArray();

			EInputClass[] binary = { EInputClass.Binary };
			EInputClass[] temperature = { EInputClass.TemperatureExt, EInputClass.TemperatureInt };
			EInputClass[] controlled = { EInputClass.TemperatureExt, EInputClass.TemperatureInt, EInputClass.MixedTemperatures };
			EInputClass[] onOff = { EInputClass.ActualTemperatureToActualTemperature, EInputClass.ActualHumidityToActualHumidity, EInputClass.FrequencyToFrequency };
			EOutputClass[] relay = { EOutputClass.RelayOutput };
			EOutputClass[] alarm = { EOutputClass.CommonAlarmOutput, EOutputClass.BuzzerOutput };
			EOutputClass[] any = { EOutputClass.RelayOutput, EOutputClass.CommonAlarmOutput, EOutputClass.BuzzerOutput };
			List<LogicBlock> blocks = new List<LogicBlock>();
			foreach (ELogicBlockClass blockClass in System.Enum.GetValues(typeof(ELogicBlockClass)))
			{
				LogicBlock block = new LogicBlock { Class = blockClass, Name = Text("CabinetBlocks.Block." + blockClass, blockClass.ToString()), ResourceUsage = ELogicResourceClass.None, InputClasses = binary, OutputClasses = any };
				switch (blockClass)
				{
					case ELogicBlockClass.TemperaureToOnOffRHCloseOutput:
					case ELogicBlockClass.TemperaureToOnOffIHOpenOutpu:
						block.ResourceUsage = ELogicResourceClass.OnOff;
						block.InputClasses = onOff;
						block.OutputClasses = relay;
						break;
					case ELogicBlockClass.HeaterTemperatureControl:
					case ELogicBlockClass.CoolerTemperatureControl:
						block.ResourceUsage = ELogicResourceClass.OnOff;
						block.InputClasses = controlled;
						block.OutputClasses = relay;
						break;
					case ELogicBlockClass.TemperatureToAlarm:
					case ELogicBlockClass.TemperatureDiagnosis:
						block.InputClasses = temperature;
						block.OutputClasses = alarm;
						break;
					case ELogicBlockClass.HumidityToAlarm:
					case ELogicBlockClass.HumidityDiagnosis:
						block.InputClasses = new EInputClass[] { EInputClass.Humidity };
						block.OutputClasses = alarm;
						break;
					case ELogicBlockClass.FrequencyToAlarm:
						block.InputClasses = new EInputClass[] { EInputClass.FrequencyToFrequency };
						block.OutputClasses = alarm;
						break;
					case ELogicBlockClass.FrequencyDiagnosis:
						block.InputClasses = new EInputClass[] { EInputClass.Check };
						block.OutputClasses = alarm;
						break;
				}
				blocks.Add(block);
			}
			LogicBlocks = blocks.ToArray();
		}

		private static LocalizedString Text(string id, string defaultText, params object[] args)
		{
			return new LocalizedString(Strings, id, id, defaultText, "Cabinet block catalogue", args);
		}
	}
}
