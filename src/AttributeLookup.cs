using System.Collections.Generic;

/// <summary>
/// Lookup of style attribute names.
/// </summary>
public static class AttributeLookup {
	/// <summary>
	/// Slot of each attribute name, built once on first use.
	/// </summary>
	public static Dictionary<string, int> Indices = null;
}
