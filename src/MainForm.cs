using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Main window: opens a damaged document, shows the recovered text and saves it.
/// </summary>
public sealed class MainForm : Form {
	/// <summary>
	/// Background loader that recovers the document and reports each step.
	/// </summary>
	public BackgroundWorker loadWorker = null;

	/// <summary>
	/// Text box with the recovered text.
	/// </summary>
	public RichTextBox logTextBox = null;

	/// <summary>
	/// Save as RTF command.
	/// </summary>
	internal ToolStripMenuItem saveRtfItem = null;

	/// <summary>
	/// Save as ODT command.
	/// </summary>
	internal ToolStripMenuItem saveOdtItem = null;

	/// <summary>
	/// Message of the current step.
	/// </summary>
	internal ToolStripStatusLabel statusLabel = null;

	/// <summary>
	/// Current step.
	/// </summary>
	internal ToolStripProgressBar progressBar = null;

	/// <summary>
	/// Exporter that recovers the documents.
	/// </summary>
	private DocumentExporter exporter = null;

	/// <summary>
	/// Path of the opened document.
	/// </summary>
	private string openedPath = string.Empty;

	/// <summary>
	/// Constructor.
	/// </summary>
	public MainForm() {
		this.Text = "ODT recovery";
		this.Width = 800;
		this.Height = 600;
		this.logTextBox = new RichTextBox();
		this.logTextBox.Dock = DockStyle.Fill;
		ToolStripMenuItem fileMenu = new ToolStripMenuItem("&File");
		fileMenu.DropDownItems.Add("&Open...", null, this.OpenClicked);
		this.saveRtfItem = new ToolStripMenuItem("Save as &RTF...", null, this.SaveRtfClicked);
		this.saveRtfItem.Enabled = false;
		fileMenu.DropDownItems.Add(this.saveRtfItem);
		this.saveOdtItem = new ToolStripMenuItem("Save as O&DT...", null, this.SaveOdtClicked);
		this.saveOdtItem.Enabled = false;
		fileMenu.DropDownItems.Add(this.saveOdtItem);
		MenuStrip menu = new MenuStrip();
		menu.Items.Add(fileMenu);
		this.statusLabel = new ToolStripStatusLabel();
		this.progressBar = new ToolStripProgressBar();
		this.progressBar.Maximum = 4;
		StatusStrip status = new StatusStrip();
		status.Items.Add(this.progressBar);
		status.Items.Add(this.statusLabel);
		// The text box is added first so that the docked strips keep their place around it.
		this.Controls.Add(this.logTextBox);
		this.Controls.Add(menu);
		this.Controls.Add(status);
		this.MainMenuStrip = menu;
		this.loadWorker = new BackgroundWorker();
		this.loadWorker.WorkerReportsProgress = true;
		this.loadWorker.DoWork += this.LoadWorkerDoWork;
		this.loadWorker.ProgressChanged += this.LoadWorkerProgressChanged;
		this.loadWorker.RunWorkerCompleted += this.LoadWorkerCompleted;
		// The temporary folders are kept, because the saves come after the display.
		this.exporter = new DocumentExporter(this, new FileListForm(), false);
	}

	/// <summary>
	/// Recover a document in the background.
	/// </summary>
	/// <param name="path">Document path.</param>
	public void Open(string path) {
		this.openedPath = path;
		this.exporter.DisableEditing();
		this.loadWorker.RunWorkerAsync(path);
	}

	/// <summary>
	/// Recover the document, write its RTF copy and show it.
	/// </summary>
	/// <param name="sender">Worker.</param>
	/// <param name="e">Document path.</param>
	private void LoadWorkerDoWork(object sender, DoWorkEventArgs e) {
		this.exporter.ConvertDocument((string)e.Argument);
		this.exporter.WriteRtfDocument(Path.Combine(Application.StartupPath, StringTable.Get(160370100)));
		this.exporter.ShowContent();
	}

	/// <summary>
	/// Show the step and its message.
	/// </summary>
	/// <param name="sender">Worker.</param>
	/// <param name="e">Step and message.</param>
	private void LoadWorkerProgressChanged(object sender, ProgressChangedEventArgs e) {
		this.progressBar.Value = e.ProgressPercentage;
		this.statusLabel.Text = e.UserState as string;
	}

	/// <summary>
	/// Enable the window and the saves again.
	/// </summary>
	/// <param name="sender">Worker.</param>
	/// <param name="e">Result.</param>
	private void LoadWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
		this.exporter.EnableEditing();
		this.saveRtfItem.Enabled = true;
		this.saveOdtItem.Enabled = true;
	}

	/// <summary>
	/// Choose a document and open it.
	/// </summary>
	/// <param name="sender">Command.</param>
	/// <param name="e">Arguments.</param>
	private void OpenClicked(object sender, System.EventArgs e) {
		OpenFileDialog dialog = new OpenFileDialog();
		dialog.Filter = "OpenDocument text (*.odt)|*.odt";
		if (dialog.ShowDialog(this) == DialogResult.OK) {
			this.Open(dialog.FileName);
		}
	}

	/// <summary>
	/// Save the RTF copy in a chosen folder.
	/// </summary>
	/// <param name="sender">Command.</param>
	/// <param name="e">Arguments.</param>
	private void SaveRtfClicked(object sender, System.EventArgs e) {
		string folder = this.ChooseFolder();
		if (folder != null) {
			this.exporter.CopyRtfTo(folder);
		}
	}

	/// <summary>
	/// Save the repaired document in a chosen folder.
	/// </summary>
	/// <param name="sender">Command.</param>
	/// <param name="e">Arguments.</param>
	private void SaveOdtClicked(object sender, System.EventArgs e) {
		string folder = this.ChooseFolder();
		if (folder != null) {
			this.exporter.ExportArchive(folder);
		}
	}

	/// <summary>
	/// Choose a folder, starting in the opened document's folder.
	/// </summary>
	/// <returns>Folder path, or null when none was chosen.</returns>
	private string ChooseFolder() {
		FolderBrowserDialog dialog = new FolderBrowserDialog();
		dialog.SelectedPath = Path.GetDirectoryName(this.openedPath);
		if (dialog.ShowDialog(this) == DialogResult.OK) {
			return (dialog.SelectedPath);
		}
		return (null);
	}
}
