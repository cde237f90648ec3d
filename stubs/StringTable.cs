// Stand-in for the program's string table, which is not part of these sources. The program hides
// each of its own strings behind an id, and none of them is decoded or guessed here: every id
// gives back a placeholder made of its decimal digits alone. Such a placeholder is never empty,
// so a folder named through the table is never the program's own folder.

/// <summary>
/// Stand-in string table.
/// </summary>
public static class StringTable {
	/// <summary>
	/// Get the placeholder of a string.
	/// </summary>
	/// <param name="id">String id.</param>
	/// <returns>The id's decimal digits.</returns>
	public static string Get(int id) {
		return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
	}
}
