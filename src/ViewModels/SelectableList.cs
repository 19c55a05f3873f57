using System.Collections.ObjectModel;
using System.ComponentModel;

namespace HanumanInstitute.Player432Hz.ViewModels;

/// <summary>A list of items with the one selected.</summary>
public class SelectableList<T>(IEnumerable<T> items) : ObservableCollection<T>(items)
{
    public SelectableList<T> Source => this;

    /// <summary>The selected item; an item removed is no longer selected.</summary>
    public T? CurrentItem
    {
        get;
        set
        {
            field = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(CurrentItem)));
        }
    }

    protected override void RemoveItem(int index)
    {
        if (Equals(this[index], CurrentItem)) { CurrentItem = default; }
        base.RemoveItem(index);
    }

    protected override void ClearItems()
    {
        CurrentItem = default;
        base.ClearItems();
    }
}
