// Stand-in for FluentAvalonia's SymbolIcon and Symbol (FluentAvaloniaUI is served only for Avalonia 12):
// draws a text glyph for its symbol.
using Avalonia.Controls;

namespace FluentAvalonia.UI.Controls;

/// <summary>The symbols the views use.</summary>
public enum Symbol { Add, Remove, Setting, Checkmark }

/// <summary>Shows a symbol as a glyph, with the text's FontSize and Foreground.</summary>
public class SymbolIcon : TextBlock
{
    /// <summary>The symbol to draw.</summary>
    public Symbol Symbol
    {
        get;
        set
        {
            field = value;
            Text = value switch { Symbol.Add => "+", Symbol.Remove => "−", Symbol.Setting => "⚙", _ => "✓" };
        }
    }
}
