using System.Windows.Input;

namespace QuabeNix.General;

public static class ViewModelThreads
{
	/// <summary>
	/// Makes the commands query CanExecute again.
	/// </summary>
	public static void UpdateCommands()
	{
		// CanExecute is queried later on the dispatcher, not during this call.
		CommandManager.InvalidateRequerySuggested();
	}
}
