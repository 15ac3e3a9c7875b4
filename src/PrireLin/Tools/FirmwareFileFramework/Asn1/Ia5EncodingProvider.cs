// Stand-in for the Windows code page 20105 ("x-IA5") that Asn1IA5String asks for and that Mono
// does not carry: IA5 (International Reference Version) is 7-bit ASCII. Registered when the
// assembly loads, and only where the platform lacks the code page.
using System;
using System.Text;

namespace PrireLin.Tools.FirmwareFileFramework.Asn1
{
	internal sealed class Ia5EncodingProvider : EncodingProvider
	{
		private const int Ia5CodePage = 20105;

		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void Register()
		{
			try
			{
				Encoding.GetEncoding(Ia5CodePage);
			}
			catch (NotSupportedException)
			{
				Encoding.RegisterProvider(new Ia5EncodingProvider());
			}
		}

		public override Encoding GetEncoding(int codepage)
		{
			return (codepage == Ia5CodePage) ? new ASCIIEncoding() : null;
		}

		public override Encoding GetEncoding(string name)
		{
			return string.Equals(name, "x-IA5", StringComparison.OrdinalIgnoreCase) ? new ASCIIEncoding() : null;
		}
	}
}

namespace System.Runtime.CompilerServices
{
	// The compiler's marker for a module initializer, which .NET Framework 4.8 does not declare.
	[AttributeUsage(AttributeTargets.Method, Inherited = false)]
	internal sealed class ModuleInitializerAttribute : Attribute
	{
	}
}
