using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.Remoting.Lifetime;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Remoting;
using BrinoLin.Infrastructure.Text;

namespace BrinoLin.Infrastructure.Localization
{
	/// <summary>
	/// Instance of a DeviceTypeResourceManager.
	/// This class allows separate localization on each instance of a DeviceTypeResourceManager,
	/// i.e. several different languages can exist in the same process on DeviceTypeResourceManager level.
	/// All actual resource retrieval is delegated to the DeviceTypeResourceManager, which provides caching of resources.
	/// 
	/// NOTE: It is necessary that this class can be serialized, since it might be used as media for business object properties!
	/// </summary>
    [Serializable]
	public sealed class ResourceManager : IResourceManager
	{
		#region Inner Types

		/// <summary>
		/// Holds the culture in a remotable object so the serializable manager shares one culture
		/// holder across remoting boundaries; its lease is kept alive by a sponsor until Dispose
		/// unregisters it.
		/// </summary>
		private class CurrentCultureKeeper : MarshalByRefObject, IDisposable
		{
			#region Overrides

			// Override to allow remote calls
			public override object InitializeLifetimeService()
			{
				// The lease is registered with a sponsor so the remote object is not collected
				// while the manager still uses it; Dispose must undo this.
				object lease = base.InitializeLifetimeService();
				RemoteObjectLifetimeSponsor.RegisterSponsor(lease as ILease);
				return lease;
			}

			#endregion Overrides

			#region Interface IDisposable

			public void Dispose()
			{
				RemoteObjectLifetimeSponsor.UnregisterSponsor(this);
			}

			#endregion Interface IDisposable

			/// <summary>
			/// Starts at the UI culture of the thread that created the keeper, not the culture of
			/// later callers.
			/// </summary>
			public CultureInfo CurrentCulture = CultureInfo.CurrentUICulture;
		}

		#endregion Inner Types

		#region Interface IResourceManager

		public void SetCurrentCulture(int lcid)
		{
			_currentCulture.CurrentCulture = new CultureInfo(lcid);
		}

		public void SetCurrentCulture(CultureInfo culture)
		{
			_currentCulture.CurrentCulture = culture;
		}

		/// <summary>
		/// Scans the embedded resource names on every call and returns a new Bitmap each time;
		/// callers own and should dispose the result. Returns null if no name ends with
		/// "picture_error.png".
		/// </summary>
		public static Bitmap ErrorImage
		{
			get
			{
				Assembly assembly = Assembly.GetExecutingAssembly();
				string[] resources = assembly.GetManifestResourceNames();
				foreach (string s in resources)
				{
					if (s.EndsWith("picture_error.png"))
					{
						return new Bitmap(assembly.GetManifestResourceStream(s));
					}
				}

				return null;
			}
		}

		#endregion Interface IResourceManager

		#region Internals

		/// <summary>
		/// The parent is required; instanceId is stored as given and may be null.
		/// </summary>
		internal ResourceManager(DeviceTypeResourceManager parent, string instanceId)
		{
			DbC.RequireParameterNotNull(this, parent);
			_parent = parent;
			InstanceId = instanceId;
			_currentCulture = new CurrentCultureKeeper();
		}

		/// <summary>
		/// Must be called when the instance is dropped, otherwise the culture keeper's lease
		/// sponsor stays registered.
		/// </summary>
		internal void Destroy()
		{
			_currentCulture.Dispose();
		}

		#endregion Internals

		#region Basic support for localized strings

		/// <summary>
		/// Unlocalized strings skip the lookup and use their default text. Arguments that are
		/// themselves localized strings are resolved recursively in the current culture before
		/// formatting.
		/// </summary>
		public string GetString(LocalizedString localizedValue)
		{
			string text;
			if (localizedValue is UnlocalizedString)
			{
				text = localizedValue.DefaultText;
			}
			else
			{
				text = _parent.GetString(_currentCulture.CurrentCulture, localizedValue.ResourceNamespace, localizedValue.Id, localizedValue.Uuid, localizedValue.DefaultText);
			}

			// A null text or no arguments returns the text unformatted, so literal braces are only
			// interpreted when arguments exist.
			if (text != null && localizedValue.StringArgs != null)
			{
				object[] args = new object[localizedValue.StringArgs.Length];
				for (int i = 0; i < localizedValue.StringArgs.Length; ++i)
				{
					if (localizedValue.StringArgs[i] is LocalizedString)
					{
						args[i] = GetString(localizedValue.StringArgs[i] as LocalizedString);
					}
					else
					{
						args[i] = localizedValue.StringArgs[i];
					}
				}

				// A format failure, such as "{2}" with only two arguments, is logged and the
				// unformatted text is returned instead of throwing.
				try
				{
                    text = String.Format(text, args);
				}
				catch (Exception ex)
				{
					Log.Warn(this, "Unable to format localized string " + localizedValue, ex);
				}
			}

			return text;
		}

		/// <summary>
		/// With arguments the call goes through the wrapper so formatting and recursive lookup
		/// apply; without them the parent is asked directly.
		/// </summary>
		public string GetString(string resourceNamespace, string id, string metaInformation)
		{
			return GetString(new LocalizedString(resourceNamespace, id, metaInformation));
		}

		public string GetString(string resourceNamespace, string id, string uuid, string defaultText, string metaInformation, params object[] stringArgs)
		{
			// Use wrapper to format the localized string.
			if (stringArgs != null && stringArgs.Length > 0)
			{
				return GetString(new LocalizedString(resourceNamespace, id, uuid, defaultText, metaInformation, stringArgs));
			}
				// Use shortcut to get unformatted localized string directly from parent.
			else
			{
				return _parent.GetString(_currentCulture.CurrentCulture, resourceNamespace, id, uuid, defaultText);
			}
		}

		#endregion Basic support for localized strings

		#region Basic support for localized images

		public Bitmap GetImage(LocalizedImage resourceImage)
		{
			DbC.RequireParameterNotNull(this, resourceImage);
			return GetImage(resourceImage.ResourceNamespace, resourceImage.Id, resourceImage.Uuid);
		}

		public Bitmap GetImage(LocalizedImage resourceImage, string subImageIdentifier)
		{
			DbC.RequireParameterNotNull(this, resourceImage);
			DbC.RequireParameterNotNull(this, subImageIdentifier);
			return GetImage(resourceImage.GetSubImage(subImageIdentifier));
		}

		public Bitmap GetImage(string resourceNamespace, string imageId)
		{
			return GetImage(resourceNamespace, imageId, null);
		}

		/// <summary>
		/// Empty namespace or id yields the shared empty image. A missing or non-bitmap resource
		/// falls back to ErrorImage, which can itself be null. A null uuid is passed on as an empty
		/// string.
		/// </summary>
		public Bitmap GetImage(string resourceNamespace, string imageId, string imageUuid)
		{
			if (LocalizedImage.IsEmpty(resourceNamespace, imageId))
			{
				return LocalizedImage.GetEmptyImage(resourceNamespace, imageId, imageUuid);
			}

			Bitmap resultImage =
				_parent.GetObject(_currentCulture.CurrentCulture, resourceNamespace, imageId, imageUuid ?? String.Empty) as Bitmap;
			if (resultImage != null)
			{
				return resultImage;
			}

			return ErrorImage;
		}

		public Bitmap GetImage(string resourceNamespace, string imageId, string imageUuid, string metaInformation)
		{
			return GetImage(resourceNamespace, imageId, imageUuid);
		}

		#endregion Basic support for localized images

		#region Basic support for localized icons

		public Icon GetIcon(LocalizedImage resourceImage)
		{
			return GetIcon(resourceImage.ResourceNamespace, resourceImage.Id, resourceImage.Uuid);
		}

		public Icon GetIcon(string resourceNamespace, string iconId)
		{
			// The "*none*" marker is passed as the uuid when no uuid is given, unlike GetImage
			// which passes an empty string.
			return GetIcon(resourceNamespace, iconId, "*none*");
		}

		public Icon GetIcon(string resourceNamespace, string iconId, string iconUuid)
		{
			if (LocalizedImage.IsEmpty(resourceNamespace, iconId))
			{
				// The empty image is turned into an icon through a GDI handle that nothing here
				// releases.
				Bitmap emptyImage = LocalizedImage.GetEmptyImage(resourceNamespace, iconId, iconUuid);
				if (emptyImage != null)
				{
					return Icon.FromHandle(emptyImage.GetHicon());
				}
				return null;
			}
			else
			{
				Icon resultIcon =
					_parent.GetObject(_currentCulture.CurrentCulture, resourceNamespace, iconId, iconUuid) as Icon;
				if (resultIcon != null)
				{
					return resultIcon;
				}
			}
			// Throws if ErrorImage is null, because GetHicon is called on it without a check.
			return Icon.FromHandle(ResourceManager.ErrorImage.GetHicon());
		}

		public Icon GetIcon(string resourceNamespace, string iconId, string iconUuid, string metaInformation)
		{
			return GetIcon(resourceNamespace, iconId, iconUuid);
		}

		#endregion Basic support for localized icons

		#region Basic support for localized objects

		public object GetObject(string resourceNamespace, string objectId)
		{
			return GetObject(resourceNamespace, objectId, "*none*");
		}

		public object GetObject(string resourceNamespace, string objectId, string objectUuid)
		{
			return _parent.GetObject(_currentCulture.CurrentCulture, resourceNamespace, objectId, objectUuid);
		}

		public object GetObject(string resourceNamespace, string objectId, string objectUuid, string metaInformation)
		{
			return GetObject(resourceNamespace, objectId, objectUuid);
		}

		#endregion Basic support for localized objects

		#region Basic support for saving localized resources to disk

		/// <summary>
		/// Saves a resource to a temp file.
		/// </summary>
		/// <param name="resourceNamespace">Namespace of resource</param>
		/// <param name="resourceId">Id of resource</param>
		/// <returns>Returns FileInfo of new file contianing the resource.</returns>
		public FileInfo SaveResourceToTempFolder(string resourceNamespace, string resourceId)
		{
			return SaveResourceToPath(Path.GetTempPath(), resourceNamespace, resourceId, "*none*");
		}

		public FileInfo SaveResourceToTempFolder(string resourceNamespace, string resourceId, string resourceUuid)
		{
			return SaveResourceToPath(Path.GetTempPath(), resourceNamespace, resourceId, resourceUuid);
		}

		public FileInfo SaveResourceToTempFolder(string resourceNamespace, string resourceId, string resourceUuid, string metaInformation)
		{
			return SaveResourceToPath(Path.GetTempPath(), resourceNamespace, resourceId, resourceUuid);
		}

		/// <summary>
		/// Saves a resource to a file name "resourceId" in a specific directory.
		/// </summary>
		/// <param name="targetPath">Target directory</param>
		/// <param name="resourceNamespace">Resource namespace</param>
		/// <param name="resourceId">Resource id</param>
		/// <returns>Returns FileInfo of new file contianing the resource.</returns>
		public FileInfo SaveResourceToPath(string targetPath, string resourceNamespace, string resourceId)
		{
			return SaveResourceToPath(targetPath, resourceNamespace, resourceId, "*none*");
		}

		public FileInfo SaveResourceToPath(string targetPath, string resourceNamespace, string resourceId, string resourceUuid)
		{
			// The resource id is used directly as the file name inside targetPath.
			DbC.Require(typeof(ResourceManager), !String.IsNullOrEmpty(targetPath), "'TargetPath' must not be empty!");
			return SaveResourceToFile(Path.Combine(targetPath, resourceId), resourceNamespace, resourceId, resourceUuid);
		}

		public FileInfo SaveResourceToPath(string targetPath, string resourceNamespace, string resourceId, string resourceUuid, string metaInformation)
		{
			return SaveResourceToPath(targetPath, resourceNamespace, resourceId, resourceUuid);
		}

		/// <summary>
		/// Saves a resource using the specified target file name.
		/// </summary>
		/// <param name="targetFile">File to save resource to.</param>
		/// <param name="resourceNamespace">Resource namespace</param>
		/// <param name="resourceId">Resource id</param>
		/// <returns>Returns FileInfo of new file contianing the resource.</returns>
		public FileInfo SaveResourceToFile(string targetFile, string resourceNamespace, string resourceId)
		{
			return SaveResourceToFile(targetFile, resourceNamespace, resourceId, "*none*");
		}

		/// <summary>
		/// Only Image and byte[] resources can be written; any other type fails the contract. An
		/// existing file is overwritten.
		/// </summary>
		public FileInfo SaveResourceToFile(string targetFile, string resourceNamespace, string resourceId, string resourceUuid)
		{
			DbC.Require(typeof(ResourceManager), !String.IsNullOrEmpty(targetFile), "'TargetFile' must not be empty!");

			FileInfo fileInfo = new FileInfo(targetFile);

			object resourceObject = _parent.GetObject(_currentCulture.CurrentCulture, resourceNamespace, resourceId, resourceUuid);
			DbC.Assert(this, resourceObject != null, new LazyString("Failed to load '", resourceId, "' or '", resourceNamespace, "'!"));
			if (resourceObject is Image)
			{
				(resourceObject as Image).Save(fileInfo.FullName);
			}
			else if (resourceObject is byte[])
			{
				// The stream is not closed if Write throws.
				FileStream fileStream = new FileStream(fileInfo.FullName, FileMode.Create, FileAccess.Write);
				fileStream.Write(resourceObject as byte[], 0, (resourceObject as byte[]).Length);
				fileStream.Close();
			}
			else
			{
				DbC.Fail(this, "Unsupported ResourceObject type!");
			}

			return fileInfo;
		}

		public FileInfo SaveResourceToFile(string targetFile, string resourceNamespace, string resourceId, string resourceUuid, string metaInformation)
		{
			return SaveResourceToFile(targetFile, resourceNamespace, resourceId, resourceUuid);
		}

		#endregion Basic support for saving localized resources to disk

		#region Helper methods for getting embedded resources

		/// <summary>
		/// Retrieve an embedded resource from the calling assembly.
		/// </summary>
		public static Stream GetEmbeddedResourceFromAssembly(string resourceName)
		{
			// GetCallingAssembly is read here, so this overload must stay a direct call from the
			// caller for the right assembly to be used.
			return GetEmbeddedResourceFromAssembly(Assembly.GetCallingAssembly(), resourceName);
		}

		/// <summary>
		/// Retrieve an embedded resource from the specified type's assembly.
		/// </summary>
		public static Stream GetEmbeddedResourceFromAssembly(Type typeDefinedInResourceAssembly, string resourceName)
		{
			return GetEmbeddedResourceFromAssembly(typeDefinedInResourceAssembly.Assembly, resourceName);
		}

		/// <summary>
		/// Retrieve an embedded resource from the specified assembly.
		/// </summary>
		/// <param name="resourceAssembly"></param>
		/// <param name="resourceName"></param>
		/// <returns></returns>
		public static Stream GetEmbeddedResourceFromAssembly(Assembly resourceAssembly, string resourceName)
		{
			// Get resource from assembly.
			Stream iStream = resourceAssembly.GetManifestResourceStream(resourceName);

			// Search resource by name (may be not full qualified)
			if (iStream == null)
			{
				// Enumerate all resource names available.
				string[] names = resourceAssembly.GetManifestResourceNames();
				// Falls back to a suffix match, so "logo.png" matches "Some.Namespace.logo.png".
				// The first match in enumeration order wins, and null is returned if nothing
				// matches.
				foreach (string name in names)
				{
					// Use the first resource matching the end of the requested identifier.
					if (name.EndsWith(resourceName))
					{
						iStream = resourceAssembly.GetManifestResourceStream(name);
						break;
					}
				}
			}

			return iStream;
		}

		/// <summary>
		/// Get an embedded resource as string from the specified assembly.
		/// </summary>
		/// <param name="resourceAssembly"></param>
		/// <param name="resourceName"></param>
		/// <returns></returns>
		public static string GetEmbeddedTextFromAssembly(Assembly resourceAssembly, string resourceName)
		{
			// A missing resource gives a null stream, which makes the StreamReader constructor
			// throw.
			Stream resourceStream = GetEmbeddedResourceFromAssembly(resourceAssembly, resourceName);
			StreamReader reader = new StreamReader(resourceStream);
			return reader.ReadToEnd();
		}

		/// <summary>
		/// Saves an embedded resource from the calling assembly to a temp file in the current temp folder.
		/// </summary>
		/// <param name="targetFilename">File to save to.</param>
		/// <param name="resourceName"></param>
		/// <returns>Returns FileInfo of new file contianing the resource.</returns>
		public static FileInfo SaveEmbeddedResourceFromAssembly(string resourceName, string targetFilename)
		{
			// The calling assembly is captured here because it would change in a nested call.
			return SaveEmbeddedResourceFromAssembly(Assembly.GetCallingAssembly(), resourceName, targetFilename, Path.GetTempPath());
		}

		/// <summary>
		/// Saves an embedded resource from the specified type's assembly to a temp file in the current temp folder.
		/// </summary>
		/// <param name="typeDefinedInResourceAssembly"></param>
		/// <param name="targetFilename">File to save to.</param>
		/// <param name="resourceName"></param>
		/// <returns>Returns FileInfo of new file contianing the resource.</returns>
		public static FileInfo SaveEmbeddedResourceFromAssembly(Type typeDefinedInResourceAssembly, string resourceName, string targetFilename)
		{
			return SaveEmbeddedResourceFromAssembly(typeDefinedInResourceAssembly.Assembly, resourceName, targetFilename, Path.GetTempPath());
		}

		/// <summary>
		/// Saves an embedded resource from the specified assembly to the specified file.
		/// </summary>
		/// <param name="resourceAssembly"></param>
		/// <param name="resourceName"></param>
		/// <param name="targetFilename">File to save to.</param>
		/// <returns>Returns FileInfo of new file contianing the resource.</returns>
		public static FileInfo SaveEmbeddedResourceFromAssembly(Assembly resourceAssembly, string resourceName, string targetFilename)
		{
			return SaveEmbeddedResourceFromAssembly(resourceAssembly, resourceName, targetFilename, Path.GetTempPath());
		}

		/// <summary>
		/// Saves an embedded resource from the calling assembly to a file with specified name in the specified path.
		/// </summary>
		/// <param name="targetFilename">Name of the target file.</param>
		/// <param name="resourceName"></param>
		/// <param name="targetPath">Directory to save file to.</param>
		/// <returns>Returns FileInfo of new file contianing the resource.</returns>
		public static FileInfo SaveEmbeddedResourceFromAssembly(string resourceName, string targetFilename, string targetPath)
		{
			return SaveEmbeddedResourceFromAssembly(Assembly.GetCallingAssembly(), resourceName, targetFilename, targetPath);
		}

		/// <summary>
		/// Saves an embedded resource from the specified type's assembly to a file with specified name in the specified path.
		/// </summary>
		/// <param name="typeDefinedInResourceAssembly"></param>
		/// <param name="targetFilename">Name of the target file.</param>
		/// <param name="resourceName"></param>
		/// <param name="targetPath">Directory to save file to.</param>
		/// <returns>Returns FileInfo of new file contianing the resource.</returns>
		public static FileInfo SaveEmbeddedResourceFromAssembly(Type typeDefinedInResourceAssembly, string resourceName, string targetFilename, string targetPath)
		{
			return SaveEmbeddedResourceFromAssembly(typeDefinedInResourceAssembly.Assembly, resourceName, targetFilename, targetPath);
		}

		/// <summary>
		/// Saves an embedded resource from the specified assembly to a file with specified name in the specified path.
		/// </summary>
		/// <param name="resourceAssembly"></param>
		/// <param name="resourceName"></param>
		/// <param name="targetFilename">Name of the target file.</param>
		/// <param name="targetPath">Directory to save file to.</param>
		/// <returns>Returns FileInfo of new file contianing the resource.</returns>
		public static FileInfo SaveEmbeddedResourceFromAssembly(Assembly resourceAssembly, string resourceName, string targetFilename, string targetPath)
		{
			// Copies in 4096-byte chunks until Read returns 0. An existing target is overwritten,
			// and a missing resource gives a null stream that fails on the first Read.
			Stream resourceStream = GetEmbeddedResourceFromAssembly(resourceAssembly, resourceName);
			FileInfo fileInfo = new FileInfo(Path.Combine(targetPath, targetFilename));
			FileStream fileStream = new FileStream(fileInfo.FullName, FileMode.Create, FileAccess.Write);

			// Copy resource to file.
			const int chunkSize = 4096;
			byte[] chunk = new byte[chunkSize];
			while (true)
			{
				int bytesRead = resourceStream.Read(chunk, 0, chunk.Length);
				if (bytesRead <= 0)
				{
					break;
				}
				fileStream.Write(chunk, 0, bytesRead);
			}

			resourceStream.Close();
			fileStream.Close();

			return fileInfo;
		}

		#endregion Helper methods for getting embedded resources

		#region Data

		private readonly DeviceTypeResourceManager _parent;
		public readonly string InstanceId;
		private readonly CurrentCultureKeeper _currentCulture;

		#endregion Data
	}
}
