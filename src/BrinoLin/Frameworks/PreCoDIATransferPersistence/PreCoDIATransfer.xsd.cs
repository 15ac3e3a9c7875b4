using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Diagnostics;

namespace BrinoLin.Frameworks.PreCoDIATransferPersistence {

	[GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ZenbeFen.biz/CoDIA")]
	public class PreCoDIATransferPersistencePreCoDIAModulePersistence {
		
		private string coDIAModuleNameField;
		
		private byte[] dataField;
		
		private int versionField;
		
		private int formatField;

		[XmlAttributeAttribute(DataType="Name")]
		public string CoDIAModuleName {
			get { return this.coDIAModuleNameField;	}
			set { this.coDIAModuleNameField = value; }
		}

		[XmlAttributeAttribute(DataType="base64Binary")]
		public byte[] Data {
			get { return this.dataField; }
			set { this.dataField = value; }
		}

		[XmlAttributeAttribute()]
		public int Version {
			get { return this.versionField; }
			set { this.versionField = value; }
		}

		[XmlAttributeAttribute()]
		public int Format {
			get { return this.formatField; }
			set { this.formatField = value;	}
		}
	}

	[GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ZenbeFen.biz/CoDIA")]
	[XmlRootAttribute(Namespace="http://www.ZenbeFen.biz/CoDIA", IsNullable=false)]
	public class PreCoDIATransferPersistence {
		
		private PreCoDIATransferPersistencePreCoDIAModulePersistence[] preCoDIAModulePersistenceField;
		
		private int transferVersionField;
		
		private int transferFormatField;
		
		private System.DateTime creationDateField;
		
		private string dataSourceDescForErrorField;
		
		private string creatorToolNameField;
		
		private string creatorToolVersionField;

		[XmlElementAttribute("PreCoDIAModulePersistence")]
		public PreCoDIATransferPersistencePreCoDIAModulePersistence[] PreCoDIAModulePersistence {
			get { return this.preCoDIAModulePersistenceField; }
			set { this.preCoDIAModulePersistenceField = value; }
		}

		[XmlAttributeAttribute()]
		public int TransferVersion {
			get { return this.transferVersionField; }
			set { this.transferVersionField = value; }
		}

		[XmlAttributeAttribute()]
		public int TransferFormat {
			get { return this.transferFormatField; }
			set { this.transferFormatField = value; }
		}

		[XmlAttributeAttribute(DataType="date")]
		public System.DateTime CreationDate {
			get {	return this.creationDateField; }
			set { this.creationDateField = value; }
		}

		[XmlAttributeAttribute()]
		public string DataSourceDescForError {
			get {	return this.dataSourceDescForErrorField; }
			set { this.dataSourceDescForErrorField = value; }
		}

		[XmlAttributeAttribute()]
		public string CreatorToolName {
			get {	return this.creatorToolNameField; }
			set {	this.creatorToolNameField = value;	}
		}

		[XmlAttributeAttribute()]
		public string CreatorToolVersion {
			get {	return this.creatorToolVersionField; }
			set {	this.creatorToolVersionField = value;	}
		}
	}
}
