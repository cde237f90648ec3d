/// <summary>
/// Entry of a recovered package.
/// </summary>
public sealed class ZipEntry2 {
	/// <summary>
	/// Constructor.
	/// </summary>
	/// <param name="entryName">Entry name.</param>
	/// <param name="data">Bytes read of the entry.</param>
	public ZipEntry2(string entryName, byte[] data) {
		this.EntryName = entryName;
		this.Data = data;
	}

	/// <summary>
	/// Entry name.
	/// </summary>
	public string EntryName { get; private set; }

	/// <summary>
	/// Bytes read of the entry, up to the point where the archive ends or breaks.
	/// </summary>
	public byte[] Data { get; private set; }
}
