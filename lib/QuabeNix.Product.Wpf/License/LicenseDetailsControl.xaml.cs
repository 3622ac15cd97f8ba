using System.Windows.Controls;

namespace QuabeNix.License;

/// <summary>
/// The product name, mode and expiry date of the license in its DataContext.
/// </summary>
public partial class LicenseDetailsControl : UserControl
{
	public LicenseDetailsControl()
	{
		// Loads the XAML; the content exists only after this call.
		InitializeComponent();
	}
}
