using System;
using System.Collections.ObjectModel;
using System.Windows.Threading;

namespace Talrotro.OfficeTools.SFM.ViewModel
{
    /// <summary>
    /// An observable collection whose changes, made from any thread, are applied on the thread of
    /// the dispatcher it was created on, so bound views see them there.
    /// </summary>
    public class ThreadSafeObservableCollection<T> : ObservableCollection<T>
    {
        private readonly Dispatcher _dispatcher = Dispatcher.CurrentDispatcher;

        protected override void InsertItem(int index, T item)
        {
            OnDispatcher(() => base.InsertItem(index, item));
        }

        protected override void RemoveItem(int index)
        {
            OnDispatcher(() => base.RemoveItem(index));
        }

        protected override void SetItem(int index, T item)
        {
            OnDispatcher(() => base.SetItem(index, item));
        }

        protected override void MoveItem(int oldIndex, int newIndex)
        {
            OnDispatcher(() => base.MoveItem(oldIndex, newIndex));
        }

        protected override void ClearItems()
        {
            OnDispatcher(() => base.ClearItems());
        }

        private void OnDispatcher(Action change)
        {
            if (_dispatcher.CheckAccess())
                change();
            else
                _dispatcher.Invoke(change);
        }
    }
}
