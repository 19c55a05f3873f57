// Stand-in for FluentAvalonia's HyperlinkButton: Avalonia's own, which opens NavigateUri.
namespace FluentAvalonia.UI.Controls;

/// <summary>A button that opens its NavigateUri.</summary>
public class HyperlinkButton : Avalonia.Controls.HyperlinkButton
{
    protected override Type StyleKeyOverride => typeof(Avalonia.Controls.HyperlinkButton);
}
