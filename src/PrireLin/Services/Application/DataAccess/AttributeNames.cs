using System;

namespace PrireLin.Services.Application.DataAccess {
	/// <summary>
	/// Attribute name constants used by the CoDIA base implementation
	/// </summary>
	public sealed class AttributeNames {

		/// <summary>
		/// Constant for checking if a given datapath is relative to the parent node
		/// A datapath with this constant as the only element in it is node relative
		/// and leeds to the parent node
		/// </summary>
		public const string DataPathParent = "^";

		/// <summary>
		/// Constant for checking if a given datapath is relative to the top node
		/// A datapath with this constant as the only element in it is node relative
		/// and leeds to the top node
		/// </summary>
		public const string DataPathTop = "$";

		/// <summary>
		/// String used to get the label attribute from an attribute list
		/// </summary>
		public const string LabelAttributeName = "Label";
		
		/// <summary>
		/// String used to get the help attribute from an attribute list
		/// </summary>
		public const string HelpAttributeName = "Help";
		
		/// <summary>
		/// String used to get the error help attribute from an attribute list
		/// </summary>
		public const string ErrorHelpAttributeName = "ErrorHelp";
		
		/// <summary>
		/// String used to get the default attribute from an attribute list
		/// </summary>
		public const string DefaultAttributeName = "Default";
		
		/// <summary>
		/// String used to get the unit attribute from an attribute list
		/// </summary>
		public const string UnitAttributeName = "Unit";
		
		/// <summary>
		/// String used to get the base attribute from an attribute list
		/// </summary>
		public const string BaseAttributeName = "Base";
		
		/// <summary>
		/// String used to get the bit enumeration list attribute from an attribute list
		/// </summary>
		public const string BitEnumerationListAttributeName = "BitEnumerationList";
		
		/// <summary>
		/// String used to get the enumeration list attribute from an attribute list
		/// </summary>
		public const string EnumerationListAttributeName = "EnumerationList";
		
		/// <summary>
		/// String used to get the true string attribute from an attribute list
		/// </summary>
		public const string TrueStringAttributeName = "TrueString";
		
		/// <summary>
		/// String used to get the false string attribute from an attribute list
		/// </summary>
		public const string FalseStringAttributeName = "FalseString";
		
		/// <summary>
		/// String used to get the intermediate string attribute from an attribute list
		/// </summary>
		public const string IntermediateStringAttributeName = "IntermdiateString";
		
		/// <summary>
		/// String used to get the true image attribute from an attribute list
		/// </summary>
		public const string TrueImageAttributeName = "TrueImage";
		
		/// <summary>
		/// String used to get the false image attribute from an attribute list
		/// </summary>
		public const string FalseImageAttributeName = "FalseImage";
		
		/// <summary>
		/// String used to get the min attribute from an attribute list
		/// </summary>
		public const string MinAttributeName = "Min";

		/// <summary>
		/// String used to get the max attribute from an attribute list
		/// </summary>
		public const string MaxAttributeName = "Max";

		/// <summary>
		/// String used to get the range attribute from an attribute list
		/// </summary>
		public const string RangeAttributeName = "Range";

		/// <summary>
		/// String used to get the invalid range error help attribute from an attribute list
		/// </summary>
		public const string InvalidRangeErrorHelpAttributeName = "InvalidRangeErrorHelp";
		
		/// <summary>
		/// String used to get the absolte min attribute from an attribute list
		/// </summary>
		public const string AbsoluteMinAttributeName = "AbsMin";

		/// <summary>
		/// String used to get the absolte max attribute from an attribute list
		/// </summary>
		public const string AbsoluteMaxAttributeName = "AbsMax";

		/// <summary>
		/// String used to get the format string attribute from an attribute list
		/// </summary>
		public const string FormatStringAttributeName = "FormatString";
		
		/// <summary>
		/// String used to get the regex string attribute from an attribute list
		/// </summary>
		public const string ValidationRegexAttributeName = "ValidationRegex";
		
		/// <summary>
		/// String used to get the min length attribute from an attribute list
		/// </summary>
		public const string MinStringLengthAttributeName = "MinLength";
		
		/// <summary>
		/// String used to get the max length attribute from an attribute list
		/// </summary>
		public const string MaxStringLengthAttributeName = "MaxLength";
		
		/// <summary>
		/// String used to get the DataObjects list attribute from an attribute list
		/// </summary>
		public const string DataObjectsListNodeName = "DataObjectsList";

		/// <summary>
		/// String used to get the SubNodes list attribute from an attribute list
		/// </summary>
		public const string SubnodesListNodeName = "SubnodesList";

		/// <summary>
		/// String used to get the DateTime MinValue Display text attribute from an attribute list
		/// </summary>
		public const string DateTimeMinValueDisplayStringName = "DateTimeMinValueDisplayString";
		
		/// <summary>
		/// String used to get the Progress Marquee attribute from attribute list
		/// </summary>
		public const string ProgressMarqueeAttributeName = "IsMarquee";

		/// <summary>
		/// The private constructor stops instances from being created, so the class only serves as
		/// a holder for constants. Attribute lists are matched on the exact string values above, so
		/// changing a value breaks lookups of data that was stored under the old name.
		/// </summary>
		private AttributeNames() { }
	}
}
