// Stand-in for the NRtfTree library, which NuGet does not serve: a small working RTF writer with
// only the members the program calls. It gathers the text, and on Close writes the file with its
// font table.

using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Net.Sgoliver.NRtfTree.Util {
	/// <summary>
	/// RTF document written to a file.
	/// </summary>
	public class RtfDocument {
		/// <summary>
		/// File path.
		/// </summary>
		private string path = null;

		/// <summary>
		/// Fonts used, in the order of the font table.
		/// </summary>
		private List<string> fonts = new List<string>();

		/// <summary>
		/// Body of the document.
		/// </summary>
		private StringBuilder body = new StringBuilder();

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="path">File path.</param>
		public RtfDocument(string path) {
			this.path = path;
		}

		/// <summary>
		/// Add text in the current format.
		/// </summary>
		/// <param name="text">Text.</param>
		public void AddText(string text) {
			this.body.Append(this.Escape(text));
		}

		/// <summary>
		/// Add text in a format of its own.
		/// </summary>
		/// <param name="text">Text.</param>
		/// <param name="format">Text format.</param>
		public void AddText(string text, RtfTextFormat format) {
			this.body.Append("{\\plain");
			if (format.font != null) {
				if (!this.fonts.Contains(format.font)) {
					this.fonts.Add(format.font);
				}
				this.body.Append("\\f").Append(this.fonts.IndexOf(format.font));
			}
			if (format.size > 0) {
				// RTF counts font sizes in half points.
				this.body.Append("\\fs").Append(format.size * 2);
			}
			if (format.bold) {
				this.body.Append("\\b");
			}
			if (format.italic) {
				this.body.Append("\\i");
			}
			if (format.underline) {
				this.body.Append("\\ul");
			}
			this.body.Append(' ').Append(this.Escape(text)).Append('}');
		}

		/// <summary>
		/// End the paragraph.
		/// </summary>
		public void AddNewLine() {
			this.body.Append("\\par\r\n");
		}

		/// <summary>
		/// Add a PNG or JPEG picture.
		/// </summary>
		/// <param name="path">Picture path.</param>
		/// <param name="width">Width in pixels.</param>
		/// <param name="height">Height in pixels.</param>
		public void AddImage(string path, int width, int height) {
			byte[] data = File.ReadAllBytes(path);
			string kind = null;
			if (data.Length > 3 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G') {
				kind = "\\pngblip";
			} else if (data.Length > 1 && data[0] == 0xFF && data[1] == 0xD8) {
				kind = "\\jpegblip";
			} else {
				throw new System.NotSupportedException("Only PNG and JPEG pictures can be added: " + path);
			}
			// The goal size is in twips, 15 to a pixel at 96 dots per inch.
			this.body.Append("{\\pict").Append(kind).Append("\\picw").Append(width).Append("\\pich").Append(height).Append("\\picwgoal").Append(width * 15).Append("\\pichgoal").Append(height * 15).Append("\r\n");
			foreach (byte value in data) {
				this.body.Append(value.ToString("x2"));
			}
			this.body.Append("}");
		}

		/// <summary>
		/// Write the document to its file.
		/// </summary>
		public void Close() {
			StringBuilder document = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl");
			for (int i = 0; i < this.fonts.Count; i++) {
				document.Append("{\\f").Append(i).Append(' ').Append(this.Escape(this.fonts[i])).Append(";}");
			}
			document.Append("}\r\n").Append(this.body).Append("}");
			File.WriteAllText(this.path, document.ToString(), Encoding.ASCII);
		}

		/// <summary>
		/// Escape text for RTF: control characters of RTF, tabs, line breaks and characters past
		/// ASCII.
		/// </summary>
		/// <param name="text">Text.</param>
		/// <returns>Escaped text.</returns>
		private string Escape(string text) {
			StringBuilder escaped = new StringBuilder();
			foreach (char character in text) {
				if (character == '\\' || character == '{' || character == '}') {
					escaped.Append('\\').Append(character);
				} else if (character == '\t') {
					escaped.Append("\\tab ");
				} else if (character == '\n') {
					escaped.Append("\\line ");
				} else if (character == '\r') {
					continue;
				} else if (character > 127) {
					// RTF takes a signed 16-bit number, followed by a fallback character.
					escaped.Append("\\u").Append((short)character).Append('?');
				} else {
					escaped.Append(character);
				}
			}
			return escaped.ToString();
		}
	}
}
