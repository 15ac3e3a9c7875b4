using BrinoLin.Infrastructure.Localization;

namespace Briririx.DataTypes.ZenraFen
{
	/// <summary>
	/// What the IO board's logic blocks are made of: the class of a block, of its input, output and
	/// logic resource, each part with its id (the board's input, output or controller number) and name
	/// (a resource text). The catalogue of the board's blocks, inputs, outputs and resources is in
	/// CabinetBlocksDescription.Catalogue.cs.
	/// </summary>
	public partial class CabinetBlocksDescription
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
			/// <summary>The inputs the block can read and the outputs it can drive.</summary>
			public Input[] Inputs;
			public Output[] Outputs;
		}
	}
}
