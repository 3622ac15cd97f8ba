namespace QuabeNix.License;

public static class ProductLicense
{
	/// <summary>
	/// The name of a kind of license, as in "{0} is required".
	/// </summary>
	public static string GetRequiredLicenseDisplayText(AALicenseMode mode)
	{
		// Every mode but FullyLicensed, undefined ones too, gives the personal text.
		return mode == AALicenseMode.FullyLicensed ? "A full license" : "A personal license";
	}
}
