using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PrireLin.Infrastructure.Helper
{
	/// <summary>
	/// Hands out XML serializers: one per type, built on first use and kept for the process, since
	/// building one generates and loads an assembly.
	/// </summary>
	public static class PrecompiledXmlSerializer
	{
		private static readonly Dictionary<Type, XmlSerializer> _serializers = new Dictionary<Type, XmlSerializer>();

		public static XmlSerializer CreateSerializer(Type type)
		{
			lock (_serializers)
			{
				XmlSerializer serializer;
				if (!_serializers.TryGetValue(type, out serializer))
				{
					serializer = new XmlSerializer(type);
					_serializers.Add(type, serializer);
				}
				return serializer;
			}
		}
	}
}
