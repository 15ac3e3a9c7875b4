/*
 * Gathers version, product date, beta flag, host paths and callbacks once at construction and
 * exposes them as read-only fields.
 */
namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types
{
  using System;
  using System.Reflection;
  using System.IO;

  using PrireLin.Infrastructure.Helper;

  public sealed class HostRuntimeInformation
  {
    #region Public Properties

    public readonly string Version;

    public readonly DateTime ProductDate;

    public readonly bool BetaVersion;

    public readonly string ProductVersion;

    /// <summary>
    /// Contains the paths the Host needs to overwrite environment variables
    /// </summary>
    public readonly HostPaths HostPaths;

    /// <summary>
    /// Contains the callbacks implemented by the HOST
    /// </summary>
    public readonly IHostCallbacks HostCallbacks;

    #endregion Public Properties

    public HostRuntimeInformation( string hostFullPath, string deviceApplicationFolder, IHostCallbacks hostCallbacks,
      string productVersion, DateTime productDate, Assembly productAssembly )
    {
      Assembly executingAssembly = Assembly.GetExecutingAssembly();
      // The version belongs to the assembly that holds this code, not to productAssembly.
      Version = executingAssembly.GetName().Version.ToString();

      ProductVersion = productVersion;
      ProductDate = productDate;

      // Exactly one separator is appended, so a host path that already ends with one ends with
      // two.
      string frameworkPath = hostFullPath + Path.DirectorySeparatorChar;
      HostPaths = new HostPaths( frameworkPath, deviceApplicationFolder );

      HostCallbacks = hostCallbacks;

      // The string comparison is exact and case-sensitive, and any other configuration leaves
      // BetaVersion false.
      if( ReflectionHelper.GetAssemblyConfiguration( productAssembly ) == "Beta" )
      {
        BetaVersion = true;
      }
    }
  }
}
