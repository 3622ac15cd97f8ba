// STAND-IN: the maker's license signing key is not in these sources, so this check refuses every signature.
// No license passes it. Compiled into QuabeNix.Product.Wpf.
using System.Xml.Linq;

namespace QuabeNix.License;

internal static class LicenseSignature
{
	/// <summary>
	/// Whether the license's Signature element is the maker's signature of the license.
	/// </summary>
	public static bool Verify(XElement license) => false;
}
