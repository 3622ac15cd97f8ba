using Microsoft.Win32;

namespace QuabeNix.License;

public sealed class ProductLicenseViewModel
{
	public static ProductLicenseViewModel Current { get; } = new ProductLicenseViewModel();

	/// <summary>
	/// Installs the license to the registry, where the program reads it.
	/// </summary>
	public void InstallLicense(AALicense license, bool installAsUpgrade, bool value)
	{
		// Writes a string value under HKLM, creating the key; without administrator rights this
		// throws.
		Registry.SetValue(AppInfo.Entry.ProductRegistryPathLocalMachine, "License", license.ToString());
	}
}
