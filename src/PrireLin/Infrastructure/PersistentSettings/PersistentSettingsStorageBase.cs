/*
 * Keeps key/value settings in memory per XML file and shares them between all instances that point
 * at the same file. Building an instance connects it to a static, reference-counted string
 * dictionary keyed by the file path. The first connection loads the file, and disposing the last
 * instance for that path writes the dictionary back and drops it. The typed getters and setters
 * store every value as an invariant-culture string under the lock on the shared map, so settings
 * reach disk only on that final Dispose.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.Remoting.Lifetime;
using System.Windows.Forms;
using System.Xml;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Remoting;

namespace PrireLin.Infrastructure.PersistentSettings
{
	public abstract class PersistentSettingsStorageBase : MarshalByRefObject, IDisposable
	{
		/// <summary>
		/// Element and attribute names of the file layout: an Entries root holding Entry elements
		/// with Key and Value attributes, as Load reads and Save writes.
		/// </summary>
		private const string KeyEntries = "Entries";
		private const string KeyEntry = "Entry";
		private const string KeyKey = "Key";
		private const string KeyValue = "Value";

		/// <summary>
		/// Shared by every instance in the process and guarded, together with _storagesRefCount, by
		/// lock(_storages); Connect and Disconnect add and remove a path in both maps in the same
		/// step.
		/// </summary>
		private static readonly Dictionary<string, StringDictionary> _storages = new Dictionary<string, StringDictionary>();
		private static readonly Dictionary<string, int> _storagesRefCount = new Dictionary<string, int>();
		
		private readonly string _persistencePath;
		private bool _disposed;

		protected PersistentSettingsStorageBase(System.Environment.SpecialFolder baseFolder, string persistenceIdentifier)
		{
			DbC.RequireParameterNotNull(this, persistenceIdentifier);

			_persistencePath = Path.Combine(System.Environment.GetFolderPath(baseFolder), "Dordevel+Quadalio");
			// For example, the identifier "Foo" becomes <base folder>\Dordevel+Quadalio\Foo.xml.
			_persistencePath = Path.Combine(_persistencePath, persistenceIdentifier + ".xml");

			// Raises the reference count that this instance's Dispose later gives back; instances
			// with the same base folder and identifier share one dictionary.
			Connect(_persistencePath);
		}

		private static StringDictionary GetStorage(string path) 
		{
			// Only valid between Connect and the final Disconnect for this path.
			StringDictionary storage = _storages[path];
            DbC.Ensure(typeof(PersistentSettingsStorageBase), storage != null, "Storage not connected??");
			return storage;
		}

		// Read
		public string GetString(string key, string defaultValue)
		{
			lock(_storages) 
			{
				StringDictionary storage = GetStorage(_persistencePath);
				// StringDictionary compares keys case-insensitively, so "Width" and "width" name
				// the same setting; a missing key yields null and thus the default.
				string value = storage[key];

				if(value == null)
					value = defaultValue;

				return value;
			}
		}

		// Write
		public void SetString(string key, string value)
		{
			lock(_storages) 
			{
				StringDictionary storage = GetStorage(_persistencePath);
				storage[key] = value;
			}
		}

		// Read
		public int GetInt32(string key, int defaultValue)
		{
			lock(_storages) 
			{
				StringDictionary storage = GetStorage(_persistencePath);
				string value = storage[key];
				if(value == null)
					return defaultValue;

				int res;
				// Stored text that is not a plain invariant integer, such as "12.5", falls back to
				// the default instead of throwing.
				if(!int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out res)) 
				{
					return defaultValue;
				}
				return res;
			}
		}

		// Write
		public void SetInt32(string key, int value)
		{
			lock(_storages) 
			{
				StringDictionary storage = GetStorage(_persistencePath);
				storage[key] = value.ToString(CultureInfo.InvariantCulture);
			}
		}

		// Read
		public bool GetBoolean(string key, bool defaultValue)
		{
			lock(_storages) 
			{
				StringDictionary storage = GetStorage(_persistencePath);
				string value = storage[key];
				if(value == null)
					return defaultValue;

				bool res;
				// Accepts "True" or "False" in any letter case, which matches what SetBoolean
				// writes; anything else returns the default.
				if(!Boolean.TryParse(value, out res)) 
				{
					return defaultValue;
				}
				return res;
			}
		}

		// Write
		public void SetBoolean(string key, bool value)
		{
			lock(_storages) 
			{
				StringDictionary storage = GetStorage(_persistencePath);
				storage[key] = value.ToString(CultureInfo.InvariantCulture);
			}
		}

		private static void Load(StringDictionary storage, string path)
		{
			try 
			{
				if(File.Exists(path))
				{
					XmlDocument document = new XmlDocument();
					// Keeps the document from resolving external resources, such as a DTD, while
					// loading.
					document.XmlResolver = null;
					document.Load(path);

					// A file without an Entries element makes entries null; the exception that
					// follows is caught below.
					XmlElement entries = document.GetElementsByTagName(KeyEntries)[0] as XmlElement;
					foreach(XmlElement entry in entries.GetElementsByTagName(KeyEntry))
					{
						storage[entry.GetAttribute(KeyKey)] = entry.GetAttribute(KeyValue);
					}
				}
			} 
			catch(Exception e) 
			{
				// Failures are only logged, and the caller goes on with an empty or partly filled
				// storage.
				Log.Error(typeof(PersistentSettingsStorageBase), "Exception while loading: " + path, e);
			}
		}

		private static void Save(StringDictionary storage, string path)
		{

			XmlDocument document = new XmlDocument();
			document.AppendChild(document.CreateXmlDeclaration("1.0", "UTF-8", string.Empty));

			XmlElement entries = document.CreateElement(KeyEntries);			
			document.AppendChild(entries);
			
			// StringDictionary returns its keys in lower case, so the saved keys are lower case
			// however they were set.
			foreach(string key in storage.Keys)
			{
				XmlElement entry = document.CreateElement(KeyEntry);
				entry.SetAttribute(KeyKey, key);
				entry.SetAttribute(KeyValue, storage[key]);
				entries.AppendChild(entry);
			}

			// With no entries, nothing is written and any existing file stays as it was.
			if(entries.HasChildNodes)
			{
				try 
				{
					string parentPath = Path.GetDirectoryName(path);
						
					if(!Directory.Exists(parentPath))
					{
						Directory.CreateDirectory(parentPath);
					}

					document.Save(path);
				} 
				catch(Exception e) 
				{
					Log.Error(typeof(PersistentSettingsStorageBase), "Exception while saving: " + path, e);
				}
			}
		}

		private static void Connect(string path) 
		{
			lock(_storages) 
			{
				if(!_storages.ContainsKey(path)) 
				{

					_storages[path] = new StringDictionary();
					_storagesRefCount[path] = 1;
					Load(_storages[path], path);

				} 
				else 
				{
					_storagesRefCount[path]++;
				}
			}
		}

		private static void Disconnect(string path) 
		{
			lock(_storages) 
			{
				DbC.Require(typeof(PersistentSettingsStorageBase), _storagesRefCount.ContainsKey(path), "Tried to disconnect from storage that was not connected");
				// The count is decremented before the test; the instance that brings it to zero
				// saves the file, and both maps then drop the path, so a later Connect reloads it
				// from disk.
				if(0 == --_storagesRefCount[path]) 
				{
					StringDictionary storageToSave = _storages[path];
					Save(storageToSave, path);
					_storages.Remove(path);
					_storagesRefCount.Remove(path);
				}
			}
		}
	
		/// <summary>
		/// Registers the remoting sponsoring for communication objects to provide timely deallocation.
		/// </summary>
		public override object InitializeLifetimeService() 
		{
			object lease = base.InitializeLifetimeService();
			// The sponsor is unregistered again in Dispose.
			RemoteObjectLifetimeSponsor.RegisterSponsor(lease as ILease);
			return lease;
		}


		#region IDisposable Member

		public void Dispose()
		{
			// The guard stops a second Dispose from calling Disconnect again, which would take
			// away another instance's reference.
			if(_disposed)
				return;
			_disposed = true;
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if(disposing)
            {
				Disconnect(_persistencePath);
                RemoteObjectLifetimeSponsor.UnregisterSponsor(this);
            }
			else
            {
				// Workaround: Log.Debug() disrupts a destructor.
				Trace.WriteLine("PersistentSettingsStorageBase was not disposed! Settings were not saved!");
            }
		}

		#endregion
	}

	/// <summary>
	/// Files live under the current user's application data folder.
	/// </summary>
	public class PerUserPersistentSettingsStorage : PersistentSettingsStorageBase
	{
		public PerUserPersistentSettingsStorage(string persistenceIdentifier) :
			base(System.Environment.SpecialFolder.ApplicationData, persistenceIdentifier)
		{
		}
	}

	/// <summary>
	/// Files live under CommonApplicationData, the folder shared by all users, so every user on the
	/// machine reads the same settings.
	/// </summary>
	public class AllUsersPersistentSettingsStorage : PersistentSettingsStorageBase
	{
		public AllUsersPersistentSettingsStorage(string persistenceIdentifier) :
			base(System.Environment.SpecialFolder.CommonApplicationData, persistenceIdentifier)
		{
		}
	}
}
