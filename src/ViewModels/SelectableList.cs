using System.Collections.ObjectModel;
using System.ComponentModel;

namespace HanumanInstitute.Player432Hz.ViewModels;

/// <summary>A list of items with the one selected.</summary>
public class SelectableList<T> : ObservableCollection<T>
{
    private T? _currentItem;

    /// <summary>Initializes a new instance of the <see cref="SelectableList{T}"/> class.</summary>
    public SelectableList(IEnumerable<T> items) : base(items) { }

    /// <summary>The items.</summary>
    public SelectableList<T> Source => this;

    /// <summary>The selected item.</summary>
    public T? CurrentItem
    {
        get => _currentItem;
        set
        {
            if (EqualityComparer<T>.Default.Equals(_currentItem, value)) { return; }
            _currentItem = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(CurrentItem)));
        }
    }

    /// <inheritdoc />
    protected override void RemoveItem(int index)
    {
        if (EqualityComparer<T>.Default.Equals(this[index], _currentItem)) { CurrentItem = default; }
        base.RemoveItem(index);
    }

    /// <inheritdoc />
    protected override void ClearItems()
    {
        CurrentItem = default;
        base.ClearItems();
    }
}
