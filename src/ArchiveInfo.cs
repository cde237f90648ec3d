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
	/// Title.
	/// </summary>
	public string Title { get; set; }

	/// <summary>
	/// Version.
	/// </summary>
	public string Version { get; set; }
}
