#region Using-Directives

using System.Reflection;

#endregion

#region Assembly Attributes

[assembly: AssemblyConfigurationAttribute("")]
#endregion
