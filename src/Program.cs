using System;
using System.Windows.Forms;

/// <summary>
/// Start of the program.
/// </summary>
public static class Program {
	/// <summary>
	/// Run the main window.
	/// </summary>
	[STAThread]
	public static void Main() {
		Application.EnableVisualStyles();
		Application.Run(new MainForm());
	}
}
