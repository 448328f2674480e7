// Stand-in for the AldenorCore library: the file search the analyzer calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AldenorCore.IO
{
	public class FileSearch
	{
		public List<string> SearchExtensions { get; } = new List<string>();

		/// <summary>
		/// The files directly in the folder whose extension is one of SearchExtensions, ignoring
		/// case, in name order.
		/// </summary>
		public FileInfo[] Search(string folder)
		{
			return new DirectoryInfo(folder).GetFiles()
				.Where(f => SearchExtensions.Contains(f.Extension, StringComparer.OrdinalIgnoreCase))
				.OrderBy(f => f.Name, StringComparer.Ordinal)
				.ToArray();
		}
	}
}
