/*
 * Keeps the view model for a folder tree whose single top item, the root, is exposed through
 * FirstGeneration for binding. Setting TreePath runs a depth-first search by full path and selects
 * the match, opening its ancestors through the IsExpanded chain. AddNode, RemoveNode and PurgeNode
 * find a node by the same search and then edit its Children collection in place, so the bound tree
 * updates without being rebuilt.
 */
using System;
using System.Collections.ObjectModel;
using Talrotro.OfficeTools.SFM.Model;

namespace Talrotro.OfficeTools.SFM.ViewModel
{
    public class FoldersTreeViewModel
    {
        #region Attributes
        private readonly ObservableCollection<NodeInfoViewModel> _firstGeneration;
        private readonly NodeInfoViewModel _rootFolder;
        private string _treePath;
        #endregion

        #region Constructor

        public FoldersTreeViewModel(NodeInfo rootNode)
        {
            // The root starts opened and selected, so its first level is visible with the root
            // highlighted.
            _rootFolder = new NodeInfoViewModel(rootNode)
                              {
                                  IsExpanded = true,
                                  IsSelected = true
                              };

            // A bound tree needs a list of top-level items, so the root is wrapped in a one-item
            // collection.
            _firstGeneration = new ObservableCollection<NodeInfoViewModel>(new [] { _rootFolder });
        }
        #endregion

        #region Accessors
        public ObservableCollection<NodeInfoViewModel> FirstGeneration {
            get {
                return _firstGeneration;
            }
        }

        public string TreePath
        {
            get {
                return _treePath;
            }
            set {
                // Assigning the same path again does nothing, so re-setting the current path
                // neither repeats the search nor reselects anything.
                if (value != _treePath) {
                    _treePath = value;
                    PerformSearch(value);
                }
            }
        }
        #endregion

        #region Tree search functions
        /// <summary>
        /// Search from the root folder the folder with the corresponding tree path and select it
        /// </summary>
        /// <param name="pathToSearch"></param>
        private void PerformSearch(string pathToSearch)
        {
            var foundNode = SearchFoldersTree(pathToSearch, _rootFolder);
            if (foundNode == null) return;
            if (foundNode.NodeInfo == null) return;

            // Setting the parent's IsExpanded also expands every ancestor up to the root, which
            // makes the found node visible. The root has no parent, so this step is skipped for
            // it.
            if (foundNode.Parent != null)
            {
                foundNode.Parent.IsExpanded = true;
            }
            foundNode.IsUpdateRequired = false;
            foundNode.IsSelected = true;
        }

        /// <summary>
        /// Pre-order depth-first search using exact, case-sensitive comparison of FullPath. At each
        /// level a direct child is tested before its own subtree, and the first match wins. Returns
        /// null when nothing matches.
        /// </summary>
        private NodeInfoViewModel SearchFoldersTree(string pathToSearch, NodeInfoViewModel rootFolder)
        {
            if (rootFolder.FullPath == pathToSearch)
            {
                return rootFolder;
            }
            // A node built from a NodeInfo with null Children has nothing below it to search.
            if (rootFolder.Children == null)
            {
                return null;
            }
            foreach (var folder in rootFolder.Children)
            {
                if (folder.FullPath == pathToSearch)
                {
                    return folder;
                }
                var searchResult = SearchFoldersTree(pathToSearch, folder);
                if (searchResult != null)
                {
                    return searchResult;
                }
            }
            return null;
        }
        #endregion

        #region Add, Remove and Update Nodes in Tree

        /// <summary>
        /// Removes only the first child whose Name equals the given name. If no child has that
        /// name, the collection is left unchanged.
        /// </summary>
        private static void RemoveFromTree(ObservableCollection<NodeInfoViewModel> children, string nameToRemove)
        {
            for (var i = 0; i < children.Count; i++)
            {
                if (children[i].Name != nameToRemove) continue;

                children.RemoveAt(i);
                return;
            }
        }

        /// <summary>
        /// Rewrites FullPath on every descendant from its parent's path and its own name, working
        /// top down. A parent's path is therefore already correct before its children are visited.
        /// </summary>
        private static void UpdateNodesFullPath(NodeInfoViewModel viewModel)
        {
            if (viewModel.Children == null) return;

            for (var i = 0; i < viewModel.Children.Count; i++)
            {
                viewModel.Children[i].NodeInfo.FullPath = NodeInfo.GetFullPath(viewModel.NodeInfo.FullPath, viewModel.Children[i].Name);
                UpdateNodesFullPath(viewModel.Children[i]);
            }
        }

        public void AddNode(string parentPath, NodeInfo nodeInfo, string newPath, NodeInfoViewModel parent)
        {
            var foundNode = SearchFoldersTree(parentPath, _rootFolder);
            if (foundNode == null) return;

            // The new node takes newPath before it is wrapped. After it is added, the children are
            // re-sorted and every descendant path under the found node is rebuilt from that node's
            // path.
            nodeInfo.FullPath = newPath;
            foundNode.Children.Add(new NodeInfoViewModel(nodeInfo, parent));
            foundNode.Children.Sort();
            UpdateNodesFullPath(foundNode);
        }

        public void RemoveNode(string parentPath, string folderName)
        {
            var foundNode = SearchFoldersTree(parentPath, _rootFolder);
            if (foundNode == null) return;

            RemoveFromTree(foundNode.Children, folderName);
        }

        /// <summary>
        /// Empties the children of the node at that path but leaves the node itself in the tree.
        /// </summary>
        public void PurgeNode(string path)
        {
            var foundNode = SearchFoldersTree(path, _rootFolder);
            if(foundNode == null) return;

            foundNode.Children.Clear();
        }
        #endregion
    }
}
