namespace SolneBex
{
	using System;
	using System.Collections.Generic;
	using LORVINOR.FT.Communication.Pfdcp;

	/// <summary>
	/// Base class for product group addins.
	/// </summary>
	internal abstract class PfdcpProductGroupBase 
	{
		/// <summary>
		/// Keys are stored in lower case, so lookup is case-insensitive; registering the same group
		/// twice throws from Dictionary.Add.
		/// </summary>
		static readonly Dictionary<string, Type> registeredTypes = new Dictionary<string, Type>();

		static PfdcpProductGroupBase()
		{
			RegisterType(PnioProductGroup.ProductGroupString, typeof(PnioProductGroup));
			RegisterType(PnioV1ProductGroup.ProductGroupString, typeof(PnioV1ProductGroup));
		}

		/// <summary>
		/// Registeres a new product group type.
		/// </summary>
		/// <param name="productGroupString">The product group string.</param>
		/// <param name="productGroupType">The product group type.</param>
		public static void RegisterType(string productGroupString, Type productGroupType)
		{
			if (string.IsNullOrEmpty(productGroupString))
			{
				throw new ArgumentException("'productGroupString' must not be empty!", "productGroupString");
			}
			
			if (productGroupType == null)
			{
				throw new ArgumentException("'productGroupType' must not be null!", "productGroupType");
			}

			registeredTypes.Add(productGroupString.ToLowerInvariant(), productGroupType);
		}

		/// <summary>
		/// Creates an instance of the specified product group type if it was registered. Returns null otherwise.
		/// </summary>
		/// <param name="productGroupString">The product group string.</param>
		/// <param name="device">The device in whichs context the product group should be initialized.</param>
		public static PfdcpProductGroupBase CreateInstance(string productGroupString, PfdcpDevice device)
		{
			Type productGroupType;
			// productGroupString must not be null, because ToLowerInvariant is called on it.
			if (registeredTypes.TryGetValue(productGroupString.ToLowerInvariant(), out productGroupType))
			{
				// Non-public constructors are included; the constructor that takes the device is
				// chosen.
				return Activator.CreateInstance(productGroupType, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.CreateInstance,
					null, new object[] { device }, null) as PfdcpProductGroupBase;
			}

			return null;
		}

		/// <summary>
		/// Gets the product group string.
		/// </summary>
		public abstract string ProductGroup { get; }
	}
}
