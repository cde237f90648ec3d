using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

// The exporter shares folders beside the program and a static tag stack.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests that open archives through the main window, as the program does.
/// </summary>
public sealed class MainFormTests {
	/// <summary>
	/// Extraction folder of the exporter.
	/// </summary>
	private static readonly string odtDirectory = Path.Combine(Application.StartupPath, StringTable.Get(160370095));

	/// <summary>
	/// Name of the content entry.
	/// </summary>
	private static readonly string contentName = StringTable.Get(160369311);

	/// <summary>
	/// The start: a document runs through the worker to the end, and the window and its saves are enabled again.
	/// </summary>
	[Fact]
	public void OpenRunsTheWorkerToTheEndAndEnablesTheSaves() {
		using (MainForm form = new MainForm()) {
			form.Show();
			Assert.False(form.saveRtfItem.Enabled);
			this.Open(form, this.MakeArchive(new string[] { contentName }, new string[] { "<a/>" }));
			Assert.True(form.Enabled);
			Assert.True(form.saveRtfItem.Enabled);
			Assert.True(form.saveOdtItem.Enabled);
			Assert.Equal(1, form.progressBar.Value);
			Assert.Equal(StringTable.Get(160368902), form.statusLabel.Text);
		}
	}

	/// <summary>
	/// Every entry is extracted, a repeated name with its last data, and a cut-off entry with the bytes before the cut.
	/// </summary>
	[Fact]
	public void OpenExtractsEveryEntryKeepingTheLastOfARepeatedNameAndTheBytesBeforeACut() {
		byte[] archive = this.MakeArchive(new string[] { contentName, "first.bin", "first.bin", "cut.bin" }, new string[] { "<a/>", "earlier entry", "whole entry", "0123456789abcdefghij" });
		int cut = this.IndexOf(archive, "0123456789abcdefghij") + 10;
		Array.Resize(ref archive, cut);
		using (MainForm form = new MainForm()) {
			form.Show();
			this.Open(form, archive);
		}
		Assert.Equal("<a/>", File.ReadAllText(Path.Combine(odtDirectory, contentName)));
		Assert.Equal("whole entry", File.ReadAllText(Path.Combine(odtDirectory, "first.bin")));
		Assert.Equal("0123456789", File.ReadAllText(Path.Combine(odtDirectory, "cut.bin")));
	}

	/// <summary>
	/// An entry that climbs out of the extraction folder is skipped, and the other entries are still written.
	/// </summary>
	[Fact]
	public void OpenSkipsAnEntryThatClimbsOutOfTheExtractionFolder() {
		string outside = Path.Combine(Application.StartupPath, "x");
		File.Delete(outside);
		using (MainForm form = new MainForm()) {
			form.Show();
			this.Open(form, this.MakeArchive(new string[] { "../x", contentName }, new string[] { "outside", "<a/>" }));
		}
		Assert.False(File.Exists(outside));
		Assert.True(File.Exists(Path.Combine(odtDirectory, contentName)));
	}

	/// <summary>
	/// Open an archive through the window and wait until the worker is done.
	/// </summary>
	/// <param name="form">Main window.</param>
	/// <param name="archive">Archive bytes.</param>
	private void Open(MainForm form, byte[] archive) {
		string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".odt");
		File.WriteAllBytes(path, archive);
		bool done = false;
		form.loadWorker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e) {
			done = true;
		};
		form.Open(path);
		DateTime deadline = DateTime.Now.AddSeconds(60);
		while (!done && DateTime.Now < deadline) {
			Application.DoEvents();
		}
		File.Delete(path);
		Assert.True(done);
	}

	/// <summary>
	/// Make an archive of stored entries.
	/// </summary>
	/// <param name="names">Entry names.</param>
	/// <param name="texts">Entry texts.</param>
	/// <returns>Archive bytes.</returns>
	private byte[] MakeArchive(string[] names, string[] texts) {
		MemoryStream memory = new MemoryStream();
		using (ZipOutputStream zip = new ZipOutputStream(memory)) {
			for (int i = 0; i < names.Length; i++) {
				byte[] data = System.Text.Encoding.ASCII.GetBytes(texts[i]);
				Crc32 crc = new Crc32();
				crc.Update(data);
				ZipEntry entry = new ZipEntry(names[i]);
				entry.CompressionMethod = CompressionMethod.Stored;
				entry.Size = data.Length;
				entry.Crc = crc.Value;
				zip.PutNextEntry(entry);
				zip.Write(data, 0, data.Length);
			}
		}
		return memory.ToArray();
	}

	/// <summary>
	/// Find text in bytes.
	/// </summary>
	/// <param name="data">Bytes.</param>
	/// <param name="text">Text.</param>
	/// <returns>Position of the text.</returns>
	private int IndexOf(byte[] data, string text) {
		return System.Text.Encoding.ASCII.GetString(data).IndexOf(text, StringComparison.Ordinal);
	}
}
