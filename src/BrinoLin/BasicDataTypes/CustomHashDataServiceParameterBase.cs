namespace BrinoLin.BasicDataTypes
{
	#region using Statements

	using BrinoLin.Infrastructure.DesignByContract;
	using System;
	using System.Collections;

	#endregion

	/// <summary>
	/// Adds default implementation for hash functions
	/// </summary>
	/// <example>
	/// <code>
	/// public class ServiceParameterAdd : CustomHashDataServiceParameterBase
	/// {
	///
	///     public readonly int Term1;
	///     public readonly int Term2;
	///
	///     public ServiceParameterAdd(int term1, int term2)
	///     {
	///         Term1 = term1;
	///         Term2 = term2;
	///     }
	///
	///     protected override void OnGetHashData(System.Collections.ArrayList customHashFields)
	///     {
	///         customHashFields.Add(Term1);
	///         customHashFields.Add(Term2);
	///     }
	/// }
	/// </code>
	/// </example>
	[Serializable]
	public abstract class CustomHashDataServiceParameterBase : ServiceParameterBase
	{
		#region Abstract Methods

		/// <summary>
		/// Override this method in order to add data to this parameter class.
		/// <seealso cref="Equals"/>
		/// <seealso cref="GetHashCode"/>
		/// </summary>
		/// <param name="customHashFields">
		/// Add any of your custom fields here in order that they will be
		/// considered for the <see cref="Equals"/> and <see cref="GetHashCode"/>
		/// calls.
		/// </param>
		protected abstract void OnGetHashData(ArrayList customHashFields);

		#endregion

		#region Overrides to BrinoLin.BasicDataTypes.ServiceParameterBase

		/// <summary>
		/// Compares the given CustomHashDataServiceParameterBase object with this one using
		/// the fields specified in <see cref="OnGetHashData"/>
		/// </summary>
		/// <param name="obj">
		/// The object that this one should be compared to
		/// </param>
		/// <returns>
		/// Indiciator that states whether the compared objects are equal
		/// </returns>
		public sealed override bool Equals(object obj)
		{
			if (ReferenceEquals(this, obj))
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// Types must match exactly, so a base and a derived instance with identical hash data
			// are never equal.
			if (GetType() != obj.GetType())
			{
				return false;
			}

			// The exact type check above guarantees this cast is not null.
			CustomHashDataServiceParameterBase otherParameter = obj as CustomHashDataServiceParameterBase;
			// OnGetHashData runs again on every call, so equality reflects the current field
			// values.
			IList validHashData = GetValidHashData();
			IList otherHashData = otherParameter.GetValidHashData();

			if (validHashData.Count != otherHashData.Count)
			{
				return false;
			}

			for (int index = 0; index < validHashData.Count; index++)
			{
				// Object.Equals copes with null entries. Entries are compared by position, so the
				// order of fields in OnGetHashData matters.
				if (!Object.Equals(validHashData[index], otherHashData[index]))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Returns the hash code for this CustomHashParameter. This hash code is build using the return vlaues
		/// from the <see cref="OnGetHashData" /> method. The logic used to create the hashed is a simple XOR based one.
		/// </summary>
		/// <returns>The hashcode for this instance.</returns>
		public sealed override int GetHashCode()
		{
			int result = 0;
			IList validHashData = GetValidHashData();
			for (int index = 0; index < validHashData.Count; index++)
			{
				if (validHashData[index] != null)
				{
					// XOR makes the hash ignore order, and equal values cancel each other: fields
					// (5, 5) give 0.
					result ^= validHashData[index].GetHashCode();
				}
			}
			// Zero, from no non-null fields or from cancellation, falls back to the type's hash,
			// so such instances of one type still share a hash code.
			if (result == 0)
			{
				result = GetType().GetHashCode();
			}

			return result;
		}

		/// <summary>
		/// Returns the hash data to be used in <see cref="Equals"/> and <see cref="GetHashCode"/>.
		/// </summary>
		/// <returns>ArrayList containing the hash data.</returns>
		private IList GetValidHashData()
		{
			ArrayList customHashFields = new ArrayList();

			try
			{
				// An exception thrown by an override becomes a contract failure, and in assertion
				// mode the partly filled list is used.
				OnGetHashData(customHashFields);
			}
			catch (Exception ex)
			{
				DbC.Fail(this, "Internal exception caught during the OnGetHashData function call. Exceptions are not allowed inside this call.", ex);
			}

			bool anyHashData = customHashFields.Count > 0;

			// An empty list is a contract failure. In assertion mode it is still returned, so all
			// instances of the type then compare equal.
			if (!anyHashData)
			{
				DbC.Fail(this,
				         string.Format(
				         	"The array with hash data cannot be left empty. Please fill the \"customHashFields\" array in function OnGetHashData with data fields or set the parameter \"useCustomHash\" in constructor to false. In this case the function OnGetHashData will be not called.Check type \"{0}\"",
				         	GetType().FullName), null);
			}

			return customHashFields;
		}

		#endregion
	}
}
