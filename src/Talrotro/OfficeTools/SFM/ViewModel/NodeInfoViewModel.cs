/*
 * Wraps a NodeInfo for a bound tree, adding expansion, selection and visibility state with change
 * notification. The constructor wraps the whole subtree at once, sorting each level through
 * CompareTo. Every child keeps a reference to its parent, so expanding a node can open its
 * ancestors. Name and FullPath read through to the wrapped NodeInfo, so path changes made there
 * show up at once, but without notification.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Talrotro.OfficeTools.SFM.Common;
using Talrotro.OfficeTools.SFM.Model;

namespace Talrotro.OfficeTools.SFM.ViewModel
{
    public class NodeInfoViewModel : INotifyPropertyChanged, IComparable<NodeInfoViewModel>
    {
        #region Attributes
        private readonly ObservableCollection<NodeInfoViewModel> _children;
        private readonly NodeInfoViewModel _parent;
        private readonly NodeInfo _nodeInfo;
        private bool _isExpanded;
        private bool _isSelected;
        private bool _isVisible;
        private bool _isUpdateRequired;
        #endregion
        #region Constructor

        public NodeInfoViewModel(NodeInfo nodeInfo)
            : this(nodeInfo, null)
        {
        }
        public NodeInfoViewModel(NodeInfo nodeInfo, NodeInfoViewModel parent)
        {
            _nodeInfo = nodeInfo;
            _parent = parent;
            // Only folders start visible; any other NodeInfo type starts hidden.
            _isVisible = (nodeInfo is FolderInfo);
            _isUpdateRequired = true;

            // Children stays null when the NodeInfo has none, and callers test for that. Otherwise
            // every child is wrapped recursively with this node as parent, and the children are
            // then sorted.
            if (nodeInfo.Children != null) {
                _children = new ObservableCollection<NodeInfoViewModel>((from child in _nodeInfo.Children select new NodeInfoViewModel(child, this)).ToList());
                _children.Sort();
            }
        }
        #endregion
        #region Accessors

        public ObservableCollection<NodeInfoViewModel> Children
        {
            get { return _children; }
        }

        public String Name
        {
            get { return _nodeInfo.Name; }
        }

        public String FullPath
        {
            get { return _nodeInfo.FullPath; }
        }

        public NodeInfo NodeInfo
        {
            get {
                return _nodeInfo;
            }
        }

        /// <summary>
        /// Changes here raise no PropertyChanged, so bindings are not told about them.
        /// </summary>
        public bool IsUpdateRequired
        {
            get
            {
                return _isUpdateRequired;
            }
            set
            {
                _isUpdateRequired = value;
            }
        }

        public bool IsExpanded
        {
            get
            {
                return _isExpanded;
            }
            set {
                if (value != _isExpanded) {
                    _isExpanded = value;
                    OnPropertyChanged("IsExpanded");
                }
                // This runs even when the value did not change, so setting true on a node walks up
                // and expands every ancestor. Setting false never collapses parents.
                if (_isExpanded && _parent != null) {
                    _parent.IsExpanded = true;
                }
            }
        }
        public bool IsSelected {
            get {
                return _isSelected;
            }
            set {
                if (value != _isSelected) {
                    _isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }
        public bool IsVisible {
            get {
                return _isVisible;
            }
            set {
                if (value != _isVisible) {
                    _isVisible = value;
                    OnPropertyChanged("IsVisible");
                }
            }
        }

        /// <summary>
        /// Exact, case-sensitive match. Null or empty text, or an empty path, gives false.
        /// </summary>
        public bool FullPathMatchesText(string text)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(FullPath)) return false;  // we can't really do anything about this situation
            return (FullPath == text);
        }

        public NodeInfoViewModel Parent {
            get {
                return _parent;
            }
        }
        #endregion

        #region INotifyPropertyChanged implementation
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        public override string ToString() {
            return Name.ToString();
        }

        /// <summary>
        /// Orders nodes ascending by applying the names comparer to the wrapped NodeInfo objects. A
        /// new comparer is built on each call.
        /// </summary>
        public int CompareTo(NodeInfoViewModel other) {
            var comparer = new FilesAndFoldersNamesComparer(ListSortDirection.Ascending);
            return comparer.Compare(_nodeInfo, other._nodeInfo);
        }

    }
}
