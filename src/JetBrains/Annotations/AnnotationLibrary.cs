using System;

namespace JetBrains.Annotations
{
	#region Constraints

    /// <summary>
    /// Indicates an assertion method calls which affects the annotated variable.
    /// </summary>
    /// <remarks>
    /// Example: "isNotNull" refers to not null variable:
    /// <code>
    /// [AssertionMethod]
    /// public void isNotNull([AssertionCondition(AssertionConditionType.IS_NOT_NULL)] object x) { ... }
    /// <para />
    /// isNotNull(x);
    /// </code>
    /// </remarks>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class AssertionMethodAttribute : Attribute
    {
    }



    /// <summary>
    /// Indicates that the annotated element must not be null.
    /// </summary>
    /// <remarks>
    /// Example: it causes warnings for null checks like "if (param != null)" when param is marked as NotNull.
    /// </remarks>
    [AttributeUsage(
        AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Delegate, 
        AllowMultiple = false, 
        Inherited = true)]
    public sealed class NotNullAttribute : Attribute
    {
    }



    /// <summary>
    /// Indicates that the annotated variable utilizes in an assertion.
    /// </summary>
    /// <remarks>
    /// Example: "IsNull(a)" refers to "[AssertionCondition(AssertionConditionType.IS_NULL)] a".
    /// <code>
    /// [AssertionMethod]
    /// public void AssertIsNull([AssertionCondition(AssertionConditionType.IS_NULL)] object a) { ... }
    /// 
    /// AssertIsNull(x);
    /// </code>
    /// </remarks>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
    public sealed class AssertionConditionAttribute : Attribute
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AssertionConditionAttribute"/>
        /// with the specified condition type.
        /// </summary>
        public AssertionConditionAttribute(AssertionConditionType conditionType)
        {
            // Stored once; the setter is private, so the value cannot change after construction.
            ConditionType = conditionType;
        }

        #endregion Constructors



        #region Properties

        /// <summary>
        /// Gets the condition type.
        /// </summary>
        /// <value>the condition type.</value>
        public AssertionConditionType ConditionType
        {
            get;
            private set;
        }

        #endregion Properties
    }
    #endregion
}
