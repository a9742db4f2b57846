using System.Collections.Generic;

// The program's string table: every text the code looks up by number (file and folder names, settings
// keys, screen ids, separators, formats and English UI text), one entry per id used in src/.
internal static class StringResolver
{
	private static readonly Dictionary<int, string> table = new Dictionary<int, string>
	{
	};

	public static string LookupString(int id)
	{
		return table[id];
	}
}
