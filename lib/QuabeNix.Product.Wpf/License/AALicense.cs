using System;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;

namespace QuabeNix.License;

public enum AALicenseMode
{
	Personal,
	FullyLicensed,
}

/// <summary>
/// A license key: an XML document with the product's code and name, the license's mode, its expiry date (yyyy-MM-dd) and the maker's signature.
/// </summary>
public sealed class AALicense
{
	private readonly string Text;
	private readonly DateTime BuildDate;

	private AALicense(string text, DateTime buildDate)
	{
		Text = text;
		BuildDate = buildDate;
	}

	public string ProductCode { get; private set; } = string.Empty;

	public string ProductName { get; private set; } = string.Empty;

	public AALicenseMode Mode { get; private set; }

	/// <summary>
	/// The expiry date; a key without a readable date never counts as expired.
	/// </summary>
	public DateTime Expires { get; private set; } = DateTime.MaxValue;

	/// <summary>
	/// Whitespace-only text counts as not entered.
	/// </summary>
	public bool IsEntered => Text.Trim().IsNotEmpty();

	public bool IsValid { get; private set; }

	/// <summary>
	/// The license ended before this build.
	/// </summary>
	public bool IsExpired => Expires < BuildDate;

	/// <summary>
	/// The license ended before this build, and before today.
	/// </summary>
	public bool IsFullExpired => IsExpired && Expires < DateTime.Today;

	/// <summary>
	/// Reads a license key; text that is no license gives a license that is not valid.
	/// </summary>
	public static AALicense Parse(string text, string productCode, DateTime buildDate)
	{
		var license = new AALicense(text ?? string.Empty, buildDate);
		try
		{
			// Empty, whitespace or malformed text throws XmlException here, leaving every default.
			var root = XElement.Parse(license.Text);
			// A missing element casts to null and reads as empty.
			license.ProductCode = (string)root.Element("ProductCode") ?? string.Empty;
			license.ProductName = (string)root.Element("ProductName") ?? string.Empty;
			// TryParse also takes numbers such as "7", hence IsDefined; failure leaves Personal,
			// the default.
			var isModeKnown = Enum.TryParse((string)root.Element("Mode"), out AALicenseMode mode) && Enum.IsDefined(typeof(AALicenseMode), mode);
			// Needs exactly yyyy-MM-dd with no surrounding whitespace; otherwise Expires stays
			// MaxValue.
			var isDateKnown = DateTime.TryParseExact((string)root.Element("Expires"), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var expires);
			license.Mode = mode;
			if (isDateKnown)
			{
				license.Expires = expires;
			}

			// Product codes compare ignoring case; the signature is checked last, only if all else
			// passes.
			license.IsValid = root.Name == "License" && isModeKnown && isDateKnown && license.ProductCode.EqualsIgnoreCase(productCode) && LicenseSignature.Verify(root);
		}
		catch (XmlException)
		{
		}

		return license;
	}

	/// <summary>
	/// The raw text, as installed to the registry.
	/// </summary>
	public override string ToString() => Text;
}
