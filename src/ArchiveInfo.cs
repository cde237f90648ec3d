/// <summary>
/// Information about the recovered archive.
/// </summary>
public sealed class ArchiveInfo {
	/// <summary>
	/// Notes.
	/// </summary>
	public string Notes { get; set; }

	/// <summary>
	/// Author.
	/// </summary>
	public string Author { get; set; }

	/// <summary>
	/// Name of the odt file.
	/// </summary>
	public string FileName { get; set; }

	/// <summary>
	/// Number of recovered images.
	/// </summary>
	public string RecoveredImages { get; set; }
}
