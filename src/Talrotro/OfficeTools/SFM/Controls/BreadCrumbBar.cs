/*
 * Shows a backslash-separated Path as a row of clickable items and shrinks that row to fit the
 * available width. Setting Path rebuilds the panel as a root followed by connector and item pairs,
 * so each item's ItemIndex equals its position in the panel. Clicking an item rebuilds Path from
 * the titles up to it, which rebuilds the row again. Each render size change runs the fitting
 * pass: it collapses items to "...", then hides connector and item pairs if needed, then trims the
 * tail if still too wide. Collapsed items show their full title while hovered.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Talrotro.OfficeTools.SFM.Controls
{
    [TemplatePart(Name = "PART_BreadCrumbItemList", Type = typeof(StackPanel))]
    public class BreadCrumbBar : Control
    {
        /// <summary>
        /// Panel the items live in. The constructor supplies a standalone panel so Path can be set
        /// before the template exists; OnApplyTemplate swaps in PART_BreadCrumbItemList.
        /// </summary>
        private System.Windows.Controls.StackPanel _breadCrumbItemList;
        /// <summary>
        /// Last ItemIndex handed out, -1 while the panel is empty; CreateRoot and AddItem step it
        /// once per child, so it stays at the child count minus one.
        /// </summary>
        private int _itemsIndexCounter;
        public static System.Windows.DependencyProperty PathProperty;
        private const string PATH_SEPARATOR = "\\";
        public static readonly DependencyProperty ParentWidthProperty;
        public static readonly DependencyProperty BreadCrumbItemFontSizeProperty;
        /// <summary>
        /// Width of the root item while it was the only child, -1 until OnRenderSizeChanged records
        /// it; used to decide whether a collapsed root fits again.
        /// </summary>
        private double _widthRootItem = -1;
        private const string COLLAPSE_STRING = "...";

        public BreadCrumbBar()
        {
            _breadCrumbItemList = new StackPanel();
            _itemsIndexCounter = -1;
        }

        static BreadCrumbBar()
        {
            // Path defaults to empty, which builds no items; the callback rebuilds the panel
            // whenever the value changes.
            BreadCrumbBar.PathProperty = System.Windows.DependencyProperty.Register("Path", typeof(string), typeof(BreadCrumbBar), new System.Windows.PropertyMetadata(string.Empty, new System.Windows.PropertyChangedCallback( BreadCrumbBar.OnPathPropertyChanged)));
            // No default is given, so ParentWidth starts at 0 and CheckForOverFlow falls back to
            // ActualWidth.
            ParentWidthProperty = DependencyProperty.Register("ParentWidth", typeof(double), typeof(BreadCrumbBar));
            // The font size is copied into each segment item when it is created, so a later change
            // reaches only items built after it.
            BreadCrumbItemFontSizeProperty = DependencyProperty.Register("BreadCrumbItemFontSize", typeof(double), typeof(BreadCrumbBar), new PropertyMetadata(11.0));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BreadCrumbBar), new FrameworkPropertyMetadata(typeof(BreadCrumbBar)));
        }
        public string Path
        {
            get
            {
                return ((string)base.GetValue(BreadCrumbBar.PathProperty));
            }

            set
            {
                base.SetValue(BreadCrumbBar.PathProperty, value);
            }
        }

        /// <summary>
        /// For "A\B\C" this adds root A at index 0, connector 1 and B at 2, then connector 3 and C
        /// at 4, with C flagged as tail. A null value leaves the current items as they are.
        /// </summary>
        private static void OnPathPropertyChanged(System.Windows.DependencyObject target, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            var breadCrumbBar = (BreadCrumbBar)target;

            if (e.NewValue != null)
            {
                // Empty segments are dropped, so "\A\\B\" gives just A and B, and an empty path
                // clears the row.
                string[] str = e.NewValue.ToString().Split(new string[] { PATH_SEPARATOR }, StringSplitOptions.RemoveEmptyEntries);

                breadCrumbBar._breadCrumbItemList.Children.Clear();
                breadCrumbBar._itemsIndexCounter = -1;

                for (int i = 0; i < str.Length; ++i)
                {
                    if (i == 0)
                    {
                        breadCrumbBar.CreateRoot(str[i], (str.Length == 1));
                    }
                    else
                    {
                        breadCrumbBar.AddItem(str[i], (i == str.Length - 1));
                    }
                }
            }
        }

        public double ParentWidth
        {
            get { return ((double)base.GetValue(ParentWidthProperty)); }
            set { base.SetValue(ParentWidthProperty, value); }
        }


        /// <summary>
        /// Get set BreadCrumbItems FontSize
        /// </summary>
        public double BreadCrumbItemFontSize
        {
            get { return ((double)base.GetValue(BreadCrumbItemFontSizeProperty)); }
            set { base.SetValue(BreadCrumbItemFontSizeProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Items added earlier to the placeholder panel are built again on the template panel.
            _breadCrumbItemList = base.GetTemplateChild("PART_BreadCrumbItemList") as StackPanel;
            OnPathPropertyChanged(this, new DependencyPropertyChangedEventArgs(PathProperty, null, Path));
        }
        /// <summary>
        /// The root's width is recorded only while the root is the only child, so the expansion
        /// check later knows how wide the uncollapsed root is.
        /// </summary>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            if (_widthRootItem < 0 && _breadCrumbItemList.Children.Count == 1)
            {
                _widthRootItem = (_breadCrumbItemList.Children[0] as BreadCrumbBarItem).ActualWidth;
            }
            base.OnRenderSizeChanged(sizeInfo);
            CheckForOverFlow();
        }

        /// <summary>
        /// Creates the breadcrumb item that corresponds to the user's root node.
        /// </summary>
        private void CreateRoot(string title, bool isTail)
        {
            BreadCrumbBarItem breadCrumbBarItem = new BreadCrumbBarItem
            {
                Title = title,
                IsRoot = true,
                FontSize = BreadCrumbItemFontSize,
                IsTail = isTail,
                ItemIndex = 0
            };

            breadCrumbBarItem.MouseDown += Item_MouseDown;
            _breadCrumbItemList.Children.Add(breadCrumbBarItem);
            _itemsIndexCounter++;
        }

        /// <summary>
        /// Checks the BreadCrumb list for overflows and collapses parent>child nodes to fit
        /// </summary>
        private void CheckForOverFlow()
        {
            try
            {
                int numOverflowsTobeFixed = 0;

                // A positive ParentWidth wins; with no usable width, fitting is skipped.
                double parentWidth = ParentWidth > 0 ? ParentWidth : ActualWidth;
                bool isOutOfSpace = false;
                int ignoreIndex = -1;
                double totalWidth;

                // Items hidden in an earlier pass are shown again so each pass starts from the
                // full row; collapsed text is left as it was.
                ResetVisibility();

                if (parentWidth > 0)
                {
                    while ((totalWidth = MeasureItems()) > parentWidth)
                    {
                        numOverflowsTobeFixed++;

                        // Walks back from the item before the tail, two steps at a time to skip
                        // connectors. With 5 children (A => B => C), pass 1 picks B at 2, pass 2
                        // picks the root at 0, and pass 3 gets -1, meaning nothing is left to
                        // collapse.
                        int childItemIndex = _breadCrumbItemList.Children.Count - (1 + numOverflowsTobeFixed * 2);

                        if (childItemIndex < 0)
                        {
                            isOutOfSpace = true;
                            break;
                        }

                        BreadCrumbBarItem childItem = _breadCrumbItemList.Children[childItemIndex] as BreadCrumbBarItem;

                        // Ignore this item, uncollapsed by the user.
                        if (childItem.IsMouseOver)
                        {
                            // Recorded so the hiding stage below leaves this hovered item and its
                            // connector visible.
                            ignoreIndex = childItemIndex;
                            continue;
                        }

                        // An item that is already collapsed is passed over, so its hover handlers
                        // are not added twice.
                        if (!childItem.IsCollapsed)
                        {
                            childItem.ItemText.Text = COLLAPSE_STRING;
                            childItem.IsCollapsed = true;
                            childItem.MouseEnter += Item_MouseEnter;
                            childItem.MouseLeave += Item_MouseLeave;
                        }
                    }

                    // Out of space: connector and item pairs are hidden from the left, keeping the
                    // root, the last connector and the tail. With 7 children, pairs 1-2 and 3-4
                    // can go, and itemIndex + 3 < Count stops the loop at 5.
                    if (isOutOfSpace)
                    {
                        int itemIndex = 1;

                        while (totalWidth > parentWidth && itemIndex + 3 < _breadCrumbItemList.Children.Count)
                        {
                            if (itemIndex + 1 == ignoreIndex)
                            {
                                itemIndex += 2;
                                continue;
                            }

                            _breadCrumbItemList.Children[itemIndex++].Visibility = Visibility.Hidden;
                            _breadCrumbItemList.Children[itemIndex++].Visibility = Visibility.Hidden;

                            totalWidth = MeasureItems();
                        }

                        // If the row is still too wide, the tail gets the width left over and ends
                        // in an ellipsis. With parent 300, total 380 and tail 150, the rest takes
                        // 230, so the tail is capped at 70.
                        if(totalWidth > parentWidth && _breadCrumbItemList.Children.Count > 0)
                        {
                            var lastItem = _breadCrumbItemList.Children[_breadCrumbItemList.Children.Count - 1] as BreadCrumbBarItem;
                            
                            // Get all items excluding the last child.
                            var width = totalWidth - lastItem.ActualWidth;

                            lastItem.MaxWidth = parentWidth - width;
                            lastItem.ItemText.TextTrimming = TextTrimming.CharacterEllipsis;
                        }
                    }
                    else
                    {
                        // Everything fits, so a collapsed root is expanded if swapping its "..."
                        // width for its recorded full width still fits. For example, total 250,
                        // full root 80 and "..." 14 give 316, which fits in 320.
                        if (_breadCrumbItemList.Children.Count > 1)
                        {
                            BreadCrumbBarItem root = _breadCrumbItemList.Children[0] as BreadCrumbBarItem;

                            if (root.IsCollapsed)
                            {
                                double formattedRootWidth = MeasureFormattedCollapseString(root);
                                if (totalWidth + _widthRootItem - formattedRootWidth <= parentWidth)
                                {
                                    root.IsCollapsed = false;
                                    root.Expand();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FileManagerDialog.LOGGER.ErrorException("Failed to fit the breadcrumb items", ex);
            }
        }

        /// <summary>
        /// Only items reported as not visible are changed, which includes those hidden by the
        /// out-of-space stage.
        /// </summary>
        private void ResetVisibility()
        {
            for (int i = 0; i < _breadCrumbItemList.Children.Count; ++i)
            {
                if (!_breadCrumbItemList.Children[i].IsVisible)
                {
                    _breadCrumbItemList.Children[i].Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Sums the widths of visible items plus the panel's left and right margins; Hidden items
        /// are left out.
        /// </summary>
        private double MeasureItems()
        {
            double totalWidth = 0;

            for (int i = 0; i < _breadCrumbItemList.Children.Count; ++i)
            {
                BreadCrumbBarItem breadCrumbItem = _breadCrumbItemList.Children[i] as BreadCrumbBarItem;
                if (breadCrumbItem.IsVisible)
                    totalWidth += MeasureItem(breadCrumbItem);
            }

            return totalWidth + _breadCrumbItemList.Margin.Left + _breadCrumbItemList.Margin.Right;
        }

        /// <summary>
        /// A collapsed segment item is measured from its "..." text, because its ActualWidth keeps
        /// the old width until the next layout. Its MaxWidth is also set back to MAX_WIDTH.
        /// </summary>
        private double MeasureItem(BreadCrumbBarItem item)
        {
            if (!item.IsConnector && item.ItemText.Text == COLLAPSE_STRING)
            {
                if (item.MaxWidth != BreadCrumbBarItem.MAX_WIDTH)
                    item.MaxWidth = BreadCrumbBarItem.MAX_WIDTH;

                return MeasureFormattedCollapseString(item);
            }

            return item.ActualWidth;
        }

        /// <summary>
        /// Measures the size of the given item to fit the ... string.
        /// </summary>
        /// <param name="item">BreadCrumbBarItem</param>
        /// <returns>size double</returns>
        private double MeasureFormattedCollapseString(BreadCrumbBarItem item)
        {
            // Measures the text the block currently shows, in the item's own font and flow
            // direction; 2 is added to the measured width.
            Typeface typeFace = new Typeface(item.FontFamily, item.FontStyle, item.FontWeight, item.FontStretch);
            FormattedText text = new FormattedText(item.ItemText.Text, Thread.CurrentThread.CurrentCulture, item.FlowDirection, typeFace, item.FontSize, item.Foreground);
            return text.Width + 2;
        }

        /// <summary>
        /// Appends a connector and then the segment item, each taking the next ItemIndex, so items
        /// sit at even positions and connectors at odd ones. Only the segment item gets the click
        /// handler, the font size and the width cap.
        /// </summary>
        public void AddItem(string title, bool isTail)
        {
            _itemsIndexCounter++;
            BreadCrumbBarItem connector = new BreadCrumbBarItem
            {
                Title = "=>",
                IsConnector = true,
                ItemIndex = _itemsIndexCounter
            };

            _itemsIndexCounter++;
            BreadCrumbBarItem breadCrumbBarItem = new BreadCrumbBarItem
            {
                Title = title,
                FontSize = BreadCrumbItemFontSize,
                IsTail = isTail,
                ItemIndex = _itemsIndexCounter
            };

            breadCrumbBarItem.MouseDown += Item_MouseDown;
            breadCrumbBarItem.MaxWidth = BreadCrumbBarItem.MAX_WIDTH;
            _breadCrumbItemList.Children.Add(connector);
            _breadCrumbItemList.Children.Add(breadCrumbBarItem);
        }


        /// <summary>
        /// Puts the hovered item back to "..." and gives the tail its title again.
        /// </summary>
        void Item_MouseLeave(object sender, MouseEventArgs e)
        {
            (sender as BreadCrumbBarItem).Collapse();
            ((BreadCrumbBarItem)_breadCrumbItemList.Children[_breadCrumbItemList.Children.Count - 1]).ItemText.Text = (((BreadCrumbBarItem)_breadCrumbItemList.Children[_breadCrumbItemList.Children.Count - 1]).Title);
        }
        /// <summary>
        /// Shows the hovered item's full title and shortens the tail to "..." to make room.
        /// </summary>
        void Item_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            (sender as BreadCrumbBarItem).Expand();
            ((BreadCrumbBarItem)_breadCrumbItemList.Children[_breadCrumbItemList.Children.Count - 1]).ItemText.Text = (COLLAPSE_STRING);
        }

        /// <summary>
        /// Item on mouse down, sets the Path property.
        /// </summary>
        void Item_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A root click sets Path to the root title alone. Otherwise titles from 0 to ItemIndex
            // are joined, skipping connectors, so clicking B in A => B => C gives "A\B".
            BreadCrumbBarItem item = sender as BreadCrumbBarItem;

            if (item.ItemIndex == 0)
            {
                this.Path = item.Title;
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i <= item.ItemIndex; ++i)
                {
                    if (!((BreadCrumbBarItem)_breadCrumbItemList.Children[i]).IsConnector)
                    {
                        sb.Append(((BreadCrumbBarItem)_breadCrumbItemList.Children[i]).Title);
                        if (i != item.ItemIndex)
                            sb.Append(PATH_SEPARATOR);
                    }
                }

                this.Path = sb.ToString();
            }
        }


    }
}
