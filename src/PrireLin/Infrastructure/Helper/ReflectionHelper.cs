using System;
using System.Reflection;

namespace PrireLin.Infrastructure.Helper
{
	/// <summary>
	/// custom attribute to apply to assemblies showing the assembly build date/time
	/// </summary>
	/// <example>
	/// [PrireLin.Infrastructure.Helper.AssemblyBuildTime( "2008-12-31T12:59:59+01:00" )]
	/// </example>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple=false)]
	public class AssemblyBuildTimeAttribute : System.Attribute
	{
		/// <summary>
		/// The attribute string must match this exact pattern, including the colon in the offset,
		/// e.g. "2008-12-31T12:59:59+01:00"; any other form throws FormatException at attribute
		/// construction.
		/// </summary>
		private const string IsoDateFormat = "yyyy'-'MM'-'dd'T'HH':'mm':'sszzz"; // "s" + "zzz"
		
		/// <summary>
		/// the assembly build time
		/// </summary>
		public readonly DateTime BuildTime;
		
		/// <summary>
		/// ctor
		/// </summary>
		public AssemblyBuildTimeAttribute(string buildTime)
		{
			// DateTimeStyles.None converts the parsed offset into local time, so BuildTime is
			// machine local, not the offset written in the attribute.
			BuildTime = DateTime.ParseExact(buildTime, IsoDateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None);
		}
	}
	
	/// <summary>
	/// colleciton of helper methods related to System.Reflection
	/// </summary>
	public sealed class ReflectionHelper
	{
		#region construct / destruct
		/// <summary>
		/// All members are static; the private ctor keeps the class from being instantiated.
		/// </summary>
		private ReflectionHelper() {}	// no public creation
		#endregion
		
		#region public methods
		/// <summary>
		/// get the build time of an assembly from its custom attribute "AssemblyBuildTime"
		/// </summary>
		/// <returns>DateTime. DateTime.MinValue if no custom attribute "BuildTime"</returns>
		/// <example>
		/// DateTime buildTime = PrireLin.Infrastructure.Helper.ReflectionHelper.GetAssemblyBuildTime( this.GetType().Assembly );
		/// </example>
		public static DateTime/*!*/ GetAssemblyBuildTime( Assembly assy )
		{
			AssemblyBuildTimeAttribute[] array = assy.GetCustomAttributes( typeof( AssemblyBuildTimeAttribute ), false ) as AssemblyBuildTimeAttribute[];
			// AllowMultiple=false guarantees at most one attribute, so the first entry is the only
			// one; MinValue marks an assembly without it.
			return ( array != null && array.Length > 0 ) ? array[0].BuildTime : DateTime.MinValue;
		}
		
		/// <summary>
		/// get the custom AssemblyConfigurationAttribute.Configuration value
		/// </summary>
		public static string/*!*/ GetAssemblyConfiguration( Assembly assy )
		{
			AssemblyConfigurationAttribute[] array = assy.GetCustomAttributes( typeof( AssemblyConfigurationAttribute ), false ) as AssemblyConfigurationAttribute[];
			// An empty string, never null, is returned when the assembly carries no configuration
			// attribute.
			return ( array != null && array.Length > 0 ) ? array[0].Configuration : string.Empty;
		}
		
		/// <summary>
		/// clear all public and private fields (incl. derived)
		/// </summary>
		public static void ClearAllPublicAndPrivateFields( object o )
		{
			ClearAllPublicAndPrivateFields( o, o.GetType() );
		}
		#endregion
		
		#region private methods
		private static void ClearAllPublicAndPrivateFields( object o, Type t )
		{
			// DeclaredOnly limits each pass to one type, so private fields of base classes are
			// reached by the walk up BaseType below.
			FieldInfo[] infos = t.GetFields( BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly );
			foreach ( FieldInfo info in infos )
			{
				// Setting null on a value-type field resets it to its default; readonly fields are
				// overwritten as well through reflection.
				info.SetValue( o, null );
			}
			// The walk ends after System.Object, whose BaseType is null.
			if ( t.BaseType != null )
				ClearAllPublicAndPrivateFields( o, t.BaseType );
		}
		#endregion
	}
}
