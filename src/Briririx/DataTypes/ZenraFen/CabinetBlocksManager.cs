using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.DataTypes.ZenraFen
{
	/// <summary>
	/// The logic blocks in use on the IO board, kept as XML (the TBIO's CabinetBlocksPersistence):
	/// &lt;CabinetBlocks&gt;&lt;Block class= name= resourceUsage=&gt; with &lt;Input class= id= name=/&gt;,
	/// &lt;Output .../&gt; and, where used, &lt;Resource .../&gt; children.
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
				block.Manager = this;
				CabinetBlocksDescription.ELogicBlockClass blockClass = Parse<CabinetBlocksDescription.ELogicBlockClass>(element.GetAttribute("class"));
				block.Block = Find(CabinetBlocksDescription.LogicBlocks, b => b.Class == blockClass);
				if (block.Block == null)
				{
					block.Block = new CabinetBlocksDescription.LogicBlock();
					block.Block.Class = blockClass;
					block.Block.Name = new UnlocalizedString(element.GetAttribute("name"));
					block.Block.ResourceUsage = element.HasAttribute("resourceUsage")
						? Parse<CabinetBlocksDescription.ELogicResourceClass>(element.GetAttribute("resourceUsage"))
						: CabinetBlocksDescription.ELogicResourceClass.None;
				}
				XmlElement part = (XmlElement)element.SelectSingleNode("Input");
				if (part != null)
				{
					block.Input = new CabinetBlocksDescription.Input { Class = Parse<CabinetBlocksDescription.EInputClass>(part.GetAttribute("class")), Id = XmlConvert.ToInt32(part.GetAttribute("id")), Name = new UnlocalizedString(part.GetAttribute("name")) };
					block.Input = Find(block.Block.Inputs, i => i.Class == block.Input.Class && i.Id == block.Input.Id) ?? block.Input;
				}
				part = (XmlElement)element.SelectSingleNode("Output");
				if (part != null)
				{
					block.Output = new CabinetBlocksDescription.Output { Class = Parse<CabinetBlocksDescription.EOutputClass>(part.GetAttribute("class")), Id = XmlConvert.ToInt32(part.GetAttribute("id")), Name = new UnlocalizedString(part.GetAttribute("name")) };
					block.Output = Find(block.Block.Outputs, o => o.Class == block.Output.Class && o.Id == block.Output.Id) ?? block.Output;
				}
				part = (XmlElement)element.SelectSingleNode("Resource");
				if (part != null)
				{
					block.Resource = new CabinetBlocksDescription.LogicResource { Class = Parse<CabinetBlocksDescription.ELogicResourceClass>(part.GetAttribute("class")), Id = XmlConvert.ToInt32(part.GetAttribute("id")), Name = new UnlocalizedString(part.GetAttribute("name")) };
					block.Resource = Find(CabinetBlocksDescription.LogicResources, r => r.Class == block.Resource.Class && r.Id == block.Resource.Id) ?? block.Resource;
				}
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
		/// Every logic block of the catalogue (the same instances GetAvailableLogicBlocks lists).
		/// </summary>
		public IList<CabinetBlocksDescription.LogicBlock> GetAllLogicBlocks()
		{
			return CabinetBlocksDescription.LogicBlocks;
		}

		/// <summary>
		/// The logic blocks that can still be put to use: an input to read, a free output and, where
		/// the block needs one, a free logic resource.
		/// </summary>
		public ArrayList GetAvailableLogicBlocks()
		{
			ArrayList available = new ArrayList();
			foreach (CabinetBlocksDescription.LogicBlock block in CabinetBlocksDescription.LogicBlocks)
			{
				if (block.Inputs.Length > 0 && FreeOutput(block, null) != null
					&& (block.ResourceUsage == CabinetBlocksDescription.ELogicResourceClass.None || FreeResource(block.ResourceUsage) != null))
				{
					available.Add(block);
				}
			}
			return available;
		}

		/// <summary>
		/// Puts a logic block to use on its first input, its first free output and the first free
		/// logic resource of the kind it uses; the block is added to InstantiatedBlocks.
		/// </summary>
		public CabinetBlock CreateBlockInstance(CabinetBlocksDescription.LogicBlock logicBlock)
		{
			CabinetBlock block = new CabinetBlock();
			block.Manager = this;
			block.Block = logicBlock;
			block.Input = logicBlock.Inputs[0];
			block.Output = FreeOutput(logicBlock, null);
			if (logicBlock.ResourceUsage != CabinetBlocksDescription.ELogicResourceClass.None)
			{
				block.Resource = FreeResource(logicBlock.ResourceUsage);
			}
			_instantiatedBlocks.Add(block);
			return block;
		}

		/// <summary>
		/// Takes the block out of use: its output and logic resource are free again.
		/// </summary>
		public void DestroyBlockInstance(CabinetBlock block)
		{
			_instantiatedBlocks.Remove(block);
			block.Manager = null;
		}

		/// <summary>
		/// The block reads the given input and drives the given output from now on.
		/// </summary>
		public void UpdateBlockIO(CabinetBlock block, CabinetBlocksDescription.Input input, CabinetBlocksDescription.Output output)
		{
			block.Input = input;
			block.Output = output;
		}

		/// <summary>
		/// The blocks in use as the XML the constructor reads (the TBIO's CabinetBlocksPersistence).
		/// </summary>
		public string Save()
		{
			return Save(_instantiatedBlocks);
		}

		/// <summary>
		/// One block as the XML the constructor reads (what the TBIO's ConfigureBlocksCommand takes).
		/// </summary>
		public string Save(CabinetBlock block)
		{
			return Save(new CabinetBlock[] { block });
		}

		private static string Save(IEnumerable<CabinetBlock> blocks)
		{
			StringBuilder text = new StringBuilder();
			using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
			{
				writer.WriteStartElement("CabinetBlocks");
				foreach (CabinetBlock block in blocks)
				{
					writer.WriteStartElement("Block");
					writer.WriteAttributeString("class", block.Block.Class.ToString());
					writer.WriteAttributeString("name", NameOf(block.Block.Name));
					writer.WriteAttributeString("resourceUsage", block.Block.ResourceUsage.ToString());
					if (block.Input != null)
					{
						WritePart(writer, "Input", block.Input.Class.ToString(), block.Input.Id, block.Input.Name);
					}
					if (block.Output != null)
					{
						WritePart(writer, "Output", block.Output.Class.ToString(), block.Output.Id, block.Output.Name);
					}
					if (block.Resource != null)
					{
						WritePart(writer, "Resource", block.Resource.Class.ToString(), block.Resource.Id, block.Resource.Name);
					}
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			return text.ToString();
		}

		private static void WritePart(XmlWriter writer, string element, string partClass, int id, LocalizedString name)
		{
			writer.WriteStartElement(element);
			writer.WriteAttributeString("class", partClass);
			writer.WriteAttributeString("id", XmlConvert.ToString(id));
			writer.WriteAttributeString("name", NameOf(name));
			writer.WriteEndElement();
		}

		/// <summary>A catalogue entry is saved under its text id, a read one under its text.</summary>
		private static string NameOf(LocalizedString name)
		{
			return name == null ? string.Empty : (string.IsNullOrEmpty(name.Id) ? name.DefaultText : name.Id);
		}

		/// <summary>
		/// Whether another block than the given one drives the output.
		/// </summary>
		internal bool IsOutputUsed(CabinetBlocksDescription.Output output, CabinetBlock except)
		{
			foreach (CabinetBlock block in _instantiatedBlocks)
			{
				if (block != except && block.Output != null && block.Output.Class == output.Class && block.Output.Id == output.Id)
				{
					return true;
				}
			}
			return false;
		}

		private CabinetBlocksDescription.Output FreeOutput(CabinetBlocksDescription.LogicBlock logicBlock, CabinetBlock except)
		{
			return Find(logicBlock.Outputs, o => !IsOutputUsed(o, except));
		}

		private CabinetBlocksDescription.LogicResource FreeResource(CabinetBlocksDescription.ELogicResourceClass resourceClass)
		{
			return Find(CabinetBlocksDescription.LogicResources, r => r.Class == resourceClass
				&& !_instantiatedBlocks.Exists(b => b.Resource != null && b.Resource.Class == r.Class && b.Resource.Id == r.Id));
		}

		private static T Find<T>(IEnumerable<T> items, Predicate<T> match) where T : class
		{
			if (items != null)
			{
				foreach (T item in items)
				{
					if (match(item))
					{
						return item;
					}
				}
			}
			return null;
		}

		private static T Parse<T>(string text)
		{
			return (T)Enum.Parse(typeof(T), text);
		}
	}
}
