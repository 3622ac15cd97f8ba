/*
 * Checks license key parsing, the expiry rules and an install round trip through the registry.
 * Verify refuses every signature, so each parsed key is invalid and the tests assert on the parsed
 * fields.
 */
using System;
using Microsoft.Win32;
using QuabeNix.License;
using QuabeNix.Products;
using Xunit;

namespace QuabeNix.ZALVOTODeploy.Tests;

public class LicenseTests
{
	private static readonly string ProductCode = Products.ProductCode.ZALVOTODeploy.ToString();

	/// <summary>
	/// Builds a well-formed full-mode key; the expiry uses the parser's yyyy-MM-dd format.
	/// </summary>
	private static string Key(string productCode, DateTime expires) =>
		$"<License><ProductCode>{productCode}</ProductCode><ProductName>Product {productCode}</ProductName><Mode>FullyLicensed</Mode><Expires>{expires:yyyy-MM-dd}</Expires><Signature>c2lnbmF0dXJl</Signature></License>";

	[Fact]
	public void ParseTellsBlankCorruptAndForeignKeysAndRefusesUnverifiedSignatures()
	{
		var blank = AALicense.Parse("  ", ProductCode, DateTime.Today);
		Assert.False(blank.IsEntered);
		Assert.False(blank.IsValid);

		// Bad XML keeps the defaults; Expires stays at its maximum, so the key never counts as
		// expired.
		var corrupt = AALicense.Parse("no license <", ProductCode, DateTime.Today);
		Assert.True(corrupt.IsEntered);
		Assert.Equal(string.Empty, corrupt.ProductCode);
		Assert.False(corrupt.IsValid);
		Assert.False(corrupt.IsFullExpired);

		// A wrong product code makes it invalid, yet its name is still read.
		var foreign = AALicense.Parse(Key("OtherProduct", DateTime.Today.AddYears(1)), ProductCode, DateTime.Today);
		Assert.Equal("Product OtherProduct", foreign.ProductName);
		Assert.False(foreign.IsValid);

		// Right product and date; only the signature check fails.
		var unsigned = AALicense.Parse(Key(ProductCode, DateTime.Today.AddYears(1)), ProductCode, DateTime.Today);
		Assert.Equal(AALicenseMode.FullyLicensed, unsigned.Mode);
		Assert.False(unsigned.IsValid);
	}

	[Fact]
	public void ExpiryComparesTheDateWithTheBuildDateAndToday()
	{
		var today = DateTime.Today;

		var current = AALicense.Parse(Key(ProductCode, today.AddDays(10)), ProductCode, today);
		Assert.False(current.IsExpired);
		Assert.False(current.IsFullExpired);

		// Expiry today+10 is before build today+20, so expired, but not before today, so not fully
		// expired.
		var endsBeforeBuild = AALicense.Parse(Key(ProductCode, today.AddDays(10)), ProductCode, today.AddDays(20));
		Assert.True(endsBeforeBuild.IsExpired);
		Assert.False(endsBeforeBuild.IsFullExpired);

		// Expiry today-20 precedes both build today-10 and today, so fully expired.
		var ended = AALicense.Parse(Key(ProductCode, today.AddDays(-20)), ProductCode, today.AddDays(-10));
		Assert.True(ended.IsExpired);
		Assert.True(ended.IsFullExpired);
		Assert.Equal(today.AddDays(-20), ended.Expires);
	}

	[Fact]
	public void InstalledLicenseIsReadBackAsProgramReadsIt()
	{
		var expires = new DateTime(2026, 6, 30);
		ProductLicenseViewModel.Current.InstallLicense(AALicense.Parse(Key(ProductCode, expires), ProductCode, DateTime.Today), false, true);

		var licenseKey = Registry.GetValue(AppInfo.Entry.ProductRegistryPathLocalMachine, "License", "").AsString().Trim();
		// Read back as the program reads it: text trimmed, then parsed against this assembly's
		// build date.
		var license = AALicense.Parse(licenseKey, ProductCode, AppInfo.Executing.BuildDate);

		Assert.Equal(ProductCode, license.ProductCode);
		Assert.Equal(expires, license.Expires);
	}
}
