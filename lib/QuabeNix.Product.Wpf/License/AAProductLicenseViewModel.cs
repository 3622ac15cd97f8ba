/*
 * Exposes a product license's state for binding, each property reading straight through to the
 * wrapped license.
 */
namespace QuabeNix.License;

public sealed class AAProductLicenseViewModel
{
	public AAProductLicenseViewModel(AAProductLicense model)
	{
		Model = model;
	}

	public AAProductLicense Model { get; }

	public bool IsEntered => Model.License.IsEntered;

	public bool IsValid => Model.License.IsValid;

	public bool IsExpired => Model.License.IsExpired;

	public AALicenseMode Mode => Model.License.Mode;
}
