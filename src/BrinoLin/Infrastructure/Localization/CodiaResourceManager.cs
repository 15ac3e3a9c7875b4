/*
 * Keeps a process-wide map from device type id to a per-type manager that tracks instance ids and
 * the resource files registered for that type. Callers register a device type with an instance id,
 * then register resource files, then fetch the per-instance ResourceManager. Unregistering the
 * last instance id of a type removes its manager. String and object lookups resolve a resource
 * namespace to a .NET ResourceManager by matching it against the end of registered file names,
 * loading the owning assembly on first use and caching the result. Lookups fall back from the
 * uuid-qualified id to the plain id and then to a fixed developer culture, and per-user registry
 * flags switch on test outputs.
 */
using System;
using System.Collections.Generic;

using System.Text;
using System.Resources;
using System.Reflection;
using System.Security.Cryptography;

using System.Globalization;
using System.Security.Permissions;
using System.Runtime.Serialization;

using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.DesignByContract;
using Microsoft.Win32;

namespace BrinoLin.Infrastructure.Localization {
	/// <summary>
	/// Every member locks on the shared dictionary's SyncRoot, and the calls into a
	/// DeviceTypeResourceManager made here all run while that lock is held, so on these paths the
	/// static lock is taken before the per-type lock.
	/// </summary>
	public static class CodiaResourceManager {
		/// <summary>
		/// Stores all DeviceTypeResourceManager instances
		/// </summary>
		private static readonly Dictionary<string, DeviceTypeResourceManager> _deviceTypeManagers = new Dictionary<string, DeviceTypeResourceManager>();

		/// <summary>
		/// Is a DeviceType known
		/// </summary>
		public static bool IsDeviceTypeRegistered( string deviceTypeId ) {
			lock( ((System.Collections.ICollection)_deviceTypeManagers).SyncRoot ) {
				return _deviceTypeManagers.ContainsKey( deviceTypeId );
			}
		}

		/// <summary>
		/// Registers a new ResourceDeviceType if the requested DeviceType is unknown
		/// 
		/// This operation has to be called for every instantiated DeviceType
		/// </summary>
		/// <returns>true if this DeviceType Id is already known</returns>
		public static bool RegisterDeviceType( string deviceTypeId, string instanceId ) {
			// A new type and a known type both get the instance id registered; the return value
			// only tells whether the type already existed, e.g. a second call for "TypeA" returns
			// true.
			DbC.Require( typeof( CodiaResourceManager ), !string.IsNullOrEmpty( deviceTypeId ), "deviceTypeId has to be a valid string!" );

			lock( ((System.Collections.ICollection)_deviceTypeManagers).SyncRoot ) {
				DeviceTypeResourceManager resManager;
				if( _deviceTypeManagers.TryGetValue( deviceTypeId, out resManager ) ) {
					resManager.RegisterInstanceId( instanceId );
					return true;

				} else {
					resManager = new DeviceTypeResourceManager( deviceTypeId );
					resManager.RegisterInstanceId( instanceId );

					_deviceTypeManagers.Add( deviceTypeId, resManager );
				}
			}
			return false;
		}

		/// <summary>
		/// Unregisters a DeviceType
		/// 
		/// This operation has to be called for every instantiated DeviceType
		/// </summary>
		public static void UnregisterDeviceType( string deviceTypeId, string instanceId ) {
			DbC.Require( typeof( CodiaResourceManager ), !string.IsNullOrEmpty( deviceTypeId ), "deviceTypeId has to be a valid string!" );

			lock( ((System.Collections.ICollection)_deviceTypeManagers).SyncRoot ) {
				DeviceTypeResourceManager resManager;
				if( ! _deviceTypeManagers.TryGetValue( deviceTypeId, out resManager ) ) {
					DbC.Fail( typeof( CodiaResourceManager ), "Can not unregister a not registered DeviceType!" );
				}
				// The per-id count is decremented first; the type is dropped only once its last
				// distinct instance id is gone, because InstanceCount counts ids, not
				// registrations.
				resManager.UnregisterInstanceId( instanceId );

				if( resManager.InstanceCount == 0 ) {
					_deviceTypeManagers.Remove( deviceTypeId );
				}
			}
		}

		/// <summary>
		/// Registers a ResourceFile for a DeviceType
		/// </summary>
		/// <param name="deviceTypeId">DeviceType id for the new ResourceFile</param>
		/// <param name="resourceAssembly">Name of the resource assembly</param>
		/// <param name="resourceFilename">Filename of the resource file</param>
		public static void RegisterResourceFile( string deviceTypeId, string resourceAssembly, string resourceFilename ) {
			DbC.Require( typeof( CodiaResourceManager ), !string.IsNullOrEmpty( deviceTypeId ), "deviceTypeId has to be a valid string!" );

			lock( ((System.Collections.ICollection)_deviceTypeManagers).SyncRoot ) {
				DeviceTypeResourceManager resManager;
				if( !_deviceTypeManagers.TryGetValue( deviceTypeId, out resManager ) ) {
					DbC.Fail( typeof( CodiaResourceManager ), "Can not register a resource file in a not registered DeviceType!" );
				}

				// Only the file name and its assembly are recorded here; the .NET ResourceManager
				// for that file is created later, on the first lookup that resolves to it.
				resManager.RegisterResourceFile( resourceAssembly, resourceFilename );
			}
		}

		/// <summary>
		/// Returns the instance specific ResourceManager
		/// </summary>
		/// <param name="deviceTypeId">DeviceType ID</param>
		/// <param name="instanceId">Instance of the device to return the ResourceManager for</param>
		/// <returns>Instance specific ResourceManager</returns>
		public static ResourceManager GetResourceManager( string deviceTypeId, string instanceId ) {
			DbC.Require( typeof( CodiaResourceManager ), !string.IsNullOrEmpty( deviceTypeId ), "deviceTypeId has to be a valid string!" );
			DbC.Require( typeof( CodiaResourceManager ), !string.IsNullOrEmpty( instanceId ), "instanceId has to be a valid string!" );

			lock( ((System.Collections.ICollection)_deviceTypeManagers).SyncRoot ) {
				DeviceTypeResourceManager resManager;
				if( !_deviceTypeManagers.TryGetValue( deviceTypeId, out resManager ) ) {
					DbC.Fail( typeof( CodiaResourceManager ), "Can not return a ResourceManager for a not registered DeviceType!" );
				}

				// The same ResourceManager object comes back for a registered id on every call
				// until that id's last unregistration destroys it.
				return resManager.GetResourceManager( instanceId );
			}
		}
	}

	/// <summary>
	/// Manages all ResourceManager instances for a specific DeviceType and its instances
	/// </summary>
	[Serializable]
	internal sealed class DeviceTypeResourceManager : IDeserializationCallback {
		
		/// <summary>
		/// Pairs one instance-specific ResourceManager with the number of registrations for the
		/// same instance id, starting at 1.
		/// </summary>
		class ResourceManagerInstance {
			public readonly ResourceManager ResourceManager;
			public int InstanceCount { get; set; }

			public ResourceManagerInstance( ResourceManager resourceManager ) {
				ResourceManager = resourceManager;
				InstanceCount = 1;
			}
		}
		#region Fields

		/// <summary>
		/// Culture for the last lookup attempt, used when neither the uuid-qualified id nor the
		/// plain id resolves in the requested culture.
		/// </summary>
		private const string DeveloperCulture = "fo-FO";

		private readonly string _deviceTypeId;

		// test modus

		private readonly bool _uuidTestMode;
		/// <summary>
		/// Read once in the constructor: uuid mode replaces every string with its uuid in angle
		/// brackets, empty mode returns empty strings, and marker mode prefixes "# ".
		/// </summary>
		private readonly bool _markerTestMode;
		private readonly bool _emptyTestMode;

		/// <summary>
		/// Stores all instance specific resource managers for this DeviceType
		/// </summary>
		[NonSerialized]
		private Dictionary<string, ResourceManagerInstance> _resourceManagerInstances;

		/// <summary>
		/// Stores all known resource files for this DeviceType
		/// </summary>
		private readonly Dictionary<string, string/*AssemblyName*/> _knownResourceAssemblies;

		/// <summary>
		/// Stores .net resource managers by namespace
		/// </summary>
		[NonSerialized]
		private Dictionary<string, System.Resources.ResourceManager> _dotnetResourceManagersByNamespace;

		/// <summary>
		/// Stores .net resource managers by file name
		/// </summary>
		[NonSerialized]
		private Dictionary<string, System.Resources.ResourceManager> _dotnetResourceManagersByFilename;
		
		/// <summary>
		///  Number of active instances for this DeviceType
		/// </summary>
		public int InstanceCount {
			// Counts distinct instance ids, not the summed registration counts, e.g. registering
			// "I1" twice still gives 1.
			get { return _resourceManagerInstances.Count; }
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Initializes the DeviceTypeResourceManager class
		/// </summary>
		/// <param name="deviceTypeId">DeviceType of the manager to create</param>
		public DeviceTypeResourceManager( string deviceTypeId ) {
			_deviceTypeId = deviceTypeId;

			// Reads flags from a per-user registry key; if the key is absent all test modes stay
			// off, and an absent value defaults to 0, which converts to false.
			using( RegistryKey key = Registry.CurrentUser.OpenSubKey( @"SOFTWARE\ZenbeFen\CoDIA.Framework" ) ) {
				if( key != null ) {
					_uuidTestMode = Convert.ToBoolean( key.GetValue( "ShowResourceUuids", 0 ) );
					_markerTestMode = Convert.ToBoolean( key.GetValue( "ShowResourceMarker", 0 ) );
					_emptyTestMode = Convert.ToBoolean( key.GetValue( "HideLocalizedTexts", 0 ) );
					key.Close();

				} else {
					_uuidTestMode = false;
					_markerTestMode = false;
					_emptyTestMode = false;
				}
			}

			_resourceManagerInstances = new Dictionary<string, ResourceManagerInstance>();
			_knownResourceAssemblies = new Dictionary<string, string>();
			_dotnetResourceManagersByNamespace = new Dictionary<string, System.Resources.ResourceManager>();
			_dotnetResourceManagersByFilename = new Dictionary<string, System.Resources.ResourceManager>();
		}
		#endregion

		#region IDeserializationCallback Members
		/// <summary>
		/// create non-serialized items after deserialization
		/// </summary>
		void IDeserializationCallback.OnDeserialization( object sender ) {
			// Only the file-to-assembly map and the test flags survive serialization; instance ids
			// and cached .NET managers start empty, so InstanceCount is 0 until ids are registered
			// again.
			_resourceManagerInstances = new Dictionary<string, ResourceManagerInstance>();
			_dotnetResourceManagersByNamespace = new Dictionary<string, System.Resources.ResourceManager>();
			_dotnetResourceManagersByFilename = new Dictionary<string, System.Resources.ResourceManager>();
		}
		#endregion

		/// <summary>
		/// Registers a DeviceType instance id ands all known resource files
		/// </summary>
		/// <param name="instanceId">new InstanceId for this DeviceType</param>
		public void RegisterInstanceId( string instanceId ) {
			DbC.Require( this, !string.IsNullOrEmpty( instanceId ), "InstanceId has to be a valid string!" );

			lock( ((System.Collections.ICollection)_resourceManagerInstances).SyncRoot ) {
				ResourceManagerInstance resManagerInstance;
				// Registering an id that is already known reuses its ResourceManager and only
				// raises its count.
				if( _resourceManagerInstances.TryGetValue( instanceId, out resManagerInstance ) ) {
					resManagerInstance.InstanceCount += 1;

				} else {
					_resourceManagerInstances.Add( instanceId, new ResourceManagerInstance( new ResourceManager( this, instanceId ) ) );
				}
			}
		}

		/// <summary>
		/// Unregisters an instance id
		/// </summary>
		public void UnregisterInstanceId( string instanceId ) {
			DbC.Require( this, !string.IsNullOrEmpty( instanceId ), "InstanceId has to be a valid string!" );

			lock( ((System.Collections.ICollection)_resourceManagerInstances).SyncRoot ) {
				ResourceManagerInstance resManagerInstance;
				if( !_resourceManagerInstances.TryGetValue( instanceId, out resManagerInstance ) ) {
					DbC.Fail( this, "DeviceType InstanceId is unknown and has to be registered before unregistering!" );
				}
				// An id registered twice needs two unregisters before its ResourceManager is
				// destroyed and removed.
				if( resManagerInstance.InstanceCount > 1 ) {
					resManagerInstance.InstanceCount -= 1;

				} else {
					resManagerInstance.ResourceManager.Destroy();
					_resourceManagerInstances.Remove( instanceId );

					// When the last id goes, the registered files and the cached .NET managers are
					// dropped as well, so resource files must be registered again for any new
					// instance.
					if( _resourceManagerInstances.Count == 0 ) {
						_knownResourceAssemblies.Clear();
						_dotnetResourceManagersByFilename.Clear();
						_dotnetResourceManagersByNamespace.Clear();
					}
				}
			}
		}

		public void RegisterResourceFile( string resourceAssembly, string resourceFilename ) {
			DbC.RequireParameterNotNull(this, resourceAssembly);
			DbC.RequireParameterNotNull( this, resourceFilename );
			DbC.Require( this, resourceFilename.EndsWith( ".resources" ), "The resource filename must have the file extension '.resources'!" );

			lock( ((System.Collections.ICollection)_resourceManagerInstances).SyncRoot ) {
				// Strips the extension so the stored key is the base name the .NET ResourceManager
				// takes, e.g. "App.Texts.resources" becomes "App.Texts".
				resourceFilename = resourceFilename.Remove(resourceFilename.Length - ".resources".Length, ".resources".Length);

				string knownAsmName;
				// Registering the same file again from the same assembly changes nothing; the same
				// file from a different assembly is a contract failure.
				if( _knownResourceAssemblies.TryGetValue( resourceFilename, out knownAsmName ) ) {
					if( resourceAssembly != knownAsmName ) {
						DbC.Fail( this,
							"ResourceManager was initialized with the same resource file in different assemblys!" + Environment.NewLine +
								"Resource Filename: " + resourceFilename + Environment.NewLine +
								"Already registered Assembly: " + knownAsmName + Environment.NewLine +
								"Currently registering Assembly: " + resourceAssembly
						);
					}

				} else {
					_knownResourceAssemblies.Add( resourceFilename, resourceAssembly );
				}
			}
		}

		/// <summary>
		/// Gets the instance specific ResourceManager
		/// </summary>
		public ResourceManager GetResourceManager( string instanceId ) {
			lock( ((System.Collections.ICollection)_resourceManagerInstances).SyncRoot ) {
				ResourceManagerInstance resourceManagerInstance;
				if( !_resourceManagerInstances.TryGetValue( instanceId, out resourceManagerInstance ) ) {
					DbC.Fail( this, "InstanceId is unknown and has to be registered before requesting a ResourceManager!" );
				}
				
				return resourceManagerInstance.ResourceManager;
			}
		}

		private System.Resources.ResourceManager GetDotNetResourceManager( string resourceNamespace ) {
			System.Resources.ResourceManager reqResManager = null;

			lock( ((System.Collections.ICollection)_resourceManagerInstances).SyncRoot ) {
				// A cache hit by namespace returns at once; a miss scans the registered base
				// names, and a namespace that matches none is not cached, so every later call for
				// it scans again.
				if( ! _dotnetResourceManagersByNamespace.TryGetValue( resourceNamespace, out reqResManager ) ) {
					foreach( string block in _knownResourceAssemblies.Keys ) {
						if( block.EndsWith( resourceNamespace ) ) {
							// The match must be the whole name or start right after a dot:
							// namespace "Texts" matches "App.Texts" but not "AppTexts"; the first
							// matching key in the dictionary's enumeration wins.
							if( block.Length == resourceNamespace.Length || block[ block.Length - resourceNamespace.Length - 1 ] == '.' ) {
								// Managers are also cached by base name, so two namespaces that
								// resolve to the same file share one .NET ResourceManager.
								if( ! _dotnetResourceManagersByFilename.TryGetValue( block, out reqResManager ) ) {
									string resourceAssembly = (string) _knownResourceAssemblies[ block ];
									Assembly asm = null;
									try {
										// The assembly is loaded by its registered name only when
										// a namespace first resolves to this file.
										asm = Assembly.Load( resourceAssembly );
									} catch( Exception ex ) {
										DbC.Fail( this, "Failed to load assembly '" + resourceAssembly + "'!", ex );
									}

									reqResManager = new System.Resources.ResourceManager( block, asm );
									_dotnetResourceManagersByFilename[block] = reqResManager;
								}

								_dotnetResourceManagersByNamespace.Add( resourceNamespace, reqResManager );
								break;
							}
						}
					}
				}
			}

			// Null means no registered base name matched the namespace; both callers log it and
			// fall back.
			return reqResManager;
		}

		/// <summary>
		/// Gets string definition for given StringId from identified ResourceBlock
		/// 
		/// StringId is altered with uuid before attempting to load string from ResourceManager
		/// </summary>
		public string GetString( CultureInfo cultureInfo, string resourceNamespace, string id, string uuid, string defaultText ) {
			DbC.Require( null, !string.IsNullOrEmpty( resourceNamespace ) && !string.IsNullOrEmpty( id ) && !string.IsNullOrEmpty( uuid ),
				"'ResourceNamespace', 'Id' and 'Uuid' must not be empty!" );
			// The "*none*" triple means no text and returns empty before any test mode is applied.
			if( resourceNamespace == "*none*" && id == "*none*" && uuid == "*none*" ) {
				return string.Empty;
			}

			// test modus
			if( _uuidTestMode ) {
				// Uuid mode returns before any resource lookup, so it shows the uuid even for
				// unknown namespaces or ids.
				return "<" + uuid + ">";
			}

			string errString = string.Empty;

			// A uuid whose first group is all zeros gets an "Error a.b.c" prefix built from its
			// bytes, placed before the text.
			if( uuid.StartsWith( "00000000-" ) ) {
				// The special uuid should never appear in order to get the status literals

				Guid gid = new Guid( uuid );
				byte[] bid = gid.ToByteArray();
				// Guid.ToByteArray stores the second and third groups little-endian, so type is
				// the second group's value, numberAndSubnumber joins the third and fourth groups,
				// and severityAndModul is the last group; e.g.
				// 00000000-0001-0002-0003-000000000004 gives "Error 1.131075.4".
				int type = (bid[ 5 ] << 8) + bid[ 4 ];
				int numberAndSubnumber = (bid[ 7 ] << 24) + (bid[ 6 ] << 16) + (bid[ 8 ] << 8) + bid[ 9 ];
				long severityAndModul = ((long)bid[ 10 ] << 40) + ((long)bid[ 11 ] << 32) + (bid[ 12 ] << 24) + (bid[ 13 ] << 16) + (bid[ 14 ] << 8) + bid[ 15 ];

				errString = string.Format( "Error {0}.{1}.{2}{3}", type, numberAndSubnumber, severityAndModul, Environment.NewLine );
			}

			System.Resources.ResourceManager reqResManager = GetDotNetResourceManager( resourceNamespace );

			// When the namespace is unknown, the error prefix is still put before the default
			// text, and the empty and marker modes are not applied on this path.
			if( reqResManager == null ) {
				Log.Error(this, "Unknown ResourceNamespace requested: '" + resourceNamespace + "'!");
				return errString + defaultText;
			}

			// The lookup order is the uuid-qualified id in the requested culture, then the plain
			// id in that culture, then the plain id in the developer culture, then defaultText;
			// e.g. id "Title" with uuid "U" first tries "Title.U".
			string text = reqResManager.GetString( id + "." + uuid, cultureInfo );
			if( text == null ) {
				// * localization
				text = reqResManager.GetString( id, cultureInfo );
				if( text == null ) {
					// * fo-FO
					text = reqResManager.GetString( id, new CultureInfo( DeveloperCulture ) );
					
					if( text == null ) {
						Log.Error( this, "Unknown StringId requested: '" + id + "'!" );
						text = defaultText;
					}
				}
			}

			// Empty mode takes precedence over marker mode, and both apply only after the lookup
			// has finished.
			if( _emptyTestMode ) {
				return "";

			} else if( _markerTestMode ) {
				return "# " + errString + text;

			} else {
				return errString + text;
			}
		}

		/// <summary>
		/// Follows the same fallback chain as GetString, but no test mode or error prefix applies,
		/// and the result is null when nothing resolves.
		/// </summary>
		public object GetObject( CultureInfo cultureInfo, string resourceNamespace, string objectId, string objectUuid ) {
			DbC.Require( null, !string.IsNullOrEmpty( resourceNamespace ) && !string.IsNullOrEmpty( objectId ),
				"'ResourceNamespace' and 'ObjectId' must not be empty!" );
			if( resourceNamespace == "*none*" && objectId == "*none*" && objectUuid == "*none*" ) {
				return null;
			}

			System.Resources.ResourceManager reqResManager = GetDotNetResourceManager( resourceNamespace );

			if( reqResManager == null ) {
				Log.Error(this, "Unknown ResourceNamespace requested: '" + resourceNamespace + "'!" );
				return null;
			}

			object obj = null;

			// A "*none*" uuid skips the uuid-qualified lookup and starts at the plain object id.
			if( objectUuid != "*none*" ) {
				obj = reqResManager.GetObject( objectId + "." + objectUuid, cultureInfo );
			}
			if( obj == null ) {
				// * localization
				obj = reqResManager.GetObject( objectId, cultureInfo );
				if( obj == null ) {
					// * fo-FO
					obj = reqResManager.GetObject( objectId, new CultureInfo( DeveloperCulture ) );
					
					if( obj == null ) {
						// Nothing takes the place of a missing object; the caller gets null after
						// the error is logged.
						Log.Error( this, "Unknown ObjectId requested: '" + objectId + "'!" );
					}
				}
			}

			return obj;
		}
	}
}
