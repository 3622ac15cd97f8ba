/*
 * User feedback helpers: a wait pointer that clears itself, and a warning box that shows an
 * exception's message.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace QuabeNix.Dialogs;

public static class Prompt
{
	/// <summary>
	/// Shows the wait pointer until the dispatcher is idle.
	/// </summary>
	public static void ShowWaitPointer()
	{
		Mouse.OverrideCursor = Cursors.Wait;
		// Queued at idle priority, the reset runs only after pending dispatcher work is done.
		Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() => Mouse.OverrideCursor = null));
	}

	public static void Warning(Exception exception)
	{
		MessageBox.Show(exception.Message, AppInfo.Entry.Product, MessageBoxButton.OK, MessageBoxImage.Warning);
	}
}
