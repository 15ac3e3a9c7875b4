using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Briririx.DataTypes.ZenraFen
{
	/// <summary>
	/// The logic blocks in use on the IO board, kept as XML (the TBIO's CabinetBlocksPersistence):
	/// &lt;CabinetBlocks&gt;&lt;Block class=&gt; with &lt;Input class= id=/&gt;, &lt;Output .../&gt;
	/// and, where used, &lt;Resource .../&gt; children; the parts are those of the catalogue
	/// (CabinetBlocksDescription) with that class and id. An input, a relay output and a logic
	/// resource serve one block at a time.
	/// </summary>
	public class CabinetBlocksManager
	{
		private readonly List<CabinetBlock> _instantiatedBlocks = new List<CabinetBlock>();

		public CabinetBlocksManager()
		{
		}

		public CabinetBlocksManager(string serializedData)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(serializedData);
			foreach (XmlElement element in document.DocumentElement.SelectNodes("Block"))
			{
				CabinetBlock block = new CabinetBlock();
				CabinetBlocksDescription.ELogicBlockClass blockClass = Parse<CabinetBlocksDescription.ELogicBlockClass>(element.GetAttribute("class"));
				block.Block = Array.Find(CabinetBlocksDescription.LogicBlocks, b => b.Class == blockClass);
				XmlElement part = (XmlElement)element.SelectSingleNode("Input");
				if (part != null)
				{
					CabinetBlocksDescription.EInputClass partClass = Parse<CabinetBlocksDescription.EInputClass>(part.GetAttribute("class"));
					int id = XmlConvert.ToInt32(part.GetAttribute("id"));
					block.Input = Array.Find(CabinetBlocksDescription.Inputs, p => p.Class == partClass && p.Id == id);
				}
				part = (XmlElement)element.SelectSingleNode("Output");
				if (part != null)
				{
					CabinetBlocksDescription.EOutputClass partClass = Parse<CabinetBlocksDescription.EOutputClass>(part.GetAttribute("class"));
					int id = XmlConvert.ToInt32(part.GetAttribute("id"));
					block.Output = Array.Find(CabinetBlocksDescription.Outputs, p => p.Class == partClass && p.Id == id);
				}
				part = (XmlElement)element.SelectSingleNode("Resource");
				if (part != null)
				{
					CabinetBlocksDescription.ELogicResourceClass partClass = Parse<CabinetBlocksDescription.ELogicResourceClass>(part.GetAttribute("class"));
					int id = XmlConvert.ToInt32(part.GetAttribute("id"));
					block.Resource = Array.Find(CabinetBlocksDescription.LogicResources, p => p.Class == partClass && p.Id == id);
				}
				if (block.Block == null || block.Input == null || block.Output == null)
				{
					throw new FormatException("Not a block of the catalogue: " + element.OuterXml);
				}
				block.Manager = this;
				_instantiatedBlocks.Add(block);
			}
		}

		/// <summary>
		/// The blocks in use, in the order they were added.
		/// </summary>
		public IList<CabinetBlock> InstantiatedBlocks
		{
			get { return _instantiatedBlocks; }
		}

		/// <summary>
		/// Every logic block of the catalogue.
		/// </summary>
		public ArrayList GetAllLogicBlocks()
		{
			return new ArrayList(CabinetBlocksDescription.LogicBlocks);
		}

		/// <summary>
		/// The logic blocks for which a free input, output and (where they need one) logic resource
		/// are left.
		/// </summary>
		public ArrayList GetAvailableLogicBlocks()
		{
			ArrayList blocks = new ArrayList();
			foreach (CabinetBlocksDescription.LogicBlock block in CabinetBlocksDescription.LogicBlocks)
			{
				CabinetBlock candidate = new CabinetBlock { Block = block, Manager = this };
				if (candidate.GetAvailableInputsForLogicBlock().Count > 0
					&& candidate.GetAvailableOutputsForLogicBlock().Count > 0
					&& (block.ResourceUsage == CabinetBlocksDescription.ELogicResourceClass.None || FreeResource(block.ResourceUsage) != null))
				{
					blocks.Add(block);
				}
			}
			return blocks;
		}

		/// <summary>
		/// Puts the block to use on its first free input and output (and logic resource).
		/// </summary>
		public CabinetBlock CreateBlockInstance(CabinetBlocksDescription.LogicBlock logicBlock)
		{
			CabinetBlock block = new CabinetBlock { Block = logicBlock, Manager = this };
			block.Input = (CabinetBlocksDescription.Input)block.GetAvailableInputsForLogicBlock()[0];
			block.Output = (CabinetBlocksDescription.Output)block.GetAvailableOutputsForLogicBlock()[0];
			if (logicBlock.ResourceUsage != CabinetBlocksDescription.ELogicResourceClass.None)
			{
				block.Resource = FreeResource(logicBlock.ResourceUsage);
			}
			_instantiatedBlocks.Add(block);
			return block;
		}

		public void DestroyBlockInstance(CabinetBlock block)
		{
			_instantiatedBlocks.Remove(block);
		}

		public void UpdateBlockIO(CabinetBlock block, CabinetBlocksDescription.Input input, CabinetBlocksDescription.Output output)
		{
			block.Input = input;
			block.Output = output;
		}

		/// <summary>
		/// All blocks in use, as XML.
		/// </summary>
		public string Save()
		{
			return Save(_instantiatedBlocks);
		}

		/// <summary>
		/// The one block, as XML of the same form (the device's configure command takes it).
		/// </summary>
		public string Save(CabinetBlock block)
		{
			return Save(new CabinetBlock[] { block });
		}

		internal bool IsInUse(CabinetBlocksDescription.Input input)
		{
			// Parts of one name are one terminal (the frequency inputs are binary inputs 1-2).
			return _instantiatedBlocks.Exists(b => Terminal(b.Input) == Terminal(input));
		}

		private static string Terminal(CabinetBlocksDescription.Input input)
		{
			string id = input.Name.Id == "CabinetBlocks.Input.Frequency" ? "CabinetBlocks.Input.Binary" : input.Name.Id;
			return id + "/" + input.Id;
		}

		internal bool IsInUse(CabinetBlocksDescription.Output output)
		{
			return output.Class == CabinetBlocksDescription.EOutputClass.RelayOutput && _instantiatedBlocks.Exists(b => b.Output == output);
		}

		private CabinetBlocksDescription.LogicResource FreeResource(CabinetBlocksDescription.ELogicResourceClass resourceClass)
		{
			return Array.Find(CabinetBlocksDescription.LogicResources, r => r.Class == resourceClass && !_instantiatedBlocks.Exists(b => b.Resource == r));
		}

		private static string Save(IEnumerable<CabinetBlock> blocks)
		{
			XmlDocument document = new XmlDocument();
			XmlElement root = document.CreateElement("CabinetBlocks");
			document.AppendChild(root);
			foreach (CabinetBlock block in blocks)
			{
				XmlElement element = document.CreateElement("Block");
				element.SetAttribute("class", block.Block.Class.ToString());
				root.AppendChild(element);
				AddPart(element, "Input", block.Input.Class.ToString(), block.Input.Id);
				AddPart(element, "Output", block.Output.Class.ToString(), block.Output.Id);
				if (block.Resource != null)
				{
					AddPart(element, "Resource", block.Resource.Class.ToString(), block.Resource.Id);
				}
			}
			return document.OuterXml;
		}

		private static void AddPart(XmlElement block, string name, string partClass, int id)
		{
			XmlElement part = block.OwnerDocument.CreateElement(name);
			part.SetAttribute("class", partClass);
			part.SetAttribute("id", id.ToString(CultureInfo.InvariantCulture));
			block.AppendChild(part);
		}

		private static T Parse<T>(string text)
		{
			return (T)Enum.Parse(typeof(T), text);
		}
	}
}
