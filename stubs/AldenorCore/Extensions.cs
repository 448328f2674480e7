// Stand-in for the AldenorCore library: the path cleaning the analyzer calls.
using System.IO;
using System.Linq;

namespace AldenorCore.Extensions
{
	public static class PathExtensions
	{
		public static string SanitizeFilePath(this string path)
		{
			return new string(path.Where(c => !Path.GetInvalidPathChars().Contains(c)).ToArray());
		}

		public static string SanitizeFilename(this string fileName)
		{
			return new string(fileName.Where(c => !Path.GetInvalidFileNameChars().Contains(c)).ToArray());
		}
	}
}
