/*
 * Represents one piece of the breadcrumb row: a templated control whose text block shows either
 * its Title or "...". The bar sets Title, IsRoot, IsTail, IsConnector and ItemIndex when it
 * creates the item. It reads and rewrites ItemText to measure and collapse the item, and calls
 * Expand and Collapse on hover.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Talrotro.OfficeTools.SFM.Controls
{
    [TemplatePart(Name = "PART_itemText", Type = typeof(TextBlock))]
    public class BreadCrumbBarItem : Control
    {
        /// <summary>
        /// Text block that displays the item; it is null until OnApplyTemplate finds PART_itemText.
        /// </summary>
        private TextBlock _itemText;
        public static readonly DependencyProperty IsCollapsedProperty;
        private const string COLLAPSE_STRING = "...";

        /// <summary>
        /// Width cap the bar puts on segment items and restores on collapsed ones.
        /// </summary>
        public const double MAX_WIDTH = 200;

        #region DependencyProperties

        public static readonly DependencyProperty TitleProperty;
        public static readonly DependencyProperty IsRootProperty;
        public static readonly DependencyProperty IsTailProperty;
        public static readonly DependencyProperty IsConnectorProperty;

        static BreadCrumbBarItem()
        {
            // All flags default to false and Title defaults to empty. None has a change callback,
            // so a later Title change is not shown until OnApplyTemplate or Expand copies it.
            IsCollapsedProperty = DependencyProperty.Register("IsCollapsed", typeof(bool), typeof(BreadCrumbBarItem), new FrameworkPropertyMetadata(false));
            TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(BreadCrumbBarItem), new FrameworkPropertyMetadata(string.Empty));
            IsRootProperty = DependencyProperty.Register("IsRoot", typeof(bool), typeof(BreadCrumbBarItem), new FrameworkPropertyMetadata(false));
            IsTailProperty = DependencyProperty.Register("IsTail", typeof(bool), typeof(BreadCrumbBarItem), new FrameworkPropertyMetadata(false));
             IsConnectorProperty = DependencyProperty.Register("IsConnector", typeof(bool), typeof(BreadCrumbBarItem), new FrameworkPropertyMetadata(false));

             DefaultStyleKeyProperty.OverrideMetadata(typeof(BreadCrumbBarItem), new FrameworkPropertyMetadata(typeof(BreadCrumbBarItem)));
        }

        public bool IsCollapsed
        {
            get { return ((bool)base.GetValue(IsCollapsedProperty)); }
            set { base.SetValue(IsCollapsedProperty, value); }
        }

        public string Title
        {
            get { return ((string)base.GetValue(TitleProperty)); }
            set { base.SetValue(TitleProperty, value); }
        }

        public bool IsRoot
        {
            get { return ((bool)base.GetValue(IsRootProperty)); }
            set { base.SetValue(IsRootProperty, value); }
        }

        public bool IsTail
        {
            get { return ((bool)base.GetValue(IsTailProperty)); }
            set { base.SetValue(IsTailProperty, value); }
        }

        public bool IsConnector
        {
            get { return ((bool)base.GetValue(IsConnectorProperty)); }
            set { base.SetValue(IsConnectorProperty, value); }
        }

        #endregion

        /// <summary>
        /// on Applying template, gets item text block
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // ItemText stays null without this template part, and Expand, Collapse and the bar's
            // text updates would then throw.
            _itemText = base.GetTemplateChild("PART_itemText") as TextBlock;
            if (_itemText != null)
            {
                _itemText.Text = Title;
                // Long titles end in an ellipsis once the item reaches its MaxWidth.
                _itemText.TextTrimming = TextTrimming.CharacterEllipsis;
            }
        }

        public TextBlock ItemText
        {
            get { return _itemText; }
            set { _itemText = value; }
        }

        /// <summary>
        /// Position in the bar's child list, set by the bar and read back on click; this is a plain
        /// property, not a dependency property.
        /// </summary>
        public int ItemIndex { get; set; }

        /// <summary>
        /// Restores the full Title, while connectors keep their arrow. Dispatcher.Invoke runs the
        /// change on the item's UI thread and waits for it to finish.
        /// </summary>
        public void Expand()
        {
            Action action = new Action(() =>
            {
                if (!IsConnector)
                {
                    _itemText.Text = Title;
                }
            });

            Dispatcher.Invoke(action);
        }

        /// <summary>
        /// Replaces the text with "..." by the same route as Expand.
        /// </summary>
        public void Collapse()
        {
            Action action = new Action(() =>
            {
                if (!IsConnector)
                {
                    _itemText.Text = COLLAPSE_STRING;
                }
            });

            Dispatcher.Invoke(action);
        }
    }
}
