// Stand-in for the ad service's AdRotator: shows the ad text its DataContext holds; it fetches no ads.
using Avalonia.Controls;
using Avalonia.Data;

namespace HanumanInstitute.Apps.AdRotator;

/// <summary>Shows the ad held by its DataContext.</summary>
public class AdRotator : TextBlock
{
    public AdRotator() => this[!TextProperty] = new Binding();
}
