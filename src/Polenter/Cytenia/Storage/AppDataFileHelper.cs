/*
 * Stores byte arrays as files under the application data folder, with each fileName resolved
 * relative to it. Writing null or empty data deletes the file instead, and ReadFile returns null
 * when the file does not exist.
 */
using System.IO;

namespace Polenter.Cytenia.Storage
{
	static class AppDataFileHelper
	{
		public static void WriteFile(string fileName, byte[] data)
		{
			// No empty file is ever written; empty data removes any existing file.
			if (data != null && data.Length != 0)
			{
				var path = System.IO.Path.Combine(Polenter.Cytenia.Tools.ClientSystemTools.GetApplicationDataFolder(), fileName);
				// fileName may include subfolders, which are created before the file is opened.
				var directory = System.IO.Path.GetDirectoryName(path);
				if(!System.IO.Directory.Exists(directory))
				{
					System.IO.Directory.CreateDirectory(directory);
				}
				// FileMode.Create overwrites and truncates an existing file.
				using(var stream = new System.IO.FileStream(path, System.IO.FileMode.Create)	)
				{
					stream.Write(data, 0, data.Length);
				}
			}
			else
			{
				DeleteStoredFile(fileName);
			}
		}
		
		public static byte[] ReadFile(string fileName)
		{
			string path = System.IO.Path.Combine(Polenter.Cytenia.Tools.ClientSystemTools.GetApplicationDataFolder(), fileName);
			if(System.IO.File.Exists(path))
			{
				using(var stream = new System.IO.FileStream(path, System.IO.FileMode.Open)	)
				{
					byte[] data = new byte[stream.Length];
					stream.Read(data, 0, data.Length);
					return data;
				}
			}
			return null;
		}
		
		public static void DeleteStoredFile(string fileName)
		{
			string path = System.IO.Path.Combine(Polenter.Cytenia.Tools.ClientSystemTools.GetApplicationDataFolder(), fileName);
			if(System.IO.File.Exists(path))
			{
				System.IO.File.Delete(path);
			}
		}
	}
}
