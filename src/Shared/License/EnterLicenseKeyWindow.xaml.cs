/*
 * Lets the user type, paste or load a license key, checks it, and installs it when Save runs. Each
 * text change restarts a one-shot timer whose tick runs UpdateLicense. UpdateLicense rebuilds the
 * License view model, sets the warning text and sets IsLicenseValid. SaveCommand_CanExecute then
 * combines these to enable or disable saving.
 */
using System;
using System.Windows;
using System.Windows.Input;
using QuabeNix;
using QuabeNix.Controls;
using QuabeNix.Dialogs;
using QuabeNix.General;
using QuabeNix.License;
using System.Windows.Controls;

namespace QuabeNix.ZALVOTODeploy.License;

[PublicAPI]
public sealed partial class EnterLicenseKeyWindow : Window
{
	public EnterLicenseKeyWindow(AALicenseMode minimumRequired = AALicenseMode.Personal)
	{
		MinimumRequired = minimumRequired;
		InitializeComponent();
		using (var settings = this.Settings())
		{
			settings.ReadWindowSize(this);
		}

		// These settings debounce typing: with TickOnce the timer fires once, 0.25 s after its
		// last restart, so the key is parsed when typing pauses rather than on every keystroke.
		Timer.Interval = TimeSpan.FromSeconds(0.25);
		Timer.Tick.Published += UpdateLicense;
		Timer.TickOnce = true;
	}

	private readonly bool InstallAsUpgrade;

	public EnterLicenseKeyWindow(bool installAsUpgrade) : this(AALicenseMode.Personal)
	{
		// Kept for SaveCommand_Executed, which passes it to InstallLicense.
		InstallAsUpgrade = installAsUpgrade;
	}

	#region Public Properties

	[NotNull]
	public static readonly DependencyProperty LicenseProperty = DependencyProperty.Register("License", typeof(AAProductLicenseViewModel), typeof(EnterLicenseKeyWindow), new FrameworkPropertyMetadata(null));

	public AAProductLicenseViewModel License
	{
		get { return (AAProductLicenseViewModel)GetValue(LicenseProperty); }
		set { SetValue(LicenseProperty, value); }
	}

	#endregion

	#region Private Properties

	private AALicenseMode MinimumRequired { get; set; }

	#endregion

	#region Private Members

	private readonly SafeDispatcherTimer Timer = new SafeDispatcherTimer();

	private void BrowseButton_Click(object sender, RoutedEventArgs e)
	{
		using (var settings = this.Settings())
		{
			var dialog = new OpenDialog(settings, SharedStrings.Dialog_Title_Import)
			{
				FileTypes =
				{
					new DialogFileType(SharedStrings.File_Browser_Type_License_Files,
						new[]
						{
							"txt",
							"xml",
						})
				}
			};
			var fileName = dialog.SelectFile();
			if (fileName == null)
			{
				return;
			}
			// Only the head of the file is read, capped by 65535. Setting Text raises TextChanged,
			// which schedules parsing like typed input.
			LicenseBox.Text = fileName.ReadTextFileHead(65535);
		}
	}

	private void CloseCommand_Executed(object sender, ExecutedRoutedEventArgs e)
	{
		Close();
	}

	private void LicenseBox_TextChanged(object sender, TextChangedEventArgs textChangedEventArgs)
	{
		Prompt.ShowWaitPointer();
		Timer.Restart();
	}

	private void UpdateLicense(object sender, EventArgs e)
	{
		// Parse the license.
		License = new AAProductLicenseViewModel(new AAProductLicense(AALicense.Parse(LicenseBox.Text, Program.Info.ProductCode.ToString(), AppInfo.Entry.BuildDate)));

		// Clear the warning text.
		CorruptMessage.Text = string.Empty;
		// This flag covers only the minimum-mode rule; whether the key itself is valid is checked
		// separately through License.IsValid.
		IsLicenseValid = true;

		// Check for validity.
		if (!License.IsValid)
		{
			// An invalid key with no product code, or with this product's code, is reported as
			// corrupt. Any other code means the key belongs to another product, named by
			// ProductName or, when that is empty, by its code.
			if (License.Model.ProductCode.IsEmpty() || License.Model.ProductCode.EqualsIgnoreCase(Program.Info.ProductCode.ToString()))
			{
				CorruptMessage.Text = SharedStrings.Error_License_Is_Corrupt;
			}
			else
			{
				CorruptMessage.Text = SharedStrings.Error_License_is_for_Wrong_Product.FormatWith(License.Model.ProductName.IfEmpty(License.Model.ProductCode));
			}
		}
		else if (MinimumRequired == AALicenseMode.FullyLicensed && License.Mode != AALicenseMode.FullyLicensed)
		{
			// With the default Personal minimum, neither mode branch runs, so any valid key passes
			// this step.
			CorruptMessage.Text = "{0} is required".FormatWith(ProductLicense.GetRequiredLicenseDisplayText(AALicenseMode.FullyLicensed));
			IsLicenseValid = false;
		}
		else if (MinimumRequired == AALicenseMode.FullyLicensed && License.Mode == AALicenseMode.Personal)
		{
			CorruptMessage.Text = "{0} is required".FormatWith(ProductLicense.GetRequiredLicenseDisplayText(AALicenseMode.FullyLicensed));
			IsLicenseValid = false;
		}

		// Show corrupt message only when something is input, (an abrupt error appears otherwise).
		CorruptMessage.Show(License.IsEntered && CorruptMessage.Text.IsNotEmpty());

		// Show the license details if it is valid.
		Details.Hide(!License.IsValid);

		// Re-queries commands so Save's CanExecute sees the newly parsed License.
		ViewModelThreads.UpdateCommands();
	}

    private bool IsLicenseValid { get; set; }

    private void SaveCommand_CanExecute(object sender, [NotNull] CanExecuteRoutedEventArgs e)
	{
		// Save is enabled only for a parsed license that is valid, not expired, and meets the
		// minimum mode.
		e.CanExecute = License != null && License.IsValid && !License.IsExpired && IsLicenseValid;
	}

    private void SaveCommand_Executed(object sender, ExecutedRoutedEventArgs e)
	{
		try
		{
			var license = License;
			if (license != null)
			{
				// If installing throws, Close is skipped, the window stays open and a warning is
				// shown.
				ProductLicenseViewModel.Current.InstallLicense(license.Model.License, InstallAsUpgrade, true);
			}

			// All done.
			this.Close(true);
		}
		catch (Exception ex)
		{
			Prompt.Warning(ex);
		}
	}

	private void Window_Loaded(object sender, RoutedEventArgs e)
	{
		LicenseBox.Focus();
	}
	#endregion
}
