using System;
using System.Collections;
using System.IO;

namespace BelveTro.Common
{
	/// <summary>
	/// Provides recursive file search capabilities.
	/// 
	/// </summary>
	public class RecursiveDirSearch
	{
		#region Private fields
		ArrayList	_files;
		ArrayList	_directories;
		string		_FileMask;
		bool		_flat;
		#endregion

		/// <summary>
		/// Constructs the object.
		/// </summary>
		/// <param name="StartingDirectory">Directory that should be searched.</param>
		/// <param name="FileMask">File mask used to filter files (wildcards like \? and \* are valid. For example, .mp3, myste*.mp?, *).</param>
		/// <param name="flat">True if directories should not be searched recursively, otherwise files in all underlying
		/// directories will be parsed.</param>
		public RecursiveDirSearch(string StartingDirectory, string FileMask, bool flat)
		{
			_files=new ArrayList();
			_directories=new ArrayList();
			// The starting folder is the first entry of the work queue; GetFiles empties it.
			_directories.Add(StartingDirectory);
			_FileMask=FileMask;
			_flat=flat;
		}

		/// <summary>
		/// Searches for the specified file.
		/// 
		/// </summary>
		/// <exception cref="Exception">Thrown when the specified directory doesn't exist.</exception>
		/// <returns>ArrayList object containing full path and filename</returns>
		public ArrayList GetFiles()
		{
			// The lists are filled in place, so a second call is rejected.
			if ((_files.Count!=0)||(_directories.Count!=1)) 
			{
				throw new Exception("Get files should be called only once after constructing an object");
			}

			if (!Directory.Exists((string)(_directories[0])))
			{
				throw new Exception("The directory doesn't exist");
			}

			// Breadth-first: each folder's subfolders go to the end of the queue, so files come
			// out level by level.
			while (_directories.Count!=0) 
			{
				string cdir=(string)(_directories[0]);
				_directories.RemoveAt(0);

				DirectoryInfo di=new DirectoryInfo(cdir);
	
				if (!_flat) 
				{
					DirectoryInfo[] dirs=di.GetDirectories();
					for (int i=0;i<dirs.Length;i++) 
					{
						_directories.Add(dirs[i].FullName);
					}
				}

				{
					// The mask is applied per folder; it does not limit which folders are visited.
					FileInfo[] fls=di.GetFiles(_FileMask);
					for (int i=0;i<fls.Length;i++) 
					{
						_files.Add(fls[i].FullName);
					}
				}
			}
        
			return _files;
		}
	}
}
