/// <summary>
/// Formatting values read from one style.
/// </summary>
public sealed class FileRecord {
	/// <summary>
	/// Constructor.
	/// </summary>
	/// <param name="path">Font size.</param>
	/// <param name="type">Font weight.</param>
	/// <param name="size">Font style.</param>
	/// <param name="date">Font name.</param>
	/// <param name="owner">Text alignment.</param>
	/// <param name="group">Text decoration.</param>
	/// <param name="attributes">List style name.</param>
	/// <param name="permissions">Image alignment.</param>
	/// <param name="parent">Parent style name, which is not kept.</param>
	public FileRecord(string path, string type, string size, string date, string owner, string group, string attributes, string permissions, string parent) {
		this.Path = path;
		this.Type = type;
		this.Size = size;
		this.Date = date;
		this.Owner = owner;
		this.Group = group;
		this.Attributes = attributes;
		this.Permissions = permissions;
	}

	/// <summary>
	/// Font size.
	/// </summary>
	public string Path { get; private set; }

	/// <summary>
	/// Font weight.
	/// </summary>
	public string Type { get; private set; }

	/// <summary>
	/// Font style.
	/// </summary>
	public string Size { get; private set; }

	/// <summary>
	/// Font name.
	/// </summary>
	public string Date { get; private set; }

	/// <summary>
	/// Text alignment.
	/// </summary>
	public string Owner { get; private set; }

	/// <summary>
	/// Text decoration.
	/// </summary>
	public string Group { get; private set; }

	/// <summary>
	/// List style name.
	/// </summary>
	public string Attributes { get; private set; }

	/// <summary>
	/// Image alignment.
	/// </summary>
	public string Permissions { get; private set; }
}
