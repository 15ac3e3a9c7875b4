/*
 * Defines the XML schema support for FF H1 FDT communication documents, along with two FF FMS
 * request types. FdtFFSupport lazily loads four embedded schemas into one shared
 * XmlSchemaCollection. It also offers builders for the base document and for its elements.
 * FdtFFXmlDocument uses those schemas and a prefix map that matches the namespace declarations
 * CreateBaseDocument writes. The request classes are immutable, and each contributes its fields to
 * the hash data in a fixed order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using BrinoLin.Infrastructure.Localization;
using PrireLin.Components.FdtFFAdapter.ProtocolSpecific;
using PrireLin.Infrastructure.Helper;
using PrireLin.Services.Extensions.Fdt.Helper;


namespace PrireLin.Components.FdtFFAdapter
{
	public class FdtFFXmlDocument : FdtXmlDocument
	{
		/// <summary>
		/// Parses the given XML against the shared schema set, with the H1 communication schema as
		/// its main namespace.
		/// </summary>
		public FdtFFXmlDocument(string doc) : base(doc, "x-schema:FdtFFH1CommunicationSchema.xml", FdtFFSupport.GetSchemas(), GetPrefixes())
		{
		}
		/// <summary>
		/// A new dictionary is built on each call, and its three prefix-to-namespace pairs are the
		/// same ones CreateBaseDocument declares on the root element.
		/// </summary>
		private static IDictionary<string, string> GetPrefixes()
		{
			Dictionary<string, string> prefixes = new Dictionary<string, string>();
			prefixes.Add("fdt", "x-schema:FDTDataTypesSchema.xml");
			prefixes.Add("fftypes", "x-schema:FdtFFDataTypesSchema.xml");
			prefixes.Add("fms", "x-schema:FdtFFFmsSchema.xml");
			return prefixes;
		}
	}

	public class FdtFFSupport
	{
		/// <summary>
		/// The static initializer calls GetSchemas while _schemas is still null, so the collection
		/// is built during type initialization. Later calls return that same instance.
		/// </summary>
		private static XmlSchemaCollection _schemas = GetSchemas();

		public static XmlSchemaCollection GetSchemas()
		{
			// The lock on the type object makes concurrent first calls build the collection only
			// once.
			lock (typeof(FdtFFSupport))
			{
				if (_schemas==null)
				{
					EmbeddedResourceXmlResolver		resolver = new EmbeddedResourceXmlResolver();
					// The resolver looks up embedded resources under this namespace. It is passed
					// to the last three Add calls, so references those schemas make are served
					// from the assembly rather than from external locations.
					resolver.AddSource(typeof(FdtFFSupport).Assembly, @"PrireLin.Components.FdtFFAdapter.Resources");
					_schemas = new XmlSchemaCollection();
					// The FDT data types schema is added first and without a resolver.
					_schemas.Add("x-schema:FDTDataTypesSchema.xml", new XmlTextReader(ResourceManager.GetEmbeddedResourceFromAssembly(typeof(FdtFFSupport), @"PrireLin.Components.FdtFFAdapter.Resources.FDTDataTypesSchema.xml")));
					_schemas.Add("x-schema:FdtFFDataTypesSchema.xml", new XmlTextReader(ResourceManager.GetEmbeddedResourceFromAssembly(typeof(FdtFFSupport), @"PrireLin.Components.FdtFFAdapter.Resources.FdtFFDataTypesSchema.xml")), resolver);
					_schemas.Add("x-schema:FdtFFH1CommunicationSchema.xml", new XmlTextReader(ResourceManager.GetEmbeddedResourceFromAssembly(typeof(FdtFFSupport), @"PrireLin.Components.FdtFFAdapter.Resources.FdtFFH1CommunicationSchema.xml")), resolver);
					_schemas.Add("x-schema:FdtFFFmsSchema.xml", new XmlTextReader(ResourceManager.GetEmbeddedResourceFromAssembly(typeof(FdtFFSupport), @"PrireLin.Components.FdtFFAdapter.Resources.FdtFFFmsSchema.xml")), resolver);
				}
			}
			// Every caller shares this one collection instance, so it should not be modified.
			return _schemas;
		}
		public static XmlDocument CreateBaseDocument()
		{
			XmlDocument doc = new XmlDocument();
			// Empty encoding and standalone arguments mean the declaration carries only version
			// 1.0.
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", "", ""));
			// The root has no prefix, so its namespace serializes as the default namespace.
			// Elements made by CreateBaseXmlElement then need no prefix.
			XmlElement rootElement = doc.CreateNode(XmlNodeType.Element, "FDT", "x-schema:FdtFFH1CommunicationSchema.xml") as XmlElement;
			doc.AppendChild(rootElement);
			XmlAttribute attr;
			// The prefixes are declared explicitly on the root, so elements created with the fdt,
			// fftypes or fms prefixes serialize without redeclaring their namespace.
			attr = doc.CreateAttribute("xmlns:fdt");
			attr.Value = "x-schema:FDTDataTypesSchema.xml";
			rootElement.Attributes.Append(attr);
			attr = doc.CreateAttribute("xmlns:fftypes");
			attr.Value = "x-schema:FdtFFDataTypesSchema.xml";
			rootElement.Attributes.Append(attr);
			attr = doc.CreateAttribute("xmlns:fms");
			attr.Value = "x-schema:FdtFFFmsSchema.xml";
			rootElement.Attributes.Append(attr);
			return doc;
		}
		public static XmlElement CreateBaseXmlElement(XmlDocument doc, string name)
		{
			return doc.CreateElement(name, "x-schema:FdtFFH1CommunicationSchema.xml");
		}

		/// <summary>
		/// The element is returned unattached, and the caller must append it. For example, nodeId
		/// 20, linkId 0 and selector 3 give linkId="0" nodeId="20" selector="3", formatted with the
		/// invariant culture so no culture-specific digit grouping appears.
		/// </summary>
		public static XmlElement CreateDataLinkAddress(XmlDocument doc,
										ushort nodeId, ushort linkId, byte selector)
		{
			XmlElement		newNode;
			newNode = doc.CreateElement("fftypes", "DataLinkAddress", "x-schema:FdtFFDataTypesSchema.xml");
			newNode.SetAttribute("linkId", linkId.ToString(CultureInfo.InvariantCulture));
			newNode.SetAttribute("nodeId", nodeId.ToString(CultureInfo.InvariantCulture));
			newNode.SetAttribute("selector", selector.ToString(CultureInfo.InvariantCulture));
			return newNode;
		}
	}

	namespace ProtocolSpecific {
	
		[Serializable()]
		public class FFFmsInitiateRequest : PrireLin.Services.Application.Communication.TransactionManagementService.TransactionRequestBase
		{
			public readonly enumConnectOption	ConnectOption;
			public readonly UInt16				NodeId;
			public readonly string				Tag;
			public readonly string				VfdTag;
			public readonly UInt16				LinkId;
			public readonly byte				Selector;

			public FFFmsInitiateRequest(enumConnectOption connectOption, UInt16 nodeId,
										string tag, string vfdTag,
										UInt16 linkId, byte selector)
			{
				ConnectOption = connectOption;
				NodeId = nodeId;
				Tag = tag;
				VfdTag = vfdTag;
				LinkId = linkId;
				Selector = selector;
			}

			public enum enumConnectOption
			{
				VCRSelector,
				NMAAccess,
				FBAPConnect
			};

			/// <summary>
			/// The base fields come first, followed by these six in declaration order. Reordering
			/// them changes the resulting hash data.
			/// </summary>
			protected override void OnGetHashData(ArrayList customHashFields)
			{
				base.OnGetHashData(customHashFields);
				customHashFields.Add(ConnectOption);
				customHashFields.Add(NodeId);
				customHashFields.Add(Tag);
				customHashFields.Add(VfdTag);
				customHashFields.Add(LinkId);
				customHashFields.Add(Selector);
			}

		}

		[Serializable()]
		public class FFFmsGetOdRequest : PrireLin.Services.Application.Communication.TransactionManagementService.TransactionRequestBase
		{
			public readonly bool			AllAttributes;
			public readonly bool			StartFlag;

			public FFFmsGetOdRequest(bool allAttributes, bool startFlag)
			{
				AllAttributes = allAttributes;
				StartFlag = startFlag;
			}

			/// <summary>
			/// The two flags are added after the base fields, AllAttributes before StartFlag.
			/// </summary>
			protected override void OnGetHashData(ArrayList customHashFields)
			{
				base.OnGetHashData(customHashFields);
				customHashFields.Add(AllAttributes);
				customHashFields.Add(StartFlag);
			}

		}
	}
}
