using System;
using System.IO;

namespace QuabeNix.Diagnostics;

/// <summary>
/// The product's log file, under the common application data folder.
/// </summary>
public sealed class Log
{
	/// <summary>
	/// Built on first use from the entry assembly's Company and Product, both required.
	/// </summary>
	public static Log Current { get; } = new Log(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), AppInfo.Entry.Company, AppInfo.Entry.Product, "log.txt"));

	private Log(string fileName)
	{
		FileName = fileName;
	}

	public string FileName { get; }

	/// <summary>
	/// Appends the time and the exception's full text.
	/// </summary>
	public void Error(Exception exception)
	{
		// Creates the folder if missing; nothing happens when it exists.
		Directory.CreateDirectory(Path.GetDirectoryName(FileName));
		File.AppendAllText(FileName, DateTime.Now.ToString("u") + " " + exception.GetFullStackTrace() + Environment.NewLine);
	}
}
