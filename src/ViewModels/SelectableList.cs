using System.Collections.ObjectModel;
using System.ComponentModel;

namespace HanumanInstitute.Player432Hz.ViewModels;

/// <summary>A list of items with the one selected.</summary>
public class SelectableList<T>(IEnumerable<T> items) : ObservableCollection<T>(items)
{
    private T? _currentItem;

    public SelectableList<T> Source => this;

    /// <summary>The selected item; an item removed is no longer selected.</summary>
    public T? CurrentItem
    {
        get => _currentItem;
        set
        {
            _currentItem = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(CurrentItem)));
        }
    }

    protected override void RemoveItem(int index)
    {
        if (Equals(this[index], _currentItem)) { CurrentItem = default; }
        base.RemoveItem(index);
    }

    protected override void ClearItems()
    {
        CurrentItem = default;
        base.ClearItems();
    }
}
