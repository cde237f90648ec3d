// Stand-in for the NRtfTree library, which NuGet does not serve: the text format that the small
// RTF writer in RtfDocument.cs applies.

namespace Net.Sgoliver.NRtfTree.Util {
	/// <summary>
	/// Format of a run of text.
	/// </summary>
	public class RtfTextFormat {
		/// <summary>
		/// Font name; none keeps the default font.
		/// </summary>
		public string font = null;

		/// <summary>
		/// Font size in points; zero or less keeps the default size.
		/// </summary>
		public int size = 0;

		/// <summary>
		/// Bold.
		/// </summary>
		public bool bold = false;

		/// <summary>
		/// Italic.
		/// </summary>
		public bool italic = false;

		/// <summary>
		/// Underline.
		/// </summary>
		public bool underline = false;
	}
}
