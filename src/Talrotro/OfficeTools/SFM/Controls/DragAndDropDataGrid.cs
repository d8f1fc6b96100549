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
    /// Grid whose rows can be dragged onto folder rows; a drop outside any row moves the item one
    /// level up.
    /// </summary>
    public class DragAndDropDataGrid : DataGrid
    {
        /// <summary>
        /// Left-button press point; null for other buttons so no drag can start from them.
        /// </summary>
        private Point? _lastMouseDown;
        private Point _currentMousePosition;

        private bool _isDragging;
        private DataGridRow _gridDraggedRow;
        private DataGridRow _targetRow;

        /// <summary>
        /// Preview stage records the press before the row's own handling changes the selection.
        /// </summary>
        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                _lastMouseDown = e.GetPosition(this);
            }
            else
            {
                _lastMouseDown = null;
            }

            base.OnPreviewMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            try
            {
                // for resizing event - selected item is not dragged
                if (e.LeftButton == MouseButtonState.Pressed && !(e.OriginalSource is Thumb) && _lastMouseDown.HasValue)
                {
                    if (!_isDragging)
                    {
                        _isDragging = true;  // start of dragging
                    }

                    Point position = e.GetPosition(this);       // current mouse positon
                    Point mouseDown = _lastMouseDown.Value;     // original mouse postion

                    if (Math.Abs(position.X - mouseDown.X) > SystemParameters.MinimumHorizontalDragDistance ||
                       (Math.Abs(position.Y - mouseDown.Y) > SystemParameters.MinimumVerticalDragDistance))
                    {
                        // The dragged row comes from Tag, which OnSelectionChanged sets to the
                        // selected row's container.
                        _gridDraggedRow = Tag as DataGridRow;

                        if (_gridDraggedRow != null)
                        {
                            DataObject data = new DataObject("GridData", SelectedValue);
                            // Blocks until the drop ends; OnDrop has set _targetRow meanwhile, or
                            // left it null when the drop missed every row.
                            DragDropEffects de = DragDrop.DoDragDrop(this, data, DragDropEffects.Move);

                            // A Move result with no target row is treated as a drop to the parent
                            // level.
                            if (de == DragDropEffects.Move)
                            {
                                if (_targetRow != null)
                                {
                                    // preventing drop target being same as source
                                    if (!((NodeInfo)_gridDraggedRow.Item).Name.Equals(((NodeInfo)_targetRow.Item).Name))
                                    {
                                        CopyGridRowItem(_gridDraggedRow, _targetRow);
                                        ResetDragAndDrop();
                                    }
                                }
                                else
                                {   //means the drop missed every row: one level up
                                    CopyGridRowItem(SelectedValue as NodeInfo, null);
                                }
                            }
                        }
                    }
                }
                else    // NOT dragging the mouse down.
                {
                    ResetDragAndDrop();
                }
            }
            catch (Exception ex)
            {
                FileManagerDialog.LOGGER.ErrorException("Failed to move the dragged grid item", ex);
            }

            base.OnMouseMove(e);
        }

        protected override void OnDrop(DragEventArgs e)
        {
            try
            {
                // A drop of this grid's own row is taken as a Move; off any row, _targetRow is left
                // null, which moves the item one level up. Other drops are refused.
                e.Effects = DragDropEffects.None;
                e.Handled = true;

                DataGridRow row = GetNearestContainer(e.OriginalSource as UIElement);
                if (_gridDraggedRow != null)
                {
                    _targetRow = row;
                    e.Effects = DragDropEffects.Move;
                }
            }
            catch (Exception )
            {
            }

            base.OnDrop(e);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            try
            {
                // No press recorded means the drag began outside this grid; the effect is left
                // unchanged.
                if (_lastMouseDown.HasValue)
                {
                    Point position = e.GetPosition(this);       // current mouse positon
                    Point mouseDown = _lastMouseDown.Value;     // original mouse postion
                    _currentMousePosition = position;

                    if (Math.Abs(position.X - mouseDown.X) > SystemParameters.MinimumHorizontalDragDistance ||
                       (Math.Abs(position.Y - mouseDown.Y) > SystemParameters.MinimumVerticalDragDistance))
                    {
                        DataGridRow row = GetNearestContainer(e.OriginalSource as UIElement);
                        // Space outside any row takes the drop too, as a move one level up.
                        if ((row == null && _gridDraggedRow != null) || CheckDropTarget(_gridDraggedRow, row))
                        {
                            e.Effects = DragDropEffects.Move;
                        }
                        else
                        {
                            e.Effects = DragDropEffects.None;
                        }
                    }
                }

                // Handled even below the drag threshold, so base handling does not replace the
                // effect.
                e.Handled = true;
            }
            catch (Exception )
            {
            }

            base.OnDragOver(e);
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            // While dragging, Tag is left alone so the dragged row stays fixed.
            if(_isDragging)
            {
                base.OnSelectionChanged(e);
                return;
            }

            if (SelectedItem == null)
            {
                base.OnSelectionChanged(e);
                return;
            }

            // The row container may not exist yet under virtualization; scrolling the item into
            // view creates it.
            DataGridRow row = (DataGridRow)ItemContainerGenerator.ContainerFromItem(SelectedItem);

            // scorll into the view
            if (row == null)
            {
                UpdateLayout();
                ScrollIntoView(SelectedItem);
                row = (DataGridRow)ItemContainerGenerator.ContainerFromItem(SelectedItem);
            }

            Tag = row;

            base.OnSelectionChanged(e);
        }

        /// <summary>
        /// Clears the drag state; runs on any move without the left button held down.
        /// </summary>
        private void ResetDragAndDrop()
        {
            _isDragging = false;
            _targetRow = null;
            _gridDraggedRow = null;
        }

        /// <summary>
        /// Gets the nearest DataGridRow given a UIElement that was clicked.
        /// </summary>
        private DataGridRow GetNearestContainer(UIElement element)
        {
            // walk up the element tree to the nearest container
            DataGridRow container = element as DataGridRow;
            while ((container == null) && (element != null))
            {
                element = VisualTreeHelper.GetParent(element) as UIElement;
                container = element as DataGridRow;
            }

            return container;
        }

        /// <summary>
        /// Check for drop target to be only folders
        /// </summary>
        private bool CheckDropTarget(DataGridRow sourceRow, DataGridRow targetRow)
        {
            try
            {
                NodeInfo sourceItem = sourceRow.Item as NodeInfo;
                NodeInfo targetItem = targetRow.Item as NodeInfo;

                bool isValid = false;

                // Check while hovering the mouse.
                if (targetRow == null || sourceItem is AdminFolderInfo || targetItem is AdminFolderInfo)
                {
                    return isValid;
                }

                if (!sourceItem.Name.Equals(targetItem.Name) && targetItem.NodeType == NodeInfo.NodeInfoType.Folder)
                {
                    isValid = true;
                }

                return isValid;
            }
            catch
            {
                return false;
            }
        }

        private void CopyGridRowItem(DataGridRow sourceRow, DataGridRow targetRow)
        {
            CopyGridRowItem(sourceRow.Item as NodeInfo, targetRow.Item as NodeInfo);
        }

        /// <summary>
        /// A null target moves the source one level up, into its parent's parent. The list and tree
        /// are updated only when the view model reports the move succeeded.
        /// </summary>
        private void CopyGridRowItem(NodeInfo source, NodeInfo target)
        {
            FileManagerDialog dialog = VisualTreeHelperMethods.GetVisualParent<FileManagerDialog>(this);

            FileManagerViewModel viewModel = null;
            FoldersTreeViewModel treeViewModel = null;

            var isNodeMoved = false;

            if (dialog != null)
            {
                viewModel = dialog.DataContext as FileManagerViewModel;
                // Reads the tree view model through the dialog's _foldersTreeView field.
                treeViewModel = dialog._foldersTreeView.DataContext as FoldersTreeViewModel;

                if (viewModel != null)
                {
                    if (target == null && source != null)
                    {
                        // Move it up one level in tree; an item at the top level has no target.
                        target = source.Parent.Parent;
                    }
                    if (target != null)
                    {
                        isNodeMoved = viewModel.MoveItems(source.UiEntryId, target.UiEntryId);
                    }
                }
            }

            // The list is updated before the tree; both must be changed so the two views stay in
            // step.
            if (isNodeMoved)
            {
                // Remove from source
                viewModel.RemoveNode(source.Parent.FullPath, source.Name);
                // Add to FilesList
                viewModel.AddNode(target.FullPath, source, NodeInfo.GetFullPath(target.FullPath, source.Name));
                // Update list
                viewModel.UpdateLists();

                // Remove from tree
                treeViewModel.RemoveNode(source.Parent.FullPath, source.Name);
                // Add to tree
                treeViewModel.AddNode(target.FullPath, source, NodeInfo.GetFullPath(target.FullPath, source.Name), new NodeInfoViewModel(target));
            }
        }
    }
}
