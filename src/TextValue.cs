/// <summary>
/// A stored text value.
/// </summary>
public sealed class TextValue {
	/// <summary>
	/// Constructor.
	/// </summary>
	/// <param name="value">Value.</param>
	public TextValue(string value) {
		this.Value = value;
	}

	/// <summary>
	/// Value.
	/// </summary>
	public string Value { get; private set; }
}
