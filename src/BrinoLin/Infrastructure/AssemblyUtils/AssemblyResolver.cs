/*
 * Resolves assemblies at run time from an ordered list of folders, for both the normal load
 * context and the reflection-only context. The constructor hooks two AppDomain resolve events, and
 * both handlers go through TryLoadAssembly. TryLoadAssembly parses the requested display name,
 * filters out requests it will not serve, and probes each search path for a matching .dll, caching
 * only successful loads per context. Separately, callers can map a bare file name to a path or
 * AssemblyName through the same search paths, or turn a COM ProgId or CLSID into a Type using
 * registry data. Dispose unhooks the events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.FileSystemUtils;
using BrinoLin.Infrastructure.Text;
using BrinoLin.Infrastructure.Logging;

namespace BrinoLin.Infrastructure.AssemblyUtils
{
    /// <summary>
    /// This class resolves assemblies at runtime needed by the current AppDomain.
    /// The first step to execute is to append one or more search pathes to the AssemblyResolver class.
    /// After appending a search path, the instance registers two dynamic AssemblyResolve EventHandler
    /// for loading assemblies at runtime (ReflectionOnly and Runtime context).
    /// Currently it is not possible to use this class as base object of 
    /// e.g. AppDomain.CurrentDomain.AssemblyResolve. Merely not all cases handled.
    /// </summary>
    public sealed class AssemblyResolver : IDisposable
    {
        /// <summary>
        /// Appended to bare assembly names to form file names. Also compared case-insensitively to
        /// detect a .dll suffix in ResolveAssemblyName.
        /// </summary>
        private const String DLLExtension = ".dll";

        /// <summary>
        /// Every file-existence check in this class goes through this object rather than the file
        /// system directly.
        /// </summary>
        private readonly CachedFiles _cachedFiles;
        private bool _Disposed = false;
        /// <summary>
        /// When false, TryLoadAssembly ignores requests whose PublicKeyToken ends in "null".
        /// </summary>
        public bool ResolveNonStrongNamedDlls { get; set; }
        /// <summary>
        /// Returns a copy, so callers cannot change the search order through this property.
        /// </summary>
        public String[] SearchPaths { get { return _searchPaths.ToArray(); } }

        /// <summary>
        /// Kept in insertion order without duplicates. When several paths hold a file, the first
        /// path wins, except in ResolveUniquePath, which demands exactly one.
        /// </summary>
        private readonly List<String> _searchPaths = new List<String>();

        /// <summary>
        /// Keyed by file name without the .dll suffix. Filled by ResolveAssemblyName.
        /// </summary>
        private readonly Dictionary<String, AssemblyName> _hashFileNameToAssembly = new Dictionary<String, AssemblyName>();
        /// <summary>
        /// Keyed by the full name from the resolve event. Only successful loads are stored, so a
        /// name that failed is searched again on the next request.
        /// </summary>
        private readonly Dictionary<String, Assembly> _resolveHandlerToAssembly = new Dictionary<String, Assembly>();
        /// <summary>
        /// Same as the runtime cache but for the reflection-only context, kept apart because an
        /// assembly loaded for reflection only cannot execute.
        /// </summary>
        private readonly Dictionary<String, Assembly> _resolveHandlerToAssemblyForReflectionOnly = new Dictionary<String, Assembly>();

        /// <summary>
        /// Subscribing to both AppDomain events makes the domain hold a reference to this instance
        /// until Dispose removes the handlers.
        /// </summary>
        public AssemblyResolver(params String[] assemblyPathes)
        {
            _cachedFiles = new CachedFiles();
            AppendSearchPath(assemblyPathes);

            AppDomain.CurrentDomain.AssemblyResolve += resolveHandler;
            AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve += resolveHandlerReflectionOnly;
        }

        /// <summary>
        /// Duplicates are detected by exact string comparison, and each path must be non-null and
        /// non-empty.
        /// </summary>
        public void AppendSearchPath(params String[] addSearchPaths)
        {
            foreach (String searchPath in addSearchPaths)
            {
                DbC.Assert(this, !String.IsNullOrEmpty(searchPath),
                    "Search path is null or empty", null);
                if (!_searchPaths.Contains(searchPath))
                {
                    _searchPaths.Add(searchPath);
                }
            }
        }

        /// <summary>
        /// Checks the cache first under the given key, then, if the key ends in .dll in any case,
        /// under the name without the suffix. For example, "Foo.DLL" misses, is retried as "Foo",
        /// and on a second miss the file Foo.dll is located and its AssemblyName is read without
        /// loading the assembly.
        /// </summary>
        public AssemblyName ResolveAssemblyName(String AssemblyFileNoSuffix)
        {
            AssemblyName name = null;

            try
            {
                AssemblyName nameReturnValue;

                if (_hashFileNameToAssembly.TryGetValue(AssemblyFileNoSuffix, out nameReturnValue))
                {
                    return nameReturnValue;
                }
                else
                {
                    if (String.Compare(Path.GetExtension(AssemblyFileNoSuffix), DLLExtension, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                    {
                        AssemblyFileNoSuffix = Path.GetFileNameWithoutExtension(AssemblyFileNoSuffix);
                        if (_hashFileNameToAssembly.TryGetValue(AssemblyFileNoSuffix, out nameReturnValue))
                        {
                            return nameReturnValue;
                        }
                    }
                }

                String file = ResolveAssemblyPathFile(AssemblyFileNoSuffix);
                name = AssemblyName.GetAssemblyName(file);
                DbC.Assert(this, (name != null), new LazyString("File not found in search pathes: ", AssemblyFileNoSuffix), null);
            }
            catch (Exception ex)
            {
                DbC.Assert(this, false, new LazyString("Resolve AssemblyName in search pathes failed: ", AssemblyFileNoSuffix), ex);
            }

            // The key here is the stripped name when a .dll suffix was removed, so later calls
            // with "Foo" or "Foo.dll" hit the same entry.
            _hashFileNameToAssembly[AssemblyFileNoSuffix] = name;

            return name;
        }

        /// <summary>
        /// Tries each search path in order with .dll appended and stops at the first existing file.
        /// For "Foo" and paths A and B, it checks A\Foo.dll, then B\Foo.dll.
        /// </summary>
        public String ResolveAssemblyPathFile(String AssemblyFileNoSuffix)
        {
            String file = null;
            String assemblyFile = AssemblyFileNoSuffix + DLLExtension;

            try
            {
                foreach (String path in _searchPaths)
                {
                    String getFile = Path.Combine(path, assemblyFile);
                    if (_cachedFiles.FileExists(getFile))
                    {

                        file = getFile;
                        break;
                    }
                }
                DbC.Assert(this, (file != null), new LazyString("File not found in search pathes: ", assemblyFile), null);
            }
            catch (Exception ex)
            {
                DbC.Assert(this, false, new LazyString("Resolve File in search pathes failed: ", assemblyFile), ex);
            }

            return file;
        }

        /// <summary>
        /// Unlike ResolveAssemblyPathFile, this takes the file name exactly as given, checks every
        /// path instead of stopping at the first hit, and asserts that exactly one match exists.
        /// </summary>
        public String ResolveUniquePath(String File)
        {
            String file = null;
            try
            {
                foreach (String path in _searchPaths)
                {
                    String getFile = Path.Combine(path, File);
                    if (_cachedFiles.FileExists(getFile))
                    {
                        DbC.Assert(this, (file == null), new LazyString("File found in multiple places: ", File), null);
                        file = getFile;
                    }
                }
                DbC.Assert(this, (file != null), new LazyString("File not found in search pathes: ", File), null);
            }
            catch (Exception ex)
            {
                DbC.Assert(this, false, new LazyString("Resolve File in search pathes failed: ", File), ex);
            }

            return file;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// The flag makes a second Dispose a no-op, so the handlers are removed at most once.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing && !_Disposed)
            {
                AppDomain.CurrentDomain.AssemblyResolve -= resolveHandler;
                AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve -= resolveHandlerReflectionOnly;
            }
            _Disposed = true;
        }

        private static readonly char[] AssemblyNameParameterSeparator = new char[] { ',' };
        private static readonly char[] AssemblyNameParameterValueSeparator = new char[] { '=' };

        /// <summary>
        /// Keys recognised by parseAssemblyName. They are matched case-sensitively.
        /// </summary>
        private struct AssemblyNameParameter
        {
            public const String AssemblyVersion = "Version";
            public const String AssemblyCulture = "Culture";
            public const String AssemblyToken = "PublicKeyToken";
        }

        /// <summary>
        /// Reads the default value of HKEY_CLASSES_ROOT\&lt;progId&gt;\CLSID, parses it as a GUID
        /// and hands it to GetTypeFromCLSID.
        /// </summary>
        public static Type GetTypeFromProgId(string progId)
        {
            string strCLSID = string.Format(@"{0}\{1}\CLSID", Microsoft.Win32.Registry.ClassesRoot, progId);
            string result = Microsoft.Win32.Registry.GetValue(strCLSID, "", string.Empty).ToString();
            return GetTypeFromCLSID(new Guid(result));
        }

        public static Type GetTypeFromCLSID(Guid clsid)
        {
            // The CLSID is written upper-case inside braces, which is how the key path under
            // HKEY_CLASSES_ROOT\CLSID is formed here.
            string InProcServer32 = string.Format(@"{0}\CLSID\{{{1}}}\InProcServer32", Microsoft.Win32.Registry.ClassesRoot, clsid.ToString().ToUpper());
            string typeName = Microsoft.Win32.Registry.GetValue(InProcServer32, "Class", string.Empty).ToString();
            DbC.Assert(typeof(AssemblyResolver), !string.IsNullOrEmpty(typeName), "CLSID '" + clsid + "' no Class info found in registry", null);
            string codebaseURL = Microsoft.Win32.Registry.GetValue(InProcServer32, "CodeBase", string.Empty).ToString();
            DbC.Assert(typeof(AssemblyResolver), !string.IsNullOrEmpty(codebaseURL), "CLSID '" + clsid + "' no CodeBase found in registry", null);
            // The CodeBase value is a file URI, and LocalPath turns it into a file path. Only the
            // assembly name is read from that file; the assembly itself is then loaded by name.
            AssemblyName codebaseASSN = AssemblyName.GetAssemblyName(new Uri(codebaseURL).LocalPath);
            Assembly assembly = Assembly.Load(codebaseASSN);
            DbC.Assert(typeof(AssemblyResolver), (assembly != null), "CLSID '" + clsid + "' unable to load assembly from " + codebaseURL, null);
            // Assembly.GetType returns null rather than throwing when the class is not in the
            // assembly.
            return assembly.GetType(typeName);
        }

        /// <summary>
        /// Serves both resolve events. It answers from the per-context cache if possible; otherwise
        /// it parses the name, decides whether to search at all, tries each search path in order,
        /// and caches the first hit.
        /// </summary>
        public Assembly TryLoadAssembly(String name, Boolean isReflectionOnly)
        {
            Dictionary<String, Assembly> resolveHandlerToAssembly;
            if (isReflectionOnly)
            {
                resolveHandlerToAssembly = _resolveHandlerToAssemblyForReflectionOnly;
            }
            else
            {
                resolveHandlerToAssembly = _resolveHandlerToAssembly;
            }

            Assembly result;
            if (resolveHandlerToAssembly.TryGetValue(name, out result))
            {
                return result;
            }

            result = null;

            Boolean skipLoadingAssembly = false;
            String assemblyName, culture, version, publicKeyToken;
            parseAssemblyName(name, out assemblyName, out culture, out version, out publicKeyToken);
            if (null == publicKeyToken)
            {
                skipLoadingAssembly = true;
            }
            else if (publicKeyToken.ToLower().EndsWith("null") && (!ResolveNonStrongNamedDlls))
            {
                skipLoadingAssembly = true;
            }

            if (assemblyName.ToLower().EndsWith(".resources"))
            {
                // There are rare cases in .NET libraries coming with Visual Studio, in which resource
                // DLLs are referenced indirectly. So the assembly redirections don't help in this cases,
                // as the assemblies are really referenced in the binaries.
                // To work around this issue, ignore all resource .dll files.
                skipLoadingAssembly = true;
            }

            if (!skipLoadingAssembly)
            {
                foreach (String pathToSearch in _searchPaths)
                {
                    result = tryLoadAssembly(pathToSearch, assemblyName, culture, version, publicKeyToken, isReflectionOnly);
                    if (result != null)
                        break;
                }

                if (result != null)
                {
                    resolveHandlerToAssembly.Add(name, result);
                }
            }

            return result;
        }

        private Assembly resolveHandler(object sender, ResolveEventArgs args)
        {
            return TryLoadAssembly(args.Name, false);
        }

        private Assembly resolveHandlerReflectionOnly(object sender, ResolveEventArgs args)
        {
            return TryLoadAssembly(args.Name, true);
        }

        /// <summary>
        /// The first comma-separated part, untrimmed, is the simple name. Each later part is
        /// trimmed and must be exactly Key=Value, with Key one of Version, Culture or
        /// PublicKeyToken, or a DbC check fires. Keys that are absent stay null.
        /// </summary>
        private void parseAssemblyName(String fullName, out String assemblyName, out String culture, out String version, out String publicKeyToken)
        {
            culture = null;
            version = null;
            publicKeyToken = null;

            String[] tokens = fullName.Split(AssemblyNameParameterSeparator);

            DbC.Ensure(this, (tokens.Length >= 1), "At least assembly name should be specified.", null);
            assemblyName = tokens[0];
            for (Int32 i = 1; i < tokens.Length; i++)
            {
                String s = tokens[i];
                s = s.Trim();
                String[] parts = s.Split(AssemblyNameParameterValueSeparator);
                DbC.Assert(this, (parts.Length == 2), "Error in assembly name definition.", null);
                switch (parts[0])
                {
                    case AssemblyNameParameter.AssemblyCulture:
                        culture = parts[1];
                        break;

                    case AssemblyNameParameter.AssemblyVersion:
                        version = parts[1];
                        break;

                    case AssemblyNameParameter.AssemblyToken:
                        publicKeyToken = parts[1];
                        break;

                    default:
                        DbC.Fail(this, "Unknown assembly name parameter", null);
                        break;
                }
            }
        }

        /// <summary>
        /// Simple names compare case-insensitively and must always match. Culture, version and
        /// token are compared, also case-insensitively, only when the request supplies them, so a
        /// request without a version accepts a file of any version.
        /// </summary>
        private Boolean compareAssemblyName(String loadingAssemblyFullName, String assemblyName, String culture, String version, String publicKeyToken)
        {
            Boolean result = true;
            String loadingAssemblyName, loadingAssemblyCulture, loadingAssemblyVersion, loadingAssemblyPublicKeyToken;
            parseAssemblyName(loadingAssemblyFullName, out loadingAssemblyName, out loadingAssemblyCulture, out loadingAssemblyVersion, out loadingAssemblyPublicKeyToken);

            if (assemblyName.ToLower() != loadingAssemblyName.ToLower())
            {
                result = false;
            }
            else
            {
                if (culture != null)
                {
                    if (culture.ToLower() != loadingAssemblyCulture.ToLower())
                        result = false;
                }

                if (result && (version != null))
                {
                    if (version.ToLower() != loadingAssemblyVersion.ToLower())
                        result = false;
                }

                if (result && (publicKeyToken != null))
                {
                    if (publicKeyToken.ToLower() != loadingAssemblyPublicKeyToken.ToLower())
                        result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Only the file &lt;path&gt;\&lt;name&gt;.dll is considered. Its AssemblyName is read and
        /// compared before anything is loaded, so a file with the right name but another version or
        /// token is passed over.
        /// </summary>
        private Assembly tryLoadAssembly(String pathToSearch, String assemblyName, String culture, String version, String publicKeyToken, Boolean isReflectionOnly)
        {
            Assembly resultAsm = null;
            DbC.RequireParameterNotNull(this, assemblyName);
            String searchFileName = pathToSearch;
            searchFileName = Path.Combine(searchFileName, assemblyName + DLLExtension);
            try
            {
                if (_cachedFiles.FileExists(searchFileName))
                {
                    AssemblyName loadingAssemblyName = AssemblyName.GetAssemblyName(searchFileName);
                    if (compareAssemblyName(loadingAssemblyName.FullName, assemblyName, culture, version, publicKeyToken))
                    {
                        if (isReflectionOnly)
                        {
                            // Reflection-only loading takes the file path directly, while the
                            // runtime context loads by the AssemblyName just read from that file.
                            resultAsm = Assembly.ReflectionOnlyLoadFrom(searchFileName);
                        }
                        else
                        {
                            resultAsm = Assembly.Load(loadingAssemblyName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //
                // By default the CLR will call us again if loading 
                // fails so no need to retry here.
                //
                resultAsm = null;
                // The exception is logged and swallowed, and null is returned, so TryLoadAssembly
                // goes on to the next search path.
                Log.Error(this, "Exception while loading assembly " + searchFileName, ex);
            }
            return resultAsm;
        }
    }
}
