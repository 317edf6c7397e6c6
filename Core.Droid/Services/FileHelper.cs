using System;
using System.IO;

namespace Core.Droid.Services
{
	public static class FileHelper
	{
		public static string GetLocalFilePath(string filename)
		{
			var path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
			return Path.Combine(path, filename);
		}
	}
}
