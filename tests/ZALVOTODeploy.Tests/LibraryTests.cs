/*
 * Checks library helpers: the log file, documentation redirect addresses and reading loosely typed
 * on/off values.
 */
using System;
using System.IO;
using QuabeNix.Application;
using QuabeNix.Diagnostics;
using Xunit;

namespace QuabeNix.ZALVOTODeploy.Tests;

public class LibraryTests
{
	[Fact]
	public void LogErrorLeavesTheMessageInTheLogFile()
	{
		// A fresh GUID makes the message unique, so an older log entry can't satisfy the check.
		var message = "Failure " + Guid.NewGuid();

		Log.Current.Error(new InvalidOperationException(message));

		Assert.Contains(message, File.ReadAllText(Log.Current.FileName));
	}

	[Fact]
	public void RedirectUrlIsAnAbsoluteWebAddressForTheTopic()
	{
		var url = new Uri(Documentation.GetRedirectUrl("customer-login", null));

		Assert.Equal(Uri.UriSchemeHttps, url.Scheme);
		Assert.EndsWith("/customer-login", url.AbsolutePath);
	}

	[Theory]
	[InlineData(1, true)]
	[InlineData("true", true)]
	[InlineData(0, false)]
	[InlineData(null, false)]
	public void FreeModeOverrideValues(object value, bool expected)
	{
		// Null becomes empty text and 0 becomes "0", so both give false.
		Assert.Equal(expected, value.Reflect().AsBool());
	}
}
