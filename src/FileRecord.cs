/// <summary>
/// Formatting values read from one style.
/// </summary>
public sealed class FileRecord {
	/// <summary>
	/// Constructor.
	/// </summary>
	/// <param name="fontSize">Font size.</param>
	/// <param name="fontWeight">Font weight.</param>
	/// <param name="fontStyle">Font style.</param>
	/// <param name="fontName">Font name.</param>
	/// <param name="align">Text alignment.</param>
	/// <param name="decoration">Text decoration.</param>
	/// <param name="listStyle">List style name.</param>
	/// <param name="imageAlign">Image alignment.</param>
	/// <param name="parentStyleName">Parent style name, which is not kept.</param>
	public FileRecord(string fontSize, string fontWeight, string fontStyle, string fontName, string align, string decoration, string listStyle, string imageAlign, string parentStyleName) {
		this.FontSize = fontSize;
		this.FontWeight = fontWeight;
		this.FontStyle = fontStyle;
		this.FontName = fontName;
		this.Align = align;
		this.Decoration = decoration;
		this.ListStyle = listStyle;
		this.ImageAlign = imageAlign;
	}

	/// <summary>
	/// Font size.
	/// </summary>
	public string FontSize { get; private set; }

	/// <summary>
	/// Font weight.
	/// </summary>
	public string FontWeight { get; private set; }

	/// <summary>
	/// Font style.
	/// </summary>
	public string FontStyle { get; private set; }

	/// <summary>
	/// Font name.
	/// </summary>
	public string FontName { get; private set; }

	/// <summary>
	/// Text alignment.
	/// </summary>
	public string Align { get; private set; }

	/// <summary>
	/// Text decoration.
	/// </summary>
	public string Decoration { get; private set; }

	/// <summary>
	/// List style name.
	/// </summary>
	public string ListStyle { get; private set; }

	/// <summary>
	/// Image alignment.
	/// </summary>
	public string ImageAlign { get; private set; }
}
