/// <summary>
/// File list window, kept by the exporter.
/// </summary>
public sealed class FileListForm : System.Windows.Forms.Form {
}
