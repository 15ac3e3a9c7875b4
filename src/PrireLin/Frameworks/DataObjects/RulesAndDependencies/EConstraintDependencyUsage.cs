namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// What a rule is used for: Enumeration builds the entries of its data object, PassThrough hands a
	/// value on to it; the others tag how a rule's attribute is meant.
	/// </summary>
	public enum EConstraintDependencyUsage
	{
		PassThrough,
		Enumeration,
		AffectedValue,
		AfterGlobalValidation,
		Allowed,
		Always,
		Applicable,
		BEHAVIORUSED,
		BOTH,
		Both,
		BuildUpDataObject,
		Combobox,
		ConnectAndDisconnect,
		Constraint,
		Continuous,
		DataChanged,
		DependentAttribute,
		EnforceConstraintOnValueChanged,
		EveryConstraint,
		ForSessionDataOnly,
		Guiding,
		IfOneIsTrue,
		InputValueConstant,
		InputValueEqual,
		Listen,
		NotAllowed,
		NotificationFromSource,
		On,
		OnApply,
		Optional,
		Primary,
		Required,
		SelfDependencyOnly,
		Server,
		SourceValidation,
		TargetValueOnly,
		UseInAllRulesHelpLogic,
		UsedForConstraints,
		UsesMaxOfArgument,
		UsesMinOfArgument,
		Using,
		WarningsAsWriteObstruction,
		WhenModified,
		eConstraintIsArgument,
		target
	}
}
