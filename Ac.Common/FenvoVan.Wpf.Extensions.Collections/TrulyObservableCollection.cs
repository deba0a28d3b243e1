/*
 * Raises a Replace collection change whenever an item already in the list reports a property
 * change, by subscribing to items as they are inserted and unsubscribing as they are removed or
 * cleared.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace FenvoVan.Wpf.Extensions.Collections
{
    /// <summary>
    /// An observable collection that also reports a change when a property of one of its items
    /// changes, for items that tell of their changes.
    /// </summary>
    public class TrulyObservableCollection<T> : ObservableCollection<T>
    {
        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            if (item is INotifyPropertyChanged notifying)
                notifying.PropertyChanged += ItemPropertyChanged;
        }

        protected override void RemoveItem(int index)
        {
            // Unsubscribe before removing, while this[index] still reaches the item; a removed
            // item that stays subscribed would keep raising changes here.
            if (this[index] is INotifyPropertyChanged notifying)
                notifying.PropertyChanged -= ItemPropertyChanged;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (T item in this)
                if (item is INotifyPropertyChanged notifying)
                    notifying.PropertyChanged -= ItemPropertyChanged;
            base.ClearItems();
        }

        private void ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // IndexOf finds the first equal item, so for duplicates the reported index is the
            // first copy's.
            int index = IndexOf((T)sender);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, sender, sender, index));
        }
    }
}
