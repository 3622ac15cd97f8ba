using System;
using System.Windows;
using Microsoft.Win32;

namespace QuabeNix.Controls;

/// <summary>
/// A window's settings, kept in the current user's registry under the product's key.
/// </summary>
public sealed class WindowSettings : IDisposable
{
	private readonly string Name;
	private readonly RegistryKey Key;

	public WindowSettings(string name)
	{
		Name = name;
		// CreateSubKey opens the key for writing, creating it if missing.
		Key = Registry.CurrentUser.CreateSubKey(AppInfo.Entry.ProductRegistryPath + @"\Windows\" + name);
	}

	public object this[string name]
	{
		// A missing value reads as null.
		get { return Key.GetValue(name); }
		set { Key.SetValue(name, value); }
	}

	/// <summary>
	/// Restores the window's stored size, and stores its size when it closes.
	/// </summary>
	public void ReadWindowSize(Window window)
	{
		// Ints are stored as DWORDs and read back as int; values of other types are ignored.
		if (this["Width"] is int width && this["Height"] is int height)
		{
			window.Width = width;
			window.Height = height;
		}

		window.Closed += (sender, e) =>
		{
			// A fresh key, since this instance may be disposed before the window closes.
			using (var settings = new WindowSettings(Name))
			{
				// Truncates: 812.6 stores 812.
				settings["Width"] = (int)window.ActualWidth;
				settings["Height"] = (int)window.ActualHeight;
			}
		};
	}

	public void Dispose()
	{
		Key.Dispose();
	}
}
