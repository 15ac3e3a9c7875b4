using System;
using System.Collections.Generic;
using System.Xml;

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
				block.Block = new CabinetBlocksDescription.LogicBlock();
				block.Block.Class = Parse<CabinetBlocksDescription.ELogicBlockClass>(element.GetAttribute("class"));
				block.Block.Name = element.GetAttribute("name");
				block.Block.ResourceUsage = element.HasAttribute("resourceUsage")
					? Parse<CabinetBlocksDescription.ELogicResourceClass>(element.GetAttribute("resourceUsage"))
					: CabinetBlocksDescription.ELogicResourceClass.None;
				XmlElement part = (XmlElement)element.SelectSingleNode("Input");
				if (part != null)
				{
					block.Input = new CabinetBlocksDescription.Input { Class = Parse<CabinetBlocksDescription.EInputClass>(part.GetAttribute("class")), Id = XmlConvert.ToInt32(part.GetAttribute("id")), Name = part.GetAttribute("name") };
				}
				part = (XmlElement)element.SelectSingleNode("Output");
				if (part != null)
				{
					block.Output = new CabinetBlocksDescription.Output { Class = Parse<CabinetBlocksDescription.EOutputClass>(part.GetAttribute("class")), Id = XmlConvert.ToInt32(part.GetAttribute("id")), Name = part.GetAttribute("name") };
				}
				part = (XmlElement)element.SelectSingleNode("Resource");
				if (part != null)
				{
					block.Resource = new CabinetBlocksDescription.LogicResource { Class = Parse<CabinetBlocksDescription.ELogicResourceClass>(part.GetAttribute("class")), Id = XmlConvert.ToInt32(part.GetAttribute("id")), Name = part.GetAttribute("name") };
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

		private static T Parse<T>(string text)
		{
			return (T)Enum.Parse(typeof(T), text);
		}
	}
}
