using System;

namespace QuabeNix.Application;

public static class Documentation
{
	private const string RedirectBaseUrl = "https://www.quabenix.com/redirect/";

	/// <summary>
	/// The address of the maker's redirect page for a topic. No caller passes parameters; they add nothing to the address.
	/// </summary>
	public static string GetRedirectUrl(string topic, object parameters)
	{
		// EscapeDataString encodes spaces and slashes, so a topic stays one path segment.
		return RedirectBaseUrl + Uri.EscapeDataString(topic);
	}
}
