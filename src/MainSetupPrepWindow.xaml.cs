/*
 * Shown when the stored license has fully expired: the user can quit, continue, enter a new key,
 * or open a renewal page. After the window closes, the caller reads ShutdownStop to learn the
 * choice.
 */
using System;
using System.Windows;
using QuabeNix.Controls;
using System.Diagnostics;

namespace QuabeNix.ZALVOTODeploy;

internal partial class MainSetupPrepWindow : Window
{
	public MainSetupPrepWindow()
	{
		InitializeComponent();
		// Starts as true, so closing the window any other way counts as stopping.
		ShutdownStop = true;
	}

	public string ExpireDate
	{
		get { return Program.License.Expires.ToShortDateString(); }
	}

	public bool ShutdownStop { get; private set; }

	private void CloseButton_Click(object sender, RoutedEventArgs e)
	{
		ShutdownStop = true;
		Close();
	}

	private void ContinueButton_Click(object sender, RoutedEventArgs e)
	{
		ShutdownStop = false;
		Close();
	}

	private void EnterLicenseLink_Click(object sender, RoutedEventArgs e)
	{
		// A successfully entered key counts as choosing to continue.
		if (new License.EnterLicenseKeyWindow().ShowDialog(this))
		{
			ContinueButton_Click(sender, e);
		}
	}

	private void ExtendLink_Click(object sender, RoutedEventArgs e)
	{
		// Starts empty so that, if GetRedirectUrl itself throws, the error message falls back to
		// "customer-login".
		string url = string.Empty;
		try
		{
			url = Application.Documentation.GetRedirectUrl("customer-login", null);
			Process.Start(url);
		}
		catch (Exception)
		{
			MessageBox.Show("Error while attempting to open: " + url.IfEmpty("customer-login"));
		}
	}

	private void MainSetupPrepWindow_OnLoaded(object sender, RoutedEventArgs e)
	{
		Activate();
	}
}
