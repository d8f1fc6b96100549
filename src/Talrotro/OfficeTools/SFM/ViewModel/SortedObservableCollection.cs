/*
 * Sorts an ObservableCollection in place by the items' CompareTo, clearing it and re-adding the
 * ordered items so bindings see each change.
 */
using System.Collections.ObjectModel;
using System.Linq;

namespace Talrotro.OfficeTools.SFM.ViewModel {
    internal static class SortedObservableCollection {
        public static void Sort<T>(this ObservableCollection<T> collection) where T: System.IComparable<T> {
            var sorted = collection.OrderBy(x => x).ToList();

            collection.Clear();
            foreach( T sortedItem in sorted )
                collection.Add(sortedItem);

        }
    }
}
