namespace QuabeNix.License;

/// <summary>
/// A license of one of the maker's products.
/// </summary>
public sealed class AAProductLicense
{
	public AAProductLicense(AALicense license)
	{
		License = license;
	}

	public AALicense License { get; }

	/// <summary>
	/// Read from the license text, whether or not it is valid.
	/// </summary>
	public string ProductCode => License.ProductCode;

	public string ProductName => License.ProductName;
}
