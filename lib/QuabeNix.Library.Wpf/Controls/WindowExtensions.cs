using System.Windows;

namespace QuabeNix.Controls;

public static class WindowExtensions
{
	/// <summary>
	/// Shows the window as a dialog of <paramref name="owner"/>; true only when it closed with a true result.
	/// </summary>
	public static bool ShowDialog(this Window window, Window owner)
	{
		window.Owner = owner;
		// A null result, as from closing without one, counts as false.
		return window.ShowDialog() == true;
	}

	/// <summary>
	/// Closes the dialog with the given result.
	/// </summary>
	public static void Close(this Window window, bool result)
	{
		// Setting DialogResult closes a window shown with ShowDialog.
		window.DialogResult = result;
	}

	/// <summary>
	/// Windows of one class share these settings; the caller disposes them.
	/// </summary>
	public static WindowSettings Settings(this Window window) => new WindowSettings(window.GetType().Name);

	public static void Show(this UIElement element, bool show)
	{
		// Collapsed, not Hidden, so the element takes no layout space.
		element.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
	}

	public static void Hide(this UIElement element, bool hide)
	{
		element.Show(!hide);
	}
}
