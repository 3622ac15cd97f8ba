namespace QuabeNix.Application;

/// <summary>
/// The base class of the product's WPF applications.
/// </summary>
public class BaseApplication : System.Windows.Application
{
}
