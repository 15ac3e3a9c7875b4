using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Text;

namespace BrinoLin.Infrastructure.FileSystemUtils
{
	/// <summary>
	/// this class offers faster file exists query for big networks
	/// avoiding to use System.IO.File.Exists()
	/// </summary>
	/// <remarks>
	/// the cache always reads the directories of a given path - 
	/// when FileExists() is called a second time the result tries to be returned from the cache
	/// 
	/// this close does not cache all files of a network - a query must be called at least once
	/// </remarks>
	public class CachedFiles
	{
		/// <summary>
		/// Holds lower-cased full file paths; Contains is a linear scan, so lookups grow with the
		/// number of cached files.
		/// </summary>
		private readonly StringCollection _allExistingFiles;
		/// <summary>
		/// Maps lower-cased directory paths to eDirState flags; a missing key reads as isUnknown.
		/// </summary>
		private readonly Hashtable _allExistingDirs;

		#region construct / destruct
		/// <summary>
		/// ctor
		/// </summary>
		public CachedFiles()
		{
			_allExistingFiles = new StringCollection();
			_allExistingDirs = new Hashtable();
		}
		#endregion

		#region public methods
		/// <summary>
		/// get if a given file exists
		/// </summary>
		/// <param name="pathFile"></param>
		/// <returns></returns>
		public bool FileExists( string pathFile )
		{
			DbC.Assert( this, Path.IsPathRooted( pathFile ), new LazyString( new object[] { "absolute path required", pathFile } ), null );
			
			// On Windows all keys are lower-cased so lookups ignore case, as its paths do.
			pathFile = Key( pathFile );
			
			bool fileExists = _allExistingFiles.Contains( pathFile );
			if ( !fileExists )
			{
				// test if that files parent is known as directory
				string pathParent = Path.GetDirectoryName( pathFile );
				// Only a directory whose files were already read is trusted; otherwise it is read
				// once and the lookup repeated, so a file added later stays unseen.
				if ( pathParent != null && !isDirectoryContentKnown( pathParent ) )
				{
					// not known
					readDirectoryPath( pathParent, 0 );
					// A miss in an already read directory is not retried, so results are only as
					// fresh as the first read.
					fileExists = _allExistingFiles.Contains( pathFile );
				}
			}
			return fileExists;
		}
		#endregion

		#region private methods
		/// <summary>
		/// A path as the cache keeps it: lower-cased where the file system ignores case (Windows),
		/// else as it is (a lower-cased path names another file there).
		/// </summary>
		private static string Key( string path )
		{
			return Path.DirectorySeparatorChar == '\\' ? path.ToLower() : path;
		}

		/// <summary>
		/// Flags combine, e.g. isKnown|areSubDirsRead|areFilesRead = 7 for a fully read directory.
		/// </summary>
		[Flags]
		private enum eDirState
		{
			isUnknown = 0,
			isKnown = 1,
			areSubDirsRead = 2,
			areFilesRead = 4,
		}
		
		private void readDirectoryPath( string pathDir, int recursionLevel )
		{
			// Locks the whole recursive read so two threads cannot fill the same directory entries
			// twice.
			lock ( this )
			{
				if ( string.IsNullOrEmpty( pathDir ) )
					return; // eg. root
				
				eDirState dirState = GetDirState( pathDir );
				if ( dirState == eDirState.isUnknown )
				{
					string pathParent = Path.GetDirectoryName( pathDir );
					if ( pathParent != null )
					{
						// Reading the parent's subdirectories first is what marks this directory
						// isKnown, so its state is fetched again afterwards.
						readDirectoryPath( pathParent, recursionLevel + 1 );
						dirState = GetDirState( pathDir );
					}
					else if ( Directory.Exists( pathDir ) )
					{
						// e.g. root ?
						dirState = eDirState.isKnown;
						_allExistingDirs[ pathDir ] = dirState;
					}
				}
				
				// A path that still is unknown after its parent was read does not exist and is
				// left unread.
				if ( dirState != eDirState.isUnknown )
				{
					//this dir is known as directory
					// if not done (or triggered?)
					if ( ( dirState & eDirState.areSubDirsRead ) == 0 )
						readDirectSubDirs( pathDir, dirState );
					// if not done (or triggered?)
					if ( recursionLevel == 0 && ( dirState & eDirState.areFilesRead ) == 0 )
						// only initial called dir
						readFiles( pathDir, dirState );
				}
			}
		}

		private void readDirectSubDirs( string pathDir, eDirState dirState )
		{
			// A root has no parent entry to mark it known, so it is accepted by comparing with its
			// directory root.
			bool isKnown = ( dirState & eDirState.isKnown ) != 0 || isRootDir( pathDir );
			bool areSubDirsRead = ( dirState & eDirState.areSubDirsRead ) != 0;
			if ( isKnown && !areSubDirsRead )
			{
				foreach( string pathSubDir in Directory.GetDirectories( pathDir ) )
				{
					string pathSubDirLower = Key( pathSubDir );
					eDirState subDirState = GetDirState( pathSubDirLower );
					DbC.Assert( this, subDirState == eDirState.isUnknown, "attempt to overwrite alread read directory information", null );
					
					_allExistingDirs[ pathSubDirLower ] = eDirState.isKnown;
				}
				// The state is re-read here because the loop may have written other keys but not
				// this one.
				_allExistingDirs[ pathDir ] = GetDirState( pathDir ) | eDirState.areSubDirsRead;
			}
		}
		
		private void readFiles( string pathDir, eDirState dirState )
		{
			bool isKnown = ( dirState & eDirState.isKnown ) != 0 || isRootDir( pathDir );
			bool areFilesRead = ( dirState & eDirState.areFilesRead ) != 0;
			if ( isKnown && !areFilesRead )
			{
				string[] filenames = Directory.GetFiles( pathDir );
				for ( int i = 0; i < filenames.Length; i++ ) 
				{
					// GetFiles returns full paths, so Combine yields those paths unchanged.
					string pathFile = Path.Combine( pathDir, filenames[i] );
					_allExistingFiles.Add( Key( pathFile ) );
				}
			}
			// Set even when the read was skipped, so the directory is not retried.
			_allExistingDirs[ pathDir ] = GetDirState( pathDir ) | eDirState.areFilesRead;
		}

		private bool isDirectoryContentKnown( string pathDir )
		{
			// at least files of the given directory
			eDirState dirState = GetDirState( pathDir );
			return ( ( dirState & eDirState.areFilesRead ) != 0 );
		}

		private eDirState GetDirState( string pathDir )
		{
			eDirState state = eDirState.isUnknown;
			object storedState = _allExistingDirs[ pathDir ];
			if ( storedState != null )
				state = (eDirState)storedState;
			return state;
		}
		
		private bool isRootDir( string pathDir )
		{
			// is the dir the root of a directory structure?
			string pathDirRoot = Directory.GetDirectoryRoot( pathDir );
			return ( pathDirRoot == pathDir );
		}
		#endregion
	}
}
