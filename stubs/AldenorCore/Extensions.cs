// Stand-in for the AldenorCore library: the path cleaning the analyzer calls.
using System.IO;

namespace AldenorCore.Extensions
{
	public static class PathExtensions
	{
		public static string SanitizeFilePath(this string path)
		{
			return string.Concat(path.Split(Path.GetInvalidPathChars()));
		}

		public static string SanitizeFilename(this string fileName)
		{
			return string.Concat(fileName.Split(Path.GetInvalidFileNameChars()));
		}
	}
}
