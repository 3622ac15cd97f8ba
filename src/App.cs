using System;
using System.Windows;
using QuabeNix.Diagnostics;
using QuabeNix.License;
using Microsoft.Win32;

namespace QuabeNix.ZALVOTODeploy;

internal partial class App : Application.BaseApplication
{
	public App()
	{
		InitializeComponent();
	}

	private void App_OnDispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
	{
		// Catch-all for UI errors; log the exception, but don't present a prompt to the user.
		Log.Current.Error(e.Exception);
		// Marking the exception handled keeps the dispatcher running, so a UI error is only logged
		// and the application continues.
		e.Handled = true;
	}

	private void Application_Startup(object sender, StartupEventArgs e)
	{
	}
	
	/// <summary>
	/// Installs the given license to the registry.
	/// </summary>
	public static void EnterLicense(AALicense license)
	{
		Registry.SetValue(AppInfo.Entry.ProductRegistryPathLocalMachine, "License", license.ToString());
	}
}
