/*
 * Builds static tables of Input, Output and LogicResource objects before the type is first used,
 * along with the LogicBlock list that points into them. Each block refers to the very instances
 * the tables hold, so one physical input or output is one object wherever a block lists it. The
 * fields depend on one another: AlarmOutputs reuses RelayOutputs, and the blocks reuse every
 * table. The declarations below therefore rely on C# initializing static fields in textual order
 * within this file. Ids repeat across classes, so an input or output is told apart only by its
 * class and id together.
 */
using System.Collections.Generic;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.DataTypes.ZenraFen
{
	/// <summary>
	/// The catalogue of the IO board's logic blocks (the "cabinets description table" the block
	/// selection offers): the board's inputs (binary inputs 1-8, of which 7 and 8 also count
	/// frequencies; external temperatures 1 and 2 and their difference, id -2; the internal
	/// temperature and humidity sensors, id -1), its outputs (relays 1 and 2, buzzer, common alarm),
	/// its four on/off controllers, and the blocks the IO board controls show, each with the inputs
	/// it reads and the outputs it drives. Written from the controls and the TBIO parameters; the
	/// choice of inputs and outputs per block is ours.
	/// </summary>
	public partial class CabinetBlocksDescription
	{
		/// <summary>
		/// Every LocalizedString below names this table, so changing it moves the labels of all
		/// inputs, outputs, resources and blocks at once.
		/// </summary>
		private const string Strings = "Briririx.ZenraFen.Controls.Strings";
		/// <summary>
		/// Builds an Input with an object initializer. In and Out only spare each table entry from
		/// repeating the three field names.
		/// </summary>
		private static Input In(EInputClass inputClass, int id, LocalizedString name)
		{
			return new Input { Class = inputClass, Id = id, Name = name };
		}
		private static Output Out(EOutputClass outputClass, int id, LocalizedString name)
		{
			return new Output { Class = outputClass, Id = id, Name = name };
		}
		/// <summary>
		/// Ids 1 to 8 follow the input numbers. Eight blocks (SwitchMR, SwitchOOS, Binary, MR, OOS,
		/// Fail, Not1 and Not2) take this array itself as their Inputs, not a copy, so a change to
		/// it shows in all eight.
		/// </summary>
		public static readonly Input[] BinaryInputs =
		{
			In(EInputClass.Binary, 1, new LocalizedString(Strings, "CabinetBlocks.Input.Binary1", "d51d9049-180a-4a5b-9b7d-87e48b5f65d7", "Binary input 1", "Cabinet block input")),
			In(EInputClass.Binary, 2, new LocalizedString(Strings, "CabinetBlocks.Input.Binary2", "b3fb7caa-4f8a-423c-9146-2f1d070bde5e", "Binary input 2", "Cabinet block input")),
			In(EInputClass.Binary, 3, new LocalizedString(Strings, "CabinetBlocks.Input.Binary3", "77b1bf2c-3b87-4758-a9c1-bc6d8cc55852", "Binary input 3", "Cabinet block input")),
			In(EInputClass.Binary, 4, new LocalizedString(Strings, "CabinetBlocks.Input.Binary4", "a69f9728-3426-44ee-8d19-bbf125d5b26f", "Binary input 4", "Cabinet block input")),
			In(EInputClass.Binary, 5, new LocalizedString(Strings, "CabinetBlocks.Input.Binary5", "a023a782-355a-4631-897a-90ebc4bad1d6", "Binary input 5", "Cabinet block input")),
			In(EInputClass.Binary, 6, new LocalizedString(Strings, "CabinetBlocks.Input.Binary6", "94d5cc12-9344-4394-bec1-d36e377a6244", "Binary input 6", "Cabinet block input")),
			In(EInputClass.Binary, 7, new LocalizedString(Strings, "CabinetBlocks.Input.Binary7", "665627d3-a615-4807-918b-a2e78a986a9a", "Binary input 7", "Cabinet block input")),
			In(EInputClass.Binary, 8, new LocalizedString(Strings, "CabinetBlocks.Input.Binary8", "8e63cfc5-6477-43a4-a840-1b8a074c7bc0", "Binary input 8", "Cabinet block input"))
		};
		/// <summary>
		/// These reuse ids 7 and 8 but are separate objects with class Check, so by class and id
		/// they differ from binary inputs 7 and 8. Only the Frequency diagnosis block reads them.
		/// </summary>
		public static readonly Input[] FrequencyInputs =
		{
			In(EInputClass.Check, 7, new LocalizedString(Strings, "CabinetBlocks.Input.Frequency1", "d28ef1bb-7f4d-4f2c-b35b-9ffd5e7c6009", "Frequency input 1", "Cabinet block input")),
			In(EInputClass.Check, 8, new LocalizedString(Strings, "CabinetBlocks.Input.Frequency2", "9a9232ee-bd6f-4290-83c6-d4028ab18599", "Frequency input 2", "Cabinet block input"))
		};
		/// <summary>
		/// The Temperature diagnosis block takes this array as it is. Heater and Cooler instead
		/// copy its three entries into new arrays and add TemperatureDifference, so an entry added
		/// here reaches only the diagnosis block.
		/// </summary>
		public static readonly Input[] TemperatureInputs =
		{
			In(EInputClass.TemperatureExt, 1, new LocalizedString(Strings, "CabinetBlocks.Input.Temperature1", "b85b2f6b-2391-4189-aa48-cf730ce9da87", "Temperature input 1", "Cabinet block input")),
			In(EInputClass.TemperatureExt, 2, new LocalizedString(Strings, "CabinetBlocks.Input.Temperature2", "f2bb782a-f1e9-46ac-82f4-bd0548ac8f46", "Temperature input 2", "Cabinet block input")),
			In(EInputClass.TemperatureInt, -1, new LocalizedString(Strings, "CabinetBlocks.Input.TemperatureInt", "d45e51d5-d2ff-4541-957c-c55c523724ba", "Internal temperature", "Cabinet block input"))
		};
		/// <summary>
		/// Has class TemperatureExt like sensors 1 and 2; its id of -2 keeps it apart from them
		/// within that class. Heater and Cooler list it, but Temperature diagnosis does not.
		/// </summary>
		public static readonly Input TemperatureDifference = In(EInputClass.TemperatureExt, -2, new LocalizedString(Strings, "CabinetBlocks.Input.TemperatureDiff", "4dc2df16-59f3-4758-bf7b-87e075f7edc0", "Temperature difference (1 - 2)", "Cabinet block input"));
		/// <summary>
		/// Shares id -1 with the internal temperature and is told apart from it only by its class,
		/// Humidity. Only the Humidity diagnosis block reads it.
		/// </summary>
		public static readonly Input HumidityInput = In(EInputClass.Humidity, -1, new LocalizedString(Strings, "CabinetBlocks.Input.Humidity", "4a327582-07c7-47ff-923f-376cdf26be12", "Internal humidity", "Cabinet block input"));
		/// <summary>
		/// Relays 1 and 2 are the only outputs of Heater, Cooler, Not1 and Not2, and those four
		/// blocks hold this array itself.
		/// </summary>
		public static readonly Output[] RelayOutputs =
		{
			Out(EOutputClass.RelayOutput, 1, new LocalizedString(Strings, "CabinetBlocks.Output.Relay1", "73508d0a-7c0e-453b-abd7-58ab6f09e092", "Relay output 1", "Cabinet block output")),
			Out(EOutputClass.RelayOutput, 2, new LocalizedString(Strings, "CabinetBlocks.Output.Relay2", "b7183ba7-cf40-4cbf-b57a-25c30a52854b", "Relay output 2", "Cabinet block output"))
		};
		/// <summary>
		/// Reuses the two relay objects instead of making new ones, so a relay is the same Output
		/// object in every block's list. This field must stay below RelayOutputs: if it were
		/// initialized first, it would index a null array and make the type's initialization fail.
		/// Buzzer and common alarm both carry id 1 and are set apart only by class. The three
		/// diagnosis blocks and the six switch, binary, MR, OOS and failure blocks take this array
		/// as their Outputs.
		/// </summary>
		public static readonly Output[] AlarmOutputs =
		{
			RelayOutputs[0],
			RelayOutputs[1],
			Out(EOutputClass.BuzzerOutput, 1, new LocalizedString(Strings, "CabinetBlocks.Output.Buzzer", "5b1739ec-3f2a-4a12-9b98-e28ed5c589ba", "Buzzer output", "Cabinet block output")),
			Out(EOutputClass.CommonAlarmOutput, 1, new LocalizedString(Strings, "CabinetBlocks.Output.CommonAlarm", "32231a5d-6547-4bc2-95a6-ad5e99cbfd0a", "Common alarm output", "Cabinet block output"))
		};
		/// <summary>
		/// Holds the four on/off controllers, ids 1 to 4. They make up the OnOff class, which only
		/// Heater and Cooler name as their ResourceUsage; every other block has None. Each table
		/// here is readonly only as a field, so its elements and their fields can still be changed,
		/// and a change shows in every block that holds the same object. LogicBlocks below is an
		/// array seen through IList, so calling Add or Remove on it throws NotSupportedException.
		/// </summary>
		public static readonly LogicResource[] LogicResources =
		{
			new LogicResource { Class = ELogicResourceClass.OnOff, Id = 1, Name = new LocalizedString(Strings, "CabinetBlocks.Resource.OnOff1", "bf8f9d4b-78c3-42a4-904c-7ed45db3d74b", "On/off controller 1", "Cabinet block logic resource") },
			new LogicResource { Class = ELogicResourceClass.OnOff, Id = 2, Name = new LocalizedString(Strings, "CabinetBlocks.Resource.OnOff2", "454ca9f0-883e-43ac-87bf-498823e94c09", "On/off controller 2", "Cabinet block logic resource") },
			new LogicResource { Class = ELogicResourceClass.OnOff, Id = 3, Name = new LocalizedString(Strings, "CabinetBlocks.Resource.OnOff3", "464583e9-d070-4177-9033-20de6ca6dd8a", "On/off controller 3", "Cabinet block logic resource") },
			new LogicResource { Class = ELogicResourceClass.OnOff, Id = 4, Name = new LocalizedString(Strings, "CabinetBlocks.Resource.OnOff4", "7f4e1115-2b42-4ac2-9701-81a63bfdca9a", "On/off controller 4", "Cabinet block logic resource") }
		};
		/// <summary>The logic blocks, in the order the block selection lists them.</summary>
		public static readonly IList<LogicBlock> LogicBlocks = new LogicBlock[]
		{
			new LogicBlock { Class = ELogicBlockClass.HeaterTemperatureControl, Name = new LocalizedString(Strings, "CabinetBlocks.Block.Heater", "5748bc66-a2ec-4ec2-bc49-611646cbded5", "Heater", "Cabinet logic block"), ResourceUsage = ELogicResourceClass.OnOff, Inputs = new Input[] { TemperatureInputs[0], TemperatureInputs[1], TemperatureInputs[2], TemperatureDifference }, Outputs = RelayOutputs },
			new LogicBlock { Class = ELogicBlockClass.CoolerTemperatureControl, Name = new LocalizedString(Strings, "CabinetBlocks.Block.Cooler", "1cf1aae1-dbe7-45a2-adc3-18697b18d8fc", "Cooler", "Cabinet logic block"), ResourceUsage = ELogicResourceClass.OnOff, Inputs = new Input[] { TemperatureInputs[0], TemperatureInputs[1], TemperatureInputs[2], TemperatureDifference }, Outputs = RelayOutputs },
			new LogicBlock { Class = ELogicBlockClass.TemperatureDiagnosis, Name = new LocalizedString(Strings, "CabinetBlocks.Block.TemperatureDiagnosis", "ee0aeeaa-2253-45c8-80e3-c96a63f8bd56", "Temperature diagnosis", "Cabinet logic block"), ResourceUsage = ELogicResourceClass.None, Inputs = TemperatureInputs, Outputs = AlarmOutputs },
			new LogicBlock { Class = ELogicBlockClass.FrequencyDiagnosis, Name = new LocalizedString(Strings, "CabinetBlocks.Block.FrequencyDiagnosis", "34621ed2-891f-49d0-9cc4-e7d254f4c658", "Frequency diagnosis", "Cabinet logic block"), ResourceUsage = ELogicResourceClass.None, Inputs = FrequencyInputs, Outputs = AlarmOutputs },
			new LogicBlock { Class = ELogicBlockClass.HumidityDiagnosis, Name = new LocalizedString(Strings, "CabinetBlocks.Block.HumidityDiagnosis", "bcb4f000-6e15-4df8-b440-efbd762c6d39", "Humidity diagnosis", "Cabinet logic block"), ResourceUsage = ELogicResourceClass.None, Inputs = new Input[] { HumidityInput }, Outputs = AlarmOutputs },
			new LogicBlock { Class = ELogicBlockClass.SwitchMR, Name = new LocalizedString(Strings, "CabinetBlocks.Block.SwitchMR", "2445f239-ec2e-467d-9a9b-468be8125d7b", "Switch: maintenance required", "Cabinet logic block"), ResourceUsage = ELogicResourceClass.None, Inputs = BinaryInputs, Outputs = AlarmOutputs },
			new LogicBlock { Class = ELogicBlockClass.SwitchOOS, Name = new LocalizedString(Strings, "CabinetBlocks.Block.SwitchOOS", "c0364460-0bf3-4b93-ac8d-0e744137faf5", "Switch: out of service", "Cabinet logic block"), ResourceUsage = ELogicResourceClass.None, Inputs = BinaryInputs, Outputs = AlarmOutputs },
			new LogicBlock { Class = ELogicBlockClass.Binary, Name = new LocalizedString(Strings, "CabinetBlocks.Block.Binary", "98c0cf45-e2a9-483d-9a6b-a89b767a7a9d", "Binary input to output", "Cabinet logic block"), ResourceUsage = ELogicResourceClass.None, Inputs = BinaryInputs, Outputs = AlarmOutputs },
			new LogicBlock { Class = ELogicBlockClass.MR, Name = new LocalizedString(Strings, "CabinetBlocks.Block.MR", "bf2c8731-75a8-4d90-81c5-c2e51eea9000", "Maintenance required", "Cabinet logic block"), ResourceUsage = ELogicResourceClass.None, Inputs = BinaryInputs, Outputs = AlarmOutputs },
			new LogicBlock { Class = ELogicBlockClass.OOS, Name = new LocalizedString(Strings, "CabinetBlocks.Block.OOS", "4b299dd4-5a67-4ba4-b5d2-c7caf901e9cd", "Out of service", "Cabinet logic block"), ResourceUsage = ELogicResourceClass.None, Inputs = BinaryInputs, Outputs = AlarmOutputs },
			new LogicBlock { Class = ELogicBlockClass.Fail, Name = new LocalizedString(Strings, "CabinetBlocks.Block.Fail", "486d95bd-a113-4616-9745-bc45a0bc22c6", "Failure", "Cabinet logic block"), ResourceUsage = ELogicResourceClass.None, Inputs = BinaryInputs, Outputs = AlarmOutputs },
			new LogicBlock { Class = ELogicBlockClass.Not1, Name = new LocalizedString(Strings, "CabinetBlocks.Block.Not1", "a47499f5-8def-46f5-a0da-683aef3108ef", "Inverter 1", "Cabinet logic block"), ResourceUsage = ELogicResourceClass.None, Inputs = BinaryInputs, Outputs = RelayOutputs },
			new LogicBlock { Class = ELogicBlockClass.Not2, Name = new LocalizedString(Strings, "CabinetBlocks.Block.Not2", "4bbbf0e1-db44-430f-a6f1-796d19a73fd4", "Inverter 2", "Cabinet logic block"), ResourceUsage = ELogicResourceClass.None, Inputs = BinaryInputs, Outputs = RelayOutputs }
		};
	}
}
