using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace QuabeNix;

/// <summary>
/// Shows its text as a link, and raises Click when the link is clicked. The text is shown as given: there are no translations.
/// </summary>
public class LocalizedLinkBlock : ContentControl
{
	/// <summary>
	/// Shares the Hyperlink's Click, so the link's bubbling click reaches handlers on this control.
	/// </summary>
	public static readonly RoutedEvent ClickEvent = Hyperlink.ClickEvent.AddOwner(typeof(LocalizedLinkBlock));

	private readonly Run Link = new Run();

	public LocalizedLinkBlock()
	{
		// The Run holds Text; replacing Content drops the link.
		Content = new TextBlock(new Hyperlink(Link));
	}

	public string Text
	{
		get { return Link.Text; }
		set { Link.Text = value; }
	}

	public event RoutedEventHandler Click
	{
		add { AddHandler(ClickEvent, value); }
		remove { RemoveHandler(ClickEvent, value); }
	}
}
