using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using Net.Sgoliver.NRtfTree.Util;
using Net.Sgoliver.NRtfTree.Core;
using ICSharpCode.SharpZipLib.Zip;
using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Config;

/// <summary>
/// Class for odt files recovery.
/// </summary>
public sealed class DocumentExporter {
	#region "Property variables"

	/// <summary>
	/// Zip file name.
	/// </summary>
	private string zipFileName = string.Empty;

	/// <summary>
	/// Zip file path.
	/// </summary>
	private string zipFilePath = string.Empty;

	/// <summary>
	/// Rtf file name.
	/// </summary>
	private string rtfFileName = string.Empty;

	/// <summary>
	/// Rtf file path.
	/// </summary>
	private string rtfFilePath = string.Empty;

	/// <summary>
	/// Recovered content.
	/// </summary>
	private string recoveredContent = string.Empty;

	/// <summary>
	/// Path of the chosen file.
	/// </summary>
	private string sourcePath = string.Empty;

	/// <summary>
	/// XML document.
	/// </summary>
	private XmlDocument xmlDocument = null;

	/// <summary>
	/// Graphical interface.
	/// </summary>
	private MainForm mainForm = null;

	/// <summary>
	/// File list window.
	/// </summary>
	private FileListForm fileListForm = null;

	/// <summary>
	/// Archive information.
	/// </summary>
	private ArchiveInfo archiveInfo = null;

	/// <summary>
	/// Stack for the tags.
	/// </summary>
	private static Stack tagStack = null;

	/// <summary>
	/// Hash table with style information.
	/// </summary>
	public Hashtable styleTable;

	/// <summary>
	/// Hash table with the bullets value of each list style.
	/// </summary>
	public Hashtable listStyleTable;

	/// <summary>
	/// Whether the temporary directories are deleted after parsing.
	/// </summary>
	private bool deleteTempDirectories = false;

	/// <summary>
	/// Whether the content was malformed and has been fixed.
	/// </summary>
	private bool contentFixed = false;

	/// <summary>
	/// Path of odt documents.
	/// </summary>
	private string odtDirectory = string.Empty;

	/// <summary>
	/// Path of working directory.
	/// </summary>
	private string workDirectory = string.Empty;

	/// <summary>
	/// Number of recovered images.
	/// </summary>
	private int recoveredImages = 0;

	/// <summary>
	/// Number of index elements found.
	/// </summary>
	private int indexCount = 0;

	/// <summary>
	/// Number of extracted picture files.
	/// </summary>
	private int pictureCount = 0;

	/// <summary>
	/// Recovered package.
	/// </summary>
	public ZipArchive package = null;

	/// <summary>
	/// RTF document.
	/// </summary>
	public Net.Sgoliver.NRtfTree.Util.RtfDocument rtfDocument = null;

	/// <summary>
	/// RTF text format.
	/// </summary>
	public Net.Sgoliver.NRtfTree.Util.RtfTextFormat textFormat = null;

	/// <summary>
	/// Zip file.
	/// </summary>
	private ICSharpCode.SharpZipLib.Zip.ZipOutputStream zipStream;

	/// <summary>
	/// Writer.
	/// </summary>
	private XmlTextWriter xmlWriter = null;

	/// <summary>
	/// Logger.
	/// </summary>
	public static ILog logger = LogManager.GetLogger(StringTable.Get(160373453));

	/// <summary>
	/// Output bytes.
	/// </summary>
	public byte[] outputBytes;

	#endregion

	/// <summary>
	/// Constructor.
	/// </summary>
	/// <param name="form">Graphical Interface.</param>
	/// <param name="fileList">File list window.</param>
	/// <param name="deleteTemp">Delete or not temporal directories.</param>
	public DocumentExporter(MainForm form, FileListForm fileList, bool deleteTemp) {
		// Loads the log4net settings from the application configuration before the first message
		// is logged.
		XmlConfigurator.Configure();
		logger.Debug(StringTable.Get(160369480));
		this.archiveInfo = new ArchiveInfo();
		this.mainForm = form;
		// The tag stack is static, so creating a new instance replaces the stack for any earlier
		// instance.
		tagStack = new Stack(40);
		this.fileListForm = fileList;
		this.deleteTempDirectories = deleteTemp;
	}

	/// <summary>
	/// Extract the odt file and check its parts.
	/// </summary>
	/// <param name="path">Odt file path.</param>
	public void ConvertDocument(string path) {
		try {
			bool hasContent = false;
			bool hasManifest = false;
			bool malformed = false;
			string manifestPath = null;
			string contentPath = null;
			string firstPartPath = null;
			string secondPartPath = null;
			this.sourcePath = path;
			// initialize stats, and drop the previous document's content so that a failed
			// conversion does not show it again
			this.recoveredContent = string.Empty;
			this.recoveredImages = 0;
			this.indexCount = 1;
			this.pictureCount = 0;
			this.mainForm.loadWorker.ReportProgress(1, StringTable.Get(160368902));
			//recover
			this.package = new ZipArchive(path);
			this.package.Load();
			//---------
			this.odtDirectory = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, StringTable.Get(160370095));
			this.workDirectory = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, StringTable.Get(160370100));
			System.IO.DirectoryInfo odtDirectoryInfo = new System.IO.DirectoryInfo(this.odtDirectory);
			System.IO.DirectoryInfo workDirectoryInfo = new System.IO.DirectoryInfo(this.workDirectory);
			// delete temporal recover directory
			if (System.IO.Directory.Exists(this.workDirectory)) {
				System.IO.Directory.Delete(this.workDirectory, true);
			}
			workDirectoryInfo.Create();
			// delete temporal ODT directory
			if (System.IO.Directory.Exists(this.odtDirectory)) {
				System.IO.Directory.Delete(this.odtDirectory, true);
			}
			odtDirectoryInfo.Create();
			//write files
			foreach (string key in this.package.entries.Keys) {
				ZipEntry2 entry = this.package.entries[key] as ZipEntry2;
				// The content entry name is matched without regard to case, while the manifest
				// name must match exactly.
				if (entry.EntryName.Equals(StringTable.Get(160369311), System.StringComparison.OrdinalIgnoreCase)) {
					hasContent = true;
				}
				if (entry.EntryName.Equals(StringTable.Get(160369325))) {
					hasManifest = true;
				}
				// Entries whose names contain a separator are created one path segment at a time.
				// A segment that is recognised as a file is written; any other non-empty segment
				// becomes a directory under the current path.
				if (entry.EntryName.Contains(StringTable.Get(160369353))) {
					string currentPath = this.odtDirectory;
					string[] parts = entry.EntryName.Split('/');
					foreach (string part in parts) {
						if (part.Contains(StringTable.Get(160369361))) {
							string filePath = System.IO.Path.Combine(currentPath, part);
							// Every created path is checked against the ODT directory. An entry
							// whose name climbs out through relative segments or a rooted name
							// stops at the first such segment, and the rest of that entry is
							// skipped.
							if (!this.IsWithinDirectory(this.odtDirectory, filePath)) {
								break;
							}
							byte[] data = null;
							if (part.Contains(StringTable.Get(160369369)) || part.Contains(StringTable.Get(160369382)) || part.Contains(StringTable.Get(160369395)) || part.Contains(StringTable.Get(160369407)) || part.Contains(StringTable.Get(160369156))) {
								data = this.package.ReadEntryData(entry.EntryName);
								// Only files under the pictures folder, other than the one
								// excluded name, count as extracted pictures.
								if (part != StringTable.Get(160369169) && parts[0] == StringTable.Get(160369189)) {
									this.pictureCount++;
								}
							} else {
								data = this.package.ReadEntryData(entry.EntryName);
							}
							// FileMode.Create truncates an existing file, so an entry repeated in
							// the archive keeps the data of its last occurrence.
							System.IO.FileStream fileStream = new System.IO.FileStream(filePath, System.IO.FileMode.Create);
							if (data != null) {
								fileStream.Write(data, 0, data.Length);
							}
							fileStream.Close();
						} else if (part != string.Empty) {
							string directoryPath = System.IO.Path.Combine(currentPath, part);
							if (!this.IsWithinDirectory(this.odtDirectory, directoryPath)) {
								break;
							}
							currentPath = directoryPath;
							System.IO.DirectoryInfo directory = new System.IO.DirectoryInfo(currentPath);
							directory.Create();
						}
					}
				} else {
					string entryPath = System.IO.Path.Combine(this.odtDirectory, entry.EntryName);
					if (!this.IsWithinDirectory(this.odtDirectory, entryPath)) {
						continue;
					}
					byte[] entryData = this.package.ReadEntryData(entry.EntryName);
					System.IO.FileStream entryStream = new System.IO.FileStream(entryPath, System.IO.FileMode.Create);
					if (entryData != null) {
						entryStream.Write(entryData, 0, entryData.Length);
					}
					entryStream.Close();
				}
			}
			// Check for a content file
			if (!hasContent) {
				System.Windows.Forms.MessageBox.Show(StringTable.Get(160369206), StringTable.Get(160367099), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
				return;
			}
			manifestPath = System.IO.Path.Combine(this.odtDirectory, StringTable.Get(160372096));
			contentPath = System.IO.Path.Combine(this.odtDirectory, StringTable.Get(160369311));
			firstPartPath = System.IO.Path.Combine(this.odtDirectory, StringTable.Get(160372141));
			secondPartPath = System.IO.Path.Combine(this.odtDirectory, StringTable.Get(160372156));
			// Check manifest
			if (!hasManifest) {
				// A manifest is generated from the extracted files when the archive had none. It
				// is then checked like any other manifest, so a generated one is also validated.
				this.WriteManifest();
			}
			// manifest
			malformed = this.IsMalformedFile(manifestPath);
			if (malformed) {
				System.IO.FileInfo manifestFile = new System.IO.FileInfo(manifestPath);
				manifestFile.Delete();
				this.WriteManifest();
			}
			// Must run after the manifest is final, because the list of required style and image
			// files is read from it.
			this.CheckFiles(manifestPath);
			malformed = this.IsMalformedFile(firstPartPath);
			if (malformed) {
				// A malformed part is overwritten by its template copy, so its original content is
				// lost in the rebuilt archive.
				System.IO.FileInfo firstTemplate = new System.IO.FileInfo(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, StringTable.Get(160372177)));
				firstTemplate.CopyTo(firstPartPath, true);
			}
			malformed = this.IsMalformedFile(secondPartPath);
			if (malformed) {
				System.IO.FileInfo secondTemplate = new System.IO.FileInfo(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, StringTable.Get(160372208)));
				secondTemplate.CopyTo(secondPartPath, true);
			}
			this.ReadContent(contentPath);
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160371989) + ex.Message);
		}
	}

	/// <summary>
	/// Write the manifest file.
	/// </summary>
	private void WriteManifest() {
		try {
			// if the directory does not exist
			if (!System.IO.Directory.Exists(System.IO.Path.Combine(this.odtDirectory, StringTable.Get(160372029)))) {
				System.IO.Directory.CreateDirectory(System.IO.Path.Combine(this.odtDirectory, StringTable.Get(160372029)));
			}
			// Closing the writer is what completes and flushes the file. The manifest is then
			// reread by IsMalformedFile and CheckFiles.
			this.xmlWriter = new XmlTextWriter(System.IO.Path.Combine(this.odtDirectory, StringTable.Get(160372096)), System.Text.Encoding.UTF8);
			this.xmlWriter.WriteStartDocument();
			this.xmlWriter.WriteStartElement(StringTable.Get(160372046));
			this.xmlWriter.WriteAttributeString(StringTable.Get(160372070), StringTable.Get(160372089));
			// The root entry is written before any file or folder entries.
			this.xmlWriter.WriteStartElement(StringTable.Get(160371888));
			this.xmlWriter.WriteAttributeString(StringTable.Get(160371918), StringTable.Get(160371940));
			this.xmlWriter.WriteAttributeString(StringTable.Get(160371734), StringTable.Get(160371759));
			this.xmlWriter.WriteAttributeString(StringTable.Get(160371765), StringTable.Get(160369353));
			this.xmlWriter.WriteEndElement();
			System.IO.DirectoryInfo root = new System.IO.DirectoryInfo(this.odtDirectory);
			this.WriteManifestEntries(root);
			this.xmlWriter.Close();
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160371788) + ex.Message);
		}
	}

	/// <summary>
	/// Recursive method to do the manifest file.
	/// </summary>
	/// <param name="directory">Directory.</param>
	private void WriteManifestEntries(System.IO.DirectoryInfo directory) {
		try {
			string relativePath = null;
			string mediaType = null;
			foreach (System.IO.FileInfo file in directory.GetFiles()) {
				// The manifest itself is left out of its own listing.
				if (file.Name != StringTable.Get(160371837)) {
					relativePath = this.GetRelativePath(file.FullName);
					xmlWriter.WriteStartElement(StringTable.Get(160371888));
					mediaType = this.GetMediaType(relativePath);
					xmlWriter.WriteAttributeString(StringTable.Get(160371918), mediaType);
					xmlWriter.WriteAttributeString(StringTable.Get(160371765), relativePath);
					xmlWriter.WriteEndElement();
				}
			}
			foreach (System.IO.DirectoryInfo subDirectory in directory.GetDirectories()) {
				// This folder is neither listed nor descended into, so its files never appear in
				// the manifest.
				if (subDirectory.Name != StringTable.Get(160372029)) {
					relativePath = this.GetRelativePath(subDirectory.FullName);
					// Folder entries end with a separator so that they can be told apart from file
					// entries.
					relativePath = relativePath + StringTable.Get(160369353);
					xmlWriter.WriteStartElement(StringTable.Get(160371888));
					mediaType = this.GetMediaType(relativePath);
					xmlWriter.WriteAttributeString(StringTable.Get(160371918), mediaType);
					xmlWriter.WriteAttributeString(StringTable.Get(160371765), relativePath);
					xmlWriter.WriteEndElement();
					this.WriteManifestEntries(subDirectory);
				}
			}
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160372622) + ex.Message);
		}
	}

	/// <summary>
	/// Get the media type of a manifest entry.
	/// </summary>
	/// <param name="path">File path.</param>
	/// <returns>Media type.</returns>
	private string GetMediaType(string path) {
		// The checks are not exclusive; the last one that matches decides. A path that matches
		// none of them gets null, and WriteAttributeString then writes an empty value.
		string mediaType = null;
		try {
			if (path.Contains(StringTable.Get(160372664))) {
				mediaType = StringTable.Get(160372677);
			}
			if (path.Contains(StringTable.Get(160369382))) {
				mediaType = StringTable.Get(160372694);
			}
			if (path.Equals(StringTable.Get(160372710))) {
				mediaType = StringTable.Get(160372735);
			}
			// Paths inside these two folders get an empty media type, which overrides any earlier
			// match.
			if (path.Contains(StringTable.Get(160372520)) || path.Contains(StringTable.Get(160372546))) {
				mediaType = string.Empty;
			}
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160372561) + ex.Message);
		}
		return mediaType;
	}

	/// <summary>
	/// Get the parts of the content file in strings.
	/// </summary>
	/// <param name="path">Content file path.</param>
	private void ReadContent(string path) {
		try {
			this.mainForm.loadWorker.ReportProgress(2, StringTable.Get(160368945));
			System.IO.FileStream stream = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			byte[] buffer = new byte[stream.Length];
			stream.Read(buffer, 0, buffer.Length);
			stream.Close();
			string text = System.Text.Encoding.UTF8.GetString(buffer);
			string firstPart = null;
			string secondPart = null;
			int start = text.IndexOf(StringTable.Get(160372383));
			// The first part starts a fixed 22 characters after the position where the opening
			// marker is found. If the marker is missing, IndexOf returns -1 and the start becomes
			// 21. If the end lies before the start, Substring throws, the error is logged and
			// BuildContent never runs.
			start = start + 22;
			int end = text.LastIndexOf(StringTable.Get(160372410));
			// LastIndexOf returns the final occurrence, so the first part spans any repeated
			// markers in between.
			int length = end - start;
			firstPart = text.Substring(start, length);
			// The second part includes its start marker but stops before its end marker, because
			// the length is measured from the marker position itself.
			int contentStart = text.IndexOf(StringTable.Get(160372429));
			int contentEnd = text.LastIndexOf(StringTable.Get(160372461));
			int contentLength = contentEnd - contentStart;
			secondPart = text.Substring(contentStart, contentLength);
			// The text box belongs to the UI thread, while this code runs on the background
			// loader, so clearing it has to go through Invoke.
			this.mainForm.Invoke(new DocumentExporter.ClearTextHandler(this.ClearText));
			this.BuildContent(firstPart, secondPart);
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160372225) + ex.Message);
		}
	}

	/// <summary>
	/// Recursive method that deletes the files of a directory.
	/// </summary>
	/// <param name="directory">Directory.</param>
	private void DeleteFiles(System.IO.DirectoryInfo directory) {
		try {
			foreach (System.IO.FileInfo file in directory.GetFiles()) {
				file.Delete();
			}
			foreach (System.IO.DirectoryInfo subDirectory in directory.GetDirectories()) {
				this.DeleteFiles(subDirectory);
			}
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160372274) + ex.Message);
		}
	}

	/// <summary>
	/// Check whether a file is in the directory.
	/// </summary>
	/// <param name="directory">Directory.</param>
	/// <param name="fileName">File.</param>
	/// <returns>Is the file in the directory.</returns>
	private bool ContainsFile(System.IO.DirectoryInfo directory, string fileName) {
		bool found = false;
		try {
			foreach (System.IO.FileInfo file in directory.GetFiles()) {
				if (file.Name == fileName) {
					found = true;
					break;
				}
			}
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160372314) + ex.Message);
		}
		return (found);
	}

	/// <summary>
	/// Check whether a file is in the pictures directory, replacing it when it is broken.
	/// </summary> 
	/// <param name="directory">Directory.</param>
	/// <param name="fileName">File.</param>
	/// <returns>Is the file in the directory.</returns>
	private bool CheckPicture(System.IO.DirectoryInfo directory, string fileName) {
		bool found = false;
		bool broken = false;
		string placeholderPath = null;
		try {
			// if pictures directory does not exist
			if (!System.IO.Directory.Exists(System.IO.Path.Combine(this.odtDirectory, StringTable.Get(160369189)))) {
				System.IO.Directory.CreateDirectory(System.IO.Path.Combine(this.odtDirectory, StringTable.Get(160369189)));
			}
			foreach (System.IO.DirectoryInfo subDirectory in directory.GetDirectories()) {
				if (subDirectory.Name == StringTable.Get(160369189)) {
					foreach (System.IO.FileInfo file in subDirectory.GetFiles()) {
						// File names are compared with case sensitivity.
						if (file.Name == fileName) {
							broken = this.IsBrokenImage(file.FullName);
							if (broken) {
								placeholderPath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, StringTable.Get(160371082));
								System.IO.FileInfo placeholder = new System.IO.FileInfo(placeholderPath);
								// A broken picture is overwritten by the placeholder, and the copy
								// counts as one recovered image.
								placeholder.CopyTo(System.IO.Path.Combine(this.odtDirectory, StringTable.Get(160371108) + file.Name), true);
								this.recoveredImages++;
							}
							found = true;
							break;
						}
					}
				}
			}
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160371124) + ex.Message);
		}
		return (found);
	}

	/// <summary>
	/// Check whether a subdirectory is in the directory.
	/// </summary>
	/// <param name="directory">Directory.</param>
	/// <param name="name">Subdirectory name.</param>
	/// <returns>Is the subdirectory in the directory.</returns>
	private bool ContainsDirectory(System.IO.DirectoryInfo directory, string name) {
		bool found = false;
		try {
			foreach (System.IO.DirectoryInfo subDirectory in directory.GetDirectories()) {
				if (subDirectory.Name == name) {
					found = true;
					break;
				}
			}
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160371168) + ex.Message);
		}
		return (found);
	}

	/// <summary>
	/// Copy a file from a directory. 
	/// </summary>
	/// <param name="directory">Directory.</param>
	/// <param name="fileName">File.</param>
	private void CopyFile(System.IO.DirectoryInfo directory, string fileName) {
		try {
			foreach (System.IO.FileInfo file in directory.GetFiles()) {
				if (file.Name == fileName) {
					// CopyTo without overwrite throws if the file already exists; callers only use
					// it for files found to be missing.
					file.CopyTo(System.IO.Path.Combine(this.odtDirectory, fileName));
					break;
				}
			}
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160370960) + ex.Message);
		}
	}

	/// <summary>
	/// Copy a directory from a directory.
	/// </summary>
	/// <param name="directory">Directory.</param>
	/// <param name="name">Directory name.</param>
	private void CopyDirectory(System.IO.DirectoryInfo directory, string name) {
		try {
			foreach (System.IO.DirectoryInfo subDirectory in directory.GetDirectories()) {
				if (subDirectory.Name == name) {
					this.CopyDirectoryRecursive(subDirectory.FullName, System.IO.Path.Combine(this.odtDirectory, subDirectory.Name));
					break;
				}
			}
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160371008) + ex.Message);
		}
	}

	/// <summary>
	/// Recursive method for copy directorys and files.
	/// </summary>
	/// <param name="source">Source directory.</param>
	/// <param name="destination">Destination directory.</param>
	private void CopyDirectoryRecursive(string source, string destination) {
		try {
			if (!System.IO.Directory.Exists(destination)) {
				System.IO.Directory.CreateDirectory(destination);
			}
			string[] files = System.IO.Directory.GetFiles(source);
			foreach (string file in files) {
				string fileName = System.IO.Path.GetFileName(file);
				string target = System.IO.Path.Combine(destination, fileName);
				// File.Copy does not overwrite, so a file that already exists at the destination
				// makes this copy throw. The error is logged and the rest of that folder is not
				// copied.
				System.IO.File.Copy(file, target);
			}
			string[] directories = System.IO.Directory.GetDirectories(source);
			foreach (string directory in directories) {
				string directoryName = System.IO.Path.GetFileName(directory);
				string targetDirectory = System.IO.Path.Combine(destination, directoryName);
				this.CopyDirectoryRecursive(directory, targetDirectory);
			}
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160371063) + ex.Message);
		}
	}

	/// <summary>
	/// Check whether a path lies inside a base directory.
	/// </summary>
	/// <param name="baseDirectory">Base directory.</param>
	/// <param name="path">Path to check.</param>
	/// <returns>True if the path is inside the base directory.</returns>
	private bool IsWithinDirectory(string baseDirectory, string path) {
		// A trailing separator is added to the base path so that a sibling folder sharing the
		// prefix does not pass. For example, with base C:\app\odt, the path C:\app\odt2\x does not
		// start with C:\app\odt\ and is rejected. The comparison ignores case, as Windows paths
		// do. A path that cannot be resolved, such as an external link, is not inside.
		bool within = false;
		try {
			string basePath = System.IO.Path.GetFullPath(baseDirectory).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
			string fullPath = System.IO.Path.GetFullPath(path);
			within = fullPath.StartsWith(basePath, System.StringComparison.OrdinalIgnoreCase);
		} catch {
			within = false;
		}
		return within;
	}

	/// <summary>
	/// Get relative path. 
	/// </summary>
	/// <param name="fullPath">Full path.</param>
	/// <returns>Relative path.</returns>
	private string GetRelativePath(string fullPath) {
		string relativePath = null;
		try {
			relativePath = fullPath;
			// Removes the application's extraction folder prefix and turns backslashes into the
			// forward slashes used inside zip archives. Paths outside that folder come back
			// unchanged, apart from the slashes.
			relativePath = relativePath.Replace(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, StringTable.Get(160370840)), string.Empty);
			relativePath = relativePath.Replace('\\', '/');
			relativePath.Trim();
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160370852) + ex.Message);
		}
		return (relativePath);
	}

	/// <summary>
	/// Get recover statistics.
	/// </summary>
	/// <param name="path">Statistics path.</param>
	private void ReadStatistics(string path) {
		try {
			int first = 0;
			int second = 0;
			XmlTextReader reader = new XmlTextReader(path);
			reader.XmlResolver = null;
			while (reader.Read()) {
				if (reader.Name == StringTable.Get(160370896)) {
					// The last matching element wins. A missing attribute reaches Convert.ToInt32
					// as null, which gives 0.
					first = System.Convert.ToInt32(reader.GetAttribute(StringTable.Get(160370930)));
					second = System.Convert.ToInt32(reader.GetAttribute(StringTable.Get(160370692)));
				}
			}
			reader.Close();
			this.archiveInfo.Notes = first.ToString();
			this.archiveInfo.Author = second.ToString();
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160370717) + ex.Message);
		}
	}

	/// <summary>
	/// Check odt files before compress. 
	/// </summary>
	/// <param name="manifestPath">Manifest path.</param>
	private void CheckFiles(string manifestPath) {
		XmlTextReader reader = null;
		try {                
			bool found = false;
			System.Collections.ArrayList styleFiles = new System.Collections.ArrayList();
			System.Collections.ArrayList imageFiles = new System.Collections.ArrayList();
			System.Collections.ArrayList folders = new System.Collections.ArrayList();
			reader = new XmlTextReader(manifestPath);
			reader.XmlResolver = null;
			System.IO.DirectoryInfo odtDirectoryInfo = new System.IO.DirectoryInfo(this.odtDirectory);
			System.IO.DirectoryInfo templateDirectory = new System.IO.DirectoryInfo(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, StringTable.Get(160370789)));
			while (reader.Read()) {
				if (reader.Name == StringTable.Get(160371888)) {
					if (reader.GetAttribute(StringTable.Get(160371918)) == StringTable.Get(160372677)) {
						styleFiles.Add(reader.GetAttribute(StringTable.Get(160371765)));
					}
					if (reader.GetAttribute(StringTable.Get(160371918)) == StringTable.Get(160372694)) {
						string imagePath = reader.GetAttribute(StringTable.Get(160371765));
						// The prefix is removed so that the name can be compared with file names
						// inside the pictures folder.
						imagePath = imagePath.Replace(StringTable.Get(160370815), string.Empty);
						imageFiles.Add(imagePath);
					}
				}
			}
			reader.Close();
			// Only missing style files are copied from the template folder, because CopyFile does
			// not overwrite.
			foreach (string styleFile in styleFiles) {
				found = this.ContainsFile(odtDirectoryInfo, styleFile);
				if (!found) {
					this.CopyFile(templateDirectory, styleFile);
				}
			}
			foreach (string imageFile in imageFiles) {
				found = this.CheckPicture(odtDirectoryInfo, imageFile);
				if (!found) {
					string placeholderPath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, StringTable.Get(160371082));
					// The placeholder is counted as a recovered image even when the copy is
					// skipped.
					this.recoveredImages++;
					// The destination is checked against the ODT directory, because the image name
					// comes from the manifest.
					string placeholderTarget = System.IO.Path.Combine(this.odtDirectory, StringTable.Get(160371599) + imageFile);
					if (this.IsWithinDirectory(this.odtDirectory, placeholderTarget)) {
						System.IO.FileInfo placeholder = new System.IO.FileInfo(placeholderPath);
						placeholder.CopyTo(placeholderTarget, true);
					}
				}
			}
			folders.Add(StringTable.Get(160372520));
			folders.Add(StringTable.Get(160372546));
			foreach (string folder in folders) { //folders
				found = this.ContainsDirectory(odtDirectoryInfo, folder);
				if (!found) {
					this.CopyDirectory(templateDirectory, folder);
				}
			}
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160371614) + ex.Message);
		} finally {
			// Closes the manifest when an error ended the reading early.
			if (reader != null) {
				reader.Close();
			}
		}
	}

	/// <summary>
	/// Fill the content template with the recovered parts, fix it if needed and parse it.
	/// </summary>
	/// <param name="firstPart">First recovered part.</param>
	/// <param name="secondPart">Second recovered part.</param>
	private void BuildContent(string firstPart, string secondPart) {
		try {
			bool malformed = false;
			string template = null;
			string result = null;
			string templatePath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, StringTable.Get(160371662));
			System.IO.StreamReader templateReader = new System.IO.StreamReader(templatePath, System.Text.Encoding.UTF8);
			template = templateReader.ReadToEnd();
			templateReader.Close();
			// The template's placeholders are replaced by the two recovered parts. Both parts must
			// be set, because Replace with null removes the placeholder.
			template = template.Replace(StringTable.Get(160371692), firstPart);
			template = template.Replace(StringTable.Get(160371481), secondPart);
			//check if the content is well-formated or not
			malformed = this.IsMalformedXml(template);
			if (malformed) {
				this.contentFixed = true;
				result = this.FixTags(template);
				byte[] bytes = System.Text.Encoding.UTF8.GetBytes(result);
				// The repaired content is written to a file beside the application. AddToArchive
				// reads it in place of the extracted content whenever contentFixed is set.
				System.IO.FileStream fixedStream = new System.IO.FileStream(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, StringTable.Get(160371512)), System.IO.FileMode.Create);
				fixedStream.Write(bytes, 0, bytes.Length);
				fixedStream.Close();
			} else {
				this.contentFixed = false;
				result = template;
			}
			this.xmlDocument = new XmlDocument();
			this.xmlDocument.XmlResolver = null;
			// Throws when the repair did not produce well-formed XML. In that case the styles are
			// not parsed and the recovered content stays as it was.
			this.xmlDocument.LoadXml(result);
			this.ParseStyles(result);
			this.recoveredContent = result;
			this.archiveInfo.FileName = this.GetFileName(this.sourcePath);
			this.archiveInfo.RecoveredImages = this.recoveredImages.ToString();
			this.mainForm.loadWorker.ReportProgress(4, StringTable.Get(160368997));
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160371537) + ex.Message);
		}
	}

	/// <summary>
	/// Check if the content is well-formed.
	/// </summary>
	/// <param name="content">Content.</param>
	/// <returns>True if is malformated.</returns>
	private bool IsMalformedXml(string content) {
		bool malformed = false;
		try {
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			document.LoadXml(content);
		} catch {
			malformed = true;
		}
		return (malformed);
	}

	/// <summary>
	/// Check if a file is well-formed.
	/// </summary>
	/// <param name="path">File.</param>
	/// <returns>True if is malformated.</returns>
	private bool IsMalformedFile(string path) {
		bool malformed = false;
		try {
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			document.Load(path);
		} catch {
			malformed = true;
		}
		return (malformed);
	}

	/// <summary>
	/// Method for compress files. 
	/// </summary>
	/// <param name="directory">Directory.</param>
	private void CreateArchive(string directory) {
		try {
			string sourceDirectory = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, StringTable.Get(160370095));
			// The current date and time make the name unique per export. Their culture-dependent
			// separators are then removed by SanitizeFileName.
			zipFileName = StringTable.Get(160371336) + System.DateTime.Now + StringTable.Get(160370163);
			zipFileName = this.SanitizeFileName(zipFileName);
			zipFilePath = System.IO.Path.Combine(directory, this.zipFileName); // selected folder
			System.IO.DirectoryInfo sourceDirectoryInfo = new System.IO.DirectoryInfo(sourceDirectory);
			zipStream = new ZipOutputStream(System.IO.File.Create(zipFilePath));
			AddToArchive(sourceDirectoryInfo);
			// Finish writes the zip central directory. Without it, the archive cannot be opened.
			zipStream.Finish();
			zipStream.Close();
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160371367) + ex.Message);
		}
	}

	/// <summary>
	/// Method to add directorys and files in the compress file.
	/// </summary>
	/// <param name="directory">Directory that it's going to be compress.</param>
	private void AddToArchive(System.IO.DirectoryInfo directory) {
		try {
			foreach (System.IO.FileInfo file in directory.GetFiles()) {
				string relativePath = this.GetRelativePath(file.FullName);
				ZipEntry entry = new ZipEntry(relativePath);
				zipStream.PutNextEntry(entry);
				// The content entry is matched by its relative name. When content was repaired,
				// its bytes come from the repaired copy instead of the extracted file.
				if (relativePath == StringTable.Get(160369311)) {
					if (contentFixed) {
						string fixedPath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, StringTable.Get(160371414));
						System.IO.FileStream fixedStream = new System.IO.FileStream(fixedPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
						byte[] fixedData = new byte[fixedStream.Length];
						fixedStream.Read(fixedData, 0, fixedData.Length);
						fixedStream.Close();
						zipStream.Write(fixedData, 0, fixedData.Length);
					} else {
						System.IO.FileStream contentStream = new System.IO.FileStream(file.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
						byte[] contentData = new byte[contentStream.Length];
						contentStream.Read(contentData, 0, contentData.Length);
						contentStream.Close();
						zipStream.Write(contentData, 0, contentData.Length);
					}
				} else {//other files
					System.IO.FileStream fileStream = new System.IO.FileStream(file.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
					byte[] data = new byte[fileStream.Length];
					fileStream.Read(data, 0, data.Length);
					fileStream.Close();
					zipStream.Write(data, 0, data.Length);
				}
			}
			foreach (System.IO.DirectoryInfo subDirectory in directory.GetDirectories()) {
				string directoryPath = this.GetRelativePath(subDirectory.FullName);
				// Folder entries end with a separator so that zip readers create them as
				// directories.
				ZipEntry directoryEntry = new ZipEntry(directoryPath + StringTable.Get(160369353));
				zipStream.PutNextEntry(directoryEntry);
				AddToArchive(subDirectory);
			}
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160371432) + ex.Message);
		}
	}

	/// <summary>
	/// Get the odt file name. 
	/// </summary>
	/// <param name="path">String with the path.</param>
	/// <returns>odt file name.</returns>
	private string GetFileName(string path) {
		string fileName = string.Empty;
		try {
			int index = path.LastIndexOf('\\');
			// Without a backslash, LastIndexOf returns -1 and the whole path is used as the name.
			fileName = path.Substring(index + 1, path.Length - (index + 1));
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160371227) + ex.Message);
		}
		return (fileName);
	}

	/// <summary>
	/// Method to close the tags that are left open in the content.
	/// </summary>
	/// <param name="content">Content.</param>
	/// <returns>New content.</returns>
	private string FixTags(string content) {
		//Check bad-formatted
		try {
			int tagStart = 0;
			string tag = null;
			// The stack is static and shared by every instance, so it is cleared at the start of
			// each fix. Peek on an empty stack throws; the exception is logged and the content is
			// returned with whatever has been inserted up to that point. Elements still open at
			// the end of the text are left as they are.
			tagStack.Clear();
			for (int i = 0; i < content.Length; i++) {
				if (content[i] == '<') {	//init of tag
					tagStart = i; //position of this character
					tag = string.Empty;
				}
				// Characters are collected from the last '<' onward, so the tag text always starts
				// with '<' and tag[1] is the slash of a closing tag.
				tag += content[i];
				// A '>' preceded by '/' ends a self-closing tag, which must not touch the stack.
				// Tags without that slash are either pushed or matched.
				if (content[i] == '>' && content[i - 1] != '/') { //end of tag
					// The tag is split on spaces so that only the element name, without
					// attributes, goes on the stack.
					string[] parts = tag.Split(' ');
					if (tag[1] == '/') { //closing tag
						string expected = tagStack.Peek().ToString();
						string closing = string.Empty;
						if (parts[0].Contains(StringTable.Get(160371265))) {
							closing = parts[0];
						} else {
							closing = parts[0] + StringTable.Get(160371265);
						}
						// Removes the slash so that the closing name has the same form as the
						// pushed opening name and the two can be compared directly.
						closing = closing.Replace(StringTable.Get(160369353), string.Empty);
						if (expected == closing) {	//if the tag is the one on top of the stack
							tagStack.Pop();
						} else {	//fix
							string missing = expected.Insert(1, StringTable.Get(160369353));
							// A closing tag that does not match the top of the stack is treated as
							// proof that the expected element was left open, so its closing tag is
							// inserted just before the current one. Only one element is closed per
							// pass; deeper mismatches are handled as the same tag is read again.
							content = content.Insert(tagStart, missing);
							// Moves the loop past the inserted closing tag so that the next
							// iteration lands on the '<' of the closing tag that did not match,
							// which is then checked again against the new top of the stack. For
							// example, with the mismatched tag starting at 100 and a 4-character
							// closing tag inserted, i becomes 103 and the loop resumes at 104,
							// where the original tag now begins.
							i = tagStart + (missing.Length - 1);
							tagStack.Pop();
						}
					} else if (tag != StringTable.Get(160371273)) {//it is a opening tag
						string opening = string.Empty;
						if (parts[0].Contains(StringTable.Get(160371265))) {
							opening = parts[0];
						} else {
							opening = parts[0] + StringTable.Get(160371265);
						}
						tagStack.Push(opening);
					}
				}
			}
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160371316) + ex.Message);
		}
		return (content);
	}

	/// <summary>
	/// Recursive method that appends the value of matching nodes to the text box.
	/// </summary>
	/// <param name="node">Node.</param>
	private void AppendNodeText(System.Xml.XmlNode node) {
		if (node.Name == StringTable.Get(160374183)) {
			this.mainForm.logTextBox.Text = this.mainForm.logTextBox.Text + StringTable.Get(160374195) + node.Value + StringTable.Get(160374203);
		}
		foreach (System.Xml.XmlNode child in node.ChildNodes) {
			this.AppendNodeText(child);
		}
	}

	/// <summary>
	/// Read the styles and list styles of the content.
	/// </summary>
	/// <param name="content">Content.</param>
	private void ParseStyles(string content) {
		try {
			this.mainForm.loadWorker.ReportProgress(3, StringTable.Get(160368985));
			string styleName = null;
			string listStyleName = null;
			string fontSize = null;
			string fontWeight = null;
			string fontStyle = null;
			string fontName = null;
			string align = null;
			string decoration = null;
			string listStyle = null;
			string imageAlign = null;
			string parentStyleName = null;
			string bullets = null;
			this.styleTable = new System.Collections.Hashtable();
			this.listStyleTable = new System.Collections.Hashtable();
			System.IO.StringReader stringReader = new System.IO.StringReader(content);
			System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(stringReader);
			reader.XmlResolver = null;
			while (reader.Read()) { // STATIC PARSE
				FileRecord style;
				TextValue listEntry;
				System.Xml.XmlNodeType nodeType = reader.NodeType;
				// Counts index elements on start and end tags alike, since no node type is checked
				// here.
				if (reader.Name == StringTable.Get(160374210)) {
					this.indexCount++;
				}
				if (reader.Name == StringTable.Get(160374239) && nodeType == System.Xml.XmlNodeType.Element) {
					styleName = reader.GetAttribute(StringTable.Get(160374253));
					parentStyleName = reader.GetAttribute(StringTable.Get(160374268));
					if (parentStyleName == null) {
						parentStyleName = string.Empty;
					}
					// Property values are reset at every style start so that one style never
					// inherits values left over from the previous one.
					fontSize = string.Empty;
					fontWeight = string.Empty;
					fontStyle = string.Empty;
					fontName = string.Empty;
					align = string.Empty;
					decoration = string.Empty;
					listStyle = string.Empty;
					imageAlign = string.Empty;
				}
				if (reader.Name == StringTable.Get(160374239) && nodeType == System.Xml.XmlNodeType.EndElement) {
					// A style record is built only when the style element closes, so it holds
					// every property gathered from its child elements. Hashtable.Add throws on a
					// duplicate style name; the exception ends the whole parse, and later styles
					// are missing.
					style = new FileRecord(fontSize, fontWeight, fontStyle, fontName, align, decoration, listStyle, imageAlign, parentStyleName);
					this.styleTable.Add(styleName, style);
				}
				if (reader.Name == StringTable.Get(160374040) || reader.Name == StringTable.Get(160374068) || reader.Name == StringTable.Get(160374107)) {
					if (reader.HasAttributes) {
						for (int i = 0; i < reader.AttributeCount; i++) {
							reader.MoveToAttribute(i);
							string attributeName;
							if ((attributeName = reader.Name) != null) {
								// The attribute-to-slot lookup is built only once and is kept in
								// AttributeLookup.Indices for every later call.
								if(AttributeLookup.Indices == null) {
									Dictionary<string, int> indices = new Dictionary<string, int>(7);
									indices.Add(StringTable.Get(160374132), 0);
									indices.Add(StringTable.Get(160373896), 1);
									indices.Add(StringTable.Get(160373917), 2);
									indices.Add(StringTable.Get(160373943), 3);
									indices.Add(StringTable.Get(160373963), 4);
									indices.Add(StringTable.Get(160373982), 5);
									indices.Add(StringTable.Get(160374013), 6);
									AttributeLookup.Indices = indices;
								}
								int index;
								if(AttributeLookup.Indices.TryGetValue(attributeName, out index)) {
									// The slots are not in dictionary order; each index writes the
									// value position that FileRecord expects. Changing either side
									// requires changing the other.
									switch(index) {
										case 0:
											decoration = reader.Value;
											// Inside the switch, continue moves on to the next
											// attribute of the for loop, not to the next node.
											continue;
										case 1:
											fontWeight = reader.Value;
											continue;
										case 2:
											align = reader.Value;
											continue;
										case 3:
											fontName = reader.Value;
											continue;
										case 4:
											fontStyle = reader.Value;
											continue;
										case 5:
											listStyle = reader.Value;
											continue;
										case 6:
											imageAlign = reader.Value;
											continue;
										default:
											continue;
									}
								}
							}
						}
						// Returns the reader to the element so that the following Name checks see
						// the element name instead of the last attribute name.
						reader.MoveToElement();
					}
				}
				if (reader.Name == StringTable.Get(160373786) && nodeType == System.Xml.XmlNodeType.Element) {
					listStyleName = reader.GetAttribute(StringTable.Get(160374253));
					// The bullets value is reset at each list style start, so a list style without
					// one is stored with an empty value.
					bullets = string.Empty;
				}
				if (reader.Name == StringTable.Get(160373786) && nodeType == System.Xml.XmlNodeType.EndElement) {
					listEntry = new TextValue(bullets);
					// Duplicate list style names make Add throw, which ends style parsing in the
					// same way as duplicate styles.
					this.listStyleTable.Add(listStyleName, listEntry);
				}
				if (reader.Name == StringTable.Get(160373804) || reader.Name == StringTable.Get(160373841)) {
					if (reader.HasAttributes) {
						bullets = reader.GetAttribute(StringTable.Get(160373878));
					}
				}
			}
			reader.Close();
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160374664) + ex.Message);
		}
	}

	/// <summary>
	/// Static parse of the recovered content into the text box.
	/// </summary>
	public void ShowContent() {
		try {
			string fontSize = null;
			string fontWeight = null;
			string fontStyle = null;
			string fontName = null;
			string align = null;
			string decoration = null;
			string styleName = null;
			string imageHref = null;
			string continueNumbering = null;
			string listStyle = null;
			string bullets = null;
			bool toRtf = false;
			int indexFound = 0;
			System.Collections.ArrayList styleNames = new ArrayList();
			System.IO.StringReader stringReader = new System.IO.StringReader(this.recoveredContent); // RECOVERED CONTENT
			System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(stringReader);
			reader.XmlResolver = null;
			while (reader.Read()) { // STATIC PARSE
				System.Xml.XmlNodeType nodeType = reader.NodeType;
				if (reader.Name == StringTable.Get(160374714) && nodeType == System.Xml.XmlNodeType.EndElement) {
					this.mainForm.Invoke(new DocumentExporter.NewLineHandler(this.AppendNewLine));
				}
				if (reader.Name == StringTable.Get(160374725) && nodeType == System.Xml.XmlNodeType.EndElement) {
					this.mainForm.Invoke(new DocumentExporter.NewLineHandler(this.AppendNewLine));
				}
				if (nodeType != System.Xml.XmlNodeType.EndElement) {
					if (reader.Name == StringTable.Get(160374210)) {
						indexFound++;
						// Parsing stops at the first index element, so nothing after it is shown.
						// Because the loop breaks straight after the increment, indexFound never
						// goes above 1.
						break;
					} else {
						if (reader.Name == StringTable.Get(160374736) && nodeType == System.Xml.XmlNodeType.Element) {
							this.mainForm.Invoke(new DocumentExporter.DisableBulletsHandler(this.DisableBullets));
							this.mainForm.Invoke(new DocumentExporter.NewLineHandler(this.AppendNewLine));
						}
						if (reader.Name == StringTable.Get(160374763) && reader.IsEmptyElement) {
							this.mainForm.Invoke(new DocumentExporter.TabHandler(this.AppendTab));
						}
						if (reader.Name == StringTable.Get(160374772) && reader.IsEmptyElement) {
							this.mainForm.Invoke(new DocumentExporter.SpaceHandler(this.AppendSpace));
						}
						if (reader.Name == StringTable.Get(160374714) || reader.Name == StringTable.Get(160374725) || reader.Name == StringTable.Get(160374535) || reader.Name == StringTable.Get(160374551) || reader.Name == StringTable.Get(160374566) || nodeType == System.Xml.XmlNodeType.Text) {
							if (reader.Name == StringTable.Get(160374714) && reader.IsEmptyElement) {
								this.mainForm.Invoke(new DocumentExporter.DisableBulletsHandler(this.DisableBullets));
								this.mainForm.Invoke(new DocumentExporter.NewLineHandler(this.AppendNewLine));
							}
							if (reader.Name == StringTable.Get(160374714) || reader.Name == StringTable.Get(160374725)) {
								// A paragraph or heading start marks the limit of style
								// inheritance. Accumulated style names and resolved values are
								// reset so that a span's formatting does not carry over into the
								// next paragraph.
								styleNames.Clear(); // this tag is the limit of the style
								fontSize = null;
								fontWeight = null;
								fontStyle = null;
								fontName = null;
								align = null;
								decoration = null;
								styleName = null;
								listStyle = null;
								bullets = null;
							}
							if (reader.HasAttributes) {
								styleName = reader.GetAttribute(StringTable.Get(160373878));
								if (reader.Name == StringTable.Get(160374551)) {
									continueNumbering = reader.GetAttribute(StringTable.Get(160374581));
								}
								if (styleName != null) {
									styleNames.Add(styleName);
								}									
								if (reader.Name == StringTable.Get(160374566)) { // Get image
									imageHref = reader.GetAttribute(StringTable.Get(160374607));
									string imagePath = System.IO.Path.Combine(this.odtDirectory, imageHref);
									// An image reference that points outside the ODT directory or
									// to a missing file is replaced by the placeholder image. The
									// placeholder is then decoded like any other image.
									if (!this.IsWithinDirectory(this.odtDirectory, imagePath) || !System.IO.File.Exists(imagePath)) {	
										imagePath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, StringTable.Get(160371082));
									}	
									if (this.IsBrokenImage(imagePath)) {
										imagePath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, StringTable.Get(160371082));
									}
									// The numbering value taken from the last list element is
									// passed as the style name. PasteImage uses it only to look up
									// the image alignment.
									this.mainForm.Invoke(new DocumentExporter.PasteImageHandler(this.PasteImage), continueNumbering, imagePath); // Show image 
								}
							}
							if (reader.HasValue) {
								bool noStyle = true;
								// Styles are applied in the order their names were collected. A
								// later style overrides only the fields it sets to a non-empty
								// value, so nested spans refine the formatting of the enclosing
								// paragraph.
								foreach (string name in styleNames) {
									if (this.styleTable.ContainsKey(name)) {
										noStyle = false;
										FileRecord style = (FileRecord)this.styleTable[name];
										if (style.FontSize != string.Empty) {
											fontSize = style.FontSize;
										}
										if (style.FontWeight != string.Empty) {
											fontWeight = style.FontWeight;
										}
										if (style.FontStyle != string.Empty) {
											fontStyle = style.FontStyle;
										}
										if (style.FontName != string.Empty) {
											fontName = style.FontName;
										}
										if (style.Align != string.Empty) {
											align = style.Align;
										}
										if (style.Decoration != string.Empty) {
											decoration = style.Decoration;
										}
										if (style.ListStyle != string.Empty) {
											listStyle = style.ListStyle;
										}
									}
								}
								if (noStyle) { // no style
									this.mainForm.Invoke(new DocumentExporter.AppendTextHandler(this.WritePlainText), reader.Value); //write plain text
								} else {
									// The list style is resolved through the list style table, and
									// its stored value decides whether bullets are shown.
									if (listStyle != null && this.listStyleTable.Contains(listStyle)) {
										TextValue listEntry = (TextValue)this.listStyleTable[listStyle];
										bullets = listEntry.Value;
									}
									this.WriteStyledText(toRtf, reader.Value, fontSize, fontName, fontWeight, fontStyle, align, decoration, bullets);
								}									
							}
						}
					}
				}
			}
			reader.Close();
			// Since indexFound can only be 0 or 1 here, the border is added whenever the loop ends
			// without an exception.
			if (indexFound == 0 || indexFound == 1) { // No index.
				this.mainForm.Invoke(new DocumentExporter.FinishHandler(this.AppendFrameBorder));
			}
			// The temporary directories are removed only after rendering. The archive export reads
			// the ODT directory and the images are loaded from it, so both must be done before
			// this runs when deletion is on.
			if (this.deleteTempDirectories) { // Delete temp files.
				System.IO.Directory.Delete(this.workDirectory, true);
				System.IO.Directory.Delete(this.odtDirectory, true);
			}
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160374622) + ex.Message);
			logger.Error(StringTable.Get(160374414) + ex.StackTrace);
		}
	}

	/// <summary>
	/// Static parse of recovered content, but use only text tags and put it into a rtf document.
	/// </summary>
	/// <param name="directory">Rtf file path.</param>
	public void WriteRtfDocument(string directory) {
		try {
			string fontSize = null;
			string fontWeight = null;
			string fontStyle = null;
			string fontName = null;
			string align = null;
			string decoration = null;
			string styleName = null;
			string imageHref = null;
			string listStyle = null;
			string bullets = null;
			bool toRtf = true;
			ArrayList styleNames = new ArrayList();
			System.IO.StringReader stringReader = new System.IO.StringReader(this.recoveredContent);
			System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(stringReader);
			reader.XmlResolver = null;
			this.rtfFileName = StringTable.Get(160374432) + System.DateTime.Now + StringTable.Get(160374448);
			this.rtfFileName = this.SanitizeFileName(this.rtfFileName);
			this.rtfFilePath = System.IO.Path.Combine(directory, this.rtfFileName);
			this.rtfDocument = new RtfDocument(this.rtfFilePath);
			this.textFormat = new RtfTextFormat();
			while (reader.Read()) {
				System.Xml.XmlNodeType nodeType = reader.NodeType;
				if (reader.Name == StringTable.Get(160374714) && nodeType == System.Xml.XmlNodeType.EndElement) {
					this.rtfDocument.AddNewLine();
				}
				if (reader.Name == StringTable.Get(160374725) && nodeType == System.Xml.XmlNodeType.EndElement) {
					this.rtfDocument.AddNewLine();
				}
				if (nodeType != System.Xml.XmlNodeType.EndElement) {
					if (reader.Name == StringTable.Get(160374736) && nodeType == System.Xml.XmlNodeType.Element) {
						this.rtfDocument.AddNewLine();
					}
					if (reader.Name == StringTable.Get(160374763) && reader.IsEmptyElement) {
						this.rtfDocument.AddText(StringTable.Get(160374461));
					}
					if (reader.Name == StringTable.Get(160374772) && reader.IsEmptyElement) {
						this.rtfDocument.AddText(StringTable.Get(160367779));
					}
					if (reader.Name == StringTable.Get(160374714) || reader.Name == StringTable.Get(160374725) || reader.Name == StringTable.Get(160374535) || reader.Name == StringTable.Get(160374551) || reader.Name == StringTable.Get(160374566) || nodeType == System.Xml.XmlNodeType.Text) {
						if (reader.Name == StringTable.Get(160374714) && reader.IsEmptyElement) {
							this.rtfDocument.AddNewLine();
						}
						if (reader.Name == StringTable.Get(160374714) || reader.Name == StringTable.Get(160374725)) {
							styleNames.Clear(); // this tag is the limit of the style
							fontSize = null;
							fontWeight = null;
							fontStyle = null;
							fontName = null;
							align = null;
							decoration = null;
							styleName = null;
							listStyle = null;
							bullets = null;
						}
						if (reader.HasAttributes) {
							styleName = reader.GetAttribute(StringTable.Get(160373878));
							if (styleName != null) {
								styleNames.Add(styleName);
							}
							if (reader.Name == StringTable.Get(160374566)) { // Get image                           
								imageHref = reader.GetAttribute(StringTable.Get(160374607));
								string imagePath = System.IO.Path.Combine(this.odtDirectory, imageHref);
								if (!this.IsWithinDirectory(this.odtDirectory, imagePath) || !System.IO.File.Exists(imagePath)) {	
									imagePath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, StringTable.Get(160371082));
								}									
								if (this.IsBrokenImage(imagePath)) {
									imagePath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, StringTable.Get(160371082));
								}									
								this.WriteRtfImage(imagePath); // Write image                                     
							}
						}
						if (reader.HasValue) {
							bool noStyle = true;
							foreach (string name in styleNames) {
								if (this.styleTable.ContainsKey(name)) {
									noStyle = false;
									FileRecord style = (FileRecord)this.styleTable[name];
									if (style.FontSize != string.Empty) {
										fontSize = style.FontSize;
									}
									if (style.FontWeight != string.Empty) {
										fontWeight = style.FontWeight;
									}
									if (style.FontStyle != string.Empty) {
										fontStyle = style.FontStyle;
									}
									if (style.FontName != string.Empty) {
										fontName = style.FontName;
									}
									if (style.Align != string.Empty) {
										align = style.Align;
									}
									if (style.Decoration != string.Empty) {
										decoration = style.Decoration;
									}
									if (style.ListStyle != string.Empty) {
										listStyle = style.ListStyle;
									}
								}
							}
							if (noStyle) { // no style
								this.WriteRtfPlainText(reader.Value); // write plain text
							} else {
								if (listStyle != null && this.listStyleTable.Contains(listStyle)) {
									TextValue listEntry = (TextValue)this.listStyleTable[listStyle];
									bullets = listEntry.Value;
								}									
								this.WriteStyledText(toRtf, reader.Value, fontSize, fontName, fontWeight, fontStyle, align, decoration, bullets);
							}                                
						}
					}
				}
			}
			reader.Close();
			this.rtfDocument.Close();
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160374474) + ex.Message);
		}
	}

	#region "Write text in GUI"
	/// <summary>
	/// Put the text in the text box or in the rtf file.
	/// </summary>
	/// <param name="toRtf">Write in the rtf file.</param>
	/// <param name="text">Text.</param>
	/// <param name="fontSize">Font size.</param>
	/// <param name="fontName">Font name.</param>
	/// <param name="fontWeight">Font weight.</param>
	/// <param name="fontStyle">Font style.</param>
	/// <param name="align">Align.</param>
	/// <param name="decoration">Text decoration.</param>
	/// <param name="bullets">Bullets.</param>
	private void WriteStyledText(bool toRtf, string text, string fontSize, string fontName, string fontWeight, string fontStyle, string align, string decoration, string bullets) {
		try {	
			float size = 0;
			// When no style gives a size, or gives it as a percentage, a default value is used. In
			// both branches a fixed suffix is stripped and the number is parsed with the invariant
			// culture, so a value such as 12.5 reads the same on any locale. A value that does not
			// parse throws, and this text is dropped.
			if (fontSize == null || fontSize.EndsWith("%", System.StringComparison.Ordinal)) {  // If style doesn't contain information about TextSize, get this information from paragraph style.
				fontSize = StringTable.Get(160374516);
				fontSize = fontSize.Replace(StringTable.Get(160374273), string.Empty);
				size = float.Parse(fontSize, System.Globalization.CultureInfo.InvariantCulture);
			}else{
				fontSize = fontSize.Replace(StringTable.Get(160374273), string.Empty);
				size = float.Parse(fontSize, System.Globalization.CultureInfo.InvariantCulture);
			}
			if (align == null) {
				align = StringTable.Get(160374280);
			}
			if (fontStyle == null) {
				fontStyle = StringTable.Get(160374293);
			}
			if (fontName == null) {
				fontName = StringTable.Get(160374311);
			}
			// The matching decoration forces the underline style and replaces any italic value.
			if (decoration == StringTable.Get(160374323)) {
				fontStyle = StringTable.Get(160374335);
			}
			// Text for the text box is marshalled through Invoke; text for the RTF file is written
			// directly on this thread.
			if (!toRtf) {
				this.mainForm.Invoke(new DocumentExporter.StyledTextHandler(this.WriteGuiText), text, size, fontName, fontWeight, fontStyle, align, bullets); //Write text in richtextbox
			}
			if (toRtf) {
				this.AddRtfText(text, size, fontName, fontWeight, fontStyle, align, bullets); // Write text in rtf
			}                
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160374351) + ex.Message);
		}
	}

	/// <summary>
	/// Put plain text in the textbox.
	/// </summary>
	/// <param name="text">Plain text.</param>
	private void WritePlainText(string text) {
		try {
			this.mainForm.logTextBox.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.mainForm.logTextBox.SelectionFont = new Font(StringTable.Get(160374311), 10, System.Drawing.FontStyle.Regular);
			this.mainForm.logTextBox.SelectionBullet = false;
			this.mainForm.logTextBox.SelectedText = text;
			this.mainForm.logTextBox.AppendText(this.mainForm.logTextBox.SelectedText + System.Environment.NewLine);
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160373127) + ex.Message);
		}
	}

	/// <summary>
	/// Put plain text in the rtf file.
	/// </summary>
	/// <param name="text">Plain text.</param>
	private void WriteRtfPlainText(string text) {
		try {
			this.textFormat.font = StringTable.Get(160374311);
			this.textFormat.size = 10; // font size
			this.textFormat.bold = false;
			this.textFormat.italic = false;
			this.textFormat.underline = false;
			this.rtfDocument.AddText(text, this.textFormat);
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160373175) + ex.Message);
		}
	}

	/// <summary>
	/// Put the image in the rtf file.
	/// </summary>
	/// <param name="path">Path of the image.</param>
	private void WriteRtfImage(string path) {
		try {
			int height = 0;
			int width = 0;
			this.textFormat.underline = false;
			this.textFormat.italic = false; 
			this.textFormat.bold = false;
			// The image is loaded only to read its size and is disposed before AddImage, so the
			// file is not kept open.
			System.Drawing.Image image = System.Drawing.Image.FromFile(path);
			height = image.Height;
			width = image.Width;
			image.Dispose();
			this.rtfDocument.AddImage(path, width, height);
			this.rtfDocument.AddNewLine();
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160373223) + ex.Message);
		}
	}

	/// <summary>
	/// Put the image in the textbox.
	/// </summary>
	/// <param name="styleName">Style name.</param>
	/// <param name="path">Path of the image.</param>
	private void PasteImage(string styleName, string path) {
		System.Drawing.Image image = null;
		try {
			string imageAlign = null;
			image = System.Drawing.Image.FromFile(path);
			// The image is put into the text box through the clipboard. This replaces whatever the
			// clipboard held and needs the UI thread, which is why it is called through Invoke.
			System.Windows.Forms.Clipboard.SetImage(image);
			// Without a style name there is no alignment to look up.
			if (styleName != null && this.styleTable.ContainsKey(styleName)) { // styles
				imageAlign = ((FileRecord)this.styleTable[styleName]).ImageAlign;
			}
			// Alignment changes only for the three known values; otherwise the current alignment
			// stays.
			if (imageAlign == StringTable.Get(160373009)) {
				this.mainForm.logTextBox.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			} else if (imageAlign == StringTable.Get(160373020)) {
				this.mainForm.logTextBox.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Right;  
			} else if (imageAlign == StringTable.Get(160373032)) {
				this.mainForm.logTextBox.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			}									
			this.mainForm.logTextBox.Paste();
			System.Windows.Forms.Clipboard.Clear();
			this.mainForm.logTextBox.AppendText(System.Environment.NewLine);
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160373045) + ex.Message);
		} finally {
			if (image != null) {
				image.Dispose();
			}
		}
	}

	/// <summary>
	/// Draw a border to separate content.
	/// </summary>
	private void AppendFrameBorder() {
		try {
			this.mainForm.logTextBox.SelectionBullet = false;
			this.mainForm.logTextBox.AppendText(System.Environment.NewLine);
			this.mainForm.logTextBox.AppendText(StringTable.Get(160373099));
			this.mainForm.logTextBox.AppendText(System.Environment.NewLine);
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160372969) + ex.Message);
		}
	}
	#endregion       

	/// <summary>
	/// Check if a image is broken or not.
	/// </summary>
	/// <param name="path">Image path.</param>
	/// <returns>True if is a broken image.</returns>
	private bool IsBrokenImage(string path) {
		bool broken = false;
		try {
			// An image counts as broken when GDI+ cannot decode it, which includes a missing file
			// or an empty path.
			System.Drawing.Image image = System.Drawing.Image.FromFile(path);
			image.Dispose();
		} catch {
			broken = true;
		}
		return broken;
	}

	#region "Write text in rtf/rich textbox file"
	/// <summary>
	/// Put the text in the text box.
	/// </summary>
	/// <param name="text">Text.</param>
	/// <param name="fontSize">Font size.</param>
	/// <param name="fontName">Font name.</param>
	/// <param name="fontWeight">Font weight.</param>
	/// <param name="fontStyle">Font style.</param>
	/// <param name="align">Align.</param>
	/// <param name="bullets">Bullets.</param>
	private void WriteGuiText(string text, float fontSize, string fontName, string fontWeight, string fontStyle, string align, string bullets) {
		try {				
			if (align == StringTable.Get(160373009)) {
				this.mainForm.logTextBox.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Center;
			}
			if (align == StringTable.Get(160372766)) {
				this.mainForm.logTextBox.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Right;
			}
			if (align == StringTable.Get(160374280)) {
				this.mainForm.logTextBox.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			}
			// Bullets are on only for the one matching reference value; any other value turns them
			// off for this text.
			if (bullets == StringTable.Get(160372778)) { // bullets
				this.mainForm.logTextBox.BulletIndent = 30;
				this.mainForm.logTextBox.SelectionBullet = true;
			} else {
				this.mainForm.logTextBox.SelectionBullet = false;
			}
			// Text is written only when one of these branches matches. A weight value without any
			// of the known style values adds nothing to the text box.
			if (fontWeight == StringTable.Get(160372802) && fontStyle == StringTable.Get(160374293)) { // bold
				this.mainForm.logTextBox.SelectionFont = new Font(fontName, fontSize, System.Drawing.FontStyle.Bold);
				this.mainForm.logTextBox.SelectedText = text;
				this.mainForm.logTextBox.AppendText(this.mainForm.logTextBox.SelectedText);
			} else if (fontWeight == StringTable.Get(160372802) && fontStyle == StringTable.Get(160372815)) { // bold + italic
				this.mainForm.logTextBox.SelectionFont = new Font(fontName, fontSize, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
				this.mainForm.logTextBox.SelectedText = text;
				this.mainForm.logTextBox.AppendText(this.mainForm.logTextBox.SelectedText);
			} else if (fontWeight == StringTable.Get(160372802) && fontStyle == StringTable.Get(160374335)) { // bold + underline
				this.mainForm.logTextBox.SelectionFont = new Font(fontName, fontSize, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
				this.mainForm.logTextBox.SelectedText = text;
				this.mainForm.logTextBox.AppendText(this.mainForm.logTextBox.SelectedText);
			} else if (fontStyle == StringTable.Get(160372815)) { // italic
				this.mainForm.logTextBox.SelectionFont = new Font(fontName, fontSize, System.Drawing.FontStyle.Italic);
				this.mainForm.logTextBox.SelectedText = text;
				this.mainForm.logTextBox.AppendText(this.mainForm.logTextBox.SelectedText);
			} else if (fontStyle == StringTable.Get(160374293)) { // none
				this.mainForm.logTextBox.SelectionFont = new Font(fontName, fontSize, System.Drawing.FontStyle.Regular);
				this.mainForm.logTextBox.SelectedText = text;
				this.mainForm.logTextBox.AppendText(this.mainForm.logTextBox.SelectedText);
			} else if (fontStyle == StringTable.Get(160374335)) { // underline
				this.mainForm.logTextBox.SelectionFont = new Font(fontName, fontSize, System.Drawing.FontStyle.Underline);
				this.mainForm.logTextBox.SelectedText = text;
				this.mainForm.logTextBox.AppendText(this.mainForm.logTextBox.SelectedText);
			}
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160372826) + ex.Message);
		}
	}        

	/// <summary>
	/// Put the text in the rtf file.
	/// </summary>
	/// <param name="text">Text.</param>
	/// <param name="fontSize">Font size.</param>
	/// <param name="fontName">Font name.</param>
	/// <param name="fontWeight">Font weight.</param>
	/// <param name="fontStyle">Font style.</param>
	/// <param name="align">Align.</param>
	/// <param name="bullets">Bullets.</param>
	public void AddRtfText(string text, float fontSize, string fontName, string fontWeight, string fontStyle, string align, string bullets) {
		try {
			this.textFormat.font = fontName;
			// Casting truncates the size, so 10.5 becomes 10.
			this.textFormat.size = (int)fontSize;
			// The format object is shared between calls, so all flags are reset first to keep an
			// earlier run's formatting out of this text.
			this.textFormat.bold = false;
			this.textFormat.italic = false;
			this.textFormat.underline = false;
			if (fontWeight == StringTable.Get(160372802) && fontStyle == StringTable.Get(160374293)) { // bold
				this.textFormat.bold = true;
			} else if (fontWeight == StringTable.Get(160372802) && fontStyle == StringTable.Get(160372815)) { // bold + italics
				this.textFormat.bold = true;
				this.textFormat.italic = true;
			} else if (fontWeight == StringTable.Get(160372802) && fontStyle == StringTable.Get(160374335)) { // bold + underline
				this.textFormat.bold = true;
				this.textFormat.underline = true;
			} else if (fontStyle == StringTable.Get(160372815)) { // italic
				this.textFormat.italic = true;
			} else if (fontStyle == StringTable.Get(160374293)) { // none
				this.textFormat.bold = false;
				this.textFormat.italic = false;
				this.textFormat.underline = false;
			} else if (fontStyle == StringTable.Get(160374335)) { // underline
				this.textFormat.underline = true;
			}
			this.rtfDocument.AddText(text, this.textFormat);
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160373642) + ex.Message);
		}
	}
	#endregion

	/// <summary>
	/// Method for recover the text in "output" directory as a compress file. 
	/// </summary>
	/// <param name="directory">Directory path.</param>
	public void ExportArchive(string directory) {
		try {
			CreateArchive(directory);
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160373681) + ex.Message);
		}
	}

	/// <summary>
	/// Method for recover the text in "output" directory as a RTF file. 
	/// </summary>
	/// <param name="directory">Directory path.</param>
	public void CopyRtfTo(string directory) {
		try {
			// Overwrites a file with the same name in the chosen folder.
			System.IO.File.Copy(this.rtfFilePath, System.IO.Path.Combine(directory, this.rtfFileName), true);
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160373727) + ex.Message);
		}
	}

	/// <summary>
	/// Delete invalid characters for file name.
	/// </summary>
	/// <param name="name">Original string.</param>
	/// <returns>New string.</returns>
	public string SanitizeFileName(string name) {
		try {
			// Removes the characters that the date and time put into export names and that Windows
			// does not allow in file names.
			name = name.Replace(StringTable.Get(160369353), StringTable.Get(160373509));
			name = name.Replace(StringTable.Get(160367779), StringTable.Get(160373517));
			name = name.Replace(StringTable.Get(160370643), StringTable.Get(160373509));
		} catch (System.Exception ex) {
			logger.Error(StringTable.Get(160373525) + ex.Message);
		}
		return (name);
	}

	/// <summary>
	/// Disable RTF GUI.
	/// </summary>
	public void DisableEditing() {
		this.mainForm.Enabled = false;
	}

	/// <summary>
	/// Enable RTF GUI.
	/// </summary>
	public void EnableEditing() {
		this.mainForm.Enabled = true;
	}

	/// <summary>
	/// Clear RTF GUI richtextbox.
	/// </summary>
	public void ClearText() {
		this.mainForm.logTextBox.Text = string.Empty;
	}

	/// <summary>
	/// Write end of line.
	/// </summary>
	public void AppendNewLine() {
		this.mainForm.logTextBox.AppendText(System.Environment.NewLine);
	}

	/// <summary>
	/// Write tab.
	/// </summary>
	public void AppendTab() {
		this.mainForm.logTextBox.AppendText(StringTable.Get(160374461));
	}

	/// <summary>
	/// Write white space.
	/// </summary>
	public void AppendSpace() {
		this.mainForm.logTextBox.AppendText(StringTable.Get(160367779));
	}

	/// <summary>
	/// Remove bullets of richtextbox.
	/// </summary>
	public void DisableBullets() {
		this.mainForm.logTextBox.SelectionBullet = false;
	}

	/// <summary>
	/// Write line.
	/// </summary>
	public void AppendHeaderSeparator() {
		this.mainForm.logTextBox.AppendText(System.Environment.NewLine);
		this.mainForm.logTextBox.AppendText(StringTable.Get(160373568) + System.Environment.NewLine);
		this.mainForm.logTextBox.AppendText(System.Environment.NewLine);
	}

	#region "Delegates"
	/// <summary>
	/// Write the text in the GUI.
	/// </summary>
	public delegate void PrepareHandler();

	/// <summary>
	/// Clear the text box.
	/// </summary>
	public delegate void ClearTextHandler();

	/// <summary>
	/// Add an end of line.
	/// </summary>
	public delegate void NewLineHandler();

	/// <summary>
	/// Remove bullets.
	/// </summary>
	public delegate void DisableBulletsHandler();

	/// <summary>
	/// Add space.
	/// </summary>
	public delegate void SpaceHandler();

	/// <summary>
	/// Add tab.
	/// </summary>
	public delegate void TabHandler();

	/// <summary>
	/// Clear handler.
	/// </summary>
	public delegate void ClearHandler();

	/// <summary>
	/// Plain text writer.
	/// </summary>
	/// <param name="text">Text.</param>
	public delegate void AppendTextHandler(string text);

	/// <summary>
	/// Image writer.
	/// </summary>
	/// <param name="styleName">Style name.</param>
	/// <param name="path">Image path.</param>
	public delegate void PasteImageHandler(string styleName, string path);

	/// <summary>
	/// Draw a border after the content.
	/// </summary>
	public delegate void FinishHandler();

	/// <summary>
	/// Styled text writer.
	/// </summary>
	/// <param name="text">Text content.</param>
	/// <param name="fontSize">Font size.</param>
	/// <param name="fontName">Font name.</param>
	/// <param name="fontWeight">Font weight.</param>
	/// <param name="fontStyle">Font style.</param>
	/// <param name="align">Align.</param>
	/// <param name="bullets">Bullets.</param>
	public delegate void StyledTextHandler(string text, float fontSize, string fontName, string fontWeight, string fontStyle, string align, string bullets);
	#endregion
}
