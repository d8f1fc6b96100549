/*
 * Extends TreeView so nodes can be moved by drag and drop, either within the tree or from a grid
 * that supplies a NodeInfo under "GridData". A left press records the start point. Moving past the
 * system drag distance starts a blocking DoDragDrop with "TreeData". OnDragOver sets Move or None
 * after validating the item under the pointer. OnDrop records the target item or, for grid data,
 * moves the node at once. When a tree drag returns Move, CopyTreeItemToTree asks the
 * FileManagerViewModel among the visual parents to move the entry, then updates the nodes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Talrotro.OfficeTools.SFM.Model;
using Talrotro.OfficeTools.SFM.ViewModel;
using Talrotro.OfficeTools.WPF.Controls.Utils;

namespace Talrotro.OfficeTools.SFM.Controls
{
    /// <summary>
    /// TreeView control that allows drag and drop operations
    /// </summary>
    public class DragAndDropTreeView : TreeView
    {
        /// <summary>
        /// Where the left button went down, relative to this control. It is null after any other
        /// button or after ClearMouseDown, which stops drags from starting and changes how
        /// OnDragOver validates.
        /// </summary>
        private Point? _lastMouseDown;
        /// <summary>
        /// The item being dragged from this tree, set only while the DoDragDrop call in OnMouseMove
        /// runs; OnDrop needs it to accept a tree drag.
        /// </summary>
        private TreeViewItem _treeDraggedItem;
        /// <summary>
        /// The tree item a tree drag was dropped on, recorded by OnDrop and used once DoDragDrop
        /// returns.
        /// </summary>
        private TreeViewItem _treeTarget;

        /// <summary>
        /// Track the last captured mouse down position
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            // This runs on the tunnelling preview event, so the point is recorded before child
            // items handle the press.
            if (e.ChangedButton == MouseButton.Left)
            {
                _lastMouseDown = e.GetPosition(this);
            }
            else
            {
                // Any other button clears the start point, so a right-button drag never begins a
                // move.
                _lastMouseDown = null;
            }
            base.OnPreviewMouseDown(e);
        }

        /// <summary>
        /// Handle the MouseMove message to determine if this is a true drag operation
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            try
            {
                // A drag needs the left button held and a recorded start point, and must not come
                // from a Thumb, so dragging a scroll bar thumb moves no node.
                if (e.LeftButton == MouseButtonState.Pressed &&
                        !(e.OriginalSource is Thumb) &&
                        _lastMouseDown.HasValue)
                {
                    Point currentpos = e.GetPosition(this);
                    // Either axis past its system minimum counts. With minimums of 4, a press at
                    // (10,10) and a move to (15,11) starts a drag because the X distance is 5.
                    if ((Math.Abs(currentpos.X - _lastMouseDown.Value.X) > SystemParameters.MinimumHorizontalDragDistance) ||
                             (Math.Abs(currentpos.Y - _lastMouseDown.Value.Y) > SystemParameters.MinimumVerticalDragDistance))
                    {
                        // The dragged item is read from the control's Tag, which must hold a
                        // TreeViewItem, or no drag starts.
                        _treeDraggedItem = Tag as TreeViewItem;
                        if (_treeDraggedItem != null)
                        {
                            // The payload is SelectedValue under "TreeData", but the move itself
                            // uses _treeDraggedItem; the format only tells OnDragOver which check
                            // to run.
                            DataObject dragData = new DataObject("TreeData", SelectedValue);
                            // DoDragDrop blocks until the drop ends and returns the effect the
                            // drop handler set, so OnDrop has already stored _treeTarget when this
                            // returns Move.
                            if (DragDrop.DoDragDrop(this, dragData, DragDropEffects.Move) == DragDropEffects.Move)
                            {
                                // A drop on an item whose header text equals the dragged item's,
                                // such as the item itself, moves nothing.
                                if (_treeTarget != null && (!_treeDraggedItem.Header.ToString().Equals(_treeTarget.Header.ToString())))
                                {
                                    CopyTreeItemToTree(_treeDraggedItem, _treeTarget);
                                }
                            }
                            // Cleared after every drag, so a cancelled or refused one leaves no
                            // source for later drops.
                            _treeTarget = null;
                            _treeDraggedItem = null;
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
             
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Handle the OnDragOver message to set the Drag Data to move effect or not
        /// </summary>
        /// <param name="drgevent"></param>
        protected override void OnDragOver(DragEventArgs drgevent)
        {
            try
            {
                // With a start point the drag began here, so the full check runs once the pointer
                // is past the drag distance; inside that distance the effect stays as offered.
                if (_lastMouseDown.HasValue)
                {
                    Point currentpos = drgevent.GetPosition(this);
                    if ((Math.Abs(currentpos.X - _lastMouseDown.Value.X) > SystemParameters.MinimumHorizontalDragDistance) ||
                             (Math.Abs(currentpos.Y - _lastMouseDown.Value.Y) > SystemParameters.MinimumVerticalDragDistance))
                    {
                        TreeViewItem item = GetNearestContainer(drgevent.OriginalSource as UIElement);
                        // Tree drags are checked against the dragged tree item; anything else is
                        // treated as grid data and checked from the NodeInfo it carries.
                        if (drgevent.Data.GetDataPresent("TreeData") ? CheckDropTarget(_treeDraggedItem, item) : CheckDropTarget(drgevent.Data, item))
                        {
                            drgevent.Effects = DragDropEffects.Move;
                        }
                        else
                        {
                            drgevent.Effects = DragDropEffects.None;
                        }
                    }
                }
                else if (!IsDroppable(drgevent))
                {
                    // Without a start point, only a point over no item or over a trash or
                    // shared-with-me node is refused; other effects stay as offered.
                    drgevent.Effects = DragDropEffects.None;
                }
                drgevent.Handled = true;
            }
            catch (Exception)
            {

            }
             
            base.OnDragOver(drgevent);
        }

        /// <summary>
        /// Handle the OnDrop message to modify the tree
        /// </summary>
        /// <param name="drgevent"></param>
        protected override void OnDrop(DragEventArgs drgevent)
        {
            try
            {
                DragDropEffects dropEffects = DragDropEffects.None;
                drgevent.Handled = true;
                TreeViewItem item = GetNearestContainer(drgevent.OriginalSource as UIElement);
                bool isGridData = drgevent.Data.GetDataPresent("GridData");
                // A drop is accepted only over a tree item, and only for a drag started from this
                // tree or for grid data; anything else ends with None.
                if (item != null && (_treeDraggedItem != null || isGridData))
                {
                    // For a tree drag nothing is moved here: storing the target and returning Move
                    // lets OnMouseMove do the move after DoDragDrop returns.
                    _treeTarget = item;
                    dropEffects = System.Windows.DragDropEffects.Move;
                    if (isGridData)
                    {
                        var targetViewModel = item.DataContext as NodeInfoViewModel;
                        var sourceViewModel = new NodeInfoViewModel(drgevent.Data.GetData("GridData") as NodeInfo);
                        // Grid items can't go into trash or shared-with-me nodes. A duplicate name
                        // shows a warning, and a failed service move also gives None.
                        if ((IsTrashOrSharedWithMe(targetViewModel)))
                        {
                            dropEffects = DragDropEffects.None;
                        }
                        else if (CheckForDuplicatesInTarget(sourceViewModel, targetViewModel))
                        {
                            string nodeType = sourceViewModel.NodeInfo.NodeType == NodeInfo.NodeInfoType.Folder ? "Folder" : "File";
                            MessageBox.Show(string.Format("The {0} {1} already exists in {2}", nodeType, sourceViewModel.Name, targetViewModel.Name),
                                                          string.Format("{0} move error", nodeType),
                                                          MessageBoxButton.OK,
                                                          MessageBoxImage.Exclamation);
                            dropEffects = DragDropEffects.None;
                        }
                        else if (!UpdateGridItems(drgevent.Data.GetData("GridData") as NodeInfo, targetViewModel.NodeInfo, true))
                        {
                            dropEffects = DragDropEffects.None;
                        }
                    }
                }
                drgevent.Effects = dropEffects;
            }
            catch (Exception)
            {

            }
             
            base.OnDrop(drgevent);
        }

        /// <summary>
        /// Determine if the item under the drag position is a valid drop target (not in the trash or shared with me folders)
        /// </summary>
        /// <param name="drgevent"></param>
        /// <returns></returns>
        private bool IsDroppable(DragEventArgs drgevent)
        {
            TreeViewItem item = GetNearestContainer(drgevent.OriginalSource as UIElement);
            if (item != null)
            {
                var targetViewModel = item.DataContext as NodeInfoViewModel;
                return !IsTrashOrSharedWithMe(targetViewModel);
            }
            return false;
        }

        /// <summary>
        /// Determines if a given view model resides in either the trash or the shared with me folders
        /// </summary>
        /// <param name="targetViewModel"></param>
        /// <returns></returns>
        private bool IsTrashOrSharedWithMe(NodeInfoViewModel targetViewModel)
        {
            // Compares RootParentNodeType, not the node's own NodeType, with the two refused
            // types.
            return targetViewModel.NodeInfo.RootParentNodeType == NodeInfo.NodeInfoType.Trash || targetViewModel.NodeInfo.RootParentNodeType == NodeInfo.NodeInfoType.SharedWithMe;
        }

        /// <summary>
        /// Get the nearest TreeViewItem
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        private TreeViewItem GetNearestContainer(UIElement element)
        {
            // The hit element can be an inner part of an item's template, so the walk climbs
            // visual parents until it finds a TreeViewItem. A parent that is not a UIElement, or
            // reaching the root, ends the walk with null.
            TreeViewItem item = element as TreeViewItem;
            while ((item == null) && (element != null))
            {
                element = VisualTreeHelper.GetParent(element) as UIElement;
                item = element as TreeViewItem;
            }
            return item;
        }

        /// <summary>
        /// Move the the source data item and placed it in target data item
        /// </summary>
        /// <param name="sourceItem"></param>
        /// <param name="targetItem"></param>
        private void CopyTreeItemToTree(TreeViewItem sourceItem, TreeViewItem targetItem)
        {
            try
            {
                var sourceViewModel = sourceItem.DataContext as NodeInfoViewModel;
                var targetViewModel = targetItem.DataContext as NodeInfoViewModel;
                // Only nodes bound to a NodeInfoViewModel can be moved; anything else returns
                // without a message.
                if (sourceViewModel == null || targetViewModel == null)
                {
                    return;
                }

                // Duplicates are checked before any service call, so a clashing name shows a
                // warning and leaves both the service and the tree untouched.
                if(CheckForDuplicatesInTarget(sourceViewModel, targetViewModel))
                {
                    string nodeType = sourceViewModel.NodeInfo.NodeType == NodeInfo.NodeInfoType.Folder ? "Folder" : "File";
                    MessageBox.Show(string.Format("The {0} {1} already exists in {2}", nodeType, sourceViewModel.Name, targetViewModel.Name),
                                                  string.Format("{0} move error", nodeType),
                                                  MessageBoxButton.OK, 
                                                  MessageBoxImage.Exclamation);
                    return;
                }
                // The view model is reached through a FileManagerDialog among this control's
                // visual parents. Without one, or without a FileManagerViewModel as its
                // DataContext, nothing is moved.
                var fileManagerDialog = VisualTreeHelperMethods.GetVisualParent<FileManagerDialog>(this);
                var serviceCallSuccessful = false;
                if (fileManagerDialog != null)
                {
                    var viewModel = fileManagerDialog.DataContext as FileManagerViewModel;
                    if (viewModel != null)
                    {
                        //move the item in the filemanager service
                        serviceCallSuccessful = viewModel.MoveItems(sourceViewModel.NodeInfo.UiEntryId, targetViewModel.NodeInfo.UiEntryId);
                    }
                }
                if (serviceCallSuccessful)
                {
                    // The service move is already done, so false tells UpdateGridItems to move the
                    // node only locally; its result is ignored here.
                    UpdateGridItems(sourceViewModel.NodeInfo, targetViewModel.NodeInfo, false);
                }
            }
            catch (Exception ex)
            {
                FileManagerDialog.LOGGER.ErrorException("Failed to move the dragged tree item", ex);
            }
        }

        /// <summary>
        /// Check the target folder to see we can move the source to target folder, no duplicate items in target folder
        /// </summary>
        /// <param name="sourceViewModel"></param>
        /// <param name="targetViewModel"></param>
        private bool CheckForDuplicatesInTarget(NodeInfoViewModel sourceViewModel, NodeInfoViewModel targetViewModel)
        {
            bool itemExists = false;
            // A null Children list means no clash. Otherwise a linear scan stops at the first
            // child with the same Name and NodeType, so a file and a folder with one name may
            // coexist.
            if (targetViewModel.Children != null)
            {
                for (int index = 0; index < targetViewModel.Children.Count; ++index)
                {
                    if (targetViewModel.Children[index].Name == sourceViewModel.Name && 
                        targetViewModel.Children[index].NodeInfo.NodeType == sourceViewModel.NodeInfo.NodeType)
                    {
                        itemExists = true;
                        break;
                    }
                }
            }
            return itemExists;
        }

        /// <summary>
        /// Update the source grid for the item dragged from the grid
        /// </summary>
        /// <param name="source"></param>
        private bool UpdateGridItems(NodeInfo source, NodeInfo target, bool doServiceMove)
        {
            var fileManagerDialog = VisualTreeHelperMethods.GetVisualParent<FileManagerDialog>(this);
            FileManagerViewModel viewModel = null;
            bool serviceCallSuccessful = false;
            if (fileManagerDialog != null)
            {
                viewModel = fileManagerDialog.DataContext as FileManagerViewModel;
                // With doServiceMove false the service call is skipped and the local update below
                // runs regardless.
                if (viewModel != null && doServiceMove)
                {
                    serviceCallSuccessful = viewModel.MoveItems(source.UiEntryId, target.UiEntryId);
                }
            }
            if(serviceCallSuccessful || !doServiceMove)
            {
                // The node is removed from its old parent by path and name before it is added
                // under the target, with its new path built from the target path and its name.
                viewModel.RemoveNode(source.Parent.FullPath, source.Name);
                //Add an item to target folder
                viewModel.AddNode(target.FullPath, source, NodeInfo.GetFullPath(target.FullPath, source.Name));
            }
            // Only the service result is returned, so a local-only update always yields false.
            return serviceCallSuccessful;
        }

        /// <summary>
        /// Checks for a proper drop target, given the source and target tree view items
        /// </summary>
        /// <param name="sourceItem"></param>
        /// <param name="targetItem"></param>
        /// <returns></returns>
        private bool CheckDropTarget(TreeViewItem sourceItem, TreeViewItem targetItem)
        {
            try
            {
                if (sourceItem == null || targetItem == null)
                    return false;
                var sourceViewModel = sourceItem.DataContext as NodeInfoViewModel;
                var targetViewModel = targetItem.DataContext as NodeInfoViewModel;
                bool isValid = false;
                // AdminFolderInfo nodes can be neither dragged nor dropped onto. A DataContext
                // that is not a NodeInfoViewModel throws and is caught as false.
                if (targetItem != null &&
                    !(sourceViewModel.NodeInfo is AdminFolderInfo) && !(targetViewModel.NodeInfo is AdminFolderInfo))
                {
                    // The target must not be the source or lie inside it, and must not share its
                    // header text.
                    if (!CheckForContainingPath(sourceViewModel.NodeInfo, targetViewModel.NodeInfo) &&
                        !sourceItem.Header.ToString().Equals(targetItem.Header.ToString()))
                        isValid = true;
                }
                return isValid;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Checks for a proper drop target, given a data object and target tree view item
        /// </summary>
        /// <param name="dataObject"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        private bool CheckDropTarget(IDataObject dataObject, TreeViewItem item)
        {
            try
            {
                bool isValid = false;
                if (item == null)
                    return isValid;
                var nodeInfo = dataObject.GetData("GridData") as NodeInfo;
                var targetViewModel = item.DataContext as NodeInfoViewModel;
                // Same rules as the tree overload, with the grid node's Name compared to the
                // target item's header text.
                if (nodeInfo != null &&
                    !(nodeInfo is AdminFolderInfo) && !(targetViewModel.NodeInfo is AdminFolderInfo) &&
                    !CheckForContainingPath(nodeInfo, targetViewModel.NodeInfo)
                    && !nodeInfo.Name.Equals(item.Header.ToString()))
                    isValid = true;
                return isValid;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Check if the source path and target path is dulicated
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        private bool CheckForContainingPath(NodeInfo source, NodeInfo target)
        {
            // True means the move is refused; a missing path on either side counts as containing.
            if (string.IsNullOrEmpty(source.FullPath) || string.IsNullOrEmpty(target.FullPath))
                return true;
            if (source.FullPath == target.FullPath)
                return true;
            // Walks the target's ancestors. If those have paths /A/B then /A and the source is /A,
            // the match at /A refuses moving a folder into its own subfolder.
            NodeInfo parent = target.Parent;
            while(parent != null)
            {
                if (parent.FullPath == source.FullPath)
                    return true;
                else
                   parent = parent.Parent;
            }
            return false;
        }

        /// <summary>
        /// Reset the dragging state (e.g. caused by a DoubleClick on an item)
        /// </summary>
        public void ClearMouseDown()
        {
            // After clearing, mouse moves start no drag until the next left press, and OnDragOver
            // falls back to IsDroppable.
            _lastMouseDown = null;
        }
    }
}
