/*
   ***************************************************************
   ** DO NOT MODIFY THIS FILE BECAUSE ANY CHANGES WILL BE LOST! **
   ***************************************************************
*/

using System;
using System.Collections;
using BrinoLin.Infrastructure.DesignByContract;

namespace PrireLin.DataTypes
{
	/// <summary>
	/// A HybridDictionary with content-based equality, hashing and text form.
	/// </summary>
	[Serializable]
	public class ContextDictionary : System.Collections.Specialized.HybridDictionary
	{
		#region Constructors 

		public ContextDictionary( IDictionary other )
		{
			// Copies entries one by one. A null source throws, and Add throws on a null key.
			foreach ( DictionaryEntry de in other )
			{
				Add( de.Key, de.Value );
			}
		}

		public ContextDictionary()
		{
		}
		#endregion

		#region Object override

		public override int GetHashCode()
		{
			// XOR-ing the count with every non-null key and value hash makes the result
			// independent of entry order. For example, count 1 with key hash 5 and value hash 3
			// gives 1^5^3 = 7.
			int resultHash = Keys.Count.GetHashCode();

			foreach ( DictionaryEntry de in this )
			{
				if ( de.Key != null )
				{
					resultHash ^= de.Key.GetHashCode();
				}
				if ( de.Value != null )
				{
					resultHash ^= de.Value.GetHashCode();
				}
			}

			return resultHash;
		}

		public override bool Equals( object obj )
		{
			if ( ReferenceEquals( this, obj ) )
			{
				return true;
			}

			IDictionary otherWorkspace = obj as IDictionary;
			// The exact type must match, so a plain Hashtable with the same entries is never
			// equal.
			if ( otherWorkspace == null || GetType() != otherWorkspace.GetType() )
			{
				return false;
			}
			if ( Keys.Count != otherWorkspace.Keys.Count )
			{
				return false;
			}
			foreach ( DictionaryEntry de in this )
			{
				object value1 = de.Value;
				// The indexer returns null for a missing key, so a null/null pair still needs the
				// Contains check. Without it, {a:null} and {b:null} would match.
				object value2 = otherWorkspace[ de.Key ];
				if ( value1 == null && value2 == null )
				{
					if ( !otherWorkspace.Contains( de.Key ) )
					{
						return false;
					}
				}
				else if ( !Equals( value1, value2 ) )
				{
					return false;
				}
			}
			return true;
		}

		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			foreach ( DictionaryEntry de in this )
			{
				if ( sb.Length > 0 )
				{
					sb.Append( ", " );
				}

				// Produces text like "a=1, b=null" in enumeration order.
				sb.Append( de.Key.ToString() );
				sb.Append( "=" );

				string valueString = "null";
				if ( de.Value != null )
				{
					valueString = de.Value.ToString();
				}

				sb.Append( valueString );
			}

			return sb.ToString();
		}

		#endregion
	}
}
