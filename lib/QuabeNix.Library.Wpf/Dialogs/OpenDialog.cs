using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using QuabeNix.Controls;

namespace QuabeNix.Dialogs;

/// <summary>
/// A file open dialog that starts in the folder last chosen with the same settings.
/// </summary>
public sealed class OpenDialog
{
	private readonly WindowSettings Settings;
	private readonly string Title;

	public OpenDialog(WindowSettings settings, string title)
	{
		Settings = settings;
		Title = title;
	}

	/// <summary>
	/// Joined with | into the dialog's filter, in this order.
	/// </summary>
	public List<DialogFileType> FileTypes { get; } = new List<DialogFileType>();

	/// <summary>
	/// The chosen file's path, or null when cancelled.
	/// </summary>
	public string SelectFile()
	{
		var dialog = new OpenFileDialog
		{
			Title = Title,
			Filter = string.Join("|", FileTypes.Select(type => type.Filter)),
			InitialDirectory = Settings["OpenFolder"].AsString(),
		};
		if (dialog.ShowDialog() != true)
		{
			return null;
		}

		// Stored only after a choice; cancelling keeps the previous folder.
		Settings["OpenFolder"] = Path.GetDirectoryName(dialog.FileName);
		return dialog.FileName;
	}
}

public sealed class DialogFileType
{
	public DialogFileType(string description, string[] extensions)
	{
		// Extensions come without the dot: "lic" gives *.lic.
		var patterns = string.Join(";", extensions.Select(extension => "*." + extension));
		// "License Files" with lic and txt gives "License Files (*.lic;*.txt)|*.lic;*.txt".
		Filter = $"{description} ({patterns})|{patterns}";
	}

	public string Filter { get; }
}
