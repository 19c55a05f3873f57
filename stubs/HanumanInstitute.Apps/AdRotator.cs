// Stand-in for the ad service's AdRotator: shows the ad text its DataContext holds; it fetches no ads.
using Avalonia.Controls;
using Avalonia.Data;

namespace HanumanInstitute.Apps.AdRotator;

/// <summary>Shows the ad held by its DataContext.</summary>
public class AdRotator : TextBlock
{
    /// <summary>Initializes a new instance of the <see cref="AdRotator"/> class.</summary>
    public AdRotator()
    {
        this[!TextProperty] = new Binding();
        TextWrapping = Avalonia.Media.TextWrapping.Wrap;
    }
}
