namespace BrinoLin.BasicDataTypes
{
	#region using Statements

	using System;
	using BrinoLin.Infrastructure.DesignByContract;

	#endregion

	/// <summary>
	/// Base class for all value types of a data object.
	/// This is abstract as well as all classes which derives directly from this class.
	/// Only derived implementation classes can be instanciated. Abstract type value
	/// classes are used e.g. as input parameter type for CoDIA functions and allow all
	/// types derived from them to be passed to that function.
	/// </summary>
	[Serializable]
	public abstract class CoDIAValue : CustomHashDataServiceParameterBase, ICloneable
	{
		/// <summary>
		/// Access to boxed value of this type. They are stored in a boxed value.
		/// </summary>
		public abstract object BoxedValue { get; }

		///<summary>Conversion of this instance to a string, equals to <c>ToString()</c>.</summary>
		///<returns>This instance converted to a string</returns>
		///<remarks>By default implementation this calls <see cref="CoDIAValue.BoxedValue"/>.</remarks>
		public override string ToString()
		{
			object value = BoxedValue;
			if (value != null)
			{
				return value.ToString();
			}
            // Shown when BoxedValue is null.
            return "<NULL>";
		}

		/// <summary>
		/// Shows the value type this DataValueType class is holding.
		/// </summary>
		/// <warning>This could be null;</warning>
		public Type InternalType
		{
			get
			{
				// Throws NullReferenceException when BoxedValue is null.
				return BoxedValue.GetType();
			}
		}

		///<summary>
		/// Default implementation returns shallow copy (<see cref="MemberwiseClone"/>)
		/// on all value types or uses <c>ICloneable.Clone()</c> on the <see cref="BoxedValue">boxed type</see>.
		///</summary>
		/// <returns>An object cloned from this instance.</returns>
		public virtual object Clone()
		{
			ICloneable val = BoxedValue as ICloneable;
			if (null != val)
			{
				object result = null;
				try
				{
					// The concrete type needs a public constructor taking the cloned boxed value
					// as its only argument. Otherwise the clone fails, and in assertion mode null
					// is returned.
					result = Activator.CreateInstance(GetType(), new object[] { val.Clone() });
				}
				catch (Exception ex)
				{
					DbC.Fail(this, "Cannot clone an object of type " + GetType(), ex);
				}
				return result;
			}
			// For a boxed value that is not ICloneable, this shallow copy shares every reference
			// field with the original.
			return MemberwiseClone();
		}
	}
}
