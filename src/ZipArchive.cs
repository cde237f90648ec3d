using System.Collections;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// Package recovered from a damaged archive.
/// </summary>
public sealed class ZipArchive {
	/// <summary>
	/// Archive path.
	/// </summary>
	private string path = string.Empty;

	/// <summary>
	/// Recovered entries by name.
	/// </summary>
	public Hashtable entries = new Hashtable();

	/// <summary>
	/// Constructor.
	/// </summary>
	/// <param name="path">Archive path.</param>
	public ZipArchive(string path) {
		this.path = path;
	}

	/// <summary>
	/// Read the entries one local header after another, so a damaged or missing central
	/// directory does not matter. Where the archive ends or breaks, the entry being read keeps
	/// the bytes read so far and loading stops.
	/// </summary>
	public void Load() {
		ZipInputStream zipStream = new ZipInputStream(new FileStream(this.path, FileMode.Open, FileAccess.Read));
		try {
			ZipEntry entry = null;
			while ((entry = zipStream.GetNextEntry()) != null) {
				MemoryStream data = new MemoryStream();
				try {
					// A read that breaks gives back nothing of its buffer, so the bytes are read
					// one at a time to keep every byte before the break.
					int value = 0;
					while ((value = zipStream.ReadByte()) != -1) {
						data.WriteByte((byte)value);
					}
				} finally {
					// A repeated name keeps the data of its last occurrence.
					this.entries[entry.Name] = new ZipEntry2(entry.Name, data.ToArray());
				}
			}
		} catch (System.Exception) {
			// The rest of the archive is unreadable; the entries read so far stay.
		} finally {
			zipStream.Close();
		}
	}

	/// <summary>
	/// Get the bytes of an entry.
	/// </summary>
	/// <param name="entryName">Entry name.</param>
	/// <returns>Entry bytes, or null for an unknown name.</returns>
	public byte[] ReadEntryData(string entryName) {
		ZipEntry2 entry = this.entries[entryName] as ZipEntry2;
		return (entry == null ? null : entry.Data);
	}
}
